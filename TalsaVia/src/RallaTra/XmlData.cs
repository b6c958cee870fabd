/*
 * Keeps the UDP port, device instance and interface description in static fields and persists them
 * to bpConfig.dat next to the executable. The file holds a fixed root element containing one MAIN
 * element with PORT, DEVICE_ID and INTERFACE attributes. The field defaults apply until Load
 * succeeds. Both methods catch every exception and show it in an error message box instead of
 * throwing.
 */
using System;
using System.Xml;
using System.IO;
using System.Windows.Forms;
namespace TalsaVia.RallaTra
{
    public static class XmlData
    {
        static string Filename = Application.StartupPath + "\\bpConfig.dat";
        static string rootNodeName = "PRIVOVO_DRABERA";

        /// <summary>
        /// 47808 is the standard BACnet/IP UDP port.
        /// </summary>
        public static UInt16 Port = 47808;
        /// <summary>
        /// Sits one below the 0x3fffff bound checked in Load.
        /// </summary>
        public static UInt32 DeviceInsatnce = 4194302;
        public static string Interface = "";

        public static void Save()
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                XmlElement root = xmlDoc.CreateElement(rootNodeName);

                XmlElement MAIN = xmlDoc.CreateElement("MAIN");
                MAIN.SetAttribute("PORT", Port.ToString());
                MAIN.SetAttribute("DEVICE_ID", DeviceInsatnce.ToString());
                MAIN.SetAttribute("INTERFACE", Interface);
                
                root.AppendChild(MAIN);
                xmlDoc.AppendChild(root);

                xmlDoc.Save(Filename);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(),"Error",MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public static bool Load()
        {
            try
            {
                if (File.Exists(Filename))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    // With no resolver, loading fetches no external DTDs or entities.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(Filename);
                    // A file without the expected root makes SelectSingleNode return null, so this
                    // throws and Load reports false through the catch.
                    XmlNodeList employees = (XmlNodeList)xmlDoc.SelectSingleNode(rootNodeName).ChildNodes;

                    foreach (XmlNode node in employees)
                    {

                        // Every child is cast to XmlElement, so a non-element child such as a
                        // comment throws and ends the load with false.
                        XmlElement employee = (XmlElement)node;

                        if (employee.Name == "MAIN")
                        {
                            UInt16 port;
                            UInt32 device;
                            // Both attributes must parse; otherwise the loop moves on to any later
                            // MAIN element.
                            if (UInt16.TryParse(employee.GetAttribute("PORT"), out port) && UInt32.TryParse(employee.GetAttribute("DEVICE_ID"), out device))
                            {
                                Port = port;
                                DeviceInsatnce = device;
                                // Port and device id are stored and true is returned even when the
                                // id is 0x3fffff or above. Interface is read only below that
                                // bound; for example, DEVICE_ID 4194303 keeps the previous
                                // Interface. The >= 0 test always holds for an unsigned value.
                                if (DeviceInsatnce >= 0 && DeviceInsatnce < 0x3fffff)
                                {
                                    Interface = employee.GetAttribute("INTERFACE"); 
                                }
                                return true;
                            }

                        }

                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(),"Error",MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false ;
        }
    }
}
