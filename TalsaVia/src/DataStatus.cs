/*
 * Names the status a data value can have: null, OK, error or empty.
 */
namespace TalsaVia
{   
    public enum DataStatus
    {
        Null,
        OK,
        Error,
        Empty
    }
}
