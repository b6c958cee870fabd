/*
 * Reads a batch of BACnet properties from one device, one item at a time. Each constructor builds
 * a list of read requests and starts the first ten: every property of an object type, the device's
 * object-list entries, or the array entries of one property. Callers then poll Value. Each call
 * checks the current item, advances readCnt once a final answer arrives, and keeps up to 60 later
 * requests going. Property and Current_Obj describe the item just finished, so they are valid only
 * after readCnt has moved past zero.
 */
using System;
using System.Collections.Generic;

namespace TalsaVia
{
    public class bacnetSacnClass
    {
        List<BACnet_Read_Access_Data> bacnetObjects = new List<BACnet_Read_Access_Data>();
        /// <summary>
        /// Becomes true once an "*Err" reply mentions Unknown Object, and stays true.
        /// </summary>
        bool ObjectError = false;// :"*Err * Unknown Object" 

        /// <summary>
        /// All properties of the object type
        /// </summary>
        /// <param name="Dev"></param>
        /// <param name="type"></param>
        /// <param name="inst"></param>
        public bacnetSacnClass(uint Dev, BACnetEnums.BACNET_OBJECT_TYPE type, UInt32 inst)
        {
            dev = Dev;

            BACnetEnums.BACNET_PROPERTY_ID[] ids = BACnetObjectPropertyList.ObjTypePropertyArray(type);
            if (ids != null)
            {
                for (int i = 0; i < ids.Length; i++)
                {
                    // Array and priority-array properties are requested with index 0, which in
                    // BACnet returns the array length. All other properties keep uint.MaxValue.
                    BACnetPropertyTag.BacnetPropertyArrayType ptype = BACnetPropertyTag.BACNET_PROPERTY_isArray[(int)ids[i]];
                    uint index = uint.MaxValue;
                     
                    if (ptype == BACnetPropertyTag.BacnetPropertyArrayType.Array || ptype == BACnetPropertyTag.BacnetPropertyArrayType.Priority)
                    {
                        index = 0;
                    }
                    BACnet_Read_Access_Data abc = new BACnet_Read_Access_Data(type, inst, ids[i], index);
                    bacnetObjects.Add(abc);
                }
                for (int i = 0; i < bacnetObjects.Count && i < 10; i++)
                {
                    BACnetObjectCenter.ReadObjectProperty(dev, bacnetObjects[i]);
                }
            }
        }

        /// <summary>
        /// PROP_OBJECT_LIST
        /// </summary>
        /// <param name="Dev"></param>
        /// <param name="nb"></param>
        public bacnetSacnClass(uint Dev, uint nb)
        {
            dev = Dev;
            // 4194303 is the BACnet wildcard device instance. Object-list entries 1 to nb are
            // read, capped at 9999.
            for (uint i = 1; i <= nb && i < 10000; i++)
            {
                BACnet_Read_Access_Data abc = new BACnet_Read_Access_Data(BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_DEVICE, 4194303, BACnetEnums.BACNET_PROPERTY_ID.PROP_OBJECT_LIST, i);
                bacnetObjects.Add(abc);
            }
            for (int i = 0; i < bacnetObjects.Count && i < 10; i++)
            {
                BACnetObjectCenter.ReadObjectProperty(dev, bacnetObjects[i]);
            }
        }

        public bacnetSacnClass(uint Dev, BACnetEnums.BACNET_OBJECT_TYPE type, UInt32 inst, BACnetEnums.BACNET_PROPERTY_ID pro, int nb)
        {
            dev = Dev;
            // A zero or negative nb gives an empty list, so Ready is true at once.
            for (uint i = 1; i <= nb; i++)
            {
                BACnet_Read_Access_Data abc = new BACnet_Read_Access_Data(type, inst, pro, i);
                bacnetObjects.Add(abc);
            }
            for (int i = 0; i < bacnetObjects.Count && i < 10; i++)
            {
                BACnetObjectCenter.ReadObjectProperty(dev, bacnetObjects[i]);
            }
        }
        public bool Ready 
        {
            get
            {
                return readCnt>=bacnetObjects.Count; 
            }
        }


        uint dev;
        public string Property
        {
            get
            {
                string nn = bacnetObjects[readCnt - 1].listOfProperties[0].propertyIdentifier.ToString();
                return bacutility.EnumName(nn.Substring("PROP_".Length));
            }
        }

        public BACnet_Read_Access_Data Current_Obj 
        {
            get { return bacnetObjects[readCnt-1]; }        
        }
        int readCnt = 0;
        /// <summary>
        /// "*Waiting" and "*Timeout" replies leave readCnt unchanged, so the same item is polled
        /// again. Any other reply releases the request and advances. After the loop, "*Ready" is
        /// returned for every call.
        /// </summary>
        public string Value
        {
            get
            {
                if (!Ready)
                {
                    string re = BACnetObjectCenter.ReadObjectProperty(dev, bacnetObjects[readCnt]);
                    if (!re.StartsWith("*Waiting") && !re.StartsWith("*Timeout"))
                    {
                        BACnetObjectCenter.ReleaseObjectProperty(dev, bacnetObjects[readCnt]);
                        if (!ObjectError && re.StartsWith("*Err"))
                        {
                            ObjectError = re.ToUpper().IndexOf("Unknown Object".ToUpper()) > 0;
                        }
                        readCnt++;
                    }
                    // Keeps requests for the current item and the next 59 issued.
                    for (int i = readCnt; i < readCnt + 60 && i < bacnetObjects.Count; i++)
                    {
                        BACnetObjectCenter.ReadObjectProperty(dev, bacnetObjects[i]);
                    }

                    return re;
                }
                return "*Ready";
            }
        }
    }
}
