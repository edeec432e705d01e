/*
 * Singleton idle task that asks RemoteSyncProcesser to push local changes to the remote database,
 * with an interval that adapts to the outcome. OnCreate starts a 30 second TimeoutChecker and
 * registers the instance with IntelliDispose at int.MaxValue. On each elapsed interval the request
 * is made only when SyncDatabaseIdleProcessOn is set, this machine is the database server and it
 * is not a support computer.
 */
using System;
using System.Windows.Forms;
using ControlsLib.Timers;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Notification;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.RemoteDatabaseUpdater;
using Caldazo.Academy.Lib.SyncDBReference;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Lib.Validation;
using TalnoZa.Dispose;
using TalnoZa.Patterns;
using System.Windows;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.IdleProcesses
{
    public class SyncDatabaseIdleProcess : SingletonPattern<SyncDatabaseIdleProcess>, IIdleProcess, IntelliDisposable
    {
        private const int MaxRetries = 20;
        private bool _isRunning = true;
        private readonly DateTime _lastUpdateWindowShow = DateTime.MinValue;
        private TimeoutChecker _timeoutChecker;

        protected override void OnCreate()
        {
            base.OnCreate();
            _timeoutChecker = new TimeoutChecker(TimeSpan.FromSeconds(30), true);
            IntelliDispose.Instance.Register(this, int.MaxValue);
        }

        public void DoProcess()
        {         
            // Next interval: 30 seconds after a request returns, 10 minutes after it throws, 3
            // minutes when the conditions are not met.
            if(_timeoutChecker.CheckAndReset()) {
                if (AppRegistry.Instance.SyncDatabaseIdleProcessOn && AllThingsManager.Instance.IsDatabaseServer(false) && !AllThingsManager.Instance.IsSupportComputer())
                {
                    try
                    {
                        RemoteSyncProcesser.RequestToUpdatRemoteDatabase();
                        _timeoutChecker.TimeoutInterval = TimeSpan.FromSeconds(30);
                    }
                    catch(Exception e)
                    {
                        string s = e.Message;
                        _timeoutChecker.TimeoutInterval = TimeSpan.FromMinutes(10);
                    }
                    
                }
                else
                {
                    _timeoutChecker.TimeoutInterval = TimeSpan.FromMinutes(3);
                }
            }          
           
        }

        public void Terminate()
        {
            _isRunning = false;
        }


    }

}
