// A stand-in for Pechkin (HTML to PDF through wkhtmltopdf), a renderer that is not served here:
// only what 001 calls (new SimplePechkin(new GlobalConfig()).Convert(html)); the PDF holds the
// page's text (TextPdfWriter), not its rendering.
namespace Pechkin
{
    public class GlobalConfig
    {
    }

    public class SimplePechkin
    {
        public SimplePechkin(GlobalConfig config)
        {
        }

        public byte[] Convert(string html)
        {
            return TextPdfWriter.Write(html);
        }
    }
}
