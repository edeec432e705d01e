using System.Drawing;
using System.Windows.Forms;
using Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Header;

namespace Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.Shared
{
    /// <summary>
    /// Lays a page out as ValidateLoginPage does: the header on top, an optional side control on
    /// the left and a white content panel, which is returned.
    /// </summary>
    internal static class WizardPageLayout
    {
        public static Panel Build(UserControl page, string title, string description, Control side)
        {
            page.SuspendLayout();
            var content = new Panel { BackColor = Color.White, Dock = DockStyle.Fill, Padding = new Padding(6) };
            var header = new DialogHeaderControl
            {
                BackColor = Color.White,
                Dock = DockStyle.Top,
                Size = new Size(608, 62),
                Title = title,
                Description = description,
                Image = Properties.Resources.caldazo_backup_icon,
            };
            // Order matters here. WinForms docks from the last added control back, so the header
            // takes the full top width, the side control the left below it, and the content fills
            // the rest.
            page.Controls.Add(content);
            if (side != null)
            {
                side.Dock = DockStyle.Left;
                side.Width = 198;
                page.Controls.Add(side);
            }
            page.Controls.Add(header);
            page.Size = new Size(608, 315);
            page.ResumeLayout(false);
            return content;
        }

        public static Label AddText(Panel content, string text, int top, float size = 9.75F)
        {
            var label = new Label
            {
                AutoSize = false,
                Font = new Font("Franklin Gothic Medium", size, FontStyle.Regular, GraphicsUnit.Point),
                Location = new Point(6, top),
                Size = new Size(390, size > 12 ? 28 : 40),
                Text = text,
            };
            content.Controls.Add(label);
            return label;
        }
    }
}
