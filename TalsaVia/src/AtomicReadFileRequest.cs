/*
 * Builds the outgoing APDU for a confirmed AtomicReadFile request from the public
 * BACnetReadFileData field. Encode writes its own four-byte confirmed-request header, then the
 * file object identifier, then a stream or record access block, and joins the pieces with
 * bacutility.tobyteArray.
 */
using System.Collections.Generic;

namespace TalsaVia
{
    public class AtomicReadFileRequest:BACnetConfirmedRequestPDU
    {
        /// <summary>
        /// this module is for AtomicReadfile service.服务是读文件流，开始位置是负值，长度是正常值
        /// </summary>
        public BACnet_Atomic_Acess_File_Data BACnetReadFileData;

        /// <summary>
        /// Zero means the id is not yet assigned. Encode fills it from bacutility.InvokeId on first
        /// use, so later Encode reads reuse the same id.
        /// </summary>
        public byte invoke_id;
        public AtomicReadFileRequest() : base(BACnetEnums.BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_ATOMIC_READ_FILE) { }

        public override byte[] Encode
        {
            get
            {
                if (BACnetReadFileData != null)
                {
                    if (invoke_id == 0)
                        invoke_id = bacutility.InvokeId;

                    var apdu = new List<byte[]>();
                    // The header holds 0 (confirmed request, no segmentation flags), a byte
                    // packing zero max-segments with the local device's MAX_APDU, the invoke id,
                    // and 0x06, the AtomicReadFile service choice.
                    byte[] header = new byte[4];
                    header[0] = 0;
                    header[1] = bacdcode.encode_max_segs_max_apdu(0, BACnetObjectCenter.myDevice.MAX_APDU);
                    header[2] = invoke_id;
                    header[3] = 0x06;
                    apdu.Add(header);
                    apdu.Add(bacdcode.encode_application_object_id(BACnetReadFileData.object_type, BACnetReadFileData.object_instance));
                    // Any access value other than these two leaves only the object identifier
                    // after the header.
                    switch (BACnetReadFileData.access)
                    {
                        case BACnetEnums.BACNET_FILE_ACCESS_METHOD.FILE_STREAM_ACCESS:
                            apdu.Add(bacdcode.encode_opening_tag(0));
                            apdu.Add(bacdcode.encode_application_signed(BACnetReadFileData.type_stream.fileStartPosition));
                            apdu.Add(bacdcode.encode_application_unsigned(BACnetReadFileData.type_stream.requestedOctetCount));
                            apdu.Add(bacdcode.encode_closing_tag(0));
                            break;
                        case BACnetEnums.BACNET_FILE_ACCESS_METHOD.FILE_RECORD_ACCESS:
                            apdu.Add(bacdcode.encode_opening_tag(1));
                            apdu.Add(bacdcode.encode_application_signed(BACnetReadFileData.type_record.fileStartRecord));
                            apdu.Add(bacdcode.encode_application_unsigned(BACnetReadFileData.type_record.RecordCount));
                            apdu.Add(bacdcode.encode_closing_tag(1));
                            break;
                    }
                    return bacutility.tobyteArray(apdu);
                }
                // With no file data set, there is no frame to send.
                return null;
            }
        }

        
    }
}
