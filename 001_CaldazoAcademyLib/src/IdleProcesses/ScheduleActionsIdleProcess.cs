/*
 * Runs matured scheduled actions from the database at most once a minute, only when the registry
 * switch is on and this machine is the background server. Each action is counted, instantiated by
 * reflection from its stored class name, executed, and deleted on success or after too many tries.
 */
using System;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Notification;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.ScheduleActions;

namespace Caldazo.Academy.Lib.IdleProcesses
{
    public class ScheduleActionsIdleProcess : IIdleProcess
    {
        /// <summary>
        /// Starts at construction time, so the first call after a moment passes the throttle.
        /// </summary>
        private DateTime _dtNextVerify = DateTime.Now;
        private static readonly ScheduleActionsIdleProcess _instance = new ScheduleActionsIdleProcess();

        protected ScheduleActionsIdleProcess()
        {

        }

        public static ScheduleActionsIdleProcess Instance
        {
            get
            {
                return _instance;
            }
        }

        public void DoProcess()
        {
            if (_dtNextVerify >= DateTime.Now) return;

            // Returning here skips resetting _dtNextVerify, so while switched off the check
            // repeats on every call.
            if (!SingletonPattern<AppRegistry>.Instance.ScheduleActionIdleProcessOn) return;

            if (SingletonPattern<AllThingsManager>.Instance.IsBackgroundServer())
            {
                var scheduleActions = ScheduleAction.SelectMatured(DateTime.Now);
                foreach (ScheduleAction scheduleAction in scheduleActions)
                {
                    try
                    {
                        // The try is counted and saved before running, so a run that throws is
                        // still counted.
                        scheduleAction.Tries = scheduleAction.Tries + 1;
                        scheduleAction.Update();

                        // ClassName must name a ScheduleActionTask subclass with a parameterless
                        // constructor; otherwise the cast or creation throws into the catch.
                        var interfaceClass = (ScheduleActionTask)Activator.CreateInstance(Type.GetType(scheduleAction.ClassName));
                        interfaceClass.Load(scheduleAction.Id);

                        if (interfaceClass.Execute())
                            scheduleAction.Delete();
                        else
                        {
                            // Tries above 5 means a task starting from 0 tries is deleted after
                            // its sixth failed run.
                            if (scheduleAction.Tries > 5)
                                scheduleAction.Delete();
                        }
                    }
                    catch
                    {
                        if(scheduleAction.Tries > 5)
                            scheduleAction.Delete();
                    }
                }
            }
            // Reached even when not the background server, so the next check waits one minute.
            _dtNextVerify = DateTime.Now.AddMinutes(1);
        }
    }
}
