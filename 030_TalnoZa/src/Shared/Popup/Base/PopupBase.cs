using System.Drawing;
using System.Windows.Forms;

namespace TalnoZa.Shared.Popup.Base
{
    /// <summary>
    /// Borderless window shown just below its owner control, without taking the focus from it.
    /// </summary>
    public class PopupBase : Form
    {
        private readonly Control _owner;

        public PopupBase(Control owner)
        {
            _owner = owner;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            ControlBox = false;
            MinimizeBox = false;
            MaximizeBox = false;
            Text = string.Empty;
            MinimumSize = Size.Empty;
            AutoScaleMode = AutoScaleMode.None;
            BackColor = SystemColors.Window;
        }

        public Control OwnerControl
        {
            get { return _owner; }
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                const int WS_EX_TOOLWINDOW = 0x00000080;
                const int WS_EX_NOACTIVATE = 0x08000000;
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= WS_EX_TOOLWINDOW | WS_EX_NOACTIVATE;
                return cp;
            }
        }

        /// <summary>
        /// Shows the popup under the owner control. Nothing happens while the owner is hidden.
        /// </summary>
        public new void Show()
        {
            if (IsDisposed || _owner == null || _owner.IsDisposed || !_owner.Visible)
                return;

            Location = _owner.PointToScreen(new Point(0, _owner.Height));

            if (!Visible)
            {
                Form ownerForm = _owner.FindForm();
                if (ownerForm != null && !ReferenceEquals(Owner, ownerForm))
                    Owner = ownerForm;
                bool ownerFocused = _owner.Focused;
                base.Show();
                // Where showing a window activates it anyway (Mono), the focus goes back to the
                // owner, as typing goes on there.
                if (ownerFocused && !_owner.Focused)
                    _owner.Focus();
            }
        }

        public new void Hide()
        {
            if (!IsDisposed && Visible)
                base.Hide();
        }
    }
}
