// Stands in for ICSharpCode.TextEditor.Document: the document model of the code editor (IDocument,
// LineSegment, TextWord, TextMarker, MarkerStrategy, UndoStack, TextUtilities). The text is split
// into lines, and each line into words coloured by the highlighting rules (HighlightingRules.cs).
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ICSharpCode.TextEditor.Document
{
    public interface IDocument
    {
        int TotalNumberOfLines { get; }
        LineSegment GetLineSegment(int lineNumber);
        TextLocation OffsetToPosition(int offset);
        int PositionToOffset(TextLocation position);
        MarkerStrategy MarkerStrategy { get; }
        UndoStack UndoStack { get; }
    }

    /// <summary>The editor's document: its text as lines of highlighted words.</summary>
    internal sealed class DefaultDocument : IDocument
    {
        string text = "";
        HighlightingRules rules = new HighlightingRules();
        List<LineSegment> lines;
        readonly MarkerStrategy markers = new MarkerStrategy();
        readonly UndoStack undoStack;

        internal DefaultDocument(Action clearUndo)
        {
            undoStack = new UndoStack(clearUndo);
            Split();
        }

        internal string Text
        {
            get { return text; }
            set { text = value ?? ""; Split(); }
        }

        internal HighlightingRules Rules
        {
            set { rules = value; Split(); }
        }

        /// <summary>Lines end at \r\n, \n or \r; the delimiter counts in TotalLength only.</summary>
        void Split()
        {
            lines = new List<LineSegment>();
            HighlightingRules.Rule span = null;
            int start = 0;
            while (true)
            {
                int end = start;
                while (end < text.Length && text[end] != '\n' && text[end] != '\r')
                    end++;
                int delimiter = end >= text.Length ? 0 : (text[end] == '\r' && end + 1 < text.Length && text[end + 1] == '\n' ? 2 : 1);
                string line = text.Substring(start, end - start);
                string key = line + "\0" + (span == null ? "" : span.Values[0]);
                lines.Add(new LineSegment(start, line, delimiter, rules.Split(line, ref span), key));
                if (delimiter == 0)
                    break;
                start = end + delimiter;
            }
        }

        public int TotalNumberOfLines { get { return lines.Count; } }
        public LineSegment GetLineSegment(int lineNumber) { return lines[lineNumber]; }

        public TextLocation OffsetToPosition(int offset)
        {
            int line = lines.Count - 1;
            while (line > 0 && lines[line].Offset > offset)
                line--;
            return new TextLocation(offset - lines[line].Offset, line);
        }

        public int PositionToOffset(TextLocation position)
        {
            return lines[position.Line].Offset + position.Column;
        }

        public MarkerStrategy MarkerStrategy { get { return markers; } }
        public UndoStack UndoStack { get { return undoStack; } }
    }

    public sealed class LineSegment
    {
        readonly int offset, delimiterLength;
        readonly List<TextWord> words;
        internal readonly string Text;
        /// <summary>The line's text and the comment it starts in: lines with the same key look the same.</summary>
        internal readonly string Key;

        internal LineSegment(int offset, string text, int delimiterLength, List<TextWord> words, string key)
        {
            this.offset = offset;
            Text = text;
            this.delimiterLength = delimiterLength;
            this.words = words;
            Key = key;
        }

        internal int Offset { get { return offset; } }
        internal int Length { get { return Text.Length; } }
        /// <summary>The line's length with its delimiter (\r\n counts 2).</summary>
        public int TotalLength { get { return Text.Length + delimiterLength; } }
        public List<TextWord> Words { get { return words; } }
    }

    public sealed class TextWord
    {
        /// <summary>The word as it stands in the line, a blank's space or tab too (painting draws these)</summary>
        internal readonly string Text;
        readonly int offset;
        readonly Color color;

        internal TextWord(string word, int offset, Color color)
        {
            Text = word;
            this.offset = offset;
            this.color = color;
        }

        /// <summary>The word's text; empty for a blank.</summary>
        public string Word { get { return IsWhiteSpace ? "" : Text; } }
        /// <summary>Offset of the word in its line.</summary>
        public int Offset { get { return offset; } }
        public Color Color { get { return color; } }
        /// <summary>A blank: every space or tab is a word of its own.</summary>
        public bool IsWhiteSpace { get { return Text == " " || Text == "\t"; } }
    }

    public enum TextMarkerType
    {
        Underlined
    }

    public sealed class TextMarker
    {
        internal readonly int Offset, Length;
        internal readonly Color Color;

        /// <summary>Marks length characters at the document offset; the editor underlines them.</summary>
        public TextMarker(int offset, int length, TextMarkerType textMarkerType, Color color, Color foreColor)
        {
            Offset = offset;
            Length = length;
            Color = color;
        }
    }

    /// <summary>The markers of a document; they are dropped when the text changes.</summary>
    public sealed class MarkerStrategy
    {
        internal readonly List<TextMarker> Markers = new List<TextMarker>();

        public void AddMarker(TextMarker marker)
        {
            Markers.Add(marker);
        }

        public void RemoveAll(Predicate<TextMarker> match)
        {
            Markers.RemoveAll(match);
        }
    }

    public sealed class UndoStack
    {
        readonly Action clear;

        internal UndoStack(Action clear)
        {
            this.clear = clear;
        }

        /// <summary>Forgets every edit, so nothing before this point can be undone.</summary>
        public void ClearAll()
        {
            clear();
        }
    }

    public static class TextUtilities
    {
        /// <summary>
        /// The expression whose last character is at offset (callers pass Caret.Offset - 1): a run
        /// of name characters (letters, digits, _ . $), else the single mark there; "" on a blank.
        /// </summary>
        public static string GetExpressionBeforeOffset(TextArea textArea, int offset)
        {
            string text = textArea.Text;
            if (offset < 0 || offset >= text.Length || char.IsWhiteSpace(text[offset]))
                return "";
            int start = offset;
            while (start >= 0 && (char.IsLetterOrDigit(text[start]) || "_.$".IndexOf(text[start]) >= 0))
                start--;
            return start == offset ? text.Substring(offset, 1) : text.Substring(start + 1, offset - start);
        }

        public static string GetLineAsString(IDocument document, int lineNumber)
        {
            return document.GetLineSegment(lineNumber).Text;
        }

        public static bool IsEmptyLine(IDocument document, int lineNumber)
        {
            return GetLineAsString(document, lineNumber).Trim().Length == 0;
        }
    }
}
