// A stand-in for TuesPechkin (HTML to PDF through wkhtmltopdf), a renderer that is not served here:
// only the types and members 001's IntelliPdfConverter uses. No wkhtmltopdf toolset is deployed or
// loaded; Convert writes the HTML's text into a plain PDF (TextPdfWriter).
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Text;

namespace TuesPechkin
{
    public interface IDeployment
    {
    }

    public class TempFolderDeployment : IDeployment
    {
    }

    public class WinAnyCPUEmbeddedDeployment : IDeployment
    {
        public WinAnyCPUEmbeddedDeployment(IDeployment physical)
        {
        }
    }

    public interface IToolset
    {
        void Unload();
    }

    public class PdfToolset : IToolset
    {
        public void Unload()
        {
        }
    }

    public class RemotingToolset<TToolset> : IToolset where TToolset : IToolset
    {
        public RemotingToolset(IDeployment deployment)
        {
        }

        public void Unload()
        {
        }
    }

    public interface IDocument
    {
    }

    public interface IConverter
    {
        byte[] Convert(IDocument document);
    }

    public class ThreadSafeConverter : IConverter
    {
        private readonly object _sync = new object();

        public ThreadSafeConverter(IToolset toolset)
        {
        }

        /// <summary>
        /// Only each object's HtmlText is used; GlobalSettings (paper, margins, outline) and the
        /// web and load settings are ignored, while TuesPechkin hands them to wkhtmltopdf.
        /// </summary>
        public byte[] Convert(IDocument document)
        {
            var html = new StringBuilder();
            foreach (var settings in ((HtmlToPdfDocument)document).Objects)
                html.Append(settings.HtmlText);
            lock (_sync)
                return Pechkin.TextPdfWriter.Write(html.ToString());
        }
    }

    public enum Unit
    {
        Inches,
        Millimeters,
        Centimeters
    }

    public class MarginSettings
    {
        public double? Top { get; set; }
        public double? Bottom { get; set; }
        public double? Left { get; set; }
        public double? Right { get; set; }
        public Unit Unit { get; set; }

        public double All
        {
            set { Top = Bottom = Left = Right = value; }
        }
    }

    public class GlobalSettings
    {
        public bool? ProduceOutline { get; set; }
        public PaperKind PaperSize { get; set; }
        public MarginSettings Margins { get; set; }
    }

    public class WebSettings
    {
        public string DefaultEncoding { get; set; }
        public bool? LoadImages { get; set; }
        public bool? PrintBackground { get; set; }
    }

    public class LoadSettings
    {
        public double? ZoomFactor { get; set; }
        public bool? DebugJavascript { get; set; }
        public bool? StopSlowScript { get; set; }
    }

    public class ObjectSettings
    {
        public ObjectSettings()
        {
            LoadSettings = new LoadSettings();
            WebSettings = new WebSettings();
        }

        public string HtmlText { get; set; }
        public WebSettings WebSettings { get; set; }
        public LoadSettings LoadSettings { get; set; }
    }

    public class HtmlToPdfDocument : IDocument
    {
        public HtmlToPdfDocument()
        {
            GlobalSettings = new GlobalSettings();
            Objects = new List<ObjectSettings>();
        }

        public GlobalSettings GlobalSettings { get; set; }
        public List<ObjectSettings> Objects { get; private set; }
    }
}
