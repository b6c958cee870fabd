/*
 * Two parallel lookup tables, both indexed by the integer value of a BACNET_PROPERTY_ID:
 * PropertyTag gives the application tag used to encode or decode a property's value, and
 * BACNET_PROPERTY_isArray says whether the value is single, an array or a priority array.
 * getPropertyTag is the only bounds-checked route into PropertyTag. isShortTag and isSupportedTag
 * both classify a property through it, so editing one entry changes all three answers for that
 * property. Both tables are public, static and writable, and every caller shares them. Entry n of
 * each table belongs to property value n, so the two tables must stay aligned.
 */
using System;
using TalsaVia.BacnetBase;

namespace TalsaVia
{
    /**
     * 读取和写入时，属性的标签；
     * 
     * 
     */
    public static class BACnetPropertyTag
    {
        /// <summary>
        /// Positional table with 236 entries, indices 0 to 235: the line at index n is the tag for
        /// property value n, so inserting or deleting a line moves every later property onto its
        /// neighbour's tag. For example, index 0 is BACNET_APPLICATION_TAG_BIT_STRING, index 2 is
        /// Option_Unspport and index 3 is BACNET_APPLICATION_TAG_CHARACTER_STRING. Unlike
        /// BACNET_PROPERTY_isArray, this table has no declared length, so the compiler will not
        /// catch a missing or extra line, and the two counts must be kept equal by hand.
        /// Option_Unspport, Option_DateTime and Option_Present_Value share the enum with the
        /// standard tags, and isShortTag and isSupportedTag decide how each one is treated.
        /// </summary>
        public static BACnetEnums.BACNET_APPLICATION_TAG[] PropertyTag = {BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_BIT_STRING
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_BIT_STRING
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_CHARACTER_STRING
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_CHARACTER_STRING
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_BOOLEAN
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_CHARACTER_STRING
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_BOOLEAN
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_REAL
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.Option_DateTime
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_REAL
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_REAL
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_BOOLEAN
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_REAL
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_REAL
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_CHARACTER_STRING
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_CHARACTER_STRING
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_CHARACTER_STRING
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_REAL
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_BIT_STRING
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Present_Value
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_CHARACTER_STRING
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_CHARACTER_STRING
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_REAL
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_CHARACTER_STRING
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_BOOLEAN
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_CHARACTER_STRING
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_REAL
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_BOOLEAN
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_BIT_STRING
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_DATE
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_TIME
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_CHARACTER_STRING
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_REAL
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_REAL
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_REAL
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_REAL
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_REAL
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_CHARACTER_STRING
, BACnetEnums.BACNET_APPLICATION_TAG.Option_DateTime
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_OBJECT_ID
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_OBJECT_ID
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_CHARACTER_STRING
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_BOOLEAN
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Present_Value
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Present_Value
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_CHARACTER_STRING
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_REAL
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_BIT_STRING
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_BIT_STRING
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_BOOLEAN
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Present_Value
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_REAL
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_REAL
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_CHARACTER_STRING
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_BIT_STRING
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.Option_DateTime
, BACnetEnums.BACNET_APPLICATION_TAG.Option_DateTime
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_SIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_CHARACTER_STRING
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_REAL
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.Option_DateTime
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_BOOLEAN
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_REAL
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_REAL
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.Option_DateTime
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.Option_DateTime
, BACnetEnums.BACNET_APPLICATION_TAG.Option_DateTime
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_BOOLEAN
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.Option_DateTime
, BACnetEnums.BACNET_APPLICATION_TAG.Option_DateTime
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_REAL
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_REAL
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_CHARACTER_STRING
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_BOOLEAN
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_BOOLEAN
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_REAL
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.Option_DateTime
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_REAL
, BACnetEnums.BACNET_APPLICATION_TAG.Option_DateTime
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.Option_DateTime
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_BOOLEAN
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_BOOLEAN
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_CHARACTER_STRING
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_REAL
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED
, BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport
, BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED};


        /// <summary>
        /// Layout of a property's value, stored once per property in BACNET_PROPERTY_isArray. The
        /// members take the implicit values 0 to 3 in declaration order. None is therefore also the
        /// value of any default-initialized entry, and reordering the members would change what
        /// stored numbers mean.
        /// </summary>
        public enum BacnetPropertyArrayType
        {
            None,
            /// <summary>
            /// Used at indices 2 and 3 of BACNET_PROPERTY_isArray, among others. In PropertyTag
            /// those same two indices hold Option_Unspport and
            /// BACNET_APPLICATION_TAG_CHARACTER_STRING, so a property's layout and its tag are
            /// independent facts.
            /// </summary>
            Array,
            /// <summary>
            /// Exactly one entry of the BACNET_PROPERTY_isArray initializer carries this value.
            /// </summary>
            Priority,
            Undecided
        }
        /// <summary>
        /// The explicit length of 236 must match the number of initializer entries, or the code
        /// does not compile. Adding a property therefore means adding a line here, raising that
        /// number, and adding a PropertyTag line at the same index. For example, indices 0 and 1
        /// are None, and 2 and 3 are Array. This table has no bounds-checked accessor like
        /// getPropertyTag, so indexing it with a property value of 236 or more throws
        /// IndexOutOfRangeException instead of falling back to a default.
        /// </summary>
        public static BacnetPropertyArrayType[] BACNET_PROPERTY_isArray = new BacnetPropertyArrayType[236]
        {
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.Array,
            BacnetPropertyArrayType.Array,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.Array,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.Array,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.Priority,
            BacnetPropertyArrayType.Array,
            BacnetPropertyArrayType.Array,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.Array,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.Array,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.Array,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.Array,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.Array,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.Array,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.Array,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.Array,
            BacnetPropertyArrayType.Array,
            BacnetPropertyArrayType.Array,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.Array,
            BacnetPropertyArrayType.Array,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.Array,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None,
            BacnetPropertyArrayType.None
        };

