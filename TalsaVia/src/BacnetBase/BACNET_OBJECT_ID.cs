using System;

namespace TalsaVia.BacnetBase
{
    /// <summary>
    /// Contains object identifier
    /// </summary>
    public class BACNET_OBJECT_ID
    {

        /// <summary>
        /// Type of object
        /// </summary>
        public ushort type;

        /// <summary>
        /// Instance number of object
        /// </summary>
        public uint instance;

        public string Message
        {
            get
            {
                if (type < 54)
                {
                    BACnetObjectIdentifier objid=new BACnetObjectIdentifier ((BACnetEnums.BACNET_OBJECT_TYPE)type,instance);

                    return objid.Message; 

                }

                return "Unknow object["+type.ToString ()+"]-"+instance.ToString ();
            }
        }


    }

}
