using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TalnoZa.Asynchronous
{
    public class AsynchronousAction
    {
        public delegate void DelegateReturn(object state);
        private AsyncronousForm _form;
        private readonly AsynchronousActionManager _manager;
        private bool _isIsRunning;
        private System.Threading.Thread _thread;

        private TaskScheduler _uiContext;
        private bool _stopped;

        /// <summary>
        /// Under Mono a form runs no message loop on a thread of its own (see Proc).
        /// </summary>
        public static readonly bool WithoutWindow = Type.GetType("Mono.Runtime") != null;

        public Func<object> Func { get; set; }

        /// <summary>
        /// Callback function to be called when the asynchronous action
        /// is complete.
        /// </summary>
        public DelegateReturn Return { get; set; }

        public bool Busy { get; set; }

        public bool IsRunning
        {
            get { return _isIsRunning; }
        }

        public AsynchronousActionManager Manager
        {
            get { return _manager; }
        }

        public object ActiveThread
        {
            get { return _thread; }
        }

        public Control Owner { get; set; }

        private readonly System.Threading.ManualResetEvent _manualResetEvent = new System.Threading.ManualResetEvent(false);

        /// <summary>
        /// Starts a dedicated STA thread at once; manager.Count() only names the thread, and
        /// IsRunning is true before the thread has built its form.
        /// </summary>
        public AsynchronousAction(AsynchronousActionManager manager)
        {
            _isIsRunning = true;
            _manager = manager;
            _thread = new System.Threading.Thread(Proc);
            _thread.Name = "AsynchronousAction " + manager.Count();
            _thread.SetApartmentState(System.Threading.ApartmentState.STA);
            _thread.Start();
        }

        [STAThread]
        private void Proc()
        {
            // The form must be created on this thread so its handle and message loop belong here,
            // not to the caller.
            _form = new AsyncronousForm(_manualResetEvent);
            _form.HandleCreated += (sender, args) => { _manualResetEvent.Set(); };
            _form.Visible = false;
            // Captured on this thread, so tasks scheduled through it run on the hidden form's
            // message loop.
            _uiContext = TaskScheduler.FromCurrentSynchronizationContext();

            // Mono's X11 driver reads every window's events through one connection: a second message loop
            // takes the events the screen thread waits for, and the screen hangs. There the form gets no
            // window and starts each job itself.
            if (WithoutWindow)
            {
                _manualResetEvent.Set();
                return;
            }

            if (!_form.IsHandleCreated)
            {
                _form.CreateControl();
            }

            Application.Run(_form);
        }

        public void Execute()
        {
            Busy = true;     
            // Blocks the caller until the form handle exists; after 15 seconds the callback gets
            // null instead of the work running.
            if (_manualResetEvent.WaitOne(TimeSpan.FromSeconds(15)))
            {
                // Terminate sets the event as well, so a stopped action returns here without
                // touching the form.
                if (!_isIsRunning)
                {
                    return;
                }
                _form.Execute(this);
            }
            else
            { 
                try
                {
                    // Exceptions from the callback are swallowed so that Busy is still cleared.
                    Return(null);
                }
                catch(Exception) { }
                finally
                {                    
                    Busy = false;
                }
            }
        }

        /// <summary>
        /// This function needs to stop the thread from here, signal the form to stop
        /// than kill the thread.
        /// </summary>
        public void Terminate()
        {
            // Stopping runs on a separate thread, so the caller never waits for the join of up to
            // six seconds.
            var stopper = new System.Threading.Thread(new System.Threading.ThreadStart(()=>
            {
                if (_form != null)
                {
                    _isIsRunning = false;

                    //Cause the wait handle to unblock if we are currently waiting for the thread to start up.
                    _manualResetEvent.Set();

                    // The _stopped flag keeps repeated Terminate calls from asking the form to
                    // stop twice.
                    if (!_form.IsDisposed && !_stopped)
                    {
                        _form.Terminate();
                        _stopped = true;
                    }

                    // The thread should get shutdown because of the call to tell the
                    // the form to stop, but I am adding this just to be safe. No problem
                    // using abort because the AsyncronousForm terminates it's self anyway.
                    var thread = _thread;
                    if (thread != null && !thread.Join(TimeSpan.FromSeconds(6)))
                    {
                        thread.Abort();
                    }
                    _thread = null;
                }
            }));
            stopper.Start();
        }
    }
}
