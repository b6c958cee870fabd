/*
 * Converts IO_Type values to and from their short port text. It also classifies a port type by its
 * IO count, by analog or digital group, and by whether a given IO index is an output.
 */
using System;

namespace BralaNex.IO
{
	public static class IO_Port
	{
		public static string IO_Port_Text(IO_Type IO){
			string ret = IO.ToString();
			// Keeps the text after the last underscore, so gpio_port_4AI becomes "4AI".
			return ret.Substring(ret.LastIndexOf('_')+1);
		}
		
		public static IO_Type IO_Port_Type(string IO){
			// Only enum values 0 to 9 are tried; text matching none of them yields
			// gpio_port_Error.
			for(int i = 0 ; i < 10 ; i++){
				if(IO.Equals(IO_Port_Text((IO_Type)i)))
					return (IO_Type)i;
			}
			return IO_Type.gpio_port_Error;
		}
		
		public static int Port_IO_Nb(IO_Type IO){
			// Each listed port type has four IOs; any other type, such as gpio_port_Error, reports
			// zero.
			switch(IO){
				case IO_Type.gpio_port_4AI:
				case IO_Type.gpio_port_4AO:
				case IO_Type.gpio_port_2AI2AO:
				case IO_Type.gpio_port_4DI:
				case IO_Type.gpio_port_4DO:
				case IO_Type.gpio_port_2DI2DO:
				case IO_Type.gpio_port_2DOR:
				case IO_Type.gpio_port_2PWM:
				case IO_Type.gpio_port_SPI:
					return 4;
				default:
					return 0;
			}
		}
		
		/// <summary>
		/// SPI is counted here as analog and is also counted as digital in isDIO.
		/// </summary>
		public static bool isAIO(IO_Type IO){
			return IO == IO_Type.gpio_port_2AI2AO ||
				IO == IO_Type.gpio_port_4AI ||
				IO == IO_Type.gpio_port_4AO ||
				IO == IO_Type.gpio_port_2PWM ||
				IO == IO_Type.gpio_port_SPI;
		}
		
		public static bool isDIO(IO_Type IO){
			return IO == IO_Type.gpio_port_4DI ||
				IO == IO_Type.gpio_port_4DO ||
				IO == IO_Type.gpio_port_2DOR ||
				IO == IO_Type.gpio_port_2DI2DO ||
				IO == IO_Type.gpio_port_SPI;
		}

		public static bool isOutput(IO_Type IO, int IoId){
			switch(IO){
				case IO_Type.gpio_port_2AI2AO:
					// On mixed ports, IoId 0 and 1 are inputs and 2 and 3 are outputs, so IoId 2
					// returns true.
					return IoId >= 2;
				case IO_Type.gpio_port_4AI:
				case IO_Type.gpio_port_4DI:
					return false;
				case IO_Type.gpio_port_4AO:
				case IO_Type.gpio_port_4DO:
				case IO_Type.gpio_port_2PWM:
				case IO_Type.gpio_port_SPI:
					return true;
				case IO_Type.gpio_port_2DI2DO:
				case IO_Type.gpio_port_2DOR:
					return IoId >= 2;
			}
			// Types not handled by the switch are treated as inputs.
			return false;
		}
	}
}
