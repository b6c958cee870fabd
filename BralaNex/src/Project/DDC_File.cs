/*
 * Wraps one DDC script for display in a property grid and compiles it once, when constructed. The
 * constructor stores the text and name and then runs getDDC. getDDC feeds the text to DDC_Coder
 * through a hidden TextEditorControl and fills in code size, status, password and temporary
 * register count. The properties have empty setters, so assignments to them are ignored.
 */
using BralaNex.DDC;
using ICSharpCode.TextEditor;
using Language;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace BralaNex.Project
{
    [DefaultProperty("Name")]
    public class DDC_File : IDisposable
    {
        /// <summary>
        /// FileSize is text.Length, so it counts characters, not bytes.
        /// </summary>
        private string text = "";
        private string name = "";
        private FileStatus status;
        private string password = "";

        [Category("DDC")]
        public string Name
        {
            get { return name; }
            set { }
        }
        private int codeSize;
        private int fileSize;
        private int tempRegNb;
        /// <summary>
        /// Hidden editor that serves only as DDC_Coder's input; Dispose releases it.
        /// </summary>
        private TextEditorControl textEditorControl1 = new TextEditorControl();
        protected virtual void Dispose(bool disposing)
        {
            if (disposing && (textEditorControl1 != null))
            {
                textEditorControl1.Dispose();
            }
        }
        private void getDDC()
        {
            textEditorControl1.Text = text;
            textEditorControl1.SetHighlighting(DDC_Const.DDCHighlighting.ToString());
            RichTextBox rtb = new RichTextBox();
            DDC_Coder ddcCoder = new DDC_Coder(textEditorControl1, rtb);
            byte[] code = ddcCoder.Code;
            // A code of 4 bytes or fewer counts as empty, giving size 0; otherwise 11 is added, so
            // 100 bytes gives 111.
            if (code.Length <= 4)
            {
                codeSize = 0;
            }
            else
            {
                codeSize = code.Length + 11;
            }
            // On compile errors, password and tempRegNb keep their defaults of empty and 0.
            if (ddcCoder.ErrorCount == 0)
            { 
                if (codeSize == 0)
                    status = FileStatus.Blank;
                else
                    status = FileStatus.Ok;
                password = ddcCoder.Password;
                tempRegNb = ddcCoder.TempRegNb;
                
            }
            else
            {
                status = FileStatus.SyntaxError;
            }
        }
        [Category("DDC")]
        public int TempRegNb
        {
            get { return tempRegNb; }
            set { }
        }
        public string getText()
        {
            return text;
        }
        [Category("DDC")]
        public int FileSize
        {
            get { return fileSize; }
            set { }
        }
        [Category("DDC")]
        public int CodeSize
        {
            get { return codeSize; }
            set { }
        }
        [Category("DDC")]
        public FileStatus Status
        {
            get { return status; }
            set { }
        }
        public enum FileStatus
        {
            Ok,
            Blank,
            FileError,
            SyntaxError,
        }

        [Category("DDC")]
        public string Password
        {
            get { return password; }
            set { }
        }
        /// <summary>
        /// name and text must be set before getDDC, which reads text.
        /// </summary>
        public DDC_File(string ddcname, string ddctext)
        {
            text = ddctext;
            fileSize = ddctext.Length;
            name = ddcname;
            getDDC();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
