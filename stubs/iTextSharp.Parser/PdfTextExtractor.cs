// A stand-in for iTextSharp 5's text extraction (namespace iTextSharp.text.pdf.parser), because
// iTextSharp 5 is not served; the served iTextSharp.LGPLv2.Core is a port of 4.1.6, whose PdfReader
// the callers open, but it has no text extraction. The page text is read by the served PdfPig from
// the document the PdfReader holds: words on one baseline make a line, left to right, separated by
// a space (or a tab with UseTabSeparator); lines go top to bottom.
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

namespace iTextSharp.text.pdf.parser
{
    public interface ITextExtractionStrategy
    {
    }

    public class SimpleTextExtractionStrategy : ITextExtractionStrategy
    {
    }

    public class LocationTextExtractionStrategy : ITextExtractionStrategy
    {
        public bool UseTabSeparator { get; set; }
    }

    public static class PdfTextExtractor
    {
        private static readonly ConditionalWeakTable<PdfReader, byte[]> Documents = new ConditionalWeakTable<PdfReader, byte[]>();

        public static string GetTextFromPage(PdfReader reader, int pageNumber, ITextExtractionStrategy strategy)
        {
            var location = strategy as LocationTextExtractionStrategy;
            var separator = location != null && location.UseTabSeparator ? "\t" : " ";
            using (var document = UglyToad.PdfPig.PdfDocument.Open(Documents.GetValue(reader, Save)))
            {
                var lines = document.GetPage(pageNumber).GetWords()
                    .GroupBy(word => Math.Round(word.BoundingBox.Bottom, 1))
                    .OrderByDescending(line => line.Key)
                    .Select(line => string.Join(separator, line.OrderBy(word => word.BoundingBox.Left).Select(word => word.Text)));
                return string.Join("\n", lines);
            }
        }

        // The document as the reader holds it, written out once.
        private static byte[] Save(PdfReader reader)
        {
            using (var stream = new MemoryStream())
            {
                var stamper = new PdfStamper(reader, stream);
                stamper.Close();
                return stream.ToArray();
            }
        }
    }
}
