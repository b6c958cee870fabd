// Stands in for ICSharpCode.TextEditor.Gui.CompletionWindow: completion entries, the provider that
// makes them, and the list window that opens under the caret, narrows to what is typed and inserts
// the chosen entry. It is a panel laid on the form rather than a window of its own, so the text
// area keeps the keyboard (a new window takes it under Mono) and the keys reach the list through
// ProcessKeyEvent and the text area's KeyDown.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ICSharpCode.TextEditor.Gui.CompletionWindow
{
    public interface ICompletionData
    {
        string Text { get; }
        string Description { get; }
        int ImageIndex { get; }
        /// <summary>Inserts the entry at the caret; true when key has been dealt with too.</summary>
        bool InsertAction(TextArea textArea, char key);
    }

    public class DefaultCompletionData : ICompletionData
    {
        readonly string text, description;
        readonly int imageIndex;

        public DefaultCompletionData(string text, string description, int imageIndex)
        {
            this.text = text;
            this.description = description;
            this.imageIndex = imageIndex;
        }

        public string Text { get { return text; } }
        public virtual string Description { get { return description; } }
        public int ImageIndex { get { return imageIndex; } }

        public bool InsertAction(TextArea textArea, char key)
        {
            textArea.InsertString(text);
            return false;
        }
    }

    public enum CompletionDataProviderKeyResult
    {
        /// <summary>The key is typed and narrows the list.</summary>
        NormalKey,
        /// <summary>The key inserts the chosen entry, then is typed.</summary>
        InsertionKey
    }

    public interface ICompletionDataProvider
    {
        ImageList ImageList { get; }
        /// <summary>The entry chosen when the list opens, -1 for none.</summary>
        int DefaultIndex { get; }
        CompletionDataProviderKeyResult ProcessKey(char key);
        bool InsertAction(ICompletionData data, TextArea textArea, int insertionOffset, char key);
        ICompletionData[] GenerateCompletionData(string fileName, TextArea textArea, char charTyped);
    }

    public sealed class CodeCompletionWindow : Panel
    {
        readonly ICompletionDataProvider provider;
        readonly TextArea textArea;
        readonly ListView list = new ListView();
        readonly Label description = new Label();
        /// <summary>Where the typed part starts: after the character that opened the list.</summary>
        readonly int start;
        bool disposeWhenIdle;

        public event EventHandler Closed;

        /// <summary>
        /// Opens the provider's entries under the caret when charTyped, not yet in the text, is
        /// typed; null when there is nothing to show.
        /// </summary>
        public static CodeCompletionWindow ShowCompletionWindow(Form parent, TextEditorControl control, string fileName, ICompletionDataProvider provider, char charTyped)
        {
            TextArea textArea = control.ActiveTextAreaControl.TextArea;
            ICompletionData[] data = provider.GenerateCompletionData(fileName, textArea, charTyped);
            if (data == null || data.Length == 0)
                return null;
            CodeCompletionWindow window = new CodeCompletionWindow(provider, textArea, data);
            Point caret = textArea.PointOf(textArea.CaretOffset);
            window.Location = parent.PointToClient(textArea.PointToScreen(new Point(caret.X, caret.Y + textArea.Font.Height + 2)));
            parent.Controls.Add(window);
            window.BringToFront();
            return window;
        }

        CodeCompletionWindow(ICompletionDataProvider provider, TextArea textArea, ICompletionData[] data)
        {
            this.provider = provider;
            this.textArea = textArea;
            start = textArea.SelectionStart + 1;
            BorderStyle = BorderStyle.FixedSingle;
            Size = new Size(320, 200);
            list.View = View.Details;
            list.HeaderStyle = ColumnHeaderStyle.None;
            list.FullRowSelect = true;
            list.MultiSelect = false;
            list.HideSelection = false;
            list.SmallImageList = provider.ImageList;
            list.Columns.Add("", 270);
            list.Dock = DockStyle.Fill;
            foreach (ICompletionData d in data)
                list.Items.Add(new ListViewItem(d.Text, d.ImageIndex) { Tag = d });
            list.SelectedIndexChanged += (s, e) => description.Text = Selected == null ? "" : Selected.Description;
            list.DoubleClick += (s, e) => { Insert('\0'); Close(); };
            // a click on the list leaves the keyboard with the text area
            list.GotFocus += (s, e) => textArea.Focus();
            description.Dock = DockStyle.Bottom;
            description.Height = 40;
            Controls.Add(list);
            Controls.Add(description);
            if (provider.DefaultIndex >= 0 && provider.DefaultIndex < data.Length)
                list.Items[provider.DefaultIndex].Selected = true;
            textArea.KeyDown += OnTextAreaKeyDown;
        }

        ICompletionData Selected
        {
            get { return list.SelectedItems.Count == 0 ? null : (ICompletionData)list.SelectedItems[0].Tag; }
        }

        /// <summary>
        /// Takes each typed character before the text area: a name character narrows the list, any
        /// other inserts the chosen entry; both close it. True when the character is swallowed.
        /// </summary>
        public bool ProcessKeyEvent(char key)
        {
            if (key >= ' ' && provider.ProcessKey(key) == CompletionDataProviderKeyResult.NormalKey && textArea.CaretOffset >= start)
            {
                string typed = textArea.Text.Substring(start, textArea.CaretOffset - start) + key;
                ListViewItem chosen = null;
                list.SelectedItems.Clear();
                // the first entry equal to the typed word, else the first that starts with it
                foreach (ListViewItem item in list.Items)
                    if (item.Text.StartsWith(typed, StringComparison.OrdinalIgnoreCase) && (chosen == null || item.Text.Length == typed.Length))
                    {
                        chosen = item;
                        if (item.Text.Length == typed.Length)
                            break;
                    }
                if (chosen != null)
                {
                    chosen.Selected = true;
                    chosen.EnsureVisible();
                }
                return false;
            }
            if (key >= ' ')
                Insert(key);
            Close();
            return false;
        }

        /// <summary>Up and down choose, Enter and Tab insert the chosen entry, all three close.</summary>
        void OnTextAreaKeyDown(object sender, KeyEventArgs e)
        {
            int index = list.SelectedIndices.Count == 0 ? -1 : list.SelectedIndices[0];
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                index = Math.Max(0, Math.Min(list.Items.Count - 1, index + (e.KeyCode == Keys.Up ? -1 : 1)));
                list.Items[index].Selected = true;
                list.Items[index].EnsureVisible();
            }
            else if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab || e.KeyCode == Keys.Escape)
            {
                bool chosen = e.KeyCode != Keys.Escape && Selected != null;
                if (chosen)
                    Insert('\n');
                Close();
                if (!chosen && e.KeyCode != Keys.Escape)
                    return;
            }
            else
                return;
            e.Handled = e.SuppressKeyPress = true;
        }

        /// <summary>Replaces what was typed since the list opened with the chosen entry.</summary>
        void Insert(char key)
        {
            if (Selected == null || textArea.CaretOffset < start)
                return;
            textArea.Replace(start, textArea.CaretOffset - start, "");
            provider.InsertAction(Selected, textArea, start, key);
        }

        public void Close()
        {
            textArea.KeyDown -= OnTextAreaKeyDown;
            Parent.Controls.Remove(this);
            if (Closed != null)
                Closed(this, EventArgs.Empty);
        }

        /// <summary>
        /// Keeps the list's windows until the keys queued so far are dealt with: X sends a key typed
        /// with the pointer over the list to them, and Mono drops it when they are gone.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && !disposeWhenIdle)
            {
                disposeWhenIdle = true;
                Application.Idle += DisposeWhenIdle;
            }
            else
                base.Dispose(disposing);
        }

        void DisposeWhenIdle(object sender, EventArgs e)
        {
            Application.Idle -= DisposeWhenIdle;
            Dispose();
        }
    }
}
