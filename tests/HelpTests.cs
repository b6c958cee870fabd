/*
 * 說明視窗 (Help.HelpForm) 與它的對話框，照使用者的操作順序驅動：工具列按鈕的處理常式、
 * 強制回應對話框（輸入、連結、圖片、檔案、訊息）由 OnDialog 在出現時代為回答。
 * 建立控制項的測試要在 xvfb 下以 MONO_IOMAP=all 執行。
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Help;
using Language;
using Xunit;
using static Tests.Ui;

namespace Tests
{
    public class HelpTests
    {
        /// <summary>
        /// Opens the default help file and presses Edit. The caller owns the returned form and must
        /// close or dispose it.
        /// </summary>
        static HelpForm EditForm(out TreeView tree, out RichTextBox editor)
        {
            HelpForm f = new HelpForm();
            f.Show();
            Field<ToolStripButton>(f, "tsbEdit").PerformClick();
            tree = Field<TreeView>(f, "tvIndex");
            editor = Field<RichTextBox>(f, "txtEditer");
            return f;
        }

        /// <summary>
        /// The title is typed in first because the add command asks for it when clicked. With A
        /// selected, adding B and then C puts both under A.
        /// </summary>
        static void AddTopic(HelpForm f, string title)
        {
            TypeIn(title);
            Click(f, "tsbAddSubNode_Click");
        }

        /// <summary>
        /// A fresh .xlhp name in the temp folder for each call, so tests never share a help file.
        /// </summary>
        static string TempHelp() { return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlhp"); }

        /// <summary>
        /// HelpForm 讀 StartupPath\名稱.xlhp；測試主機的 StartupPath 不是測試的輸出資料夾，
        /// 所以傳給它從 StartupPath 到 file 的相對路徑。
        /// </summary>
        static string NameFor(string file)
        {
            // The trailing slash makes the last StartupPath folder count as a directory. For
            // example, from "/a/b/" to "/t/h.xlhp" gives "../../t/h.xlhp". Unescaping turns %20
            // back into spaces, and dropping ".xlhp" leaves "../../t/h".
            string rel = new Uri(Application.StartupPath + "/").MakeRelativeUri(new Uri(file)).ToString();
            return Uri.UnescapeDataString(rel).Replace(".xlhp", "");
        }

        /// <summary>
        /// The help file copied beside the test assembly, used read-only by these tests.
        /// </summary>
        static string Shipped { get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ddchelp.xlhp"); } }

        [Fact]
        public void OpenAtTopicShowsItAndMovesThroughTheTree()
        {
            Ui.Run(() =>
            {
                // Opening with a topic title selects that topic on show.
                using (HelpForm f = new HelpForm(LangTools.GetString("hlpProjectWindows"), NameFor(Shipped)))
                {
                    f.Show();
                    TreeView tree = Field<TreeView>(f, "tvIndex");
                    Assert.Equal("專案視窗", tree.SelectedNode.Text);
                    // Once the second root is selected, Previous becomes available and returns to
                    // the first.
                    tree.SelectedNode = tree.Nodes[1];
                    Assert.True(Field<ToolStripButton>(f, "tsbPrevious").Enabled);
                    Click(f, "tsbPrevious_Click");
                    Assert.Equal("專案視窗", tree.SelectedNode.Text);
                }
            });
        }

        [Fact]
        public void MissingHelpFileIsCreated()
        {
            Ui.Run(() =>
            {
                string file = TempHelp();
                // The help file does not exist yet; showing the form creates it with an empty root
                // element.
                using (HelpForm f = new HelpForm("x", NameFor(file)))
                {
                    f.Show();
                }
                Assert.Contains("<PRIVOVO_Help />", File.ReadAllText(file));
                File.Delete(file);
            });
        }

        [Fact]
        public void EditTopicsSaveAndOpenAgain()
        {
            Ui.Run(() =>
            {
                string help = TempHelp(), file = TempHelp();
                TreeView tree;
                RichTextBox editor;
                using (HelpForm f = new HelpForm("", NameFor(help)))
                {
                    f.Show();
                    // The file to export to is queued before the export click, which happens
                    // before Edit is pressed.
                    PickFile(Path.Combine(Path.GetTempPath(), "editmode.html"));
                    Click(f, "tsbExport_Click");
                    Field<ToolStripButton>(f, "tsbEdit").PerformClick();
                    tree = Field<TreeView>(f, "tvIndex");
                    editor = Field<RichTextBox>(f, "txtEditer");
                    AddTopic(f, "A");
                    tree.SelectedNode = tree.Nodes[0];
                    AddTopic(f, "B");
                    AddTopic(f, "C");
                    tree.SelectedNode = tree.Nodes[0].Nodes[1];
                    // Moves the selected C above B among A's children.
                    Click(f, "tsbUpper_Click");
                    Assert.Equal("C,B", string.Join(",", tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text)));
                    // The delete confirmation is answered Yes into a discarded list. It removes
                    // the selected C, leaving B as A's only child, as checked after reopening.
                    Reply(new List<string>(), DialogResult.Yes);
                    Call(f, "tvIndex_KeyDown", null, new KeyEventArgs(Keys.Delete));
                    tree.SelectedNode = tree.Nodes[0];
                    editor.Text = "見 <!注意!> ";
                    // The caret is placed at the end so the link and image are appended after the
                    // existing text.
                    editor.SelectionStart = editor.Text.Length;
                    // The link dialog picks A's first child, B, which is stored as <#B#>.
                    OnDialog(d => { TreeView t = d.Controls.OfType<TreeView>().First(); t.SelectedNode = t.Nodes[0].Nodes[0]; d.DialogResult = DialogResult.OK; });
                    Click(f, "ltsmLink_Click");
                    // The image lies under the temp folder that also holds both help files. It is
                    // saved as a %root%-relative path rather than the full path.
                    OnDialog(d => { d.Controls.OfType<TextBox>().First().Text = Path.Combine(Path.GetTempPath(), "img", "a.png"); d.DialogResult = DialogResult.OK; });
                    Click(f, "ltsmImage_Click");
                    PickFile(file);
                    Click(f, "tsbSaveAs_Click");
                }
                // A second form reopens the saved file through Open. Tag holds each topic's raw
                // markup.
                using (HelpForm f = EditForm(out tree, out editor))
                {
                    PickFile(file);
                    Click(f, "tsbOpen_Click");
                    Assert.Equal("A", tree.Nodes[0].Text);
                    Assert.Equal("B", tree.Nodes[0].Nodes.Cast<TreeNode>().Single().Text);
                    Assert.Equal("見 <!注意!> <#B#><img src='%root%/img/a.png'>", tree.Nodes[0].Tag);
                }
                // Deletes the file the first constructor created along with the saved copy.
                File.Delete(help);
                File.Delete(file);
            });
        }

        [Fact]
        public void DuplicateTitleIsRefused()
        {
            Ui.Run(() =>
            {
                TreeView tree;
                RichTextBox editor;
                List<string> seen = new List<string>();
                using (HelpForm f = EditForm(out tree, out editor))
                {
                    AddTopic(f, "A");
                    // Adding a child with its parent's title is refused with an error, and nothing
                    // is added.
                    tree.SelectedNode = tree.Nodes[0];
                    TypeIn("A");
                    Reply(seen);
                    Click(f, "tsbAddSubNode_Click");
                    Assert.Empty(tree.Nodes[0].Nodes);
                }
                Assert.Equal(new[] { "錯誤|標題重複" }, seen);
            });
        }

        [Fact]
        public void FindReplaceAndReplaceAllAcrossTopics()
        {
            Ui.Run(() =>
            {
                TreeView tree;
                RichTextBox editor;
                List<string> seen = new List<string>();
                using (HelpForm f = EditForm(out tree, out editor))
                {
                    AddTopic(f, "A");
                    tree.SelectedNode = tree.Nodes[0];
                    AddTopic(f, "B");
                    editor.Text = "abc x ABC";
                    // Changing the selection stores the editor text into the previous topic's Tag.
                    tree.SelectedNode = tree.Nodes[0].Nodes[0];
                    editor.Text = "abc";
                    tree.SelectedNode = tree.Nodes[0];
                    Click(f, "tsbFind_Click");
                    // The find window is modeless, so it is found among the open forms. boxes are
                    // find and replace text; buttons in order are find, replace and replace all.
                    FindForm find = Application.OpenForms.OfType<FindForm>().Single();
                    TextBox[] boxes = find.Controls.OfType<TextBox>().ToArray();
                    boxes[0].Text = "abc";
                    boxes[1].Text = "z";
                    // With the box ticked, ABC matches abc, as the replace-all count of 2 shows
                    // (ABC in A plus abc in B).
                    find.Controls.OfType<CheckBox>().Single().Checked = true;
                    Button[] buttons = find.Controls.OfType<Button>().ToArray();
                    buttons[0].PerformClick();
                    Assert.Equal(0, editor.SelectionStart);
                    buttons[1].PerformClick();
                    Assert.Equal("z x ABC", tree.Nodes[0].Tag);
                    Reply(seen);
                    buttons[2].PerformClick();
                    Assert.Equal("z x z", tree.Nodes[0].Tag);
                    Assert.Equal("z", tree.Nodes[0].Nodes[0].Tag);
                    tree.SelectedNode = tree.Nodes[0].Nodes[0];
                    editor.Text = "x abc";
                    // The caret is placed at the end of the text, yet replace all still finds the
                    // one match, so it does not start from the caret.
                    editor.Select(5, 0);
                    Reply(seen);
                    buttons[2].PerformClick();
                    Assert.Equal("x z", tree.Nodes[0].Nodes[0].Tag);
                    tree.SelectedNode = tree.Nodes[0].Nodes[0];
                    editor.Text = "temp x temp";
                    tree.SelectedNode = tree.Nodes[0];
                    editor.Text = "temp";
                    boxes[0].Text = "temp";
                    boxes[1].Text = "temperature";
                    Reply(seen);
                    // The replacement contains the search text, and each match is replaced only
                    // once: 3 replacements, with "temp x temp" becoming "temperature x
                    // temperature".
                    buttons[2].PerformClick();
                    Assert.Equal("temperature", tree.Nodes[0].Tag);
                    Assert.Equal("temperature x temperature", tree.Nodes[0].Nodes[0].Tag);
                    find.Close();
                    Assert.False(find.Visible);
                }
                Assert.Equal(new[] { "全部取代|已取代 2 處", "全部取代|已取代 1 處", "全部取代|已取代 3 處" }, seen);
            });
        }

        [Fact]
        public void ExportWritesOneHtmlWithContentsLinksAndNotes()
        {
            Ui.Run(() =>
            {
                // Exported from the shipped help without edit mode. The asserted strings are
                // anchors named by title, numbered entries, reference links and coloured notes.
                string html = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".html");
                using (HelpForm f = new HelpForm("", NameFor(Shipped)))
                {
                    f.Show();
                    PickFile(html);
                    Click(f, "tsbExport_Click");
                }
                string text = File.ReadAllText(html);
                Assert.Contains("<a href=\"#專案視窗\">1.", text);
                Assert.Contains("<a name=\"關於副程式\"></a><p>▪ 2.", text);
                Assert.Contains("[參考<a href=\"#關於副程式\">關於副程式</a>]", text);
                Assert.Contains("<font color='#800000'>", text);
                File.Delete(html);
            });
        }

        [Fact]
        public void CloseAsksToSaveUnsavedChanges()
        {
            Ui.Run(() =>
            {
                string file = TempHelp();
                TreeView tree;
                RichTextBox editor;
                List<string> seen = new List<string>();
                HelpForm f = EditForm(out tree, out editor);
                AddTopic(f, "A");
                PickFile(file);
                // Save As sets the current file, so the later close saves into it.
                Click(f, "tsbSaveAs_Click");
                tree.SelectedNode = tree.Nodes[0];
                AddTopic(f, "B");
                // Answering Yes to the close prompt saves B into the file; one prompt is recorded.
                Reply(seen, DialogResult.Yes);
                f.Close();
                Assert.Equal(new[] { "訊息|內容已修改，是否要儲存?" }, seen);
                Assert.Contains("Titel=\"B\"", File.ReadAllText(file));

                // Moving or deleting a topic is a change too.
                f = EditForm(out tree, out editor);
                PickFile(file);
                Click(f, "tsbOpen_Click");
                tree.SelectedNode = tree.Nodes[0];
                AddTopic(f, "C");
                tree.SelectedNode = tree.Nodes[0].Nodes[1];
                // Saving right after adding C leaves the move as the only unsaved change.
                Click(f, "tsbSave_Click");
                Click(f, "tsbUpper_Click");
                Reply(seen, DialogResult.Yes);
                f.Close();
                // C ends before B in the file, so the move was saved on close.
                Assert.True(File.ReadAllText(file).IndexOf("Titel=\"C\"") < File.ReadAllText(file).IndexOf("Titel=\"B\""));
                f = EditForm(out tree, out editor);
                PickFile(file);
                Click(f, "tsbOpen_Click");
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                // Yes to the delete confirmation goes to a discarded list; only the close prompt
                // is recorded, bringing seen to three.
                Reply(new List<string>(), DialogResult.Yes);
                Call(f, "tvIndex_KeyDown", null, new KeyEventArgs(Keys.Delete));
                Reply(seen, DialogResult.Yes);
                f.Close();
                Assert.Equal(3, seen.Count);
                Assert.DoesNotContain("Titel=\"C\"", File.ReadAllText(file));
                File.Delete(file);
            });
        }
    }
}
