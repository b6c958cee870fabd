using System;

namespace TalsaVia
{
    public class BACnetObjectIdentifier
    {
        private BACnetEnums.BACNET_OBJECT_TYPE objectType;
        private uint objectId;

        public BACnetObjectIdentifier(BACnetEnums.BACNET_OBJECT_TYPE type,uint id)
        {
            if (id >= 4194303)
                objectId = 4194302;
            else
                objectId = id;
            objectType = type;
        }
        /// <summary>
        /// Gets or sets the type of the object.
        /// </summary>
        /// <value>The type of the object.</value>
        public BACnetEnums.BACNET_OBJECT_TYPE ObjectType
        {
            get { return objectType; }
            set { objectType = value; }
        }

        /// <summary>
        /// Gets or sets the object id.
        /// </summary>
        /// <value>The object id.</value>
        public uint ObjectId
        {
            get { return objectId; }
            set { objectId = value; }
        }

        /// <summary>
        /// Encodes the specified tag.
        /// </summary>
        /// <param name="Tag">The tag.</param>
        /// <returns></returns>
        public byte[] Encode(BACnetEnums.BACNET_APPLICATION_TAG Tag)
        {
            byte[] bid = bacdcode.encode_bacnet_object_id(this.ObjectType, this.ObjectId);
            byte[] bBytes = bacdcode.encode_tag((byte)Tag, false, (uint)bid.Length);
            return bacutility.tobyteArray(bBytes, bid);
        }

        /// <summary>
        /// Gets the message.
        /// </summary>
        /// <value>The message.</value>
        public string Message
        {
            get { return this.objectType.ToString().Substring("OBJECT_".Length).Replace('_', ' ') + " " + this.objectId.ToString(); }
        }
    }
}
