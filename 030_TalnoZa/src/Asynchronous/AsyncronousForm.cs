/*
 * A hidden, borderless, 1x1 form with zero opacity that runs one AsynchronousAction's Func on a
 * new thread and sends the result back to a UI thread. Execute stores the action and creates the
 * thread. If the form has a handle, starting the thread is posted through the form's message
 * queue. AsyncProcess checks IsRunning before and after Func, then posts Return through Owner, or
 * through the manager's MainForm when Owner is null. Busy is cleared only after Return has run, so
 * the action is not reused for a new job before its callback has run. Terminate waits for the job,
 * then posts Close.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace TalnoZa.Asynchronous
{
    public partial class AsyncronousForm : Form
    {
        private readonly ManualResetEvent _manualResetEvent;

        private AsynchronousAction _asyncAction;
        private Thread _thread;

        /// <summary>
        /// The hidden state is set again after InitializeComponent so the form stays invisible even
        /// once it gets a handle.
        /// </summary>
        public AsyncronousForm(ManualResetEvent manualResetEvent)
        {
            InitializeComponent();
            Text = string.Empty;
            Application.DoEvents();
            ShowInTaskbar = false;
            Visible = false;
            Opacity = 0;
            Width = 1;
            Height = 1;
            _manualResetEvent = manualResetEvent;
        }

        private void AsyncProcess()
        {
            if (!_asyncAction.IsRunning)
                return;

            object ret = null;
            try
            {
                ret = _asyncAction.Func();
                // If the action was stopped while Func ran, the result is dropped and no callback
                // runs.
                if (!_asyncAction.IsRunning)
                    return;

                if (_asyncAction.Return != null)
                {
                    // Pumps pending messages on this thread only when the form has a window.
                    if (IsHandleCreated)
                        Application.DoEvents();
                    if (_asyncAction.Owner == null)
                    _asyncAction.Manager.MainForm.BeginInvoke
                    (
                        new Action
                         (
                             () =>
                             {
                                 _asyncAction.Return(ret);
                                 // Busy is cleared after the callback, on the UI thread that ran
                                 // it.
                                 _asyncAction.Busy = false;
                             }
                         )
                    );
                    else
                        _asyncAction.Owner.BeginInvoke
                         (
                             new Action
                                 (
                                     () =>
                                     {
                                         _asyncAction.Return(ret);
                                         _asyncAction.Busy = false;
                                     }
                                 )
                         );
                }
                else
                    _asyncAction.Busy = false;
            }
            catch
            {
                // Runs on the worker thread, where ret is null if Func threw or holds the result
                // if posting it failed.
                if (_asyncAction.Return != null)
                    _asyncAction.Return(ret);
                _asyncAction.Busy = false;
            }
        }

        public void Execute(AsynchronousAction asyncAction)
        {
            _asyncAction = asyncAction;
            _thread = new Thread(AsyncProcess);
            // A form without a window (AsynchronousAction.WithoutWindow) starts the job itself.
            if (!IsHandleCreated)
            {
                _thread.Start();
                return;
            }

            try
            {
                Application.DoEvents();
                // Queues the thread start behind messages already pending for this form.
                BeginInvoke
                (
                    new Action(() => { _thread.Start(); })
                );
            }
            catch (Exception)
            {
                // Posting failed, so the callback gets null, its own exception is ignored and Busy
                // is always cleared.
                try { _asyncAction.Return(null); } catch (Exception) { }
                finally { _asyncAction.Busy = false; }
            }
        }

        /// <summary>
        /// Applies the hidden, 1x1 state again when the form loads.
        /// </summary>
        private void AsyncronousForm_Load(object sender, EventArgs e)
        {
            Application.DoEvents();
            Visible = false;
            Opacity = 0;
            Width = 1;
            Height = 1;
        }

        internal void Terminate()
        {
            // Waits up to 5 seconds for a started job, then aborts it.
            if (_thread != null && _thread.IsAlive && !_thread.Join(TimeSpan.FromSeconds(5)))
            {
                _thread.Abort();
            }

            // Close is posted so it runs on the form's own thread; a form without a handle is not
            // closed here.
            if (IsHandleCreated)
            BeginInvoke
            (
                new Action(Close)
            );
        }
    }
}
