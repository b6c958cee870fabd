/*
 * Models one BACnet binary value object using the same request handling as the analog value class.
 * The RP_/WP_ entry points act on the first property reference only, while RPM_/WPM_ walk the
 * whole list, and both check object type and instance before dispatching by property id. Reads
 * encode into each reference's application_data, and writes decode from it into the fields. The
 * present value is a BACNET_BINARY_PV enum rather than a number, and the object has no units
 * property.
 */
using BACnetEnums;

namespace TalsaVia
{
    /// <summary>
    /// Writable state is the present value and description. Name, identifier, type, event state,
    /// out-of-service and status flags are fixed in code or derived from instance.
    /// </summary>
    public class BinaryValue
    {
        public uint instance;
        /// <summary>
        /// Derived from instance, never stored: instance 3 gives "BV3". Writing the name is
        /// refused.
        /// </summary>
        public string ObjectName { get { return "BV" + instance.ToString(); } }

        public string Description = "";
        /// <summary>
        /// Held as the enum, and sent as an enumerated value through its numeric cast.
        /// </summary>
        public BACNET_BINARY_PV presnet_value;


        public BinaryValue() { }
        public BinaryValue(uint inst) { this.instance = inst; }


        private BACNET_DECODE_STATUS RP_PROP_OBJECT_NAME(BACnet_Property_Reference propertyReference)
        {
            propertyReference.application_data = bacstr.Encode(BACNET_CHARACTER_STRING_ENCODING.CHARACTER_UTF8, ObjectName);
            return BACNET_DECODE_STATUS.BACNET_STATUS_OK;
        }

        private BACNET_DECODE_STATUS RP_PROP_OBJECT_TYPE(BACnet_Property_Reference propertyReference)
        {
            propertyReference.application_data = bacdcode.encode_application_enumerated((uint)BACNET_OBJECT_TYPE.OBJECT_BINARY_VALUE);
            return BACNET_DECODE_STATUS.BACNET_STATUS_OK;
        }

        private BACNET_DECODE_STATUS RP_PROP_OBJECT_IDENTIFIER(BACnet_Property_Reference propertyReference)
        {
            propertyReference.application_data = bacdcode.encode_application_object_id(BACNET_OBJECT_TYPE.OBJECT_BINARY_VALUE, instance);
            return BACNET_DECODE_STATUS.BACNET_STATUS_OK;
        }

        private BACNET_DECODE_STATUS RP_PROP_DESCRIPTION(BACnet_Property_Reference propertyReference)
        {
            propertyReference.application_data = bacstr.Encode(BACNET_CHARACTER_STRING_ENCODING.CHARACTER_UTF8, Description);
            return BACNET_DECODE_STATUS.BACNET_STATUS_OK;
        }
        private BACNET_DECODE_STATUS RP_PROP_OUT_OF_SERVICE(BACnet_Property_Reference propertyReference)
        {
            // Always reports the object as in service; nothing backs this property, and writes to
            // it are refused.
            propertyReference.application_data = bacdcode.encode_application_boolean(false);
            return BACNET_DECODE_STATUS.BACNET_STATUS_OK;
        }

        private BACNET_DECODE_STATUS RP_PROP_EVENT_STATE(BACnet_Property_Reference propertyReference)
        {
            // The event state is fixed at normal.
            propertyReference.application_data = bacdcode.encode_application_enumerated((uint)BACNET_EVENT_STATE.EVENT_STATE_NORMAL);
            return BACNET_DECODE_STATUS.BACNET_STATUS_OK;
        }

        private BACNET_DECODE_STATUS RP_PROP_STATUS_FLAGS(BACnet_Property_Reference propertyReference)
        {
            // All four bytes are zero, so every status flag bit that gets encoded is clear.
            byte[] value = new byte[4];
            propertyReference.application_data = bacdcode.encode_application_bitstring(value, 4);
            return BACNET_DECODE_STATUS.BACNET_STATUS_OK;
        }

        private BACNET_DECODE_STATUS RP_PROP_PRESENT_VALUE(BACnet_Property_Reference propertyReference)
        {
            // The cast to uint puts the enum's numeric value on the wire.
            propertyReference.application_data = bacdcode.encode_application_enumerated((uint)presnet_value);
            return BACNET_DECODE_STATUS.BACNET_STATUS_OK;
        }

        /// <summary>
        /// A type or instance mismatch marks every reference unknown-object. Otherwise each
        /// reference is read on its own, so per-property results live on the references. The
        /// overall status is always OK, including for an empty list.
        /// </summary>
        public BACNET_DECODE_STATUS RPM_Bv_Read_Object(BACnet_Read_Access_Data rpdata)
        {
            if ((rpdata.object_type != BACNET_OBJECT_TYPE.OBJECT_BINARY_VALUE) || (rpdata.object_instance != instance))
            {
                for (int i = 0; i < rpdata.listOfProperties.Count; i++)
                {
                    objutility.setError(rpdata.listOfProperties[i], BACNET_ERROR_CLASS.ERROR_CLASS_OBJECT, BACNET_ERROR_CODE.ERROR_CODE_UNKNOWN_OBJECT);
                }
            }
            else
            {
                for (int i = 0; i < rpdata.listOfProperties.Count; i++)
                {
                    Bv_Read_Object(rpdata.listOfProperties[i]);
                }
            }
            return BACNET_DECODE_STATUS.BACNET_STATUS_OK;
        }

