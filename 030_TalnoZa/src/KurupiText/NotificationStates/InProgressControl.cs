using System.Drawing;
using System.Windows.Forms;
using TalnoZa.MeldelixText.Utils;

namespace TalnoZa.KurupiText.NotificationStates
{
    /// <summary>
    /// The popup content while a search is running.
    /// </summary>
    public class InProgressControl : Label
    {
        public InProgressControl()
        {
            // With AutoSize off the label keeps 100 by 22 whatever its text.
            AutoSize = false;
            Size = new Size(100, 22);
            TextAlign = ContentAlignment.MiddleLeft;
            BackColor = SystemColors.Window;
            ForeColor = SystemColors.GrayText;
            Text = "Pesquisando...";
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Drawn after base.OnPaint so the border lies over the label's own painting.
            MeldelixTextDraw.DrawBorder(e.Graphics, new Rectangle(0, 0, Width - 1, Height - 1));
        }
    }
}
