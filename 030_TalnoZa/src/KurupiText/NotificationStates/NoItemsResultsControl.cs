using System.Drawing;
using System.Windows.Forms;
using TalnoZa.MeldelixText.Utils;

namespace TalnoZa.KurupiText.NotificationStates
{
    /// <summary>
    /// The popup content when the search found nothing.
    /// </summary>
    public class NoItemsResultsControl : Label
    {
        public NoItemsResultsControl()
        {
            // With AutoSize off the label keeps 100 by 22 whatever its text.
            AutoSize = false;
            Size = new Size(100, 22);
            TextAlign = ContentAlignment.MiddleLeft;
            BackColor = SystemColors.Window;
            ForeColor = SystemColors.GrayText;
            Text = "Nenhum item encontrado.";
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Drawn after base.OnPaint so the border lies over the label's text and background.
            MeldelixTextDraw.DrawBorder(e.Graphics, new Rectangle(0, 0, Width - 1, Height - 1));
        }
    }
}
