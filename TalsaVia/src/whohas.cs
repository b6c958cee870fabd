/*
 * Collects I-Have answers into one shared static list and shows them in a toolbar combo box. It
 * also sends Who-Has broadcasts, by object type and instance or by name. Each Who-Has clears the
 * list, so after a request the list fills only with replies that arrive later. The combo box's Tag
 * points at the live list, so a selected index maps straight to a haveObject.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Net.Sockets;

using System.Xml.Serialization;

namespace TalsaVia
{
    public static class HaveObjects
    {
        static List<haveObject> objects = new List<haveObject>();

        public static List<haveObject> Objects
        {
            get { return HaveObjects.objects; }
        }

        /// <summary>
        /// A repeat of the same device, type and instance is not added again; CheckExistObject
        /// updates the stored name instead.
        /// </summary>
        public static void AddObject(uint dev, BACnetEnums.BACNET_OBJECT_TYPE type, uint inst, string name)
        {
            for (int i = 0; i < objects.Count; i++)
            {
                if (objects[i].CheckExistObject(dev, type, inst, name))
                    return;
            }

            objects.Add(new haveObject(dev, type, inst, name));

        }

        /// <summary>
        /// Rebuilds the items only when the count or any text differs, so an unchanged list keeps
        /// its current selection.
        /// </summary>
        public static void updateObjects(ToolStripComboBox tscb)
        {
            if (objects.Count != tscb.Items.Count || !objects.Select(o => o.Text).SequenceEqual(tscb.Items.Cast<object>().Select(o => o as string)))
            {
                tscb.Items.Clear();

                for (int i = 0; i < objects.Count; i++)
                {
                    try
                    {
                        tscb.Items.Add(objects[i].Text);
                    }
                    catch { }
                }

            }

            tscb.Tag = objects;
        }

        static private void Send(byte[] message)
        {
            BACnetObjectCenter.Send(message);
        }


        public static void AskWhoHas(uint DeviceInstance1, uint DeviceInstance2, BACnetEnums.BACNET_OBJECT_TYPE objtype, uint inst)
        {
            NPDU npdu = new NPDU(new BACnet_Device_Address());
            {

                whohas who = new whohas(DeviceInstance1, DeviceInstance2, objtype, inst);
                npdu.Apdu = who;
                BVLC bvlc = new BVLC(npdu);
                byte[] bReply = bvlc.Encode(BACnetEnums.BACNET_BVLC_FUNCTION.BVLC_ORIGINAL_BROADCAST_NPDU);
                // Cleared after encoding and just before sending, so entries from earlier requests
                // are dropped.
                objects.Clear();
                Send(bReply);
            }

        }

        /// <summary>
        /// The by-name form of Who-Has, which is built, cleared and sent in the same order.
        /// </summary>
        public static void AskWhoHas(uint DeviceInstance1, uint DeviceInstance2, string ObjectName)
        {
            NPDU npdu = new NPDU(new BACnet_Device_Address());

            whohas who = new whohas(DeviceInstance1, DeviceInstance2, ObjectName);
            npdu.Apdu = who;
            BVLC bvlc = new BVLC(npdu);
            byte[] bReply = bvlc.Encode(BACnetEnums.BACNET_BVLC_FUNCTION.BVLC_ORIGINAL_BROADCAST_NPDU);
            objects.Clear();
            Send(bReply);
        }

    }

    public class haveObject
    {

        public uint DeviceInstance;
        public BACnetEnums.BACNET_OBJECT_TYPE Type;
        public uint ObjectInstance;
        public string ObjectName;

        public haveObject(uint dev, BACnetEnums.BACNET_OBJECT_TYPE type, uint inst, string name)
        {
            DeviceInstance = dev;
            Type = type;
            ObjectInstance = inst;
            ObjectName = name;
        }

        /// <summary>
        /// Matches on device, type and instance only. On a match, the name is overwritten with the
        /// new one, so a renamed object updates its entry.
        /// </summary>
        public bool CheckExistObject(uint dev, BACnetEnums.BACNET_OBJECT_TYPE type, uint inst, string name)
        {
            if ((DeviceInstance == dev) &&
                     (Type == type) &&
                     (ObjectInstance == inst))
            {
                ObjectName = name;
                return true;
            }

            return false;

        }

        public string Text
        {
            get
            {
                // For device 12, OBJECT_ANALOG_VALUE, instance 2 and name Temp, this strips the
                // "OBJECT_" prefix and passes "ANALOG_VALUE" to EnumName. The result reads "12 : "
                // + EnumName's result + "-2 \"Temp\"".
                return DeviceInstance + " : " + bacutility.EnumName(Type.ToString().Substring("OBJECT_".Length)) + "-" + ObjectInstance + " \"" + ObjectName + "\"";
            }
        }

    }
}
