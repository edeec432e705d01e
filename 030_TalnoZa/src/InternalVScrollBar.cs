/*
 * Vertical scroll bar that turns Up, Down, Page Up, Page Down and Enter key presses into events
 * instead of letting the control act on them. WndProc inspects each WM_KEYDOWN message. For one of
 * those five keys it raises the matching event if a handler is attached, then returns without
 * passing the message on, so the scroll bar's own handling of those keys never runs.
 */
using System;
using System.Windows.Forms;

namespace TalnoZa {
    public class InternalVScrollBar : VScrollBar {
        public event EventHandler KeyUpPressed;
        public event EventHandler KeyDownPressed;
        public event EventHandler KeyPageUpPressed;
        public event EventHandler KeyPageDownPressed;
        public event EventHandler KeyEnterPressed;

        /// <summary>
        /// Any other key, and every other message, falls through to base.WndProc, so normal
        /// scrolling, mouse input and painting still work.
        /// </summary>
        protected override void WndProc(ref Message m) {
            switch ((Win32.WindowMessages)m.Msg) {
                case Win32.WindowMessages.WM_KEYDOWN:
                    // WParam of WM_KEYDOWN carries the virtual-key code, which is cast here to
                    // Keys.
                    switch ((Keys)(int)m.WParam) {
                        case Keys.Up:
                            if (this.KeyUpPressed != null) {
                                this.KeyUpPressed(this, EventArgs.Empty);
                            }
                            return;
                        case Keys.Down:
                            if (this.KeyDownPressed != null) {
                                this.KeyDownPressed(this, EventArgs.Empty);
                            }
                            return;
                        case Keys.PageUp:
                            if (this.KeyPageUpPressed != null) {
                                this.KeyPageUpPressed(this, EventArgs.Empty);
                            }
                            return;
                        case Keys.PageDown:
                            if (this.KeyPageDownPressed != null) {
                                this.KeyPageDownPressed(this, EventArgs.Empty);
                            }
                            return;
                        case Keys.Enter:
                            if (this.KeyEnterPressed != null) {
                                this.KeyEnterPressed(this, EventArgs.Empty);
                            }
                            return;
                    }
                    break;
            }
            base.WndProc(ref m);
        }
    }
}
