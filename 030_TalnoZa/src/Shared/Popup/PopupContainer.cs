#region

using System;
using System.Windows.Forms;
using TalnoZa.Shared.Popup.Base;

#endregion

namespace TalnoZa.Shared.Popup
{
    /// <summary>
    /// The content popup
    /// </summary>
    /// <seealso cref="TalnoZa.Shared.Popup.Base.PopupBase" />
    public class PopupContainer : PopupBase
    {
        #region :: Class Members ::

        private Control _innerControl;

        #endregion

        #region :: Class Constructors ::

        /// <summary>
        /// Initializes a new instance of the <see cref="PopupContainer" /> class.
        /// </summary>
        /// <param name="owner">The owner.</param>
        public PopupContainer(Control owner) : base(owner)
        {
        }

        #endregion

        #region :: Public Functions ::

        /// <summary>
        /// Contents the specified control.
        /// </summary>
        /// <param name="control">The control.</param>
        public void Content(Control control)
        {
            // Calls made after disposal are ignored, so no handle is created for a disposed popup.
            if (IsDisposed) return;

            try
            {
                SuspendLayout();

                // Rewire only when a different control is given or the container was emptied; the
                // same control just gets its size re-synced below.
                if (!ReferenceEquals(control, _innerControl) || Controls.Count == 0)
                {
                    // Unhook the previous control first so it can no longer resize this popup once
                    // replaced.
                    ClearResizeEvent();

                    _innerControl = control;

                    Controls.Clear();

                    // Passing null leaves the popup with no content.
                    if (_innerControl != null)
                    {
                        _innerControl.Resize += OnResizeControl;

                        Controls.Add(_innerControl);
                    }
                }

                // Runs even when the control is unchanged, so the popup always takes the control's
                // current size.
                OnResizeControl(this, EventArgs.Empty);
            }
            finally
            {
                // BeginInvoke needs a window handle to post to.
                if (Handle == IntPtr.Zero)
                {
                    CreateHandle();
                }

                ResumeLayout(true);
                // The repaint is queued so it runs after the resumed layout has been applied.
                BeginInvoke((Action) (() => { Invalidate(true); }));
            }
        }

        private void ClearResizeEvent()
        {
            if (ReferenceEquals(_innerControl, null)) return;

            _innerControl.Resize -= OnResizeControl;
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control" /> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Child controls may outlive the popup, so their Resize events are unhooked from
                // it here.
                foreach (Control ctr in Controls)
                {
                    ctr.Resize -= OnResizeControl;
                }

                Controls.Clear();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region :: Event Handlers ::

        /// <summary>
        /// Called when [resize control].
        /// Sets the size of the container to that of the control
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="eventArgs">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void OnResizeControl(object sender, EventArgs eventArgs)
        {
            // If a control is made dispose, just unwire the event
            try
            {
                // A child can still raise Resize after the popup is disposed; unwire it instead of
                // resizing.
                if (IsDisposed)
                {
                    var objCtr = (Control) sender;
                    objCtr.Resize -= OnResizeControl;
                    Controls.Clear();
                }
                else
                {
                    // Setting Size only on change avoids a needless layout pass.
                    if (Size != _innerControl.Size)
                    {
                        Size = _innerControl.Size;
                    }
                }
            }
            catch
            {
            }
        }

        #endregion
    }
}
