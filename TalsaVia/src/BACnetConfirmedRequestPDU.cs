/*
 * Serves as the base for confirmed-service request PDUs and decodes incoming confirmed requests.
 * Subclasses pass their service choice to the constructor, and Encode appends it as one byte after
 * the base PDU bytes. Decode first parses the confirmed-request header into the static
 * service_data. It then builds a request object for the service choice, lets it decode its
 * parameters, and sets that object's AckPdu to a complex ack, simple ack, error or reject. Because
 * service_data is static, every ack built in Decode takes its invoke id from the header most
 * recently parsed by any caller.
 */
using System.Collections.Generic;

namespace TalsaVia
{
    /// <summary>
    /// the base service object return service_data(actually it's head) function and define service_choice type
    /// </summary>
    public abstract class BACnetConfirmedRequestPDU : BacnetPDU
    {
        /// <summary>
        /// Names the service for Message and supplies the byte that Encode appends.
        /// </summary>
        private BACnetEnums.BACNET_CONFIRMED_SERVICE serviceChoice;
        /// <summary>
        /// Shared by all instances. It is replaced only when the header check in
        /// apdu_decode_confirmed_service_request passes.
        /// </summary>
        private static BACNET_CONFIRMED_SERVICE_DATA service_data;

        /// <summary>
        /// object constructor define confrim service type
        /// </summary>
        /// <param name="serviceChoice"></param>

        public BACnetConfirmedRequestPDU(BACnetEnums.BACNET_CONFIRMED_SERVICE serviceChoice)
            : base(BACnetEnums.BACNET_PDU_TYPE.PDU_TYPE_CONFIRMED_SERVICE_REQUEST)
        {
            this.serviceChoice = serviceChoice;
        }

        public override string Message
        {
            get { return serviceChoice.ToString(); }
        }

        public override byte[] Encode
        {
            get
            {
                var apdu = new List<byte[]>();
                apdu.Add(base.Encode);
                apdu.Add(bacutility.tobyteArray((byte)this.serviceChoice));
                return bacutility.tobyteArray(apdu);
            }
        }

        /// <summary>
        /// Reads the confirmed-request header starting at pos, but only if more than pos+6 bytes
        /// exist; otherwise nothing changes and service_choice stays as passed. Bits 3, 2 and 1 of
        /// the first byte are the segmented, more-follows and segmented-response-accepted flags.
        /// Example: unsegmented bytes 00 05 01 0C give invoke id 1 and service choice 0x0C, with
        /// pos ending 4 bytes further on. Segmented requests carry two extra bytes, sequence number
        /// and proposed window, before the choice. service_request is never written.
        /// </summary>
        private static
         void apdu_decode_confirmed_service_request(byte[] apdu, ref int pos, ref
                 byte service_choice, ref byte service_request)
        {
            if (apdu.Length > pos + 6)
            {
                service_data = new BACNET_CONFIRMED_SERVICE_DATA();
                service_data.segmented_message = (apdu[pos] & (1 << 3)) != 0;
                service_data.more_follows = (apdu[pos] & (1 << 2)) != 0;
                service_data.segmented_response_accepted = (apdu[pos] & (1 << 1)) != 0;
                service_data.max_segs = bacdcode.decode_max_segs(apdu[pos + 1]);
                service_data.max_resp = bacdcode.decode_max_apdu(apdu[pos + 1]);
                service_data.invoke_id = apdu[pos + 2];
                pos += 3;
                if (service_data.segmented_message)
                {
                    service_data.sequence_number = apdu[pos++];
                    service_data.proposed_window_number = apdu[pos++];
                }
                service_choice = (apdu[pos++]);
            }
        }

