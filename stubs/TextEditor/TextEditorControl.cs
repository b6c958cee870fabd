// Stands in for ICSharpCode.TextEditor's TextEditorControl, TextEditorControlBase, TextAreaControl and
// TextLocation: a control that shows and edits a document highlighted by a named definition.
using System.Windows.Forms;
using ICSharpCode.TextEditor.Document;

namespace ICSharpCode.TextEditor
{
    public abstract class TextEditorControlBase : UserControl
    {
        readonly TextAreaControl textAreaControl;

        protected TextEditorControlBase()
        {
            textAreaControl = new TextAreaControl(new TextArea());
            textAreaControl.TextArea.Dock = DockStyle.Fill;
            Controls.Add(textAreaControl.TextArea);
        }

        public IDocument Document { get { return textAreaControl.TextArea.Document; } }
        public TextAreaControl ActiveTextAreaControl { get { return textAreaControl; } }

        public override string Text
        {
            get { return textAreaControl.TextArea.Text; }
            set { textAreaControl.TextArea.Text = value; }
        }

        /// <summary>Colours the text by the definition NAME.syntax beside the program.</summary>
        public void SetHighlighting(string name)
        {
            textAreaControl.TextArea.SetRules(HighlightingRules.Load(name));
        }

    }

    public class TextEditorControl : TextEditorControlBase
    {
    }

    public sealed class TextAreaControl
    {
        readonly TextArea textArea;

        internal TextAreaControl(TextArea textArea)
        {
            this.textArea = textArea;
        }

        public TextArea TextArea { get { return textArea; } }
    }

    /// <summary>A place in the document: line and column, both from 0.</summary>
    public struct TextLocation
    {
        readonly int column, line;

        public TextLocation(int column, int line)
        {
            this.column = column;
            this.line = line;
        }

        public int Column { get { return column; } }
        public int Line { get { return line; } }
    }
}