        /// <summary>
        /// Finds the application tag for a property by casting the enum to its integer value and
        /// using that value as a position in PropertyTag. Values past the end of the table, for
        /// example 300, return Option_Unspport instead of throwing. isSupportedTag then reports
        /// them as unsupported and isShortTag reports them as long; both methods rely on this
        /// fallback instead of checking the range themselves.
        /// </summary>
        public static BACnetEnums.BACNET_APPLICATION_TAG getPropertyTag(BACnetEnums.BACNET_PROPERTY_ID property)
        {
            // Only the upper bound is tested, so the property value is expected to be
            // non-negative.
            if ((int)property < PropertyTag.Length)
            {
                // For example, property value 9 selects the tenth line of PropertyTag,
                // BACNET_APPLICATION_TAG_BOOLEAN.
                return PropertyTag[(int)property];
            }
            // Reached for property values 236 and above. This is the same marker the table uses
            // for entries this code does not handle, so callers cannot tell an out-of-range ID
            // from an unhandled one.
            return BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport;
        }

        /**
        * 短的数据在应用层不需要进行处理；比如二进制数据，不需要进行十六进制转化；
        * 长的数据需要用一个类进行封装后才能发送；
        * 
        * 
        */
        public static bool isShortTag(BACnetEnums.BACNET_PROPERTY_ID property,uint arrayIndex)
        {
            // PROP_OBJECT_LIST is decided by the requested index, not by its PropertyTag entry,
            // and it returns before the lookup. Reading one element counts as short, while an
            // arrayIndex of UInt32.MaxValue makes the whole read long. For every other property,
            // arrayIndex is ignored and only the tag matters.
            if(property==BACnetEnums.BACNET_PROPERTY_ID.PROP_OBJECT_LIST)
            {
                // For example, an arrayIndex of 0 or 4 returns true, while an arrayIndex of
                // 4294967295, which is UInt32.MaxValue, returns false.
                return arrayIndex!=System.UInt32.MaxValue;
            }
            // All other properties go through the bounds-checked lookup, so a value of 236 or more
            // arrives here as Option_Unspport and is classed as long.
            BACnetEnums.BACNET_APPLICATION_TAG tag = getPropertyTag(property);
            // Short tags are the bit-string, boolean, date, time, enumerated, object-identifier,
            // real, signed and unsigned integer tags, plus Option_Present_Value. CHARACTER_STRING,
            // Option_DateTime, Option_Unspport and any tag not named here give false. For example,
            // property value 0 maps to BIT_STRING and returns true, property value 3 maps to
            // CHARACTER_STRING and returns false, and property value 2 maps to Option_Unspport and
            // returns false. A tag kind added to PropertyTag that should skip the wrapping step
            // must also be added to this list.
            return (tag == BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_BIT_STRING)
                || (tag == BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_BOOLEAN)
                || (tag == BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_DATE)
                || (tag == BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED)
                || (tag == BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_OBJECT_ID)
                || (tag == BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_REAL)
                || (tag == BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_TIME)
                || (tag == BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_SIGNED_INT)
                || (tag == BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT)
                || (tag == BACnetEnums.BACNET_APPLICATION_TAG.Option_Present_Value);
                
        }
        /// <summary>
        /// Reports whether PropertyTag holds any handled tag for the property. Every tag except
        /// Option_Unspport counts, including Option_DateTime, Option_Present_Value and the long
        /// CHARACTER_STRING kind. BACNET_PROPERTY_isArray is not consulted, so layout never affects
        /// the answer. For example, property value 3 gives true, property value 2 gives false, and
        /// property value 300 gives false through the lookup's fallback.
        /// </summary>
        public static bool isSupportedTag(BACnetEnums.BACNET_PROPERTY_ID property)
        {
            // This is the same lookup isShortTag uses, so the two methods always agree on which
            // tag a property has; only the sets of accepted tags differ.
            BACnetEnums.BACNET_APPLICATION_TAG tag = getPropertyTag(property);
            // Because this test only excludes the marker, isShortTag and isSupportedTag can
            // disagree: a CHARACTER_STRING property is supported but not short.
            return tag != BACnetEnums.BACNET_APPLICATION_TAG.Option_Unspport;

        }
    }
}
