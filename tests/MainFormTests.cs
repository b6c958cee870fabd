/*
 * 編輯器主視窗 (BralaNex.MainForm) 與它接上的專案視窗，照使用者的操作驅動選單的處理常式；
 * 訊息框由 OnDialog 在出現時代為回答。要在 xvfb 下以 MONO_IOMAP=all 執行。
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BralaNex;
using BralaNex.Editor;
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Gui.CompletionWindow;
using Xunit;
using static Tests.Ui;

namespace Tests
{
    /// <summary>
    /// Each test runs its whole body inside Ui.Run, so the forms are created and driven on the one
    /// UI thread. It writes its own project file to the temp folder and deletes it at the end. Menu
    /// handlers are called by name through Click. Any message or input box a handler opens must
    /// already have an answer armed with Reply, TypeIn or OnDialog, because the handler does not
    /// return until the box closes.
    /// </summary>
    public class MainFormTests
    {
        static string TempProject(string xml)
        {
            // A new GUID in the N format (32 hex digits, no dashes) gives each test its own file
            // name.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ddcp");
            File.WriteAllText(file, xml);
            return file;
        }

        /// <summary>
        /// This is a project with two DDC entries, main and second, each one line ending in a
        /// newline. The tests compare editor and file text against these exact strings, newline
        /// included.
        /// </summary>
        const string TwoFiles = "<PELNEMEX_DDC_Project><DDC Name=\"main\">bo0 = ondelay(bi0, 5)\n</DDC><DDC Name=\"second\">av0 = avg(ai0, ai1)\n</DDC></PELNEMEX_DDC_Project>";

        /// <summary>
        /// Passes the project path to the MainForm constructor and shows the form. It then reaches
        /// the tree through two private fields, the form's ProjectControl and that control's
        /// TreeView, so tests can select nodes directly.
        /// </summary>
        static MainForm Start(string project, out TreeView tree)
        {
            MainForm f = new MainForm(project, null);
            f.Show();
            tree = Field<TreeView>(Field<ProjectControl>(f, "projectControl1"), "trvProject");
            return f;
        }

        static string EditorText(MainForm f) { return Field<ICSharpCode.TextEditor.TextEditorControl>(f, "textEditorControl1").Text; }

        [Fact]
        public void ProjectFromCommandLineFillsTheTreeAndASelectedFileGoesToTheEditor()
        {
            Ui.Run(() =>
            {
                string file = TempProject(TwoFiles);
                TreeView tree;
                using (MainForm f = Start(file, out tree))
                {
                    // The root node is named after the file without its .ddcp extension, and its
                    // children follow the order of the DDC entries in the XML.
                    Assert.Equal(Path.GetFileNameWithoutExtension(file), tree.Nodes[0].Text);
                    Assert.Equal("main,second", string.Join(",", tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text)));
                    // Setting SelectedNode raises the selection handler as a click would, and that
                    // loads the entry's text into the editor.
                    tree.SelectedNode = tree.Nodes[0].Nodes[0];
                    Assert.Equal("bo0 = ondelay(bi0, 5)\n", EditorText(f));
                }
                File.Delete(file);
            });
        }

        [Fact]
        public void EditsAreSavedThroughRemoveRenameAndEverySave()
        {
            Ui.Run(() =>
            {
                string file = TempProject(TwoFiles);
                TreeView tree;
                List<string> seen = new List<string>();
                using (MainForm f = Start(file, out tree))
                {
                    ProjectControl panel = Field<ProjectControl>(f, "projectControl1");
                    ICSharpCode.TextEditor.TextEditorControl editor = Field<ICSharpCode.TextEditor.TextEditorControl>(f, "textEditorControl1");
                    tree.SelectedNode = tree.Nodes[0].Nodes[1];
                    editor.Text = "av1 = avg(ai2, ai3)\n";
                    // Moving the selection away from second is what stores the typed text into
                    // that node, and the save below writes it out. The root's ImageIndex goes from
                    // 0 to 1 here because the project is now marked as changed.
                    tree.SelectedNode = tree.Nodes[0].Nodes[0];
                    Assert.Equal(1, tree.Nodes[0].ImageIndex);
                    // tsmiSave writes the whole project and puts the root's ImageIndex back to 0.
                    Click(f, "tsmiSave_Click");
                    Assert.Equal(0, tree.Nodes[0].ImageIndex);
                    Assert.Contains("<DDC Name=\"second\">av1 = avg(ai2, ai3)\n</DDC>", File.ReadAllText(file));
                    tree.SelectedNode = tree.Nodes[0].Nodes[0];
                    // Reply is armed before the click because the delete handler's confirmation
                    // box blocks until it is answered. Yes removes main, so second becomes
                    // Nodes[0].
                    Reply(seen, DialogResult.Yes);
                    Click(panel, "tsmiDel_Click");
                    // With no node selected 新增檔案 has no project to add to and asks for no name.
                    tree.SelectedNode = null;
                    // The TypeIn answer stays pending while New opens no box. The next input box
                    // to appear is the one from Save As below, so that is what renames second to
                    // renamed, as the final file content shows.
                    TypeIn("renamed");
                    Click(panel, "tsmiNew_Click");
                    tree.SelectedNode = tree.Nodes[0].Nodes[0];
                    Click(panel, "tsmiSaveAs_Click");
                    // Save As leaves the project marked as changed (ImageIndex 1) rather than
                    // writing it.
                    Assert.Equal(1, tree.Nodes[0].ImageIndex);
                    editor.Text = "bv3 = 0\n";
                    // The copy takes the editor's current text into CopyNode's Tag, not the text
                    // stored earlier in the node.
                    Click(panel, "複製DDCToolStripMenuItem_Click");
                    Assert.Equal("bv3 = 0\n", Field<TreeNode>(panel, "CopyNode").Tag);
                    editor.Text = "bv4 = 0\n";
                    // Selecting the root stores the editor's bv4 text into renamed before the
                    // project is saved.
                    tree.SelectedNode = tree.Nodes[0];
                    Click(panel, "tsmiSaveProject_Click");
                    Assert.Equal(0, tree.Nodes[0].ImageIndex);
                    // RemoveProject asks a question of its own, and the Yes answer lets it return
                    // true and empty the tree.
                    OnDialog(d => d.DialogResult = DialogResult.Yes);
                    Assert.True(panel.RemoveProject());
                    Assert.Empty(tree.Nodes);
                }
                // Whitespace between tags is collapsed so the check does not depend on how the
                // saved file is indented; for example ">\n  <" becomes "><".
                Assert.Equal("<PELNEMEX_DDC_Project><DDC Name=\"renamed\">bv4 = 0\n</DDC></PELNEMEX_DDC_Project>",
                    System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(file), @">\s+<", "><").Trim());
                File.Delete(file);
            });
        }

        [Fact]
        public void CompileListsTheErrorThenTheSize()
        {
            Ui.Run(() =>
            {
                string file = TempProject(TwoFiles);
                TreeView tree;
                using (MainForm f = Start(file, out tree))
                {
                    ICSharpCode.TextEditor.TextEditorControl editor = Field<ICSharpCode.TextEditor.TextEditorControl>(f, "textEditorControl1");
                    RichTextBox messages = Field<RichTextBox>(f, "rtbMessage");
                    editor.Text = "bo0 = nosuch(bi0, 5)\n";
                    Click(f, "tsmiCompile_Click");
                    Assert.Contains("行 1 : 無法辨識的函數 : nosuch", messages.Text);
                    Assert.DoesNotContain("程式碼長度", messages.Text);
                    editor.Text = "bo0 = ondelay(bi0, 5)\n";
                    Click(f, "tsmiCompile_Click");
                    Assert.Contains("程式碼長度", messages.Text);
                }
                File.Delete(file);
            });
        }

        [Fact]
        public void ProjectWithAWrongRootOpensEmptyWithItsMessage()
        {
            Ui.Run(() =>
            {
                string file = TempProject("<Other><DDC Name=\"main\">x</DDC></Other>");
                List<string> seen = new List<string>();
                // The answer is armed before Start because the error box appears while the project
                // is being loaded.
                Reply(seen);
                TreeView tree;
                using (MainForm f = Start(file, out tree))
                {
                    // The form still opens, but the project node has no children when the root
                    // element is not the expected one.
                    Assert.Empty(tree.Nodes[0].Nodes);
                }
                Assert.StartsWith("錯誤|System.NullReferenceException", seen.Single());
                File.Delete(file);
            });
        }

        [Fact]
        public void MissingRecentFileIsDropped()
        {
            Ui.Run(() =>
            {
                string gone = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ddc");
                List<string> seen = new List<string>();
                TreeView tree;
                string file = TempProject(TwoFiles);
                using (MainForm f = Start(file, out tree))
                {
                    BralaNex.Project.SystemXml systemXml = Field<BralaNex.Project.SystemXml>(f, "systemXml");
                    systemXml.RecentFiles.Add(gone);
                    // DropDownOpening rebuilds the recent-files submenu from RecentFiles, with
                    // each path as an item's ToolTipText; that is how the missing entry is found
                    // below.
                    Click(f, "tsmiFile_DropDownOpening");
                    ToolStripMenuItem recent = Field<ToolStripMenuItem>(f, "tsmiRecentFiles");
                    Reply(seen);
                    // Clicking an entry whose file does not exist shows 找不到檔案 with the path and
                    // removes the path from RecentFiles.
                    recent.DropDownItems.Cast<ToolStripItem>().Single(i => i.ToolTipText == gone).PerformClick();
                    Assert.DoesNotContain(gone, systemXml.RecentFiles);
                }
                Assert.Equal("錯誤|找不到檔案 : " + gone, seen.Single());
                File.Delete(file);
            });
        }

        [Fact]
        public void CompletionOffersThePriorityOfAnOutputAndEnterInsertsIt()
        {
            Ui.Run(() =>
            {
                string file = TempProject(TwoFiles);
                TreeView tree;
                using (MainForm f = Start(file, out tree))
                {
                    TextEditorControl editor = Field<TextEditorControl>(f, "textEditorControl1");
                    TextArea area = editor.ActiveTextAreaControl.TextArea;
                    editor.Text = "";
                    // Each character goes through the text area's non-public OnKeyPress, the same
                    // path as typing. The dot after bo1 opens a CodeCompletionWindow, which ends
                    // up in the form's Controls.
                    foreach (char c in "bo1.")
                        Call(area, "OnKeyPress", new KeyPressEventArgs(c));
                    ListView list = Field<ListView>(f.Controls.OfType<CodeCompletionWindow>().Single(), "list");
                    Assert.Contains("py", list.Items.Cast<ListViewItem>().Select(i => i.Text));
                    Call(area, "OnKeyPress", new KeyPressEventArgs('p'));
                    // After p narrows the list, Enter replaces the typed p with the chosen py
                    // instead of appending to it, giving bo1.py.
                    Call(area, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                    Assert.Equal("bo1.py", editor.Text);
                }
                File.Delete(file);
            });
        }

        [Fact]
        public void UserSnippetIsSavedAndListedAgain()
        {
            // Restoring puts subuser.xml and sub.xml back afterwards, because this test deletes
            // the first and overwrites the second beside the program.
            Restoring(() => Ui.Run(() =>
            {
                // Starting without subuser.xml means the pump snippet can only have come from this
                // test. sub.xml is copied from the test output folder to Application.StartupPath.
                File.Delete(Path.Combine(Application.StartupPath, "subuser.xml"));
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sub.xml"), Path.Combine(Application.StartupPath, "sub.xml"), true);
                using (SubroutineForm f = new SubroutineForm(0))
                {
                    f.Show();
                    // Adding a snippet takes three steps: btnAdd starts the entry, the fields are
                    // filled, and btnAckAdd confirms it. The file is checked only after the form
                    // has closed.
                    Click(f, "btnAdd_Click");
                    Field<TextBox>(f, "txtName").Text = "pump";
                    Field<TextBox>(f, "txtDiscription").Text = "starts the pump";
                    Field<RichTextBox>(f, "rtbCode").Text = "bo1 = bi1\n";
                    Click(f, "btnAckAdd_Click");
                    f.Close();
                }
                Assert.Contains("pump", File.ReadAllText(Path.Combine(Application.StartupPath, "subuser.xml")));
                using (SubroutineForm f = new SubroutineForm(0))
                {
                    f.Show();
                    // A fresh form reads subuser.xml again, and the added snippet must be listed
                    // under the normal group.
                    Field<ComboBox>(f, "cmbGroup").SelectedItem = "normal";
                    Assert.Contains("pump", Field<ListBox>(f, "lsbSubroutine").Items.Cast<string>());
                    // An edit is kept when another group is chosen before the dialog closes.
                    Click(f, "btnAdd_Click");
                    Field<TextBox>(f, "txtName").Text = "valve";
                    Field<RichTextBox>(f, "rtbCode").Text = "bo2 = bi2\n";
                    Click(f, "btnAckAdd_Click");
                    Field<ComboBox>(f, "cmbGroup").SelectedItem = "類比";
                    f.Close();
                }
                Assert.Contains("valve", File.ReadAllText(Path.Combine(Application.StartupPath, "subuser.xml")));
            }), "subuser.xml", "sub.xml");
        }
    }
}
