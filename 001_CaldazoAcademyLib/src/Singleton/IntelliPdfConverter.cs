/*
 * Converts an HTML string into PDF bytes through a singleton. A registry flag picks the path:
 * either an in-process TuesPechkin converter built in OnCreate over a cross-domain toolset, or an
 * external wkhtmltopdf process that reads and writes temporary files. OnCreate also registers the
 * instance with IntelliDispose, and Terminate unloads the toolset.
 */
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Dispose;
using TalnoZa.Patterns;
using System;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using TuesPechkin;

namespace Caldazo.Academy.Lib.Singleton
{
    public class  IntelliPdfConverter : SingletonPattern<IntelliPdfConverter>, IntelliDisposable
    {
        private IConverter converter;
        //Marshal a global cross-domain instance of PdfToolset.
        private RemotingToolset<PdfToolset> remotingToolset;

        /// <summary>
        /// Builds the toolset and converter that Convert's default path needs, and calls
        /// base.OnCreate only after both fields are set.
        /// </summary>
        protected override void OnCreate()
        {
            IntelliDispose.Instance.Register(this, int.MaxValue);

            //Marshal a global cross-domain instance of PdfToolset.
            remotingToolset = new RemotingToolset<PdfToolset>(
                new WinAnyCPUEmbeddedDeployment(
                   new TempFolderDeployment()));

            //Create our converter and elevate it for thread safety.
            converter = new ThreadSafeConverter(remotingToolset);
            base.OnCreate();
        }

        public byte[] Convert(string html)
        {
            // When the NewPdf registry setting is true, the HTML goes to the external process and
            // none of the settings below apply.
            if (AppRegistry.Instance.NewPdf)
            {
                return NewConvert(html);
            }

            // Sets 10 mm margins: All covers every side, then Top is set to the same value.
            MarginSettings marginSettings = new MarginSettings();
            marginSettings.All = 10;
            marginSettings.Top = 10;
            marginSettings.Unit = Unit.Millimeters;

            var document = new HtmlToPdfDocument
            {
                GlobalSettings =
                {
                    ProduceOutline = true,
                    PaperSize = PaperKind.A4,
                    Margins = marginSettings
                },
                Objects =
                {
                    new ObjectSettings
                    {
                        HtmlText = html,
                        WebSettings = new WebSettings
                        {
                            DefaultEncoding = "UTF-8",
                            LoadImages = true,
                            PrintBackground = true,
                        },
                        LoadSettings =
                        {
                            ZoomFactor = 1.2,
                            DebugJavascript = false,
                            StopSlowScript = true,
                        },
                    },
                },
            };

            // Blocks until the converter built in OnCreate returns the PDF bytes.
            return converter.Convert(document);
        }

        private byte[] NewConvert(string html)
        {
            TempFile tempHtmlFile = new TempFile();
            // The input and output paths are fresh temp names with .html and .pdf appended, and
            // the HTML is written to the input path as UTF-8 before the process starts.
            string inputFile = new TempFile().Filename + ".html";
            string outputFile = new TempFile().Filename + ".pdf";
            File.WriteAllText(inputFile, html, Encoding.UTF8);

            string wkhtmltopdf = "wkhtmltopdf.exe";

            // Runs the executable from the application base folder in a hidden window. The
            // arguments set zoom 1.2, A4 pages and 10-unit margins on the bottom, top, right and
            // left, and both paths are quoted so that spaces in them survive.
            Process p = Process.Start(new ProcessStartInfo(
                AppDomain.CurrentDomain.BaseDirectory + wkhtmltopdf,
                "--zoom 1.2 -s A4 -B 10 -T 10 -R 10 -L 10  \"" + inputFile + "\" \"" + outputFile + "\"")
            {
                WindowStyle = ProcessWindowStyle.Hidden
            });

            // Waits at most a minute rather than forever, so a converter process that hangs is
            // killed and the call returns null instead of hanging.
            if (!p.WaitForExit(60000))
            {
                p.Kill();
                p.WaitForExit();
                return null;
            }

            // This is reached only after a normal exit, and both temp files are deleted once the
            // bytes are in memory.
            byte[] outputFileBytes = File.ReadAllBytes(outputFile);
            File.Delete(inputFile);
            File.Delete(outputFile);
            return outputFileBytes;
        }

        public void Terminate()
        {
            try
            {
                remotingToolset.Unload();
            }
            catch (Exception e)
            {
                // Writes the error to the console, then rethrows it so the caller still sees the
                // failure.
                Console.WriteLine(e);
                throw;
            }
        }
    }
}
