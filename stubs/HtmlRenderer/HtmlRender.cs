// A stand-in for HTML Renderer for WinForms (TheArtOfDev.HtmlRenderer), an HTML/CSS renderer that
// is not served here: only HtmlRender.RenderToImage(html), which 001's print manager calls. It does
// not lay out the HTML; it draws the page's text, one line per block, in black on white.
using System;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;

namespace TheArtOfDev.HtmlRenderer.WinForms
{
    public static class HtmlRender
    {
        public static Image RenderToImage(string html)
        {
            var text = Regex.Replace(html ?? string.Empty, @"<(script|style)[^>]*>.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<(br|/p|/tr|/h\d|/div|/li|/table)[^>]*>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"</t[dh]>", " ", RegexOptions.IgnoreCase);
            text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", ""));
            var lines = text.Split('\n').Select(l => Regex.Replace(l, @"[ \t\r]+", " ").Trim()).Where(l => l.Length > 0).ToArray();
            var body = string.Join(Environment.NewLine, lines);

            using (var font = new Font("Arial", 10))
            {
                SizeF size;
                using (var measure = new Bitmap(1, 1))
                using (var g = Graphics.FromImage(measure))
                    size = g.MeasureString(body.Length == 0 ? " " : body, font);

                var image = new Bitmap(Math.Max(1, (int)Math.Ceiling(size.Width)), Math.Max(1, (int)Math.Ceiling(size.Height)));
                using (var g = Graphics.FromImage(image))
                {
                    g.Clear(Color.White);
                    g.DrawString(body, font, Brushes.Black, 0, 0);
                }
                return image;
            }
        }
    }
}
