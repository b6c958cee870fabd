/*
 * Declares what every function block must supply: its names and title, a line, display and
 * descriptive text, bounds on parameter count, byte code, function code and TempNb.
 */
namespace BralaNex.DDC
{
    public abstract class FuncionBase
    {
        public abstract string Name { get; }
        public abstract int Line { get; set; }
        public abstract object Clone();
        public abstract string Title { get; }
        public abstract string ParameterSuggestion();
        public abstract string Description { get; }
        public abstract string Show { get; }
        public abstract string Text { get; }
        public abstract int MaxFpNb { get; }
        public abstract int MinFpNb { get; }
        public abstract byte[] Bytes { get; }
        public abstract byte FunctionCode { get; }
        public abstract int TempNb { get; }
    }
}
