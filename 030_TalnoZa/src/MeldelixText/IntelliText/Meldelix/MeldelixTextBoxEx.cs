/*
 * Turns a MaskedTextBox into a search-as-you-type box with a suggestion pop-down. In WndProc, each
 * typed character resets the pop-down to WaitForTyping and stops a one-second timer. Checks queued
 * from WM_KEYDOWN then restart the timer once the key has been handled, so the timer fires only
 * after a pause in typing. The tick cancels the previous SearchController, puts a snapshot of Text
 * into a new one, and runs the model's Select on a thread-pool thread, which posts the result back
 * unless cancelled. Enter, Leave and the owner form's Activated, Deactivate and Move events decide
 * when the pop-down is shown, refocused, hidden or repositioned.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TalnoZa.KurupiText.IntelliText;

namespace TalnoZa.MeldelixText.IntelliText.Meldelix
{
    public class MeldelixTextBoxEx : MaskedTextBox
    {
        /// <summary>
        /// Hides the inherited MaxLength. The value is stored in miMaxLength and checked only in
        /// WM_CHAR, where typed non-control characters are dropped once TextLength reaches it; the
        /// default is Int32.MaxValue.
        /// </summary>
        [Browsable(true)]
        public Int32 MaxLength
        {
            get
            {
                return miMaxLength;
            }
            set
            {
                miMaxLength = value;
            }
        }

        private Boolean mblnAcceptOnlyNumbers;
        /// <summary>
        /// When true, WM_CHAR drops every character that is neither a control character nor
        /// Char.IsNumber. IsNumber also accepts non-ASCII numeric characters such as superscript
        /// digits, not only 0 to 9.
        /// </summary>
        [Browsable(true)]
        public Boolean AcceptOnlyNumbers
        {
            get
            {
                return mblnAcceptOnlyNumbers;
            }
            set
            {
                mblnAcceptOnlyNumbers = value;
            }
        }

        /// <summary>
        /// Passed as the length to the model's Select with offset 0, so every search asks for the
        /// first 50 items.
        /// </summary>
        private Int32 SEARCH_ITEMS_LENGTH = 50;
        private MeldelixTextExPopDown mobjPopDown = new MeldelixTextExPopDown();
        /// <summary>
        /// Select is called from a thread-pool thread, so this model is used off the UI thread.
        /// </summary>
        private IntelliTextModel mobjIntelliTextModel = new IntelliTextModelTest();
        private Form mobjOwnerForm = null;

        /// <summary>
        /// True between OnEnter and OnLeave. The owner form's Activated handler re-shows the
        /// pop-down only while this is set.
        /// </summary>
        private Boolean mblnIsEntered = false;
        /// <summary>
        /// Set by the owner form's Deactivate handler when this box or the pop-down had focus at
        /// that moment. The next activation reads it to decide whether to re-show the pop-down.
        /// </summary>
        private Boolean mblnPopDownDeactivated = false;
        /// <summary>
        /// True after ShowPopDown has shown the pop-down and before HidePopDown hides it. It guards
        /// both methods so repeated calls do nothing, and positioning happens only while it is
        /// true.
        /// </summary>
        private Boolean mblnIsPopDown = false;
        /// <summary>
        /// Follows the pop-down window's own Activated and Deactivate events. When the owner form
        /// deactivates because the pop-down took activation, focus goes back to this box instead of
        /// the pop-down being hidden.
        /// </summary>
        private Boolean mblnIsPopDownActive = false;

        /// <summary>
        /// One search request: the text it started with, its result and a cancel flag. Each timer
        /// tick makes a new instance and marks the previous one cancelled, so a worker can tell
        /// that its search has been superseded.
        /// </summary>
        private class SearchController
        {
            private Boolean mblnCancelled = false;
            private IntelliTextResult mobjSearchResult = null;
            private String msSearchText = String.Empty;

            public SearchController(String searchText)
            {
                msSearchText = searchText;
            }

            public IntelliTextResult SearchResult { get { return mobjSearchResult; } set { mobjSearchResult = value; } }
			public String SearchText { get { return msSearchText; } }
            public Boolean Cancelled { get { return mblnCancelled; } set { mblnCancelled = value; } }
        }

        /// <summary>
        /// The most recent search. It is replaced on the UI thread at each tick, while older
        /// instances may still be in use on worker threads.
        /// </summary>
        private SearchController mobjSearchController = null;
        /// <summary>
        /// A WinForms timer, so Tick runs on the UI thread. It is stopped on every typed character
        /// and restarted after the key is processed, which gives a 1000 ms idle delay before a
        /// search.
        /// </summary>
        private System.Windows.Forms.Timer mobjWaitTypingTimer = null;
		private Int32 miMaxLength = Int32.MaxValue;

        public MeldelixTextBoxEx()
        {
            this.InitializeComponent();

            this.mobjWaitTypingTimer = new System.Windows.Forms.Timer();
            this.mobjWaitTypingTimer.Tick += new EventHandler(mobjWaitTypingTimer_Tick);
            this.mobjWaitTypingTimer.Interval = 1000;

            this.mobjPopDown.Activated += new EventHandler(mobjPopDown_Activated);
            this.mobjPopDown.Deactivate += new EventHandler(mobjPopDown_Deactivate);
        }

        void mobjPopDown_Activated(object sender, EventArgs e)
        {
            this.mblnIsPopDownActive = true;
        }

        void mobjPopDown_Deactivate(object sender, EventArgs e)
        {
            this.mblnIsPopDownActive = false;
        }

        /// <summary>
        /// Example: typing "ab" quickly stops and restarts the timer on each key, so the tick comes
        /// 1000 ms after the "b". Stop then makes the timer one-shot until the next keystroke
        /// starts it again.
        /// </summary>
        private void mobjWaitTypingTimer_Tick(object sender, EventArgs e)
        {
            this.mobjPopDown.State = PopDownStates.WaitForSearch;
            this.mobjWaitTypingTimer.Stop();

            // Marks the running search as superseded, so its worker either skips Select or drops
            // its result; the worker checks this flag under a lock on the controller.
            if (this.mobjSearchController != null)
            {
                this.mobjSearchController.Cancelled = true;
            }

            // Text is read here on the UI thread and handed over through the controller, so the
            // worker uses a snapshot rather than reading the control from another thread.
            String sSearchText = this.Text;

            mobjSearchController = new SearchController(sSearchText);
            ThreadPool.QueueUserWorkItem(new WaitCallback(SearchAsync), this.mobjSearchController);
        }

        /// <summary>
        /// Runs on a thread-pool thread. The first check skips the model call for a search
        /// superseded before the worker started. The second, made after Select returns, keeps a
        /// stale result from being posted. BeginInvoke hands ShowSearchResults to the UI thread
        /// with the controller as its single argument.
        /// </summary>
        private void SearchAsync(Object state)
        {
            SearchController objSearchController = (SearchController)state;

            if (objSearchController.Cancelled)
            {
                return;
            }

            IntelliTextResult objResult = this.mobjIntelliTextModel.Select(0, SEARCH_ITEMS_LENGTH, objSearchController.SearchText);

            objSearchController.SearchResult = objResult;

            lock (objSearchController)
            {
                if (!objSearchController.Cancelled)
                {
                    try
                    {
                        this.BeginInvoke(new WaitCallback(ShowSearchResults), new object[] { objSearchController });
                    }
                    catch (InvalidOperationException)
                    {
                        // The control has no handle any more, so the result is dropped.
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread through BeginInvoke and passes the stored result to the pop-down
        /// without checking Cancelled again.
        /// </summary>
        private void ShowSearchResults(Object state)
        {
            SearchController objSearchController = (SearchController)state;

            this.mobjPopDown.ShowResults(objSearchController.SearchResult);
        }

        /// <summary>
        /// Places the pop-down just under the box, as wide as the box and 100 pixels taller than
        /// it. For example, a 200 by 20 box gets a 200 by 120 pop-down whose top edge is the box's
        /// bottom edge in screen coordinates.
        /// </summary>
        private void UpdatePopDownPosition()
        {
            if (this.mblnIsPopDown)
            {
                Rectangle rectPosition = this.RectangleToScreen(new Rectangle(0, this.Height, this.Width, this.Height + 100));
                this.mobjPopDown.SetBounds(rectPosition.X, rectPosition.Y, rectPosition.Width, rectPosition.Height, BoundsSpecified.All);
            }
        }

        /// <summary>
        /// Acts only when the pop-down is not already shown, so resetState sets State to None only
        /// on the first key of a run and later keys keep WaitForTyping. The owner's Deactivate
        /// handler is detached while the pop-down is shown and focus is taken back, then
        /// reattached, so any Deactivate raised by that switch does not reach it.
        /// </summary>
        private void ShowPopDown(Boolean resetState)
        {
            MethodInvoker objInvoker = null;

            if (!this.mblnIsPopDown)
            {
                if (this.mobjOwnerForm != null)
                {
                    // Removing with a new delegate instance works because delegates with the same
                    // target and method compare equal.
                    mobjOwnerForm.Deactivate -= new EventHandler(mobjOwnerForm_Deactivate);
                }

                if (resetState)
                {
                    this.mobjPopDown.State = PopDownStates.None;
                }

                this.mobjPopDown.Show();

                try
                {
                    if (objInvoker == null)
                    {
                        objInvoker = new MethodInvoker(() =>
                        {
                            this.UpdatePopDownPosition();
                        }
                            );
                    }

                    // Positioning is deferred to a later message. The empty catch drops the
                    // failure BeginInvoke raises when the control has no handle.
                    this.BeginInvoke(objInvoker);
                }
                catch
                {
                }

                // Takes focus back to the text box so typing can go on after the pop-down appears.
                this.Focus();

                if (mobjOwnerForm != null)
                {
                    mobjOwnerForm.Deactivate += new EventHandler(mobjOwnerForm_Deactivate);
                }

                mblnIsPopDown = true;
            }
        }

        private void HidePopDown()
        {
            if (this.mblnIsPopDown)
            {
                this.mobjPopDown.Hide();

                this.mblnIsPopDown = false;
            }
        }

        /// <summary>
        /// The owner form is looked up and subscribed only on the first Enter; later Enters reuse
        /// the cached form.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);

            this.mblnIsEntered = true;

            if (this.mobjOwnerForm == null)
            {
                this.mobjOwnerForm = this.FindForm();
                this.mobjOwnerForm.Activated += new EventHandler(mobjOwnerForm_Activated);
                this.mobjOwnerForm.Deactivate += new EventHandler(mobjOwnerForm_Deactivate);
                this.mobjOwnerForm.Move += new EventHandler(mobjOwnerForm_Move);
            }
        }

        void mobjOwnerForm_Move(object sender, EventArgs e)
        {
            this.UpdatePopDownPosition();
        }

        /// <summary>
        /// Deactivate is raised while activation is moving elsewhere, so the decision is deferred
        /// with BeginInvoke; by then the pop-down's Activated handler may have set
        /// mblnIsPopDownActive. If the pop-down took activation, focus returns to this box.
        /// Otherwise the pop-down is hidden.
        /// </summary>
        void mobjOwnerForm_Deactivate(object sender, EventArgs e)
        {
            MethodInvoker objInvoker = null;
            
            if(!this.IsDisposed)
            {
                try
                {
                    this.mblnPopDownDeactivated = false;

                    if (this.Focused || this.mobjPopDown.Focused)
                        this.mblnPopDownDeactivated = true;

                    if (objInvoker == null)
                    {
                        objInvoker = new MethodInvoker(() =>
                            {
                                if (this.IsDisposed == false)
                                {
                                    if (this.mblnIsPopDownActive == true)
                                    {
                                        this.Focus();
                                    }
                                    else
                                    {
                                        this.HidePopDown();
                                    }
                                }
                            });
                    }

                    this.BeginInvoke(objInvoker, new Object[] { this, EventArgs.Empty });
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Re-shows the pop-down when the form is activated again, but only if this box or the
        /// pop-down had focus at deactivation, the box is editable and it is still entered. Passing
        /// false keeps the pop-down's previous State.
        /// </summary>
        void mobjOwnerForm_Activated(object sender, EventArgs e)
        {
            MethodInvoker objInvoker = null;

            if (this.IsDisposed == false)
            {
                try
                {
                    if (objInvoker == null)
                    {
                        objInvoker = new MethodInvoker(() =>
                        {
                            if (this.IsDisposed == false)
                            {
                                if (this.mblnPopDownDeactivated && !this.ReadOnly && this.mblnIsEntered)
                                {
                                    this.ShowPopDown(false);
                                }
                            }
                        });
                    }

                    this.BeginInvoke(objInvoker, new Object[] { this, EventArgs.Empty });
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Leaving the control always hides the pop-down and clears the entered flag, so a later
        /// form activation will not bring the pop-down back.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);

            this.mblnIsEntered = false;

            this.HidePopDown();
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
        }

        /// <summary>
        /// Any wheel turn scrolls the pop-down list, whether or not it is visible. A positive delta
        /// scrolls up; zero or negative scrolls down.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);

            if (e.Delta > 0)
                this.mobjPopDown.ScrollUp();
            else
                this.mobjPopDown.ScrollDown();
        }

        /// <summary>
        /// Handles keys in two passes over WM_KEYDOWN, then handles WM_CHAR. Keys that return early
        /// never reach base.WndProc, so the text box itself does not act on them.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            Char cKeyChar;
            MethodInvoker objInvoker = null;
            MethodInvoker objInvokerUp = null;
            MethodInvoker objInvokerDown = null;
            MethodInvoker objInvokerPageUp = null;
            MethodInvoker objInvokerPageDown = null;
            MethodInvoker objInvokerTextLength = null;

            switch ((Win32.WindowMessages)m.Msg)
            {
                case Win32.WindowMessages.WM_KEYDOWN:

    #region WM_KEYDOWN

                        // The first pass decides whether the pop-down is shown or hidden for this
                        // key.
                        switch ((Keys)(Int32)m.WParam)
                        {
                            case Keys.Escape:
                                this.HidePopDown();
                                break;

                            // Delete produces no WM_CHAR, so the WaitForTyping state and timer
                            // stop that WM_CHAR would apply are done here. The later TextLength
                            // check then restarts the timer.
                            case Keys.Delete:
                                this.mobjPopDown.State = PopDownStates.WaitForTyping;
                                this.mobjWaitTypingTimer.Stop();
                                break;

                            // Backspace and Enter do not show the pop-down. Backspace still gets
                            // the WM_CHAR reset, and the second pass handles Enter.
                            case Keys.Back:
                                break;

                            case Keys.Enter:
                                break;

                            // Any other key shows the pop-down, keeping its State if it is already
                            // shown. It also queues a check that hides the pop-down again if, once
                            // the key has been applied, the text is empty or only whitespace.
                            default:
                                if (objInvoker == null)
                                {
                                    objInvoker = new MethodInvoker(() =>
                                        {
                                            if (String.IsNullOrEmpty(this.Text.Trim()))
                                            {
                                                this.HidePopDown();
                                            }
                                        });
                                }

                                this.BeginInvoke(objInvoker);

                                this.ShowPopDown(true);
                                break;
                        }

                        #region ControlKeys
                        // The second pass consumes Tab, Enter and the navigation keys. Every other
                        // key falls through to a deferred text-length check.
                        switch ((Keys)(Int32)m.WParam)
                        {
                            case Keys.Tab:
                            case Keys.Enter:

                                // Both calls start from this control, so each one targets the
                                // control after it. Returning skips base.WndProc, so the box never
                                // receives Tab or Enter.
                                this.Parent.SelectNextControl(this, true, true, true, true);
                                this.Parent.SelectNextControl(this, true, true, true, true);

                                return;

                            // Selection moves are deferred so they run after the first pass has
                            // shown the pop-down, and they re-check Enabled, ReadOnly and Visible
                            // at that time. Returning keeps the caret from moving.
                            case Keys.Up:

                                if (objInvokerUp == null)
                                {
                                    objInvokerUp = new MethodInvoker(() =>
                                        {
                                            if (this.Enabled && !this.ReadOnly && this.mobjPopDown.Visible)
                                            {
                                                this.mobjPopDown.SelectionUp();
                                            }
                                        });
                                }

                                this.BeginInvoke(objInvokerUp);

                                return;

                            case Keys.Down:

                                if (objInvokerDown == null)
                                {
                                    objInvokerDown = new MethodInvoker(() =>
                                        {
                                            if (this.Enabled && !this.ReadOnly && this.mobjPopDown.Visible)
                                            {
                                                this.mobjPopDown.SelectionDown();
                                            }
                                        });
                                }

                                this.BeginInvoke(objInvokerDown);

                                return;

                            case Keys.Prior:

                                if (objInvokerPageUp == null)
                                {
                                    objInvokerPageUp = new MethodInvoker(() =>
                                        {
                                            if (this.Enabled && !this.ReadOnly && this.mobjPopDown.Visible)
                                            {
                                                this.mobjPopDown.PageUp();
                                            }
                                        });
                                }

                                this.BeginInvoke(objInvokerPageUp);
                                return;

                            case Keys.Next:

                                if (objInvokerPageDown == null)
                                {
                                    objInvokerPageDown = new MethodInvoker(() =>
                                        {
                                            if (this.Enabled && !this.ReadOnly && this.mobjPopDown.Visible)
                                            {
                                                this.mobjPopDown.PageDown();
                                            }
                                        });
                                }

                                this.BeginInvoke(objInvokerPageDown);

                                return;

                            // Runs after the keystroke and its WM_CHAR have been handled.
                            // Non-empty text restarts the idle timer only while State is
                            // WaitForTyping, so keys such as Right that type nothing do not start
                            // a new search after one has run. Empty text hides the pop-down.
                            case Keys.Right:
                            default:

                                if (objInvokerTextLength == null)
                                {
                                    objInvokerTextLength = new MethodInvoker(() =>
                                    {
                                        if (this.TextLength > 0)
                                        {
                                             if (this.mobjPopDown.State == PopDownStates.WaitForTyping)
                                             {
                                                 this.mobjWaitTypingTimer.Start();
                                             }
                                        }
                                        else
                                        {
                                            this.HidePopDown();
                                        }
                                    });
                                }

                                this.BeginInvoke(objInvokerTextLength);
                                break;
                        }
                        #endregion

                        break;
    #endregion

                case Win32.WindowMessages.WM_CHAR:

    #region WM_CHAR

                        // Enter's WM_CHAR is swallowed so the box never processes it.
                        if ((Keys)(Int32)m.WParam == Keys.Enter)
                            return;

                        cKeyChar = (Char)(Int32)m.WParam;

                        // The length limit applies only to printable characters, so Backspace
                        // still works at the limit. With MaxLength 5 and five characters, "x" is
                        // dropped but Backspace passes.
                        if (!char.IsControl(cKeyChar))
                        {
                            if (this.TextLength >= miMaxLength)
                                return;
                        }

                        if (mblnAcceptOnlyNumbers && !Char.IsNumber(cKeyChar) && !Char.IsControl(cKeyChar))
                        {
                            return;
                        }
                        
                        // Every accepted character, Backspace included, marks the pop-down as
                        // waiting for typing and stops the timer. The check queued from WM_KEYDOWN
                        // then starts the timer again.
                        this.mobjPopDown.State = PopDownStates.WaitForTyping;
                        this.mobjWaitTypingTimer.Stop();

                        break;
    #endregion

            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// Besides the components container, the timer and the pop-down belong to this box and are
        /// disposed with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                this.mobjWaitTypingTimer.Dispose();
                this.mobjPopDown.Dispose();
            }
            base.Dispose(disposing);
        }

        System.ComponentModel.IContainer components = null;
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
