using System.Windows.Forms;
using TalnoZa.Patterns;

namespace Caldazo.Academy.Lib.Messages
{
    /// <summary>
    /// Shows a message to the user with the icon of its kind, over the program's main window
    /// when there is one.
    /// </summary>
    public class MessageProvider : SingletonPattern<MessageProvider>
    {
        public void ShowMessage(MessageIcon icon, string message)
        {
            MessageBoxIcon boxIcon = icon == MessageIcon.Error
                                         ? MessageBoxIcon.Error
                                         : icon == MessageIcon.Warning ? MessageBoxIcon.Warning : MessageBoxIcon.Information;
            Form owner = Util.WaitThread.MainForm;
            if (owner != null && !owner.IsDisposed && owner.InvokeRequired)
            {
                owner.BeginInvoke(new MethodInvoker(() => MessageBox.Show(owner, message, Application.ProductName, MessageBoxButtons.OK, boxIcon)));
                return;
            }
            MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, boxIcon);
        }
    }
}