        /// <summary>
        /// Reads only the first reference and ignores the rest. It returns that read's status or
        /// setError's result, and an empty list yields UNRECOGNIZED_SERVICE.
        /// </summary>
        public BACNET_DECODE_STATUS RP_Bv_Read_Object(BACnet_Read_Access_Data rpdata)
        {
            if (rpdata.listOfProperties.Count > 0)
            {
                if (rpdata.object_type != BACNET_OBJECT_TYPE.OBJECT_BINARY_VALUE)
                    return objutility.setError(rpdata.listOfProperties[0], BACNET_ERROR_CLASS.ERROR_CLASS_OBJECT, BACNET_ERROR_CODE.ERROR_CODE_UNKNOWN_OBJECT);

                if (rpdata.object_instance != instance)
                    return objutility.setError(rpdata.listOfProperties[0], BACNET_ERROR_CLASS.ERROR_CLASS_OBJECT, BACNET_ERROR_CODE.ERROR_CODE_UNKNOWN_OBJECT);

                return Bv_Read_Object(rpdata.listOfProperties[0]);
            }
            else
                return BACNET_DECODE_STATUS.UNRECOGNIZED_SERVICE;
        }

        /// <summary>
        /// Writes only the first reference, after the same type and instance checks. An empty list
        /// yields UNRECOGNIZED_SERVICE.
        /// </summary>
        public BACNET_DECODE_STATUS WP_Bv_Write_Object(BACnet_Read_Access_Data rpdata)
        {
            if (rpdata.listOfProperties.Count > 0)
            {
                if (rpdata.object_type != BACNET_OBJECT_TYPE.OBJECT_BINARY_VALUE)
                    return objutility.setError(rpdata.listOfProperties[0], BACNET_ERROR_CLASS.ERROR_CLASS_OBJECT, BACNET_ERROR_CODE.ERROR_CODE_UNKNOWN_OBJECT);

                if (rpdata.object_instance != instance)
                    return objutility.setError(rpdata.listOfProperties[0], BACNET_ERROR_CLASS.ERROR_CLASS_OBJECT, BACNET_ERROR_CODE.ERROR_CODE_UNKNOWN_OBJECT);

                return Bv_Write_Object(rpdata.listOfProperties[0]);
            }
            else
                return BACNET_DECODE_STATUS.UNRECOGNIZED_SERVICE;
        }

        /// <summary>
        /// Eight property ids are readable. PROP_UNITS, which the analog object answers, falls to
        /// the unknown-property branch here.
        /// </summary>
        public BACNET_DECODE_STATUS Bv_Read_Object(BACnet_Property_Reference propertyReference)
        {
            switch (propertyReference.propertyIdentifier)
            {
                case BACNET_PROPERTY_ID.PROP_OBJECT_NAME:
                    return RP_PROP_OBJECT_NAME(propertyReference);

                case BACNET_PROPERTY_ID.PROP_OBJECT_TYPE:
                    return RP_PROP_OBJECT_TYPE(propertyReference);

                case BACNET_PROPERTY_ID.PROP_DESCRIPTION:
                    return RP_PROP_DESCRIPTION(propertyReference);

                case BACNET_PROPERTY_ID.PROP_OBJECT_IDENTIFIER:
                    return RP_PROP_OBJECT_IDENTIFIER(propertyReference);

                case BACNET_PROPERTY_ID.PROP_OUT_OF_SERVICE:
                    return RP_PROP_OUT_OF_SERVICE(propertyReference);

                case BACNET_PROPERTY_ID.PROP_EVENT_STATE:
                    return RP_PROP_EVENT_STATE(propertyReference);

                case BACNET_PROPERTY_ID.PROP_STATUS_FLAGS:
                    return RP_PROP_STATUS_FLAGS(propertyReference);

                case BACNET_PROPERTY_ID.PROP_PRESENT_VALUE:
                    return RP_PROP_PRESENT_VALUE(propertyReference);

                default:
                    return objutility.setError(propertyReference, BACNET_ERROR_CLASS.ERROR_CLASS_PROPERTY, BACNET_ERROR_CODE.ERROR_CODE_UNKNOWN_PROPERTY);
            }
        }

