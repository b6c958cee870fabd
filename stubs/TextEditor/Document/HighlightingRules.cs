// Stands in for the highlighting strategy of ICSharpCode.TextEditor.Document: the rules that split
// a line into words and colour them, read from a definition file beside the program (NAME.syntax,
// chosen by TextEditorControl.SetHighlighting(NAME)). Each line of the file is "kind colour values";
// lines starting with # are notes. The first rule that fits a word gives its colour, others are Black:
//   span    from the first value to the second (none: to the end of the line), over lines too
//   pair    the value, a name and the value again as one word ($name$)
//   number  a word that starts with a digit (5, 1.5, 0x1F, 2.5f)
//   words   one of the values, case as written
//   prefix  one of the values in any case, then digits only (ai0, p8)
//   call    a name written right before '('
//   marks   one of the value characters
// Blanks are words of one space or tab; names are letters, digits and _; any other character is a
// word of its own.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace ICSharpCode.TextEditor.Document
{
    internal sealed class HighlightingRules
    {
        internal sealed class Rule
        {
            internal string Kind;
            internal Color Color;
            internal string[] Values;
        }

        readonly List<Rule> rules = new List<Rule>();

        internal HighlightingRules()
        {
        }

        internal static HighlightingRules Load(string name)
        {
            HighlightingRules h = new HighlightingRules();
            foreach (string line in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name + ".syntax")))
            {
                string[] f = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length >= 2 && !f[0].StartsWith("#"))
                    h.rules.Add(new Rule { Kind = f[0], Color = Color.FromName(f[1]), Values = f.Skip(2).ToArray() });
            }
            return h;
        }

        /// <summary>Splits one line; span is the comment open at its start, and at its end on return.</summary>
        internal List<TextWord> Split(string line, ref Rule span)
        {
            List<TextWord> words = new List<TextWord>();
            int i = 0;
            while (i < line.Length)
            {
                int start = i;
                char c = line[i];
                Rule rule;
                if (c == ' ' || c == '\t')
                {
                    words.Add(new TextWord(c.ToString(), i++, Color.Black));
                    continue;
                }
                if (span == null && (span = rules.FirstOrDefault(r => r.Kind == "span" && r.Values.Length > 0 && string.CompareOrdinal(line, i, r.Values[0], 0, r.Values[0].Length) == 0)) != null)
                    i += span.Values[0].Length;
                if (span != null)
                {
                    // a comment word runs to the next blank, or to the end of its comment
                    while (i < line.Length && line[i] != ' ' && line[i] != '\t')
                    {
                        if (span.Values.Length > 1 && string.CompareOrdinal(line, i, span.Values[1], 0, span.Values[1].Length) == 0)
                        {
                            i += span.Values[1].Length;
                            words.Add(new TextWord(line.Substring(start, i - start), start, span.Color));
                            span = null;
                            break;
                        }
                        i++;
                    }
                    if (span != null)
                        words.Add(new TextWord(line.Substring(start, i - start), start, span.Color));
                    continue;
                }
                if ((rule = rules.FirstOrDefault(r => r.Kind == "pair" && r.Values[0][0] == c)) != null)
                {
                    int end = i + 1;
                    while (end < line.Length && IsName(line[end], false))
                        end++;
                    if (end > i + 1 && end < line.Length && line[end] == c)
                    {
                        words.Add(new TextWord(line.Substring(i, end + 1 - i), i, rule.Color));
                        i = end + 1;
                        continue;
                    }
                }
                if (IsName(c, false))
                {
                    bool number = char.IsDigit(c);
                    while (i < line.Length && IsName(line[i], number))
                        i++;
                    string word = line.Substring(start, i - start);
                    bool call = i < line.Length && line[i] == '(';
                    rule = rules.FirstOrDefault(r => (r.Kind == "number" && number)
                        || (r.Kind == "words" && r.Values.Contains(word))
                        || (r.Kind == "prefix" && !number && r.Values.Any(p => IsPrefixed(word, p)))
                        || (r.Kind == "call" && call && !number));
                }
                else
                {
                    i++;
                    rule = rules.FirstOrDefault(r => r.Kind == "marks" && r.Values.Any(v => v.IndexOf(c) >= 0));
                }
                words.Add(new TextWord(line.Substring(start, i - start), start, rule == null ? Color.Black : rule.Color));
            }
            if (span != null && span.Values.Length < 2)
                span = null;
            return words;
        }

        /// <summary>A name character; a number also takes the dot (1.5).</summary>
        static bool IsName(char c, bool number)
        {
            return char.IsLetterOrDigit(c) || c == '_' || (number && c == '.');
        }

        static bool IsPrefixed(string word, string prefix)
        {
            return word.Length > prefix.Length && word.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)
                && word.Skip(prefix.Length).All(char.IsDigit);
        }
    }
}
