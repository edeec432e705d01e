/*
 * A Windows Forms window that also carries one integer position value.
 */
using System.Windows.Forms;

namespace Caldazo.Academy.Lib.UserNotification
{
    public class NotificationForm : Form
    {
        /// <summary>
        /// Plain auto-property with no checks; it stays 0 until a caller sets it.
        /// </summary>
        public int Position { get; set; }
    }
}
