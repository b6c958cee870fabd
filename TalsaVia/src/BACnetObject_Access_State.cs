/*
 * Names the states an object access can report, including timeout and unsupported.
 */
namespace TalsaVia
{
    public enum BACnetObject_Access_State
    {
        Ready,
        Waiting,
        Writing,
        Timeout,
        Error,
        Idle,
        Unsupported
    }

}
