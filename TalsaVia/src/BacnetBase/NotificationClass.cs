/*
 * Plain data holders for event notification parameters: out of range, floating limit, change of
 * value, change of state and change of bitstring. Each class has only public fields for callers to
 * fill, plus a statusFlags bit string. That bit string is created with every instance, so flags
 * can be set without a null check, and two objects never share one.
 */
using System;
using System.Windows.Forms;
using System.Net.Sockets;

using System.Xml.Serialization;

using TalsaVia.BacnetBase;

namespace TalsaVia.BacnetBase
{
    //Pour le Out of Range
    public class OutOfRange
    {
        public float exceedingValue;
        public float deadband;
        public float exceededLimit;
        public BACNET_BIT_STRING statusFlags = new BACNET_BIT_STRING();
    }

    //Pour le Floating Limit
    public class FloatingLimit
    {
        public float referenceValue;
        public float setPointValue;
        public float errorLimit;
        public BACNET_BIT_STRING statusFlags = new BACNET_BIT_STRING();
    }

    //Pour le Change Of Value
    public class ChangeOfValue
    {
        public float changeValue;
        /// <summary>
        /// Set alongside changeValue and changedBits; both fields exist whatever this tag holds.
        /// </summary>
        public CHANGE_OF_VALUE_TYPE tag;
        public BACNET_BIT_STRING changedBits = new BACNET_BIT_STRING();
        public BACNET_BIT_STRING statusFlags = new BACNET_BIT_STRING();
    }

    //Pour le Change Of State
    public class ChangeOfState
    {
        /// <summary>
        /// Created with the instance, like the bit strings, so callers can set its members
        /// directly.
        /// </summary>
        public BACNET_PROPERTY_STATE newState = new BACNET_PROPERTY_STATE();
        public BACNET_BIT_STRING statusFlags = new BACNET_BIT_STRING();
    }

    //Pour le Change Of Bitstring
    public class ChangeOfBitstring
    {
        public BACNET_BIT_STRING referencedBitString = new BACNET_BIT_STRING();
        public BACNET_BIT_STRING statusFlags = new BACNET_BIT_STRING();
    }
}
