/*
 * Web browser control that overrides key preview and printing, and both overrides only call the
 * base behavior.
 */
namespace Caldazo.Academy.Lib.Controls
{
    using System.Windows.Forms;

    internal class PrinterWebBrowser : WebBrowser
    {
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            base.OnPreviewKeyDown(e);
        }

        protected override void OnPrint(PaintEventArgs e)
        {
            base.OnPrint(e);
        }
    }
}
