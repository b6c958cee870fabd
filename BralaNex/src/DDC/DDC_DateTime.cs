/*
 * Converts between DateTime and a uint count of whole seconds since a fixed local epoch.
 */
using System;

namespace BralaNex.DDC
{

	
	public static class DDC_DateTime
	{
		private static DateTime dt2012 {
			get { return new DateTime(2012, 1, 1, 0, 0, 0, DateTimeKind.Local); }
		}
		
		
		public static uint DateTimeU32 {
			get {
				long lticks = 0;
				
				lticks = DateTime.Now.Ticks - dt2012.Ticks;
				if (lticks < 0) return 0;
				
				// 10,000,000 ticks of 100 ns make one second; toDateTime multiplies back by the
				// same factor.
				lticks /= 10000000;
				
				return (uint) lticks;
			}
		}
		
		public static DateTime toDateTime(uint Ticks)
		{
			long lticks = (long) Ticks;
			
			lticks *= 10000000;
			lticks += dt2012.Ticks;
			
			return new DateTime(lticks);
		}
	}
}
