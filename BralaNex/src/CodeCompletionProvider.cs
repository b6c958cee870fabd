/*
 * Supplies the completion popup of the text editor for DDC program text. GenerateCompletionData
 * picks one of the prebuilt item arrays in DDC_Const, based on the character just typed and the
 * text left of the caret. ProcessKey decides which keys keep filtering and which insert the
 * selected item. InsertAction moves the caret to the insertion offset before the chosen item
 * inserts itself. The only state held is the MainForm whose image list supplies the item icons.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using ICSharpCode.SharpDevelop.Dom;
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Gui.CompletionWindow;
using ICSharpCode.TextEditor.Document;

namespace BralaNex
{
    // this class provides the insight data.
    class CodeCompletionProvider : ICompletionDataProvider
    {
        /// <summary>
        /// Owner form; read only for its image list.
        /// </summary>
        MainForm mainForm;

        public bool InsertSpace
        {
            // Always false, and the setter below discards any value assigned.
            get { return false; }
            set { }
        }

        /// <summary>
        /// No key is an insertion key here; ProcessKey makes that decision instead.
        /// </summary>
        public bool IsInsertionKey(char key)
        {
            return false;
        }

        public CodeCompletionProvider(MainForm mainForm)
        {
            this.mainForm = mainForm;
        }

        public ImageList ImageList
        {
            get
            {
                // Image indices given by completion items refer to this list of the main form.
                return this.mainForm.imageList1;
            }
        }

        public string PreSelection
        {
            get
            {
                // Null means no already-typed text is used to preselect an entry.
                return null;
            }
        }

        public int DefaultIndex
        {
            get
            {
                // -1 leaves no item selected when the list opens.
                return -1;
            }
        }

        /// <summary>
        /// Letters, digits and '_' keep narrowing the list. Any other key, such as a space, '(' or
        /// Enter, inserts the current item.
        /// </summary>
        public CompletionDataProviderKeyResult ProcessKey(char key)
        {
            if (char.IsLetterOrDigit(key) || key == '_')
            {
                return CompletionDataProviderKeyResult.NormalKey;
            }
            else
            {
                // key triggers insertion, default word is chosen
                return CompletionDataProviderKeyResult.InsertionKey;
            }
        }

        /// <remarks>
        /// Called when entry should be inserted. Forward to the insertion action of the
        /// completion data.
        /// </remarks>
        public bool InsertAction(ICompletionData data, TextArea textArea, int insertionOffset, char key)
        { 
            // The caret must sit at the insertion offset first, because the item inserts at the
            // caret position.
            textArea.Caret.Position = textArea.Document.OffsetToPosition(insertionOffset);
            return data.InsertAction(textArea, key);
        }

        public ICompletionData[] GenerateCompletionData(string fileName, TextArea textArea, char charTyped)
        {
            int idx;

            // Reads the expression ending one character before the caret offset.
            String expressionJustBeforeOffset = TextUtilities.GetExpressionBeforeOffset(textArea, textArea.Caret.Offset - 1);
            String lineBeforeCaret = TextUtilities.GetLineAsString(textArea.Document, textArea.Caret.Line).Substring(0, textArea.Caret.Column);

            if (lineBeforeCaret.IndexOf("//") >= 0 || (lineBeforeCaret.IndexOf("/*") >= 0 && lineBeforeCaret.IndexOf("*/") < 0))
            {//forbid
                return null;
            }
            else if (charTyped == '#')
            {
                return DDC.DDC_Const.iCompletionDefine;
            }
            else if (charTyped == '=')
            {
                return DDC.DDC_Const.iCompletionFuncReg;
            }
            else if (charTyped == ' ')
            {
                // A space on a line TextUtilities reports as empty offers the output registers.
                if (TextUtilities.IsEmptyLine(textArea.Document, textArea.Caret.Line))
                {
                    return DDC.DDC_Const.iCompletionOutRegs;
                }
                else if (expressionJustBeforeOffset != null && (expressionJustBeforeOffset.Trim().EndsWith("=") || expressionJustBeforeOffset.Equals("if") || expressionJustBeforeOffset.Equals("elif")))
                {
                    return DDC.DDC_Const.iCompletionFuncReg;
                }
                else if (expressionJustBeforeOffset != ")")
                {
                    return DDC.DDC_Const.iCompletionRegs;
                }
                return null;
            }
            else if (charTyped == '.')
            {
                // For '.', only the last space-separated word is tested. Substring(x) keeps the
                // space itself, so for "x = bo3" the word passed on is " bo3".
                int x = expressionJustBeforeOffset.LastIndexOf(' ');
                if (x >= 0)
                {
                    expressionJustBeforeOffset = expressionJustBeforeOffset.Substring(x);
                }

                // The idx out value is not used here; only the match decides which list is
                // returned.
                if (DDC.DDC_Const.isBO(expressionJustBeforeOffset, out idx) || DDC.DDC_Const.isAO(expressionJustBeforeOffset, out idx))
                {
                    return DDC.DDC_Const.iCompletionPriority;
                }
                else if (DDC.DDC_Utility.isTime(expressionJustBeforeOffset))
                {
                    return DDC.DDC_Const.iCompletionSystem;
                }
                return null;
            }
            else if (charTyped == '~')
            {
                // The '~', '@' and '!' prefixes each get their own register list from DDC_Const.
                return DDC.DDC_Const.iCompletionRegsForRev;
            }
            else if (charTyped == '@')
            {
                return DDC.DDC_Const.iCompletionRegsForCpl;
            }
            else if (charTyped == '!')
            {
                return DDC.DDC_Const.iCompletionRegsForNot;
            }

            // Any other trigger character falls back to the plain register list.
            return DDC.DDC_Const.iCompletionRegs;
        }

        /// <summary>
        /// Turns mixed completion objects into items. Strings become namespace entries with image
        /// 5. Classes get one item each. Members are merged by name, so each further overload only
        /// bumps the count on the first item. Constructors are skipped, and any other object type
        /// throws NotSupportedException.
        /// </summary>
        void AddCompletionData(List<ICompletionData> resultList, ArrayList completionData)
        {
            Dictionary<string, CodeCompletionData> dict = new Dictionary<string, CodeCompletionData>();
            foreach (object obj in completionData)
            {
                if (obj is string)
                {
                    resultList.Add(new DefaultCompletionData((string)obj, "namespace " + obj, 5));
                }
                else if (obj is IClass)
                {
                    IClass c = (IClass)obj;
                    resultList.Add(new CodeCompletionData(c));
                }
                else if (obj is IMember)
                {
                    IMember m = (IMember)obj;
                    if (m is IMethod && (m as IMethod).IsConstructor)
                        continue;
                    CodeCompletionData existingData;
                    // The dictionary is local to this call, so overloads are merged only within
                    // one batch.
                    if (dict.TryGetValue(m.Name, out existingData))
                    {
                        existingData.AddOverload();
                    }
                    else
                    {
                        dict[m.Name] = existingData = new CodeCompletionData(m);
                        resultList.Add(existingData);
                    }
                }
                else
                {
                    throw new NotSupportedException();
                }
            }
        }
    }
}
