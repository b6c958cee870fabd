/*
 * Shows editor tooltips for controller objects and starts watching any object the pointer rests
 * on. Attach builds a private instance and subscribes it to the text area's ToolTipRequest event.
 * The handler finds the expression under the pointer and asks MainForm to watch it when DDC_Const
 * recognises it as an object. It then shows the text that DDC_Const returns for the expression.
 * GetText and GetMemberText turn SharpDevelop resolve results and members into readable signatures
 * together with their documentation.
 */
using System;
using System.Text;
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Document;
using ICSharpCode.SharpDevelop.Dom;
using System.Windows.Forms;
using BralaNex.DDC;
using System.Drawing;

namespace BralaNex
{
    /// <summary>
    /// This class shows tooltips for the text editor.
    /// </summary>
    /// <remarks>
    /// To use this class, just call Attach to attach it to a text editor and don't call any other methods on it.
    /// </remarks>
    sealed class ToolTipProvider
    {
        /// <summary>
        /// Private, so Attach is the only way to create an instance.
        /// </summary>
        ToolTipProvider(MainForm mainForm, TextEditorControl editor)
        {
            this.mainForm = mainForm;
            this.editor = editor;
        }

        public static void Attach(MainForm mainForm, TextEditorControl editor)
        {
            ToolTipProvider tp = new ToolTipProvider(mainForm, editor);
            // The event handler holds the only reference to the instance, which keeps it alive as
            // long as the text area. Only the text area that is active when Attach runs is hooked.
            editor.ActiveTextAreaControl.TextArea.ToolTipRequest += tp.OnToolTipRequest;
        }
        MainForm mainForm;
        TextEditorControl editor;

        void OnToolTipRequest(object sender, ToolTipRequestEventArgs e)
        {
            // Returns when the pointer is outside the text, or when another handler has already
            // shown a tip.
            if (!e.InDocument || e.ToolTipShown)
                return;
            // Uses the parse information held by mainForm to find the whole expression around the
            // pointer's document offset.
            var expFinder = MainForm.GetExpressionFinder(mainForm.parseInformation);
            ExpressionResult er = expFinder.FindFullExpression(
                editor.Text,
                editor.Document.PositionToOffset(e.LogicalPosition)
            );

            if (er.Region.IsEmpty)
            {
                er.Region = new DomRegion(0, 0);
            }

            if (er.Expression == null)
                return;
            string tipText = null;
            // A leading !, ~ or @ is stripped and the rest trimmed before the object check, so '!
            // name' is checked and watched as 'name'.
            if (er.Expression.StartsWith("!") || er.Expression.StartsWith("~") || er.Expression.StartsWith("@"))
            {
                string expression = er.Expression.Substring(1).Trim();
                if (DDC_Const.isBACnetObject(expression))
                    mainForm.WatchObject(expression);
            }
            else
            {
                if (DDC_Const.isBACnetObject(er.Expression))
                    mainForm.WatchObject(er.Expression);
            }
            // The tooltip text is looked up with the unstripped expression, prefix included, and
            // nothing is shown when getToolTip returns null.
            tipText = DDC_Const.getToolTip(er.Expression);
            if (tipText != null)
                e.ShowToolTip(tipText);
        }
        /// <summary>
        /// A mixed result is described by its primary result, and members and classes go through
        /// GetMemberText. Locals and parameters are labelled and shown with their return type and
        /// full type names, and namespaces by their name. A method group gives its single overload,
        /// or else 'Overload of' its containing type and name. Unknown kinds and null give null.
        /// </summary>
        static string GetText(ResolveResult result)
        {
            if (result == null)
            {
                return null;
            }
            if (result is MixedResolveResult)
            {
                return GetText(((MixedResolveResult)result).PrimaryResult);
            }
            IAmbience ambience = MainForm.GetAmbience();
            ambience.ConversionFlags = ConversionFlags.StandardConversionFlags | ConversionFlags.ShowAccessibility;
            if (result is MemberResolveResult)
            {
                return GetMemberText(ambience, ((MemberResolveResult)result).ResolvedMember);
            }
            if (result is LocalResolveResult)
            {
                LocalResolveResult rr = (LocalResolveResult)result;
                // Replaces the flags set above instead of adding to them, so locals are shown
                // without accessibility.
                ambience.ConversionFlags = ConversionFlags.ShowReturnType | ConversionFlags.UseFullyQualifiedTypeNames;
                System.Text.StringBuilder b = new System.Text.StringBuilder();
                if (rr.IsParameter)
                {
                    b.Append("parameter ");
                }
                else
                {
                    b.Append("local variable ");
                }
                b.Append(ambience.Convert(rr.Field));
                return b.ToString();
            }
            if (result is NamespaceResolveResult)
            {
                return "namespace " + ((NamespaceResolveResult)result).Name;
            }
            if (result is TypeResolveResult)
            {
                IClass resolvedClass = ((TypeResolveResult)result).ResolvedClass;
                if (resolvedClass != null)
                {
                    return GetMemberText(ambience, resolvedClass);
                }
                // Without a resolved class, the bare resolved type is converted instead.
                return ambience.Convert(result.ResolvedType);
            }
            if (result is MethodGroupResolveResult)
            {
                MethodGroupResolveResult mrr = result as MethodGroupResolveResult;
                IMethod m = mrr.GetMethodIfSingleOverload();
                if (m != null)
                {
                    return GetMemberText(ambience, m);
                }
                return "Overload of " + ambience.Convert(mrr.ContainingType) + "." + mrr.Name;
            }
            return null;
        }
        /// <summary>
        /// Converts the member through the Convert overload that matches its kind, falling back to
        /// its ToString for other kinds. When the member has XML documentation, it is appended as
        /// plain text on a new line.
        /// </summary>
        static string GetMemberText(IAmbience ambience, IEntity member)
        {
            System.Text.StringBuilder b = new System.Text.StringBuilder();
            if (member is IField)
            {
                b.Append(ambience.Convert(member as IField));
            }
            else if (member is IProperty)
            {
                b.Append(ambience.Convert(member as IProperty));
            }
            else if (member is IEvent)
            {
                b.Append(ambience.Convert(member as IEvent));
            }
            else if (member is IMethod)
            {
                b.Append(ambience.Convert(member as IMethod));
            }
            else if (member is IClass)
            {
                b.Append(ambience.Convert(member as IClass));
            }
            else
            {
                b.Append("unknown member ");
                b.Append(member.ToString());
            }
            // add documentation
            string doc = member.Documentation;
            if (doc != null && doc.Length > 0)
            {
                b.Append('\n');
                b.Append(CodeCompletionData.XmlDocumentationToText(doc));
            }
            return b.ToString();
        }
    }
}
