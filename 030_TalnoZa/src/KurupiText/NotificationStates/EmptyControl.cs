using System.Drawing;
using System.Windows.Forms;

namespace TalnoZa.KurupiText.NotificationStates
{
    /// <summary>
    /// The popup content while there is nothing to show.
    /// </summary>
    public class EmptyControl : Control
    {
        public EmptyControl()
        {
            SetStyle(ControlStyles.Selectable, false);
            TabStop = false;
            Size = new Size(100, 1);
            BackColor = SystemColors.Window;
        }
    }
}