        /// <summary>
        /// The getter fills a read request for this object through RPM_Bv_Read_Object. The setter
        /// hands the given data to WPM_Bv_Write_Object, which applies each writable property in it.
        /// </summary>
        private BACnet_Read_Access_Data Backup_Property_Value
        {
            //property for the read
            get
            {
                // PROP_DESCRIPTION goes to the constructor, and only PRESENT_VALUE is appended
                // below. Type and instance are this object's own, so the RPM check passes.
                BACnet_Read_Access_Data data = new BACnet_Read_Access_Data(BACNET_OBJECT_TYPE.OBJECT_BINARY_VALUE, instance, BACNET_PROPERTY_ID.PROP_DESCRIPTION);
                //get the required fields
                data.listOfProperties.Add(new BACnet_Property_Reference(BACNET_PROPERTY_ID.PROP_PRESENT_VALUE));

                // Encoded values or errors are left on the references inside data, which the
                // getter returns.
                RPM_Bv_Read_Object(data);

                return data;
            }
            set
            {
                BACnet_Read_Access_Data data = value;
                WPM_Bv_Write_Object(data);
            }

        }

        /// <summary>
        /// Applies each reference in list order, or marks all of them unknown-object on a type or
        /// instance mismatch. It returns OK regardless, so a failed write shows only on its own
        /// reference. Writes that succeed before a failure remain applied.
        /// </summary>
        public BACNET_DECODE_STATUS WPM_Bv_Write_Object(BACnet_Read_Access_Data rpdata)
        {
            if ((rpdata.object_type != BACNET_OBJECT_TYPE.OBJECT_BINARY_VALUE) || (rpdata.object_instance != instance))
            {
                for (int i = 0; i < rpdata.listOfProperties.Count; i++)
                {
                    objutility.setError(rpdata.listOfProperties[i], BACNET_ERROR_CLASS.ERROR_CLASS_OBJECT, BACNET_ERROR_CODE.ERROR_CODE_UNKNOWN_OBJECT);
                }
            }
            else
            {
                for (int i = 0; i < rpdata.listOfProperties.Count; i++)
                {
                    Bv_Write_Object(rpdata.listOfProperties[i]);
                }
            }
            return BACNET_DECODE_STATUS.BACNET_STATUS_OK;
        }

        private BACNET_DECODE_STATUS WP_PROP_DESCRIPTION(BACnet_Property_Reference propertyReference)
        {
            // The decoded text replaces Description directly through the ref.
            return BACnet_Application_Data_Value.toDecode(propertyReference, ref this.Description);
        }
        /// <summary>
        /// Decodes into a local uint first, so presnet_value changes only after a successful
        /// decode. Zero maps to MIN_BINARY_PV and any other decoded number maps to BINARY_ACTIVE.
        /// For example, 0 gives MIN_BINARY_PV, while 1 gives BINARY_ACTIVE. On a failed decode the
        /// status is returned and presnet_value keeps its old value.
        /// </summary>
        private BACNET_DECODE_STATUS WP_PROP_PRESENT_VALUE(BACnet_Property_Reference propertyReference)
        {
            uint pvValue = 0;
            BACNET_DECODE_STATUS status = BACnet_Application_Data_Value.toDecode(propertyReference, ref pvValue , 1);
            if (status == BACNET_DECODE_STATUS.BACNET_STATUS_OK)
            {
                if (pvValue == 0)
                    presnet_value = BACNET_BINARY_PV.MIN_BINARY_PV;
                else
                    presnet_value = BACNET_BINARY_PV.BINARY_ACTIVE;
            }
            return status;
        }

        /// <summary>
        /// Only description and present value are writable. The six fixed properties get
        /// write-access-denied, and every other id, units included, gets unknown-property.
        /// </summary>
        public BACNET_DECODE_STATUS Bv_Write_Object(BACnet_Property_Reference propertyReference)
        {
            switch (propertyReference.propertyIdentifier)
            {               
                case BACNET_PROPERTY_ID.PROP_DESCRIPTION:
                    return WP_PROP_DESCRIPTION(propertyReference);

                case BACNET_PROPERTY_ID.PROP_PRESENT_VALUE:
                    return WP_PROP_PRESENT_VALUE(propertyReference);

                case BACNET_PROPERTY_ID.PROP_EVENT_STATE:
                case BACNET_PROPERTY_ID.PROP_OBJECT_IDENTIFIER:
                case BACNET_PROPERTY_ID.PROP_OBJECT_NAME:
                case BACNET_PROPERTY_ID.PROP_OBJECT_TYPE:
                case BACNET_PROPERTY_ID.PROP_OUT_OF_SERVICE:
                case BACNET_PROPERTY_ID.PROP_STATUS_FLAGS:
                    return objutility.setError(propertyReference, BACNET_ERROR_CLASS.ERROR_CLASS_PROPERTY, BACNET_ERROR_CODE.ERROR_CODE_WRITE_ACCESS_DENIED);

                default:
                    return objutility.setError(propertyReference, BACNET_ERROR_CLASS.ERROR_CLASS_PROPERTY, BACNET_ERROR_CODE.ERROR_CODE_UNKNOWN_PROPERTY);
            }


        }
    }
}
