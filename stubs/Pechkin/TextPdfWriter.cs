// Part of the stand-ins for Pechkin and TuesPechkin (HTML to PDF through wkhtmltopdf, a renderer
// that is not served here): instead of rendering the page, it writes the HTML's text, line by
// line, into a plain PDF (A4, Helvetica), so saving or mailing a report still gives a readable file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace Pechkin
{
    internal static class TextPdfWriter
    {
        private const int LinesPerPage = 60;
        private const int CharsPerLine = 95;

        public static byte[] Write(string html)
        {
            var pages = Paginate(Lines(html ?? string.Empty));
            var latin1 = Encoding.GetEncoding(1252);
            var objects = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                null,
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>"
            };
            var kids = new List<string>();
            foreach (var page in pages)
            {
                var content = new StringBuilder("BT /F1 10 Tf 12 TL 40 800 Td\n");
                foreach (var line in page)
                    content.Append('(').Append(line.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") '\n");
                content.Append("ET");
                objects.Add(string.Format("<< /Length {0} >>\nstream\n{1}\nendstream", latin1.GetByteCount(content.ToString()), content));
                objects.Add(string.Format("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents {0} 0 R >>", objects.Count));
                kids.Add(objects.Count + " 0 R");
            }
            objects[1] = string.Format("<< /Type /Pages /Kids [{0}] /Count {1} >>", string.Join(" ", kids), kids.Count);

            using (var stream = new MemoryStream())
            {
                var offsets = new List<long>();
                Action<string> write = text => { var bytes = latin1.GetBytes(text); stream.Write(bytes, 0, bytes.Length); };
                write("%PDF-1.4\n");
                for (int i = 0; i < objects.Count; i++)
                {
                    offsets.Add(stream.Position);
                    write(string.Format("{0} 0 obj\n{1}\nendobj\n", i + 1, objects[i]));
                }
                long xref = stream.Position;
                write(string.Format("xref\n0 {0}\n0000000000 65535 f \n", objects.Count + 1));
                foreach (var offset in offsets)
                    write(offset.ToString("0000000000") + " 00000 n \n");
                write(string.Format("trailer\n<< /Size {0} /Root 1 0 R >>\nstartxref\n{1}\n%%EOF\n", objects.Count + 1, xref));
                return stream.ToArray();
            }
        }

        private static IEnumerable<string> Lines(string html)
        {
            var text = Regex.Replace(html, @"<(script|style)[^>]*>.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<(br|/p|/tr|/h\d|/div|/li|/table)[^>]*>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"</t[dh]>", " ", RegexOptions.IgnoreCase);
            text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", ""));
            foreach (var raw in text.Split('\n'))
            {
                var line = Regex.Replace(raw, @"\s+", " ").Trim();
                if (line.Length == 0)
                    continue;
                for (int i = 0; i < line.Length; i += CharsPerLine)
                    yield return line.Substring(i, Math.Min(CharsPerLine, line.Length - i));
            }
        }

        private static List<List<string>> Paginate(IEnumerable<string> lines)
        {
            var pages = new List<List<string>> { new List<string>() };
            foreach (var line in lines)
            {
                if (pages[pages.Count - 1].Count == LinesPerPage)
                    pages.Add(new List<string>());
                pages[pages.Count - 1].Add(line);
            }
            return pages;
        }
    }
}
