/*
 * Builds the byte sequence for a BACnet AtomicWriteFile confirmed request. The Encode getter
 * produces a four-byte confirmed-request header, then the application-tagged file object
 * identifier, then either a stream-access or a record-access block wrapped in context tag 0 or 1,
 * and joins all parts with bacutility.tobyteArray. The caller must set BACnetReadFileData first;
 * if it is null, Encode returns null. When invoke_id is zero, Encode replaces it with
 * bacutility.InvokeId and stores it in the field, so later reads of Encode reuse that id.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace TalsaVia
{
    public class AtomicWriteFileRequest : BACnetConfirmedRequestPDU
    {
        /// <summary>
        /// Zero means not yet assigned. Encode fills it in on first use and keeps the value
        /// afterwards.
        /// </summary>
        public byte invoke_id;
        /// <summary>
        /// Holds the file object, the access method and the data to send. Encode uses type_stream
        /// or type_record depending on access.
        /// </summary>
        public BACnet_Atomic_Acess_File_Data BACnetReadFileData;
        public AtomicWriteFileRequest() : base(BACnetEnums.BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_ATOMIC_WRITE_FILE)
        {

        }
        public override byte[] Encode
        {
            get
            {
                if (BACnetReadFileData != null)
                {
                    if (invoke_id == 0)
                        invoke_id = bacutility.InvokeId;
                    List<byte[]> waitHandle1 = new List<byte[]>();

                    // Holds the fixed request header: PDU type/flags, segmentation and APDU size,
                    // invoke id, and service choice, in that order.
                    byte[] data33;
                    data33 = new byte[4];
                    // High nibble 0 is the confirmed-request PDU type. All segmentation flags are
                    // clear, so the request is sent unsegmented.
                    data33[0] = 0x00;
                    // Segments argument 0 leaves the high nibble 0, and the low nibble comes from
                    // this device's MAX_APDU. For example, 1476 gives 0x05 and 480 gives 0x03.
                    data33[1] = (byte)bacdcode.encode_max_segs_max_apdu(0, BACnetObjectCenter.myDevice.MAX_APDU);
                    data33[2] = invoke_id;
                    data33[3] = (byte)BACnetEnums.BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_ATOMIC_WRITE_FILE;
                    waitHandle1.Add(data33);
                    // The file object identifier is an application tag followed by the packed type
                    // and instance.
                    waitHandle1.Add(bacdcode.encode_application_object_id(BACnetReadFileData.object_type, BACnetReadFileData.object_instance));

                    // If access is neither stream nor record, the request carries only the header
                    // and the object identifier.
                    switch (BACnetReadFileData.access)
                    {
                        case BACnetEnums.BACNET_FILE_ACCESS_METHOD.FILE_STREAM_ACCESS:
                            {
                                // Stream access is bracketed by context tags 0, holding a signed
                                // start position and the octet-string data.
                                waitHandle1.Add(bacdcode.encode_opening_tag(0));
                                waitHandle1.Add(bacdcode.encode_application_signed(BACnetReadFileData.type_stream.fileStartPosition));
                                waitHandle1.Add(bacdcode.encode_application_octet_string(BACnetReadFileData.fileData.value));
                                waitHandle1.Add(bacdcode.encode_closing_tag(0));
                            }
                            break;
                        case BACnetEnums.BACNET_FILE_ACCESS_METHOD.FILE_RECORD_ACCESS:
                            {
                                // Record access is bracketed by context tags 1, holding a signed
                                // start record, an unsigned record count and the octet-string
                                // data.
                                waitHandle1.Add(bacdcode.encode_opening_tag(1));
                                waitHandle1.Add(bacdcode.encode_application_signed(BACnetReadFileData.type_record.fileStartRecord));
                                waitHandle1.Add(bacdcode.encode_application_unsigned(BACnetReadFileData.type_record.RecordCount));
                                waitHandle1.Add(bacdcode.encode_application_octet_string(BACnetReadFileData.fileData.value));
                                waitHandle1.Add(bacdcode.encode_closing_tag(1));
                            }
                            break;
                    }


                    return bacutility.tobyteArray(waitHandle1);
                }
                else
                {
                    return null;
                }
            }
        }
    }
}
