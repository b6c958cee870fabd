/*
 * The DDC program dialects. A mode's name is also the name of the editor highlighting that colours
 * its programs (BACNET.syntax beside the program).
 */
namespace BralaNex.DDC
{
    public enum DDC_Mode
    {
        BACNET
    }
}
