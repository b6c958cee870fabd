/*
 * DDC 編譯器 (BralaNex.DDC) 經由編輯器替身 (stubs/TextEditor，BACNET 高亮) 的工作：編譯、註解表、
 * 解碼回原文、錯誤訊息、重新縮排、專案視窗的檔案狀態。要在 xvfb 下以 MONO_IOMAP=all 執行。
 */
using System.Collections.Generic;
using System.Windows.Forms;
using BralaNex.DDC;
using BralaNex.Project;
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Document;
using Language;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Every test runs its controls inside Ui.Run. The coder, decoder and indenter all work through
    /// a TextEditorControl rather than plain strings.
    /// </summary>
    public class DdcTests
    {
        /// <summary>
        /// Covers the password line, a #define, comments, if/elif/else, a .p8 property, a hex
        /// literal, a function call and a number above int range. The round-trip test expects four
        /// temporary registers from it.
        /// </summary>
        const string Program =
            "#password = 1234\n" +
            "#define $limit$ = 25\n" +
            "// plant\n" +
            "if ai1 > $limit$\n" +
            "\tbo1 = 1 // start\n" +
            "elif ai1 < 20\n" +
            "\tbo1.p8 = null\n" +
            "else\n" +
            "\tav2 = ai1 + ai2 + 0x1F\n" +
            "endif\n" +
            "bv2 = ondelay(bi3, 10)\n" +
            "av3 = 3000000000\n";

        static TextEditorControl Editor(string text)
        {
            TextEditorControl editor = new TextEditorControl();
            // Each editor gets the DDC highlighting before its text is set, the same way for
            // source and decoded text.
            editor.SetHighlighting(DDC_Const.DDCHighlighting.ToString());
            editor.Text = text;
            return editor;
        }

        [Fact]
        public void CompilesAndDecodesBackToTheSameProgram()
        {
            Ui.Run(() =>
            {
                RichTextBox messages = new RichTextBox();
                TextEditorControl editor = Editor(Program);
                DDC_Coder coder = new DDC_Coder(editor, messages);
                // Reading Code compiles the text; errors go to messages.
                byte[] code = coder.Code;
                Assert.Equal(0, coder.ErrorCount);
                Assert.Equal("1234", coder.Password);
                Assert.Equal(4, coder.TempRegNb);

                TextEditorControl decoded = Editor("");
                // The frame joins the bytecode with the comment table taken from the source
                // editor. Without that table, comments and the define could not come back.
                new DDC_Decoder(decoded, DDC_Frame.Build(code, new DDC_Comment(editor).Code), messages).Decode();
                // 定義寫進註解表、用到的地方換成值，數字以十進位寫回
                Assert.Equal(Program.Replace("1234", "1234 ").Replace("#define", "//#define").Replace("$limit$\n", "25\n").Replace("0x1F", "31"), decoded.Text);
                // Compiling the decoded text again must give the same bytes, so decoding drops
                // nothing the coder uses.
                Assert.Equal(code, new DDC_Coder(decoded, messages).Code);
            });
        }

        [Fact]
        public void ReportsEachKindOfError()
        {
            Ui.Run(() =>
            {
                RichTextBox messages = new RichTextBox();
                // Each line triggers one kind of error: password 0 out of range, unknown name zz8,
                // unknown function foo, gate with too few parameters, an unclosed bracket, and
                // else without if.
                TextEditorControl editor = Editor("#password = 0\n   zz8 = 2\nav1 = foo(ai1)\nav2 = gate(bi1)\nav3 = gate(bi1, bi2 \nelse\n");
                DDC_Coder coder = new DDC_Coder(editor, messages);
                // Code is still produced when there are errors.
                Assert.NotNull(coder.Code);
                Assert.Contains(LangTools.GetString("sPasswordRange") + "0", messages.Text);
                Assert.Contains(LangTools.GetString("sUnrecognizedFunction") + " : foo", messages.Text);
                Assert.Contains(LangTools.GetString("sTooFewParameters") + " : 2", messages.Text);
                Assert.Contains(LangTools.GetString("sElseNeedIf"), messages.Text);
                Assert.Contains(LangTools.GetString("sUnknowParameter") + " : zz8", messages.Text);
                Assert.Contains(LangTools.GetString("sSyntaxErrNeedBrackets"), messages.Text);
                // The marker for zz8 must start exactly where zz8 starts and span its three
                // characters. It is read through the strategy's Markers field.
                Assert.Contains(Ui.Field<List<TextMarker>>(editor.Document.MarkerStrategy, "Markers"),
                    m => Ui.Field<int>(m, "Offset") == editor.Text.IndexOf("zz8") && Ui.Field<int>(m, "Length") == 3);
                // 參數個數與 if 結構只提示、畫底線，不計入錯誤數
                Assert.Equal(4, coder.ErrorCount);
            });
        }

        [Fact]
        public void ReindentsABadlyIndentedProgram()
        {
            Ui.Run(() =>
            {
                // Mixed indentation, operators without spaces and no final newline. The expected
                // result uses one tab per nesting level, spaces around operators and gate( a, b )
                // spacing, and ends with a newline.
                TextEditorControl editor = Editor("if ai1>5\nbo1=1\n      if bi0 // inner\nav1=ai2*2\n   endif\nelse\n\t\t\tbo1 = 0\nav1=-5\nendif\nbo2 = gate(bi1,bi2)");
                byte[] code = new DDC_Coder(editor, new RichTextBox()).Code;
                editor.Text = new DDC_Indent(editor).Text;
                Assert.Equal("if ai1 > 5\n\tbo1 = 1\n\tif bi0 // inner\n\t\tav1 = ai2 * 2\n\tendif\nelse\n\tbo1 = 0\n\tav1 = -5\nendif\nbo2 = gate( bi1, bi2 )\n", editor.Text);
                // 再縮排一次不變，編出的碼與縮排前相同
                Assert.Equal(editor.Text, new DDC_Indent(editor).Text);
                Assert.Equal(code, new DDC_Coder(editor, new RichTextBox()).Code);
            });
        }

        [Fact]
        public void ProjectFileShowsItsStatus()
        {
            Ui.Run(() =>
            {
                // DDC_File compiles the text itself and reports the same password and register
                // count as DDC_Coder. An unknown function turns it into SyntaxError.
                DDC_File ok = new DDC_File("a", Program);
                Assert.Equal(DDC_File.FileStatus.Ok, ok.Status);
                Assert.Equal("1234", ok.Password);
                Assert.Equal(4, ok.TempRegNb);
                Assert.Equal(DDC_File.FileStatus.SyntaxError, new DDC_File("b", "av1 = foo(1)").Status);
            });
        }
    }
}
