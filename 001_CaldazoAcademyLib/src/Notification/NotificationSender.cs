/*
 * Runs one background worker that sends queued notifications first and, when the queue is empty,
 * gives registered idle processes one turn each in round-robin order. Callers on any thread can
 * enqueue notifications or register idle processes, and both actions set a shared event so the
 * worker's one-second wait ends early. The outcome of each notification's Send is reported through
 * Sended or, on an exception, through ExceptionOnSend, and both are raised on the worker thread.
 * Start must be called to launch the thread, and Dispose sets the stop flag, wakes the worker and
 * aborts it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Threading;
using System.Diagnostics;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.IdleProcesses;

namespace Caldazo.Academy.Lib.Notification
{
    public class NotificationSender : IDisposable
    {
        /// <summary>
        /// Created when the type is first used, but the private constructor only builds the thread,
        /// so nothing runs until Start.
        /// </summary>
        private static readonly NotificationSender mobjInstance = new NotificationSender();

        public static NotificationSender Instance
        {
            get
            {
                return mobjInstance;
            }
        }

        private readonly Thread mobjNotifProcThread;

        /// <summary>
        /// Gives the run order for idle processes, and duplicates are detected here by instance,
        /// not by name.
        /// </summary>
        private readonly ArrayList mobjIdleProcList = ArrayList.Synchronized(new ArrayList());
        /// <summary>
        /// Looks up processes by name for GetIdleProcesss and IdleProcNames, and a name registered
        /// again with a different instance replaces its entry here while the list keeps both.
        /// </summary>
        private readonly Dictionary<string, IIdleProcess> mobjIdleProcMap = new Dictionary<string, IIdleProcess>();
        /// <summary>
        /// Starts unset, is set by enqueue, registration and Dispose to cut the worker's wait
        /// short, and is reset by the worker only when the queue is empty.
        /// </summary>
        private readonly ManualResetEvent mobjNotifEv = new ManualResetEvent(false);
        private readonly Queue mobjNotifQueue = Queue.Synchronized(new Queue());

        /// <summary>
        /// Holds the next idle process to run, is touched only by the worker thread, and wraps to 0
        /// once it reaches the list count.
        /// </summary>
        private int mintIdleProcIndex;

        public event ExceptionHandler ExceptionOnSend;

        public event NotificationHandler Sended;

        /// <summary>
        /// Is true until Start, so Dispose before Start does nothing, and the worker loop exits
        /// once it turns true.
        /// </summary>
        private bool mblnIsStopped = true;

        private NotificationSender()
        {
            this.mobjNotifProcThread = new Thread(NotificationProc);
            this.mobjNotifProcThread.Name = "NotificationProc";
        }

        public string[] IdleProcNames
        {
            get
            {
                string[] lstrNames = new string[this.mobjIdleProcMap.Keys.Count];

                this.mobjIdleProcMap.Keys.CopyTo(lstrNames, 0);

                return lstrNames;

            }

        }

        private int mintLatencySeconds;

        public bool OnValidationCallback(
            object sender,
            System.Security.Cryptography.X509Certificates.X509Certificate cert,
            System.Security.Cryptography.X509Certificates.X509Chain chain,
            System.Net.Security.SslPolicyErrors errors)
        {


            // Matches the RemoteCertificateValidationCallback signature and accepts a certificate
            // only when the SSL policy check reported no errors.
            return errors == System.Net.Security.SslPolicyErrors.None;
        }


        public IIdleProcess GetIdleProcesss(string idleProcName)
        {
            // The Dictionary indexer throws KeyNotFoundException for an unknown name instead of
            // returning null.
            return this.mobjIdleProcMap[idleProcName];
        }


        public void RegisterIdleProcess(string idleProcName, IIdleProcess idleProc)
        {
            lock (this.mobjIdleProcList.SyncRoot)
            {
                // An instance already in the list is skipped even under a new name, so registering
                // it again leaves both collections unchanged.
                if (!this.mobjIdleProcList.Contains(idleProc))
                {
                    this.mobjIdleProcMap[idleProcName] = idleProc;
                    this.mobjIdleProcList.Add(idleProc);
                    this.mobjNotifEv.Set();
                }
            }
        }

        public void EnqueueNotification(INotification notification)
        {
            lock (this.mobjNotifQueue.SyncRoot)
            {
                // The item is queued before the event is set, so the worker never wakes to find it
                // missing.
                this.mobjNotifQueue.Enqueue(notification);
                this.mobjNotifEv.Set();
            }
        }

        public void RegisterAllIdleProcess()
        {

            NotificationSender.Instance.RegisterIdleProcess("HighPriority", HighPriorityIdleProcess.Instance);
            NotificationSender.Instance.RegisterIdleProcess("Pupil", PupilIdleProcess.Instance);
            NotificationSender.Instance.RegisterIdleProcess("SendMail", SingletonPattern<SendMailIdleProcess>.Instance);
            NotificationSender.Instance.RegisterIdleProcess("ScheduleAction", ScheduleActionsIdleProcess.Instance);
            NotificationSender.Instance.RegisterIdleProcess("Timeline", TimelineIdleProcess.Instance);
            NotificationSender.Instance.RegisterIdleProcess("CaldazoBackup", CaldazoBackupIdleProcess.Instance);
            NotificationSender.Instance.RegisterIdleProcess("Cloud", SingletonPattern<CloudIdleProcess>.Instance);
            NotificationSender.Instance.RegisterIdleProcess("UpdateClient", SingletonPattern<UpdateClientIdleProcess>.Instance);
            NotificationSender.Instance.RegisterIdleProcess("SyncDatabase", SingletonPattern<SyncDatabaseIdleProcess>.Instance);


        }

        public void RegisterBasicIdleProcess()
        {
            NotificationSender.Instance.RegisterIdleProcess("Cloud", SingletonPattern<CloudIdleProcess>.Instance);
            NotificationSender.Instance.RegisterIdleProcess("UpdateClient", SingletonPattern<UpdateClientIdleProcess>.Instance);

        }

        #region IDisposable Members

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected void Dispose(bool disposing)
        {
            // Only a started sender is stopped, and the event is set so a waiting worker wakes
            // before the thread is aborted.
            if (!this.mblnIsStopped)
            {
                this.mblnIsStopped = true;
                this.mobjNotifEv.Set();
                this.mobjNotifProcThread.Abort();
            }
        }

        #endregion

        public void Start()
        {
            this.mblnIsStopped = false;
            this.mobjNotifProcThread.Start();
        }

        private void NotificationProc()
        {
           

            while (!this.mblnIsStopped)
            {

                // Resetting only on an empty queue keeps the event set while items remain, so the
                // wait at the loop's end returns at once and the queue drains without pauses.
                if (this.mobjNotifQueue.Count == 0)
                {
                    this.mobjNotifEv.Reset();
                }

                // Notifications come first, and at most one idle process runs per pass, only when
                // nothing is queued.
                if (this.mobjNotifQueue.Count > 0)
                {
                    INotification lobjNotification = (INotification)this.mobjNotifQueue.Dequeue();

                    try
                    {
                        Trace.WriteLine(
                            string.Format("> SendNotification"));

                        lobjNotification.Send();

                        // Handlers run on this worker thread, and an exception from a Sended
                        // handler is caught below and reported through ExceptionOnSend just like a
                        // failed Send.
                        if (this.Sended != null)
                        {
                            this.Sended(new NotificationArgs(lobjNotification));
                        }

                    }
                    catch (Exception lobjException)
                    {
                        if (this.ExceptionOnSend != null)
                        {
                            this.ExceptionOnSend(
                                new NotificationArgs(lobjNotification),
                                lobjException);
                        }

                    }

                }
                else
                {
                    if (this.mobjIdleProcList.Count > 0)
                    { 
                        // Wraps the round-robin back to the start, so with three processes the
                        // index runs 0, 1, 2, and then 3 resets to 0.
                        if (this.mintIdleProcIndex >= this.mobjIdleProcList.Count)
                        {
                            this.mintIdleProcIndex = 0;
                            this.mintLatencySeconds = 0;
                        }


                        IIdleProcess lobjIdleProc = (IIdleProcess)this.mobjIdleProcList[this.mintIdleProcIndex];
                        try
                        {
                            Trace.WriteLine(string.Format("> Processando IdleProc '{0}' ", lobjIdleProc.GetType().Name));

                            Trace.Flush();
                            // Runs synchronously on the worker, so a long DoProcess delays any
                            // notification enqueued meanwhile.
                            lobjIdleProc.DoProcess();

                        }
                        catch (Exception x)
                        {
                            string mensagemDebug = string.Format("> IdleProc '{0}' Com erro: {1}.", lobjIdleProc.GetType().Name, x.Message);
                            Trace.WriteLine(mensagemDebug);
                            // Failures are logged and passed to IntelliTreatment rather than the
                            // send events, and the index still advances so one failing process
                            // doesn't stall the rest.
                            SingletonPattern<IntelliTreatment>.Instance.Treat(x, false, mensagemDebug, false);
                        }
                        this.mintIdleProcIndex++;
                    }
                    
                }

                // Waits up to one second, and an enqueue, a registration or Dispose ends the wait
                // early.
                this.mobjNotifEv.WaitOne(TimeSpan.FromSeconds(1), false);
            }
        }

        ~NotificationSender()
        {
            this.Dispose(false);
        }

    }
}
