/*
 * Kinds of if-structure line: the compiler, the decoder and the indenter keep a stack of these to
 * check and indent if / elif / else / endif blocks.
 */
namespace BralaNex.DDC
{
    public enum EnumIF
    {
        NONE,
        IF,
        ELIF,
        ELSE,
        ENDIF
    }
}
