// A stand-in for the MSDN HTML editor control, a WYSIWYG editor built on the IE engine, which is
// not served here and has no engine under Mono. It edits the body's HTML as text in a plain text
// box and keeps the members the forms use: InnerHtml, InnerText, DocumentHtml and InsertImage.
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace MSDN.Html.Editor
{
    public class HtmlEditorControl : UserControl
    {
        private readonly TextBox _source;

        public HtmlEditorControl()
        {
            _source = new TextBox
            {
                Multiline = true,
                ScrollBars = ScrollBars.Both,
                AcceptsReturn = true,
                AcceptsTab = true,
                Dock = DockStyle.Fill
            };
            Controls.Add(_source);
        }

        /// <summary>The HTML inside the document's body.</summary>
        public string InnerHtml
        {
            get { return _source.Text; }
            set { _source.Text = value ?? string.Empty; }
        }

        /// <summary>The body's text without tags; setting it replaces the body with that text.</summary>
        public string InnerText
        {
            get { return WebUtility.HtmlDecode(Regex.Replace(InnerHtml, "<[^>]*>", string.Empty)); }
            set { InnerHtml = WebUtility.HtmlEncode(value ?? string.Empty); }
        }

        /// <summary>The whole document: the body's HTML inside html and body tags.</summary>
        public string DocumentHtml
        {
            get { return "<html><head></head><body>" + InnerHtml + "</body></html>"; }
        }

        /// <summary>Inserts an img tag for the given address at the caret.</summary>
        public void InsertImage(string imageLocation)
        {
            _source.SelectedText = string.Format("<img src=\"{0}\" />", imageLocation);
        }
    }
}
