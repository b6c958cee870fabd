/*
 * Holds the settings and progress of a DeviceCommunicationControl request and encodes its
 * confirmed-request APDU. DccData carries the duration, the enable or disable choice, a password
 * as bytes or string, and a status whose Ready and Error properties callers poll.
 */
using System.Collections.Generic;

namespace TalsaVia
{
    public class DccData
    {
        /// <summary>
        /// When set, it takes precedence over sPassword in Encode.
        /// </summary>
        public byte[] bPassword;
        public string sPassword = "";
        public ushort timeDuration;
        public bool disable;
        public uint Device_Id;
        /// <summary>
        /// Starts as Waiting; Ready and Error report only those two states.
        /// </summary>
        public BACnetObject_Access_State status = BACnetObject_Access_State.Waiting;        
        public bool Ready
        {
            get { return status == BACnetObject_Access_State.Ready; }
        }
        public bool Error
        {
            get { return status == BACnetObject_Access_State.Error; }
        }
    }

    /// <summary>
    /// Confrmed Service Class for DCC 
    /// </summary>
    public class DeviceCommunicationControlRequest : BACnetConfirmedRequestPDU
    {
        /// <summary>
        /// 0 means no id yet. Encode takes a new id on first use and keeps it, so re-encoding the
        /// same request reuses the id.
        /// </summary>
        public byte invoke_id = 0;
       public DccData Tag;
       public DeviceCommunicationControlRequest() : base(BACnetEnums.BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_DEVICE_COMMUNICATION_CONTROL)
	{
	}

        public override byte[] Encode
        {
            get
            {
                if (invoke_id == 0)
                    invoke_id = bacutility.InvokeId;
                List<byte[]> buffers = new List<byte[]>();
                // Header: PDU type 0 (confirmed request, unsegmented), the max-segments and
                // max-APDU byte for this device, the invoke id, and service choice 0x11, which is
                // 17, DeviceCommunicationControl.
                byte[] reqHead = new byte[4];
                reqHead[0] = 0;
                reqHead[1] = bacdcode.encode_max_segs_max_apdu(0, BACnetObjectCenter.myDevice.MAX_APDU);
                reqHead[2] = invoke_id;
                reqHead[3] = 0x11;
                buffers.Add(reqHead);
                // Context tag 0, the duration, is left out when it is 0 or no Tag is set.
                if (Tag!=null&&Tag.timeDuration != default(ushort))
                    buffers.Add(bacdcode.encode_context_unsigned(0, Tag.timeDuration));

                // Context tag 1 is always sent: 0 enables and 1 disables.
                uint cmd = 0;//enable

                if (Tag != null && Tag.disable)
                    cmd = 1;//disable   
                
                buffers.Add(bacdcode.encode_context_enumerated(1, cmd));
                // Context tag 2, the password, is omitted when neither form is given.
                if(Tag != null && Tag.bPassword!=null)
                    buffers.Add(bacdcode.encode_context_character_string(2, Tag.bPassword));
                else if (Tag!=null && Tag.sPassword != "")
                    buffers.Add(bacdcode.encode_context_character_string(2, Tag.sPassword));
                return bacutility.tobyteArray(buffers);
            }
        }

        public override string Message
        {
            get { return "\n Device Communication Control"; }
        }
    }



}
