/*
 * Parses a BACnet Error PDU starting at its PDU type byte: invoke ID, service choice, then the
 * tagged error class and error code enumerations. Decode returns null on every path, whether a
 * bounds check fails or parsing succeeds. The decoded error goes only to the message center, when
 * that service is set to report, and to the transaction state machine, which frees the matching
 * pending request for the listed services.
 */
namespace TalsaVia
{
    public abstract class BACnetErrorPDU : BacnetPDU
    {
        public BACnetErrorPDU(BACnetEnums.BACNET_CONFIRMED_SERVICE serviceChoice) : base(BACnetEnums.BACNET_PDU_TYPE.PDU_TYPE_ERROR)
        {
        }
        public static BacnetPDU Decode(byte[] apdu, BACnet_NPDU_Data BACnet_NPDU_Data, int pos)
        {
             byte invoke_id = 0;
             byte service_choice = 0;
             byte tag_number = 0;
             uint len_value = 0;
             BACnetEnums.BACNET_ERROR_CLASS error_class = BACnetEnums.BACNET_ERROR_CLASS.MAX_BACNET_ERROR_CLASS;
            BACnetEnums.BACNET_ERROR_CODE error_code = BACnetEnums.BACNET_ERROR_CODE.MAX_BACNET_ERROR_CODE;
            uint errorClassValue = 0;
            uint errorCodeValue = 0;
            int len = 0;

            // Three header bytes are needed: PDU type at pos, invoke ID at pos+1 and service
            // choice at pos+2.
            if (apdu == null || pos < 0 || apdu.Length < pos + 3)
            {
                return null;
            }
            invoke_id = apdu[(pos + 1)];
            service_choice =  apdu[(pos + 2)];
            len = 3;
            // Choices of 30 and above are refused before the cast, so the enum never holds a value
            // past the known services.
            if(service_choice >= 30)
            {
                return null;
            }
            else
            {
                BACnetEnums.BACNET_CONFIRMED_SERVICE choice = (BACnetEnums.BACNET_CONFIRMED_SERVICE)service_choice;
                if (choice == BACnetEnums.BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_PRIVATE_TRANSFER)
                {
                    // A private-transfer error is wrapped in opening tag 0, and that one byte is
                    // skipped when present so the class tag is read next.
                    if ((pos + len) < apdu.Length && bacdcode.decode_is_opening_tag_number(apdu, 0, (pos + len)))
                    {
                        len++;
                    }
                }
                pos += len;
                //error class 
                if (pos >= apdu.Length)
                {
                    return null;
                }
                len = bacdcode.decode_tag_number_and_value(apdu, ref tag_number, ref len_value, pos);
                pos += len;
                // The tag header gave len_value content bytes, and if they would run past the
                // buffer the PDU is dropped instead of being read beyond its end.
                if ((long)pos + len_value > apdu.Length)
                {
                    return null;
                }
                len = bacdcode.decode_enumerated(apdu, len_value, ref errorClassValue, pos);
                pos += len;
                //error code 
                if (pos >= apdu.Length)
                {
                    return null;
                }
                len = bacdcode.decode_tag_number_and_value(apdu, ref tag_number, ref len_value, pos);
                pos += len;
                if ((long)pos + len_value > apdu.Length)
                {
                    return null;
                }
                len = bacdcode.decode_enumerated(apdu, len_value, ref errorCodeValue, pos);
                pos += len;
                // Consumes the matching closing tag 0 of a private-transfer error.
                if (choice == BACnetEnums.BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_PRIVATE_TRANSFER)
                {
                    if (pos < apdu.Length && bacdcode.decode_is_closing_tag_number(apdu, 0, pos))
                    {
                        pos += 1;
                    }
                }
                // Values outside the known ranges leave the MAX_ sentinels in place: class 9 stays
                // MAX_BACNET_ERROR_CLASS while class 2 is cast directly, and codes of 137 and up
                // are handled the same way.
                if(errorClassValue < 8)
                {
                    error_class = (BACnetEnums.BACNET_ERROR_CLASS)errorClassValue;
                }
                if (errorCodeValue < 137)
                {
                    error_code = (BACnetEnums.BACNET_ERROR_CODE)errorCodeValue;
                }
                if (BACnetMessageCenter.RequireConfirmService(choice))
                {
                    //alert message to main window 
                    BACnetMessageCenter.ShowComm(bacutility.EnumName(error_class.ToString()) + " -- " + bacutility.EnumName(error_code.ToString()));
                    
                }
                // An invoke ID of 0 is not matched to a transaction, and only these five services
                // free their pending entry with the error details.
                if (invoke_id > 0)
                {
                    switch (choice)
                    {
                        case BACnetEnums.BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_READ_PROPERTY:
                        case BACnetEnums.BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_WRITE_PROPERTY:
                        case BACnetEnums.BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_ATOMIC_READ_FILE:
                        case BACnetEnums.BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_ATOMIC_WRITE_FILE:
                        case BACnetEnums.BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_DEVICE_COMMUNICATION_CONTROL:
                            {
                                TransactionStateMachine.tsm_invoke_id_free(invoke_id, error_class, error_code, BACnet_NPDU_Data.FromMAC);
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            return null;
        }
    }
}
