/*
 * Builds the reply APDUs for a failed confirmed request. bacAckError picks the PDU kind from the
 * decode status: Error (0x50), Reject (0x60) or Abort (0x70 with the server bit). For Reject and
 * Abort, a BACnet error code is first mapped to the matching reject or abort reason. Every reply
 * repeats the request's invoke id so the requester can match it.
 */
using System.Collections.Generic;
using System.Linq;


namespace TalsaVia
{
    public static class bacerror
    {
        /// <summary>
        /// The Error APDU is a three-byte header (type, invoke id, service choice) followed by the
        /// error class and error code, each as an application-tagged enumerated value.
        /// </summary>
        public static byte[] bacerror_encode_apdu(
        byte invoke_id, BACnetEnums.BACNET_CONFIRMED_SERVICE service,
        BACnetEnums.BACNET_ERROR_CLASS error_class,
        BACnetEnums.BACNET_ERROR_CODE error_code)
        {
            // The parts are kept in send order (header, class, code) and joined by
            // bacutility.tobyteArray at the end.
            List<byte[]> encodage = new List<byte[]>();

            encodage.Add(new byte[] { 
            /* A.2 PDU type=Error */
            0x50, 
            invoke_id, /* original invoke id from request */
            (byte)service });


            /* error-class: enumerated value 
			from BACnetErrorClass */
            encodage.Add(bacdcode.encode_application_enumerated((uint)error_class));

            /* error-code: enumerated value 
			from BACnetErrorCode */
            encodage.Add(bacdcode.encode_application_enumerated((uint)error_code));

            return bacutility.tobyteArray(encodage);
        }

        /// <summary>
        /// Selects the reply kind from status. Abort replies are always built as coming from a
        /// server. Any other status, such as OK, gives null, so callers must check for null before
        /// sending.
        /// </summary>
        public static byte[] bacAckError(BACnetEnums.BACNET_DECODE_STATUS status,
        byte invoke_id, BACnetEnums.BACNET_CONFIRMED_SERVICE service,
        BACnetEnums.BACNET_ERROR_CLASS error_class,
        BACnetEnums.BACNET_ERROR_CODE error_code)
        {

            if (status == BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_ERROR)
            {
                return bacerror_encode_apdu(invoke_id, service, error_class, error_code);
            }
            else if (status == BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_REJECT)
            {
                // Example: REJECT_INVALID_TAG with invoke id 5 gives {0x60, 5,
                // (byte)REJECT_REASON_INVALID_TAG}.
                return reject_encode_apdu(invoke_id, reject_convert_error_code(error_code));
            }
            else if (status == BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_ABORT)
            {
                // Example: invoke id 7 gives {0x71, 7, abort reason}, since server is true.
                return abort_encode_apdu(invoke_id, abort_convert_error_code(error_code), true);
            }

            return null;
        }

        /// <summary>
        /// Maps the ERROR_CODE_REJECT_* codes one to one onto reject reasons. Codes outside that
        /// group fall back to REJECT_REASON_OTHER.
        /// </summary>
        private static BACnetEnums.BACNET_REJECT_REASON reject_convert_error_code(BACnetEnums.BACNET_ERROR_CODE error_code)
        {

            BACnetEnums.BACNET_REJECT_REASON reject_reason = BACnetEnums.BACNET_REJECT_REASON.REJECT_REASON_OTHER;

            switch (error_code)
            {
                case BACnetEnums.BACNET_ERROR_CODE.ERROR_CODE_REJECT_BUFFER_OVERFLOW:
                    reject_reason = BACnetEnums.BACNET_REJECT_REASON.REJECT_REASON_BUFFER_OVERFLOW;
                    break;
                case BACnetEnums.BACNET_ERROR_CODE.ERROR_CODE_REJECT_INCONSISTENT_PARAMETERS:
                    reject_reason = BACnetEnums.BACNET_REJECT_REASON.REJECT_REASON_INCONSISTENT_PARAMETERS;
                    break;
                case BACnetEnums.BACNET_ERROR_CODE.ERROR_CODE_REJECT_INVALID_PARAMETER_DATA_TYPE:
                    reject_reason = BACnetEnums.BACNET_REJECT_REASON.REJECT_REASON_INVALID_PARAMETER_DATA_TYPE;
                    break;
                case BACnetEnums.BACNET_ERROR_CODE.ERROR_CODE_REJECT_INVALID_TAG:
                    reject_reason = BACnetEnums.BACNET_REJECT_REASON.REJECT_REASON_INVALID_TAG;
                    break;
                case BACnetEnums.BACNET_ERROR_CODE.ERROR_CODE_REJECT_MISSING_REQUIRED_PARAMETER:
                    reject_reason = BACnetEnums.BACNET_REJECT_REASON.REJECT_REASON_MISSING_REQUIRED_PARAMETER;
                    break;
                case BACnetEnums.BACNET_ERROR_CODE.ERROR_CODE_REJECT_PARAMETER_OUT_OF_RANGE:
                    reject_reason = BACnetEnums.BACNET_REJECT_REASON.REJECT_REASON_PARAMETER_OUT_OF_RANGE;
                    break;
                case BACnetEnums.BACNET_ERROR_CODE.ERROR_CODE_REJECT_TOO_MANY_ARGUMENTS:
                    reject_reason = BACnetEnums.BACNET_REJECT_REASON.REJECT_REASON_TOO_MANY_ARGUMENTS;
                    break;
                case BACnetEnums.BACNET_ERROR_CODE.ERROR_CODE_REJECT_UNDEFINED_ENUMERATION:
                    reject_reason = BACnetEnums.BACNET_REJECT_REASON.REJECT_REASON_UNDEFINED_ENUMERATION;
                    break;
                case BACnetEnums.BACNET_ERROR_CODE.ERROR_CODE_REJECT_UNRECOGNIZED_SERVICE:
                    reject_reason = BACnetEnums.BACNET_REJECT_REASON.REJECT_REASON_UNRECOGNIZED_SERVICE;
                    break;
                case BACnetEnums.BACNET_ERROR_CODE.ERROR_CODE_REJECT_PROPRIETARY:
                    // The proprietary code maps to the first proprietary reason value.
                    reject_reason = BACnetEnums.BACNET_REJECT_REASON.FIRST_PROPRIETARY_REJECT_REASON;
                    break;
                case BACnetEnums.BACNET_ERROR_CODE.ERROR_CODE_REJECT_OTHER:
                default:
                    reject_reason = BACnetEnums.BACNET_REJECT_REASON.REJECT_REASON_OTHER;
                    break;
            }

            return reject_reason;
        }

