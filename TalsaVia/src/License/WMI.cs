/*
 * Builds a machine identifier by querying WMI for the CPU0 processor ID and the serial number of
 * the volume the application starts from.
 */
using System;
using System.Management;
using System.Windows.Forms;

namespace TalsaVia.License
{
    public class WMI
    {
        private String Win32_Processor
        {
            get
            {

                String cla = "Win32_Processor";
                String index = "CPU0";

                ManagementObject mo = new ManagementObject(cla +
                    ".DeviceID=\"" + index + "\"");
                return mo.GetPropertyValue("ProcessorId").ToString();

            }
        }
        private String Win32_LogicalDisk
        {
            get
            {
                String cla = "Win32_LogicalDisk";
                // Keeps only the drive letter and colon, so a startup path "C:\App" gives the
                // logical disk DeviceID "C:".
                String index = Application.StartupPath.Substring(0, 2);


                ManagementObject mo = new ManagementObject(cla +
                    ".DeviceID=\"" + index + "\"");
                return mo.GetPropertyValue("VolumeSerialNumber").ToString();
            }
        }


        public String GetWin32ID
        {
            // The processor ID comes first and the volume serial second, with no separator between
            // them.
            get { return Win32_Processor + Win32_LogicalDisk; }
        }
    }
}
