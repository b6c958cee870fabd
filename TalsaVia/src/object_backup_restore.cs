/*
 * Saves and restores the local device object and its binary and analog value dictionaries as one
 * JSON document through Newtonsoft.Json. The constructor takes references from
 * BACnetObjectCenter.myDevice and objutility. Save serializes this object. Load deserializes a new
 * instance and installs its contents back into those shared places, keeping the current device
 * instance number. Errors are shown in a message box, not thrown.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;

using System.Windows.Forms;
using System.Net.Sockets;

namespace TalsaVia
{
    public class object_backup_restore
    {
        /// <summary>
        /// These public fields are what the JSON serializer writes and reads.
        /// </summary>
        public device Device;

        public Dictionary<uint, BinaryValue> BVs;
        public Dictionary<uint, AnalogValue> AVs;

        
#region SaveJson

        private void JSON_To_Objects(string code)
        {
            // The instance number is read before myDevice is replaced and written back afterwards,
            // so loading a file never changes the device's instance.
            uint instance = BACnetObjectCenter.myDevice.DeviceInstance;
            object_backup_restore back = Newtonsoft.Json.JsonConvert.DeserializeObject<object_backup_restore>(code);
            BACnetObjectCenter.myDevice = back.Device;
            
            BACnetObjectCenter.myDevice.DeviceInstance=instance;

            objutility.BVs = back.BVs;
            objutility.AVs = back.AVs;
        }

        private string  Objects_To_JSON() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
           }

#endregion

        public object_backup_restore() 
        {
            Device = BACnetObjectCenter.myDevice;

            // These are the shared dictionaries themselves, so Save writes their contents at save
            // time.
            BVs = objutility.BVs;
            AVs = objutility.AVs;

          }

        public void Save(string fileName) //保存文件到指定位置
        {
            try
            {
                string codeStr = Objects_To_JSON();

                // StreamWriter replaces any existing file at that path.
                using (System.IO.StreamWriter writer = new System.IO.StreamWriter(fileName))
                {
                    writer.Write(codeStr);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void Load(string fileName)
        {
             
            try
            {
                // A missing file is ignored, and the current objects stay as they are.
                if (System.IO.File.Exists(fileName))
                {
                    System.IO.StreamReader text = new System.IO.StreamReader(fileName);
                    string JS2Object = text.ReadToEnd();
                    text.Close();
                   
                    JSON_To_Objects(JS2Object);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                
            }
           
        }



 

    }
}
