/*
 * Base for values that change over time, all driven by one shared background thread. Start adds
 * the instance to a synchronized static list and Stop removes it. Once StartProgressionThread has
 * run, the thread repeatedly asks each listed instance for GetNextProgression, stores the result
 * as Value, calls OnValueChanged and raises ValueChanged, then pauses 10 ms. When the list is
 * empty the thread waits on an AutoResetEvent, which Register, Unregister and
 * StopProgressionThread signal. Handlers therefore run on the thread named ProgressionThread, not
 * on the thread that called Start.
 */
namespace TalnoZa.Progressions {
    using System;
    using System.Collections;
    using System.Threading;
    using System.Windows.Forms;

	public class ProgressionBase {
        /// <summary>
        /// Created once by the static constructor. StartProgressionThread starts this one object,
        /// and a started Thread cannot be started again.
        /// </summary>
        private static Thread gobjProgressionThread = null;

        private	static AutoResetEvent gobjProgressionEvent = new AutoResetEvent( false );

        private static bool gblnIsProgressionThreadRunning = false;

        private static ArrayList gobjProgressionsRunningList = ArrayList.Synchronized( new ArrayList() );

        public event System.EventHandler ValueChanged;

        static ProgressionBase() {
            gobjProgressionThread = new Thread( new ThreadStart( ProgressionProc ) );
            gobjProgressionThread.Name = "ProgressionThread";
        }

        private double mdblValue = 0;

		public ProgressionBase() {
		}

        private static void ProgressionProc() {
            double dblNext;

            try {
                while ( gblnIsProgressionThreadRunning ) {
                    if ( gobjProgressionsRunningList.Count > 0 ) {
                        // Handlers run inside the lock. Start or Stop called from a handler
                        // changes the list, so the loop walks a copy taken before the
                        // handlers run.
                        lock ( gobjProgressionsRunningList.SyncRoot ) {
                            // The lock is held while handlers run. Because C# locks are reentrant,
                            // Start or Stop called from a handler on this thread does not block.
                            foreach ( ProgressionBase objProgression in gobjProgressionsRunningList.ToArray() ) {
                                dblNext = objProgression.GetNextProgression();
                                objProgression.mdblValue = dblNext;
                                objProgression.OnValueChanged();
                                if ( objProgression.ValueChanged != null ) {
                                    objProgression.ValueChanged( objProgression, System.EventArgs.Empty );
                                }
                            }
                        }
                        // The sleep happens outside the lock, so other threads can call Start or
                        // Stop between passes.
                        Thread.Sleep( 10 );
                    }
                    else {
                        // Even without a signal, the loop rechecks the running flag every minute.
                        gobjProgressionEvent.WaitOne( System.TimeSpan.FromMinutes( 1 ), false );
                    }
                }
            }
            catch ( System.Threading.ThreadAbortException ) {
                // Allow thread break
            }
        }

        public static void StartProgressionThread() {
            gblnIsProgressionThreadRunning = true;
            gobjProgressionThread.Start();
        }

        public static void StopProgressionThread() {
            // The flag is cleared first, and the event then wakes an idle loop so it sees the
            // flag. If the thread does not end within 30 seconds it is aborted, and
            // ProgressionProc catches that abort.
            gblnIsProgressionThreadRunning = false;
            gobjProgressionEvent.Set();
            if ( gobjProgressionThread.Join( System.TimeSpan.FromSeconds( 30 ) ) == false ) {
                gobjProgressionThread.Abort();
            }
        }

        private static void Register( ProgressionBase progression ) {
            // The lock makes the check and the add a single step, so a second Start does not add
            // the instance twice.
            lock ( gobjProgressionsRunningList.SyncRoot ) {
                if ( gobjProgressionsRunningList.Contains( progression ) == false ) {
                    gobjProgressionsRunningList.Add( progression );
                    gobjProgressionEvent.Set();
                }
            }
        }

        private static void Unregister( ProgressionBase progression ) {
            lock ( gobjProgressionsRunningList.SyncRoot ) {
                if ( gobjProgressionsRunningList.Contains( progression ) == true ) {
                    gobjProgressionsRunningList.Remove( progression );
                    gobjProgressionEvent.Set();
                }
            }
        }

        public double Value {
            get {
                return mdblValue;
            }
        }


        /// <summary>
        /// The base always returns 0, so Value stays 0 unless a subclass overrides this.
        /// </summary>
        protected virtual double GetNextProgression() {
            return 0;
        }

        protected virtual void OnValueChanged() {
        }

        private bool mblnRunning = false;
        public bool IsRunning {
            get {
                return mblnRunning;
            }
        }

        public virtual void Start() {
            ProgressionBase.Register( this );
            mblnRunning = true;
        }

        public virtual void Stop() {
            ProgressionBase.Unregister( this );
            mblnRunning = false;
        }
    }
}
