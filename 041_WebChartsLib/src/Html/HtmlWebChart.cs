/*
 * Turns a WebChart into an HTML img tag. The chart renders into a memory stream, which is rewound
 * and copied in 8 KB chunks into a new temp file. The tag then points at that file through a file
 * URI built from its path. Each render call writes a fresh temp file.
 */
using System;
using System.IO;

namespace WebChartsLib.Html
{
    public class HtmlWebChart : HtmlChart
    {
        public HtmlWebChart()
        {
            Chart = new WebChart();
        }

        public WebChart Chart { get; private set; }

        public override string RenderToHtml()
        {
            Stream imageStream = CreateImageStream();
            string filename = StreamToTempFile(imageStream);
            string requestPath = ConvertToUri(filename); 
            string src = requestPath;
            return string.Format("<img src='{0}'/>",src);
        }

        private Stream CreateImageStream()
        {
            MemoryStream imageStream = Chart.RenderWebChartImage();
            // Rewinds so the copy reads from the first byte, whatever position rendering left.
            imageStream.Position = 0;
            return imageStream;
        }

        private string StreamToTempFile(Stream imageStream)
        {
            string filename = Path.GetTempFileName();

            using (Stream output = new FileStream(filename, FileMode.OpenOrCreate, FileAccess.Write, FileShare.None))
            {
                CopyStream(imageStream, output);
            }
            return filename;
        }

        private string ConvertToUri(string filename)
        {
            return "file:///" + filename.Replace(@"\","/"); 
            
        }

        private static void CopyStream(Stream srcStream, Stream destStream)
        {
            const int CHUNK_SIZE = 8 * 1024;
            byte[] buffer = new byte[CHUNK_SIZE];
            int bytesRead = 0;

            while ((bytesRead = srcStream.Read(buffer, 0, CHUNK_SIZE)) > 0)
            {
                destStream.Write(buffer, 0, bytesRead);
            }
        }
    }
}
