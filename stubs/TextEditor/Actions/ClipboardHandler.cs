// Stands in for ICSharpCode.TextEditor.Actions (the editor's edit actions): the text area's
// clipboard handler, whose select-all and paste act on the editor's text.
using System;
using System.Windows.Forms;

namespace ICSharpCode.TextEditor.Actions
{
    public sealed class ClipboardHandler
    {
        readonly TextArea textArea;

        internal ClipboardHandler(TextArea textArea)
        {
            this.textArea = textArea;
        }

        public void SelectAll(object sender, EventArgs e)
        {
            textArea.SelectAll();
        }

        /// <summary>Replaces the selection with the clipboard's text.</summary>
        public void Paste(object sender, EventArgs e)
        {
            if (Clipboard.ContainsText())
                textArea.InsertString(Clipboard.GetText());
        }
    }
}
