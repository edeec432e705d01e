/*
 * Prints lists of text parts, including HTML rendered to images, through one PrintDocument owned
 * by an invisible form. The public Print and Print2 wrap a text in a single part and pick a font.
 * When no printer name is given, they take the receipt printer and its page width from the
 * registry. The internal overloads hand parts for names containing "providerid" to the device
 * manager; for other names they queue a PrintInfo and post the print job to the form's thread with
 * BeginInvoke. PrintDocument.Print raises PrintPage, where OnPrintPage dequeues the oldest job,
 * draws it with RenderPrintParts and writes a text log, so jobs must reach PrintPage in enqueue
 * order. The form's handle must exist before printing, since BeginInvoke posts to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Extensions;
using Caldazo.Academy.Lib.Util;

namespace Caldazo.Academy.Lib.Print
{
    public class PrintManagerEventHandle : Form
    {
        /// <summary>
        /// Splits text into lines that keep their trailing '\n', plus any final line without one:
        /// "ab\ncd" gives "ab\n" and "cd", "a\n\nb" gives "a\n", "\n" and "b", and a trailing '\n'
        /// yields no empty last match.
        /// </summary>
        private static readonly Regex _LINE_REGEX = new Regex(@"([^\n]*\n|.+$)", RegexOptions.Compiled | RegexOptions.Singleline);
        /// <summary>
        /// One document serves every job; its PrintPage handler is wired once in the constructor,
        /// and its printer and paper settings are overwritten per job.
        /// </summary>
        private readonly PrintDocument _printDocument = new PrintDocument();
        /// <summary>
        /// Jobs waiting for their page, oldest first; each PrintPage consumes one. Access is
        /// guarded by locking the queue itself.
        /// </summary>
        private readonly Queue<PrintInfo> _printQueue = new Queue<PrintInfo>();
        private static readonly Font _DEFAULT_PRINT_FONT = new Font("Arial", 10);

        private System.ComponentModel.IContainer components;

        private int _W = 800;
        private int _H = 826;
        public PrintManagerEventHandle()
        {
            InitializeComponent();

            _printDocument.PrintPage += OnPrintPage;
            // StandardPrintController prints without the progress dialog that the default
            // controller shows.
            _printDocument.PrintController = new StandardPrintController();
        }


        /// <summary>
        /// Runs once per page raised by PrintDocument.Print. It takes the oldest queued job, draws
        /// its parts at the job's stored width, then logs them. HasMorePages is left false, so each
        /// job prints as one page.
        /// </summary>
        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            PrintInfo printInfo = null;

            // Print and Print2 enqueue under the same lock from the calling thread, while this
            // handler runs on the form's thread.
            lock (_printQueue)
            {
                printInfo = _printQueue.Dequeue();
            }

            if (printInfo != null)
                RenderPrintParts(e.Graphics, printInfo.PrintParts, printInfo.PageWidth, false, e);

            this.SaveLog(printInfo.PrintParts);
        }

        /// <summary>
        /// Convert Milimeters To Inches
        /// </summary>
        /// <param name="milimeters">Value in milimeters</param>
        /// <returns>Value inches</returns>
        private static decimal MmToInches(decimal milimeters)
        {
            // One inch is 25.4 mm, so 80 mm gives about 3.15 inches.
            decimal inches = milimeters * 0.0393700787m;
            return inches;
        }

        /// <summary>
        /// Lays out parts in millimetres from the first part's Point. Each line flows to the right,
        /// and every newline moves down by the tallest piece of that row. With isMeasure true
        /// nothing is drawn but positions still advance, which Print uses to find the paper height.
        /// Returns the Y reached.
        /// </summary>
        private float RenderPrintParts(Graphics g, IEnumerable<PrintPart> printParts,
                                               decimal pageWidth, bool isMeasure = false,
                                               PrintPageEventArgs args = null)
        {
            if (g == null)
                throw new ArgumentNullException("g");

            if (printParts == null)
                throw new ArgumentNullException("printParts");

            // Millimetre units put pageWidth, column widths and measured text sizes on one scale.
            g.PageUnit = GraphicsUnit.Millimeter;

            // Only the first part's Point sets the start; later parts continue from wherever the
            // previous one ended.
            PointF point = Point.Empty;
            var printPart = printParts.FirstOrDefault();
            var clipBounds = g.VisibleClipBounds;

            // A positive width replaces the drawable width: Print passes 80 mm minus 5, so text
            // flows within 75 mm. Zero or less keeps the device's visible width.
            if (pageWidth > 0)
                clipBounds.Width = (float)pageWidth;
            // The area the current text flows in. It narrows to a table cell on a begin-column
            // part and returns to the full width on an end-column part.
            var rectScaled = clipBounds;

            if (printPart != null)
                point = printPart.Point;

            var maximumHeight = 0f;
            // Cell rectangles of the latest table, consumed in order by begin-column parts.
            var columns = new Queue<RectangleF>();

            foreach (var printPart2 in printParts)
            {
                // A part whose trimmed text starts with "<html>" is rendered to an image and drawn
                // at the page origin, ignoring the current point. Y then jumps to the image height
                // rather than adding to it.
                if (printPart2.Text.Trim().IndexOf("<html>") == 0)
                {
                    var im = TheArtOfDev.HtmlRenderer.WinForms.HtmlRender.RenderToImage(printPart2.Text);

                    g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                    if (args == null)
                    {
                        g.DrawImage(im, new Point(0, 0));
                    }
                    else
                    {
                        g.DrawImage(im,new Point(0, 0));
                    }
                    point.Y = (float)((decimal)im.Height / (im.Width / pageWidth));
                    // Y becomes the image height in millimetres, the page unit: 960 px at 96 dpi
                    // gives 254.
                    point.Y = im.Height / im.VerticalResolution * 25.4f;
                }
                else
                {

                    // Builds one cell per column from ColPercents, which needs at least Cols
                    // entries. The cells split the width from the current X to the right edge: 75
                    // mm with 0.5, 0.3 and 0.2 gives cells of 37.5, 22.5 and 15 mm. These start at
                    // X 0, 37.5 and 60, all at the current Y.
                    if (printPart2.Font.IsTable && printPart2.Font.Table != null)
                    {
                        var rectNoMargins = RectangleF.FromLTRB(point.X, point.Y, clipBounds.Right, clipBounds.Bottom);
                        var cols = printPart2.Font.Table.Cols;
                        // A new table discards any cells left from the one before.
                        columns = new Queue<RectangleF>();
                        float x = 0;
                        for (int i = 0; i < cols; i++)
                        {
                            var colPerc = printPart2.Font.Table.ColPercents[i];
                            float colWidth = rectNoMargins.Width * (float)colPerc;
                            var rect = new RectangleF(new PointF(x, rectNoMargins.Y), new SizeF(colWidth, rectNoMargins.Height));
                            columns.Enqueue(rect);

                            x += colWidth;
                        }
                    }

                    var font = printPart2.Font.GetFont();
                    // Each begin-column part takes the next cell and starts writing at its corner.
                    // Queue.Dequeue throws when no cells remain, so begin-column parts must not
                    // outnumber the table's columns.
                    if (printPart2.Font.IsBeginCol)
                    {
                        rectScaled = columns.Dequeue();
                        point = rectScaled.Location;
                    }

                    // End-column restores the full width for the text that follows; X still resets
                    // only at the next newline.
                    if (printPart2.Font.IsEndCol)
                    {
                        rectScaled = clipBounds;
                    }

                    foreach (Match m in _LINE_REGEX.Matches(printPart2.Text))
                    {
                        String line = m.Value;
                        Trace.Write(line);

                        // Recorded before trimming, because the trim removes the newline that
                        // decides whether the row ends.
                        bool hasNewLine = line.Any(c => c == '\n');

                        line = line.Trim('\r', '\n');

                        if (printPart2.Font.IsBeginCol)
                            line = line.Trim(); // Remova espaços em branco ao lado que as colunas geralmente tem para separar

                        // The line's box runs from the current point to the right and bottom edges
                        // of the current area.
                        var rect2 = RectangleF.FromLTRB(point.X, point.Y, rectScaled.Right, rectScaled.Bottom);
                        var stringFormat = new StringFormat();
                        // With NoWrap and NoClip, a line longer than its box runs past the edge
                        // instead of wrapping, so vertical advance stays under this method's
                        // control.
                        stringFormat.FormatFlags |= StringFormatFlags.NoClip;
                        stringFormat.FormatFlags |= StringFormatFlags.NoWrap;
                        stringFormat.Trimming = StringTrimming.None;

                        // Centring applies within the current area, which is either the cell or
                        // the full width.
                        if (printPart2.Font.IsCenter)
                        {
                            line = line.Trim(); // Remova espaços em branco ao lado que as colunas geralmente tem para separar
                            stringFormat.Alignment = StringAlignment.Center;
                        }
                        // Drawing uses the font scaled by FontFactor; a factor of 1.5 on a
                        // 10-point font draws at 15 points.
                        if (!isMeasure)
                        {
                            var font2 = new Font(font.FontFamily,
                                                  font.Size * printPart2.Font.FontFactor,
                                                  font.Style, font.Unit);
                            g.DrawString(line,
                                          font2,
                                          Brushes.Black,
                                          rect2,
                                          stringFormat);
                        }

                        // An empty line that ended in a newline is measured as "M", so the blank
                        // row advances by a full font height.
                        if (line.IsEmpty())
                        {
                            if (hasNewLine) // Só usa o "M" se não for o espaçador da tabela, para ele ficar com a altura real da fonte
                                line = "M";
                        }

                        var sizeF = g.MeasureString(line, font);
                        // Row height is the tallest piece since the last newline. X moves right by
                        // each piece's width, so parts on one row sit side by side.
                        maximumHeight = Math.Max(maximumHeight, sizeF.Height);
                        point.X += sizeF.Width;
                        // At a newline X returns to the page's left edge, not the cell's, and Y
                        // moves down by the row height: pieces 4.2 and 5.1 mm tall move Y by 5.1.
                        if (hasNewLine)
                        {
                            point.X = 0;
                            point.Y += maximumHeight;
                            maximumHeight = 0;
                        }
                    }
                }
            }

            // Text after the last newline adds no height.
            return point.Y;
        }



        /// <summary>
        /// Writes each part's text followed by CRLF to a new file in the Treinos folder under the
        /// work directory. The folder is created when missing, and the file name carries the time
        /// to the second.
        /// </summary>
        private void SaveLog(List<PrintPart> printParts)
        {
            string logDir = AllThingsManager.Instance.WorkDirectory + @"\Treinos";
            if (!System.IO.Directory.Exists(logDir))
                System.IO.Directory.CreateDirectory(logDir);

            var file = logDir + @"\TreinoImpresso_" +
                       DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss")+".txt";
            System.IO.StreamWriter writer = System.IO.File.CreateText(file);
            foreach (var printPart in printParts)
            {
                writer.Write(printPart.Text);
                writer.Write("\r\n");
            }
            writer.Close();
        }

        /// <summary>
        /// For receipt printers that are not thermal, strips accents. FormD splits "ç" into "c"
        /// plus a combining cedilla, and dropping non-spacing marks leaves "c", so "ação" becomes
        /// "acao". Thermal printers get the text unchanged.
        /// </summary>
        public string GetTextAccordingToPrinter(string text)
        {
            // À instancia de impressora termica será usada apenas para impressora de rerecibo

            if (AppRegistry.Instance.PrinterReceiptIsThermical)
                return text;

            var sb = new StringBuilder();
            var normalized = text.Normalize(NormalizationForm.FormD);

            var decomp = normalized.ToCharArray();

            var normalizedString = from letter in decomp
                                   where System.Globalization.CharUnicodeInfo.GetUnicodeCategory(letter) != System.Globalization.UnicodeCategory.NonSpacingMark
                                   select letter;

            foreach (var c in normalizedString)
                sb.Append(c);

            return sb.ToString();
        }

        /// <summary>
        /// Wraps text in one part at (0, 0) and sends it through the internal Print. Thermal
        /// receipt printers use the control default font and others use Arial 10. A name containing
        /// "Generic / Text Only" always gets Arial 10. Any exception is shown in a message box.
        /// </summary>
        public void Print(string text, string title, string printerName = "")
        {
            try
            {
                var font = !AppRegistry.Instance.PrinterReceiptIsThermical ? _DEFAULT_PRINT_FONT : Control.DefaultFont ?? _DEFAULT_PRINT_FONT;

                if (printerName.IndexOf("Generic / Text Only") >= 0)
                    font = _DEFAULT_PRINT_FONT;

                var printParts = new List<PrintPart>
                                     {
                                         new PrintPart
                                             {
                                                 Text = GetTextAccordingToPrinter(text),
                                                 Font = new PrintFont(font.Name, font.Size, (int)font.Style),
                                                 Color = Color.Black,
                                                 Point = new PointF(0, 0),
                                             }
                                     };
                // 80 mm is kept when a printer name is given; an empty name takes the receipt
                // printer's name and width from the registry.
                decimal pageWidth = 80; //80mm

                if (printerName == String.Empty)
                {
                    printerName = AppRegistry.Instance.PrinterReceiptName;
                    pageWidth = AppRegistry.Instance.PrinterReceiptPageWidth;
                    var mini = AppRegistry.Instance.PrinterReceiptMini;
                }
                Print(printParts, title, printerName, pageWidth);

            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Works like Print but goes through the internal Print2 and skips the text-only font rule.
        /// It sets _W and _H to 116 and 82, and exceptions are discarded without a message.
        /// </summary>
        public void Print2(string text, string title, string printerName = "")
        {
            try
            {
                var font = !AppRegistry.Instance.PrinterReceiptIsThermical ? _DEFAULT_PRINT_FONT : Control.DefaultFont ?? _DEFAULT_PRINT_FONT;

                var printParts = new List<PrintPart>
                                     {
                                         new PrintPart
                                             {
                                                 Text = GetTextAccordingToPrinter(text),
                                                 Font = new PrintFont(font.Name, font.Size, (int)font.Style),
                                                 Color = Color.Black,
                                                 Point = new PointF(0, 0),
                                             }
                                     };
                decimal pageWidth = 80; //80mm

                if (printerName == String.Empty)
                {
                    printerName = AppRegistry.Instance.PrinterReceiptName;
                    pageWidth = AppRegistry.Instance.PrinterReceiptPageWidth;
                }
                _W = 116;
                _H = 82;
                Print2(printParts, title, printerName, pageWidth);

            }
            catch
            {
            }
        }

        internal void Terminate()
        {
            Close();
        }

        /// <summary>
        /// For a Windows printer, takes 5 mm off the width, so 80 becomes 75. The job is queued
        /// before posting so the PrintPage handler finds it. The posted delegate runs later on the
        /// form's thread, and this method returns at once. Other printers go to the device manager
        /// when one exists; otherwise nothing prints.
        /// </summary>
        internal void Print(List<PrintPart> printParts, string title, string printerName, decimal pageWidth)
        {
            if (IsWindowsPrinter(printerName))
            {
                var innerPageWidth = pageWidth.To<int>() - 5;
                // Mono has no measurement graphics (NotImplementedException), and its printer graphics
                // place text in points whatever the page unit: there the page keeps the printer's own
                // paper size and the width is given in points.
                var measurable = Type.GetType("Mono.Runtime") == null;

                // Under Mono the queued width is in points: 75 mm × 72 / 25.4 ≈ 212.6.
                var printInfo = new PrintInfo(printParts, measurable ? innerPageWidth : innerPageWidth * 72 / 25.4m);
                lock (_printQueue)
                {
                    _printQueue.Enqueue(printInfo);
                }

                BeginInvoke(new MethodInvoker(() =>
                {
                    try
                    {
                        _printDocument.DocumentName = title;
                        float width = 0;
                        float height = 0;
                        // The measuring pass renders without drawing and adds 30 mm, so content
                        // ending at Y 120 mm gives 150 mm. The clip is set in millimetres, then
                        // the original page unit is restored, so the clip bounds read back in that
                        // unit for PaperSize.
                        if (measurable)
                        using (var g = _printDocument.PrinterSettings.CreateMeasurementGraphics())
                        {
                            var pageUnitTemp = g.PageUnit;
                            height = RenderPrintParts(g, printParts, innerPageWidth, true) + 30f;

                            if (pageWidth > 0)
                            {
                                g.SetClip(new RectangleF(0, 0, innerPageWidth, height));
                                g.PageUnit = pageUnitTemp;
                            }

                            var rectF = g.Clip.GetBounds(g);
                            width = rectF.Width;
                            height = rectF.Height;
                        }

                        // An empty name is the system's default printer, as .NET takes it (Mono takes it
                        // as no printer).
                        _printDocument.PrinterSettings.PrinterName = printerName.IsEmpty() ? new PrinterSettings().PrinterName : printerName;
                        if (measurable)
                            _printDocument.DefaultPageSettings.PaperSize = new PaperSize("Custom", width.To<int>(), height.To<int>());

                        _printDocument.Print();
                    }
                    catch (Exception)
                    {
                        // Errors are not rethrown, since this runs on the form's thread after the
                        // caller has returned.
                        DropUnprintedJob(printInfo);
                    }
                }));
            }
            else
                if (Devices.Instance.Manager != null)
                    Devices.Instance.Manager.Print(printParts, title, printerName);
        }

        /// <summary>
        /// Sizes the paper by rendering the first part as an HTML image and passing its pixel width
        /// and height. It keeps the printer's resolution figures while marking the kind High. The
        /// queued part is drawn by RenderPrintParts, whose HTML branch renders it again. No
        /// measuring pass runs, and the queued width stays in millimetres minus 5.
        /// </summary>
        internal void Print2(List<PrintPart> printParts, string title, string printerName, decimal pageWidth)
        {
            if (IsWindowsPrinter(printerName))
            {
                var innerPageWidth = pageWidth.To<int>() - 5;

                var printInfo = new PrintInfo(printParts, innerPageWidth);
                lock (_printQueue)
                {
                    _printQueue.Enqueue(printInfo);
                }

                BeginInvoke(new MethodInvoker(() =>
                {
                    try
                    {
                        _printDocument.DocumentName = title;

                        var image = TheArtOfDev.HtmlRenderer.WinForms.HtmlRender.RenderToImage(printParts[0].Text);

                        _printDocument.PrinterSettings.PrinterName = printerName.IsEmpty() ? new PrinterSettings().PrinterName : printerName;
                        _printDocument.DefaultPageSettings.PaperSize = new PaperSize("Custom", image.Width, image.Height);
                        _printDocument.DefaultPageSettings.PrinterResolution = new PrinterResolution()
                        {
                            Kind = PrinterResolutionKind.High,
                            X = _printDocument.DefaultPageSettings.PrinterResolution.X,
                            Y = _printDocument.DefaultPageSettings.PrinterResolution.Y
                        };
                        _printDocument.Print();
                    }
                    catch (Exception)
                    {
                        DropUnprintedJob(printInfo);
                    }
                }));
            }
            else
                if (Devices.Instance.Manager != null)
                    Devices.Instance.Manager.Print(printParts, title, printerName);
        }

        /// <summary>
        /// A job that failed before its page was printed leaves the queue, so the next job prints
        /// its own parts. A job whose page was printed has already left it.
        /// </summary>
        private void DropUnprintedJob(PrintInfo printInfo)
        {
            // Removes only when this job is still at the head. If its page already printed,
            // OnPrintPage dequeued it, and the head belongs to a later job or the queue is empty.
            lock (_printQueue)
                if (_printQueue.Count > 0 && _printQueue.Peek() == printInfo)
                    _printQueue.Dequeue();
        }

        /// <summary>
        /// The check is case-insensitive: a name containing "providerid" goes to the device
        /// manager. Any other name, empty included, counts as a Windows printer. A null name throws
        /// on ToLower.
        /// </summary>
        public bool IsWindowsPrinter(string printerName)
        {
            if (printerName.ToLower().IndexOf("providerid") != -1)
                return false;
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// A 1×1 borderless form with zero opacity, hidden from the taskbar. It owns the window
        /// that BeginInvoke posts print jobs to.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new Size(1, 1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PrintManagerEventHandle";
            this.Opacity = 0D;
            this.ShowInTaskbar = false;
            this.Text = "PrintManagerEventHandle";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// A queued job: its parts and the width RenderPrintParts uses, fixed at creation. Null
        /// parts are rejected.
        /// </summary>
        private class PrintInfo
        {
            private readonly List<PrintPart> _printParts;
            private readonly decimal _pageWidth;

            public PrintInfo(List<PrintPart> printParts, decimal pageWidth)
            {
                if (printParts == null)
                    throw new ArgumentNullException("printParts");

                _printParts = printParts;
                _pageWidth = pageWidth;
            }

            public List<PrintPart> PrintParts { get { return _printParts; } }
            public decimal PageWidth { get { return _pageWidth; } }
        }
    }
}
