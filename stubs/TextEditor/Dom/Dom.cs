// Stands in for ICSharpCode.SharpDevelop.Dom: the host callbacks, the project content and parse
// information handed to the expression finder, the expression finder's result, and the resolve
// results, entities and ambience that ToolTipProvider and CodeCompletionProvider name.
using System;
using System.Text.RegularExpressions;
using ICSharpCode.TextEditor.Gui.CompletionWindow;

namespace ICSharpCode.SharpDevelop.Dom
{
    /// <summary>What the host application offers the code model: set once at start.</summary>
    public static class HostCallback
    {
        public static Func<IProjectContent> GetCurrentProjectContent;
        public static Action<string, Exception> ShowError;
        public static Action<string> ShowMessage;
        public static Action<string, string, string> ShowAssemblyLoadError;
    }

    public interface IProjectContent
    {
    }

    /// <summary>A project's code model; DDC programs have no types, so it holds none.</summary>
    public class DefaultProjectContent : IProjectContent
    {
    }

    public class ParseInformation
    {
    }

    public interface IExpressionFinder
    {
        /// <summary>The whole expression around offset in text.</summary>
        ExpressionResult FindFullExpression(string text, int offset);
    }

    public struct ExpressionResult
    {
        public string Expression;
        public DomRegion Region;

        public ExpressionResult(string expression)
        {
            Expression = expression;
            Region = new DomRegion();
        }
    }

    /// <summary>Where an expression begins; lines count from 1, so line 0 is no place.</summary>
    public struct DomRegion
    {
        public readonly int BeginLine, BeginColumn;

        public DomRegion(int beginLine, int beginColumn)
        {
            BeginLine = beginLine;
            BeginColumn = beginColumn;
        }

        public bool IsEmpty { get { return BeginLine <= 0; } }
    }

    public class ResolveResult
    {
        public IReturnType ResolvedType;
    }

    public class MixedResolveResult : ResolveResult
    {
        public ResolveResult PrimaryResult;
    }

    public class MemberResolveResult : ResolveResult
    {
        public IMember ResolvedMember;
    }

    public class LocalResolveResult : ResolveResult
    {
        public bool IsParameter;
        public IField Field;
    }

    public class NamespaceResolveResult : ResolveResult
    {
        public string Name;
    }

    public class TypeResolveResult : ResolveResult
    {
        public IClass ResolvedClass;
    }

    public class MethodGroupResolveResult : ResolveResult
    {
        public IReturnType ContainingType;
        public string Name;
        public IMethod[] Methods;

        public IMethod GetMethodIfSingleOverload()
        {
            return Methods.Length == 1 ? Methods[0] : null;
        }
    }

    [Flags]
    public enum ConversionFlags
    {
        ShowReturnType = 1,
        ShowAccessibility = 2,
        UseFullyQualifiedTypeNames = 4,
        StandardConversionFlags = ShowReturnType
    }

    /// <summary>Writes code entities as text.</summary>
    public interface IAmbience
    {
        ConversionFlags ConversionFlags { get; set; }
        string Convert(IField field);
        string Convert(IProperty property);
        string Convert(IEvent e);
        string Convert(IMethod method);
        string Convert(IClass c);
        string Convert(IReturnType type);
    }

    public interface IEntity
    {
        string Documentation { get; }
    }

    public interface IMember : IEntity
    {
        string Name { get; }
    }

    public interface IMethod : IMember
    {
        bool IsConstructor { get; }
    }

    public interface IField : IMember
    {
    }

    public interface IProperty : IMember
    {
    }

    public interface IEvent : IMember
    {
    }

    public interface IClass : IEntity
    {
    }

    public interface IReturnType
    {
    }

    /// <summary>A completion entry for a class or member, with its documentation as plain text.</summary>
    public class CodeCompletionData : DefaultCompletionData
    {
        int overloads;

        public CodeCompletionData(IClass c) : base(c.ToString(), c.Documentation, 0)
        {
        }

        public CodeCompletionData(IMember member) : base(member.Name, member.Documentation, 0)
        {
        }

        public void AddOverload()
        {
            overloads++;
        }

        public override string Description
        {
            get { return XmlDocumentationToText(base.Description) + (overloads > 0 ? " (+" + overloads + ")" : ""); }
        }

        public static string XmlDocumentationToText(string xmlDoc)
        {
            return Regex.Replace(xmlDoc ?? "", "<[^>]*>", "").Trim();
        }
    }
}
