
/*
 * Data holder for atomic file access. access selects whether type_stream or type_record carries
 * meaningful values, fileData holds the octets, and status starts at Waiting. AtomicReadFileAck
 * fills endOfFile, access, the matching sub-object and fileData when it decodes an ack.
 */
namespace TalsaVia
{
    public class BACnet_Atomic_Acess_File_Data
    {
        // Atomic Read & Write

        public class stream
        {
            public int fileStartPosition;
            public uint requestedOctetCount;
        }
        public class record
        {
            public int fileStartRecord;
            public uint RecordCount;
        }

        public class BACnet_Octet_String
        {
            /// <summary>
            /// Reports 0 while value is null, so callers can test length before any octets have
            /// been decoded.
            /// </summary>
            public int length
            {
                get
                {
                    if (value == null)
                        return 0;
                    else
                        return value.Length;
                }
            }
            public byte[] value;
        }

        public uint object_instance;
        public uint Device_Id;
        /// <summary>
        /// Set by the ack decoder to the stream or record method, matching the opening tag it
        /// found.
        /// </summary>
        public BACnetEnums.BACNET_FILE_ACCESS_METHOD access;
        public byte Invoke_Id;
        public bool endOfFile;

        public BACnetEnums.BACNET_OBJECT_TYPE object_type = BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_FILE;
        public BACnet_Atomic_Acess_File_Data.stream type_stream = new BACnet_Atomic_Acess_File_Data.stream();
        public BACnet_Atomic_Acess_File_Data.record type_record = new BACnet_Atomic_Acess_File_Data.record();

        public BACnet_Atomic_Acess_File_Data.BACnet_Octet_String fileData = new BACnet_Atomic_Acess_File_Data.BACnet_Octet_String();

        public BACnetObject_Access_State status = BACnetObject_Access_State.Waiting;

    }
}
