/*
 * Hooks a text editor's key events so that typing one of several trigger characters opens a code
 * completion window, and while a window is open each key goes to it first. Attach is the only way
 * to create a handler; it also closes the window when the editor is disposed. The one shared state
 * is the current window reference, which is set when a window is shown and cleared when that
 * window closes or the editor is disposed.
 */
using System;
using System.Windows.Forms;

using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Gui.CompletionWindow;

namespace BralaNex
{
	internal class CodeCompletionKeyHandler
	{
		MainForm mainForm;
		ICSharpCode.TextEditor.TextEditorControl editor;
		CodeCompletionWindow codeCompletionWindow;
		
		CodeCompletionKeyHandler(MainForm mainForm, ICSharpCode.TextEditor.TextEditorControl editor)
		{
			this.mainForm = mainForm;
			this.editor = editor;
		}
		
		public static CodeCompletionKeyHandler Attach(MainForm mainForm, ICSharpCode.TextEditor.TextEditorControl editor)
		{
			CodeCompletionKeyHandler h = new CodeCompletionKeyHandler(mainForm, editor);
			editor.ActiveTextAreaControl.TextArea.KeyEventHandler += h.TextAreaKeyEventHandler;
			editor.Disposed += h.CloseCodeCompletionWindow;
			return h;
		}

		bool TextAreaKeyEventHandler(char key)
		{
			if (codeCompletionWindow != null) {
				// When the open window consumes the key, returning true stops the text area from
				// handling it.
				if (codeCompletionWindow.ProcessKeyEvent(key)) {
					return true;
				}
			}
			switch (key) {
				case ' ':
				case '=':
				case '(':
				case '.':
				case ',':
				case '#':
				case '!':
				case '~':
				case '@':
					// A fresh provider is built for every trigger key.
					ICompletionDataProvider completionDataProvider = new CodeCompletionProvider(mainForm);
					codeCompletionWindow =
						CodeCompletionWindow.ShowCompletionWindow(
							mainForm, editor,
							"edited.cs",
							completionDataProvider,
							key
						);
					// ShowCompletionWindow may return no window, so Closed is only subscribed when
					// one was created.
					if (codeCompletionWindow != null) {
						codeCompletionWindow.Closed += CloseCodeCompletionWindow;
					}
					break;
			}
			// Returning false lets the trigger character itself be inserted even after the window
			// opens.
			return false;
		}
		
		void CloseCodeCompletionWindow(object sender, EventArgs e)
		{
			if (codeCompletionWindow != null) {
				// The handler is detached before Dispose so this instance stops listening to a
				// disposed window.
				codeCompletionWindow.Closed -= CloseCodeCompletionWindow;
				codeCompletionWindow.Dispose();
				codeCompletionWindow = null;
			}
		}
	}
}
