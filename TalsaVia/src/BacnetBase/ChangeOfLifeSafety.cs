/*
 * Carries the fields of a change-of-life-safety notification: expected operation, new state and
 * mode, and status flags.
 */
using System.Windows.Forms;
using System.Net.Sockets;

using System.Xml.Serialization;


namespace TalsaVia.BacnetBase
{
    //Pour le Change Of Life Safety
    public class ChangeOfLifeSafety {
        public BACnetEnums.BACNET_LIFE_SAFETY_OPERATION operationExpected;
        /// <summary>
        /// Without other assignment, a new instance reports the fault state in armed mode.
        /// </summary>
        public BACnetEnums.BACNET_LIFE_SAFETY_STATE newState = BACnetEnums.BACNET_LIFE_SAFETY_STATE.LIFE_SAFETY_STATE_FAULT;
        public BACnetEnums.BACNET_LIFE_SAFETY_MODE newMode = BACnetEnums.BACNET_LIFE_SAFETY_MODE.LIFE_SAFETY_MODE_ARMED;
        /// <summary>
        /// Each instance gets its own empty bit string, so notifications never share status flags.
        /// </summary>
        public BACNET_BIT_STRING statusFlags = new BACNET_BIT_STRING();
    }
}
