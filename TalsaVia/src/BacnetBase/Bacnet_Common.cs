namespace TalsaVia.BacnetBase
{
    /* indicate detail information from the Change of value notify */
    public enum CHANGE_OF_VALUE_TYPE
    {
        CHANGE_OF_VALUE_BITS,
        CHANGE_OF_VALUE_REAL
    };
}

namespace TalsaVia
{
    /* BACnetTransaction State Machine */
    /* from clause 5.4.5 */
    public enum BACNET_TSM_STATE {
        TSM_STATE_IDLE = 0,
        TSM_STATE_AWAIT_CONFIRMATION = 1,
        TSM_STATE_AWAIT_RESPONSE = 2,
        TSM_STATE_SEGMENTED_REQUEST = 3,
        TSM_STATE_SEGMENTED_CONFIRMATION = 4
    }

}
