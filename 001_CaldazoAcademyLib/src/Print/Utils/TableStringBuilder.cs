/*
 * Lays out several text columns side by side as fixed-width rows, writing each row between <table>
 * and </table> markers. Callers chain AddCol once per column and then call ToString. ToString
 * works on copies of the column texts, taking one chunk per column on each pass. A chunk is the
 * longest prefix that fits the column width, cut back to end after a whole word and stopped at an
 * embedded line break. Tags count toward neither width nor padding, and rows repeat until no
 * column has text left.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Caldazo.Academy.Lib.Extensions;
using Caldazo.Academy.Lib.Print.Extensions;

namespace Caldazo.Academy.Lib.Print.Utils
{
    public class TableStringBuilder
    {
        /// <summary>
        /// Matches either a whole tag or a run of characters that are not whitespace or angle
        /// brackets.
        /// </summary>
        private static readonly Regex _WORD_REGEX = new Regex(@"(?<p>\<[^\>]+\>|[^\s\<\>]+)", RegexOptions.Compiled | RegexOptions.Singleline);
        private static readonly Regex _TAG_REGEX = new Regex(@"\<(?<name>[^\>]+)\>", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
        private readonly IList<ColInfo> _colInfos = new List<ColInfo>();

        private class ColInfo
        {
            private readonly string _format;
            private readonly int _length;
            private readonly string _text;

            public ColInfo(string text, int length, string format)
            {
                _text = text;
                _length = length;
                _format = format;
            }

            public int Length
            {
                get { return _length; }
            }

            public string Text
            {
                get { return _text; }
            }

            public string Format
            {
                get { return _format; }
            }
        }

        public TableStringBuilder AddCol(string text, int length, string format = null)
        {
            // Null text becomes empty, so that column counts as finished from the first row.
            _colInfos.Add(new ColInfo(text ?? string.Empty, length, format));
            return this;
        }

        public override string ToString()
        {
            // These copies are consumed row by row while _colInfos stays unchanged, so ToString
            // can be called again with the same result.
            string[] colsText = _colInfos.Select(info => info.Text.Replace("\r", "")).ToArray();
            var builder = new StringBuilder();
            using (var writer = new StringWriter(builder))
            {

                // Each pass writes one row, and columns that are already used up are written as
                // padding only.
                while (colsText.Any(s => !s.IsEmpty()))
                {
                    writer.Write("<table>");
                    for (int i = 0; i < _colInfos.Count; i++)
                    {
                        string text = colsText[i];
                        // Widened by the length of the tags that fall inside the chunk, so that
                        // markup does not use up the column's visible width.
                        int colLen = Math.Min(_TAG_REGEX.Matches(text).Cast<Match>().Aggregate(_colInfos[i].Length, (len, tag) => tag.Index < len ? len + tag.Length : len), text.Length);
                    
                        //adjust col length to word wrap:
                        int? lastWordMatchIndex = _WORD_REGEX.Matches(text).Cast<Match>().Select(match => match.Groups["p"]).Where(@group => !@group.Value.IsEmpty()).Where(@group => !_TAG_REGEX.IsMatch(@group.Value)).Select(@group => (int?)(@group.Index + @group.Length)).LastOrDefault(matchIndex => matchIndex <= colLen);
                        // Holds the end of the last non-tag word that ends within colLen; when
                        // there is none, colLen is kept and a long word is cut mid-word.
                        int wrapWordDiff = lastWordMatchIndex ?? int.MaxValue;
                        // For example, "hello world" at width 8 ends words at 5 and 11, so this
                        // row gets "hello" and the next row gets " world".
                        colLen = Math.Min(colLen, wrapWordDiff);
                        // Only line breaks are trimmed here, so a space left over from the
                        // previous wrap stays at the front of the chunk.
                        string curRecord = text.Substring(0, colLen).Trim(new[] {'\n'});
                        int newLineInd = curRecord.IndexOf("\n", StringComparison.Ordinal);
                        // An embedded line break ends this row's chunk early. The rest, starting
                        // at the break, goes to the next row; the breaks trimmed from the start
                        // of the chunk are counted in colLen.
                        if (newLineInd != -1)
                        {
                            // For example, "\nab\ncd" gives curRecord "ab\ncd" and newLineInd 2,
                            // so colLen = 6 - 5 + 2 = 3 and "\ncd" remains.
                            colLen = text.Length - text.TrimStart('\n').Length + newLineInd;
                            curRecord = curRecord.Substring(0, newLineInd);
                        }
                        colsText[i] = text.Remove(0, colLen);
                        // The target is the width plus the chunk's tag characters, so the visible
                        // text pads to exactly the width; PadRight never shortens a longer chunk.
                        curRecord = curRecord.PadRight(_colInfos[i].Length + curRecord.JustTagsLength());
                        string res = curRecord;
                        // When a format is set, it receives the padded chunk as argument {0}.
                        if (!_colInfos[i].Format.IsEmpty())
                        {
                            res = string.Format(_colInfos[i].Format, curRecord);
                        }
                        writer.Write(res);
                    }
                    writer.Write("</table>");
                    writer.WriteLine();
                }
            }
            return builder.ToString();
        }
    }
}
