/*
 * Prints a text receipt on the printer named in the app registry, on a custom page sized to the
 * number of lines, and draws the whole text in one pass. Print stores the prepared text in a field
 * that the PrintPage handler reads later, so the text is set before printing starts. For
 * non-thermal printers, accents are removed first. Any exception shows an error box instead of
 * being thrown.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Util;
using System.Windows.Forms;

namespace Caldazo.Academy.Lib.Print
{
    public class PrintReceipt
    {
        private string _receiptToPrint;

        public void Print(string text, string title)
        {
            try
            {
                // Set before printDocument.Print(), because OnPrintPage reads this field.
                _receiptToPrint = GetTextAccordingToPrinter(text);

                PrintDocument printDocument = new PrintDocument();
                printDocument.PrintPage += OnPrintPage;
                printDocument.PrinterSettings.PrinterName = SingletonPattern<AppRegistry>.Instance.PrinterReceiptName;
                printDocument.PrintController = new StandardPrintController();
                printDocument.DocumentName = title;
                printDocument.DefaultPageSettings = new PageSettings(new PrinterSettings());
                int qtdLinhas = _receiptToPrint.Split('\n').Length;
                // The page height adds 13 units per line to a base of 180; 10 lines gives 180 +
                // 130 = 310. A trailing '\n' counts as an extra empty line.
                printDocument.DefaultPageSettings.PaperSize = new PaperSize("Custom", 500, 180 + (qtdLinhas * 13));
                printDocument.Print();
                Thread.Sleep(1000);
            }
            catch (Exception)
            {
                MessageBox.Show("O BodyBuilder não conseguiu realizar a impressão.", "Erro",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand);
            }
        }

        public string GetTextAccordingToPrinter(string text)
        {
            if (SingletonPattern<AppRegistry>.Instance.PrinterReceiptIsThermical)
                return text;
            
            StringBuilder stringBuilder = new StringBuilder();
            // FormD splits "é" into "e" plus a combining accent, and the filter drops that accent,
            // which leaves "e".
            char[] array = text.Normalize(NormalizationForm.FormD).ToCharArray();
            foreach (char c in array.Where((letter) => CharUnicodeInfo.GetUnicodeCategory(letter) != UnicodeCategory.NonSpacingMark))
            {
                stringBuilder.Append(c);
            }
            return stringBuilder.ToString();
        }

        public Font DefaultFont { get; set; }
        public int PrinterColumns
        {
            get
            {
                return 40;
            }
        }
        
        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            // Thermal printers use DefaultFont if it is set, or Arial 10 if not; other printers
            // always use Arial 10.
            Font font = SingletonPattern<AppRegistry>.Instance.PrinterReceiptIsThermical ? DefaultFont ?? new Font("Arial", 10) : new Font("Arial", 10);
            e.Graphics.DrawString(_receiptToPrint, font, Brushes.Black, new PointF(0, 0));
        }
    }
}