        /// <summary>
        /// A Reject is always exactly three bytes with no tagged data: type, invoke id and the
        /// reason cast to a byte.
        /// </summary>
        public static byte[] reject_encode_apdu(byte invoke_id, BACnetEnums.BACNET_REJECT_REASON reject_reason)
        {

            return new byte[] {
		/* A.7 PDU type=Reject */
		0x60,
		invoke_id, /* original invoke id from request */
		(byte)reject_reason
	};
        }

        /// <summary>
        /// Same pattern as the reject mapping, for the ERROR_CODE_ABORT_* group. Unlisted codes
        /// become ABORT_REASON_OTHER.
        /// </summary>
        private static BACnetEnums.BACNET_ABORT_REASON abort_convert_error_code(BACnetEnums.BACNET_ERROR_CODE error_code)
        {
            BACnetEnums.BACNET_ABORT_REASON abort_reason = BACnetEnums.BACNET_ABORT_REASON.ABORT_REASON_OTHER;

            switch (error_code)
            {
                case BACnetEnums.BACNET_ERROR_CODE.ERROR_CODE_ABORT_BUFFER_OVERFLOW:
                    abort_reason = BACnetEnums.BACNET_ABORT_REASON.ABORT_REASON_BUFFER_OVERFLOW;
                    break;
                case BACnetEnums.BACNET_ERROR_CODE.ERROR_CODE_ABORT_INVALID_APDU_IN_THIS_STATE:
                    abort_reason = BACnetEnums.BACNET_ABORT_REASON.ABORT_REASON_INVALID_APDU_IN_THIS_STATE;
                    break;
                case BACnetEnums.BACNET_ERROR_CODE.ERROR_CODE_ABORT_PREEMPTED_BY_HIGHER_PRIORITY_TASK:
                    abort_reason = BACnetEnums.BACNET_ABORT_REASON.ABORT_REASON_PREEMPTED_BY_HIGHER_PRIORITY_TASK;
                    break;
                case BACnetEnums.BACNET_ERROR_CODE.ERROR_CODE_ABORT_SEGMENTATION_NOT_SUPPORTED:
                    abort_reason = BACnetEnums.BACNET_ABORT_REASON.ABORT_REASON_SEGMENTATION_NOT_SUPPORTED;
                    break;
                case BACnetEnums.BACNET_ERROR_CODE.ERROR_CODE_ABORT_PROPRIETARY:
                    abort_reason = BACnetEnums.BACNET_ABORT_REASON.FIRST_PROPRIETARY_ABORT_REASON;
                    break;
                case BACnetEnums.BACNET_ERROR_CODE.ERROR_CODE_ABORT_OTHER:
                default:
                    abort_reason = BACnetEnums.BACNET_ABORT_REASON.ABORT_REASON_OTHER;
                    break;
            }

            return abort_reason;
        }


        /// <summary>
        /// Builds a fixed three-byte Abort. The low bit of the first byte is the server flag, so
        /// the first byte is 0x71 when server is true and 0x70 otherwise.
        /// </summary>
        public static byte[] abort_encode_apdu(byte invoke_id, BACnetEnums.BACNET_ABORT_REASON abort_reason, bool server)
        {
            byte[] abort = new byte[3];

            /* A.3 PDU type=Abort and server */
            if (server)
            {
                abort[0] = 0x70 | 1;
            }
            else
            {
                abort[0] = 0x70 | (byte)0;
            }

            abort[1] = invoke_id; /* original invoke id from request */
            // The reason enum is stored as one byte, in the same way as the reject reason.
            abort[2] = (byte)abort_reason;


            return abort;

        }
    }
}