        public static BacnetPDU Decode(byte[] buffer, BACnet_NPDU_Data BACnet_NPDU_Data, int pos)
        {
           
            byte service_choice = 0xFF;
            byte service_request=0xFF;
            apdu_decode_confirmed_service_request(buffer, ref pos, ref service_choice, ref service_request);

            // If the header was too short, the 0xFF default lands here, so short frames and
            // choices of 30 or more both return null with no reject.
            if (service_choice >= 30)
            {
                return null;
            }
            BACnetEnums.BACNET_CONFIRMED_SERVICE bacServiceID = (BACnetEnums.BACNET_CONFIRMED_SERVICE)service_choice;
            BacnetPDU bacPDU = null;
            BACnetEnums.BACNET_DECODE_STATUS decode_status =
                BACnetEnums.BACNET_DECODE_STATUS.UNRECOGNIZED_SERVICE;

            // Only the ReadPropertyMultiple decoder fills this; its error class is sent as the MAX
            // sentinel.
            BACnetEnums.BACNET_ERROR_CODE errorCode = BACnetEnums.BACNET_ERROR_CODE.MAX_BACNET_ERROR_CODE;            

            switch (bacServiceID)
            {
                //--- Read property
                case BACnetEnums.BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_READ_PROPERTY:
                    ReadPropertyRequest rpSrv = new ReadPropertyRequest();
                    decode_status = rpSrv.toDecode(buffer, ref pos);
                    bacPDU = rpSrv;
                    if (decode_status == BACnetEnums.BACNET_DECODE_STATUS.SUCCESS)
                    {
                        // On success the complex ack is built from the decoded access data; on
                        // failure the error class and code come from the first entry of
                        // listOfProperties.
                        bacPDU.AckPdu = rpSrv.rp_ack_encode_apdu(service_data.invoke_id, rpSrv.BACnetReadAccessData);
                    }
                    else
                    {
                        bacPDU.AckPdu = bacerror.bacAckError(decode_status, service_data.invoke_id,
                            BACnetEnums.BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_READ_PROPERTY,
                            rpSrv.BACnetReadAccessData.listOfProperties[0].error_class,
                            rpSrv.BACnetReadAccessData.listOfProperties[0].error_code
                            );
                        
                    }
                     // The message text is shown only for services that RequireConfirmService
                     // selects; the ack is built either way.
                     if (BACnetMessageCenter.RequireConfirmService(bacServiceID))
                    {
                        BACnetMessageCenter.ShowComm(bacPDU.Message);
                    }
                    break;

                case BACnetEnums.BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_READ_PROP_MULTIPLE:                                        
                    ReadPropertyMultipleRequest rpmSrv = new ReadPropertyMultipleRequest();
                    decode_status = rpmSrv.toDecode(buffer, ref pos, ref errorCode);
                    bacPDU = rpmSrv;
                    if (decode_status == BACnetEnums.BACNET_DECODE_STATUS.SUCCESS)
                    {
                        bacPDU.AckPdu = rpmSrv.rpm_ack_encode_apdu(service_data.invoke_id, rpmSrv.BACnetReadAccessDatas);                        
                    }
                    else
                    {
                        bacPDU.AckPdu = bacerror.bacAckError(decode_status, service_data.invoke_id,
                            BACnetEnums.BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_READ_PROP_MULTIPLE,
                            BACnetEnums.BACNET_ERROR_CLASS.MAX_BACNET_ERROR_CLASS, errorCode);                        
                    }
                    if (BACnetMessageCenter.RequireConfirmService(bacServiceID))
                    {
                        BACnetMessageCenter.ShowComm(bacPDU.Message);
                    }
                    break;

                case BACnetEnums.BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_WRITE_PROPERTY:                    
                    WritePropertyRequest wpSrv = new WritePropertyRequest();
                    decode_status = wpSrv.toDecode(buffer, ref pos);                   
                    bacPDU = wpSrv;                                        
                    if (decode_status == BACnetEnums.BACNET_DECODE_STATUS.SUCCESS)
                    {
                        // ACK (Need for Server)
                        bacPDU.AckPdu = bacdcode.encode_simple_ack(service_data.invoke_id, BACnetEnums.BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_WRITE_PROPERTY);                        
                    }
                    else
                    {
                        // On failure the error class and code come from the first property entry,
                        // as for ReadProperty.
                        bacPDU.AckPdu = bacerror.bacAckError(decode_status, service_data.invoke_id,
                            BACnetEnums.BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_WRITE_PROPERTY,
                            wpSrv.BACnetReadAccessData.listOfProperties[0].error_class,
                            wpSrv.BACnetReadAccessData.listOfProperties[0].error_code
                            );
                    }
                    if (BACnetMessageCenter.RequireConfirmService(bacServiceID))
                    {
                        BACnetMessageCenter.ShowComm(bacPDU.Message);
                    }
                    break;                

                // This switch handles only ReadProperty, ReadPropertyMultiple and WriteProperty;
                // every other choice below 30 falls through to the reject below.
                default:
                    decode_status = BACnetEnums.BACNET_DECODE_STATUS.UNRECOGNIZED_SERVICE;
                    break;
            }

            // This status can come from the default case or from a request's toDecode. In both
            // cases any ack set above is overwritten by a reject. A BACnetRejectPDU is created
            // only when no request object exists yet, so the returned PDU is non-null for every
            // choice below 30.
            if (decode_status == BACnetEnums.BACNET_DECODE_STATUS.UNRECOGNIZED_SERVICE)
            {
                if (bacPDU == null)
                {                  
                    BACnetRejectPDU rejectObj=new BACnetRejectPDU(bacServiceID);

                    // Encode for ACK
                    bacPDU = rejectObj;
                }
                bacPDU.AckPdu = bacerror.reject_encode_apdu(service_data.invoke_id,BACnetEnums.BACNET_REJECT_REASON.REJECT_REASON_UNRECOGNIZED_SERVICE);                
            } 
            return bacPDU;
        }
    }
}
