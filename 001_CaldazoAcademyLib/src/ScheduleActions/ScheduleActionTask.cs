/*
 * Base for scheduled tasks stored as ScheduleAction records. Subclasses supply ExecuteDate, a
 * Content string and Execute. Load reads a record by id, keeps it, and copies its date and content
 * into the subclass properties. Save writes the current values back, updating the kept record's id
 * or inserting a new record when nothing was loaded.
 */
using System;

using TalnoZa.Patterns;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Bridevan.Biblioteca.DatabaseLib.Util;
using ControlsLib;
using System.Windows.Forms;

namespace Caldazo.Academy.Lib.ScheduleActions
{
    public abstract class ScheduleActionTask
    {
        protected ScheduleAction _scheduleAction;

        public abstract DateTime ExecuteDate { get; set; }
        public abstract String Content { get; set; }

        public abstract bool Execute();

        public void Save()
        {
            // The id stays 0 when the task was never loaded. The check further down then takes the
            // insert path, as long as the new record reports Id 0.
            long lngId = 0;

            //update
            if (_scheduleAction != null)
            {
                lngId = _scheduleAction.Id;
            }

            var scheduleAction = new ScheduleAction(lngId);
            // A loaded task keeps the tries it holds, which it may have changed since Load.
            if (_scheduleAction != null)
                scheduleAction.Tries = _scheduleAction.Tries;
            scheduleAction.Content = Content;
            scheduleAction.ExecuteDate = ExecuteDate;
            // CreateDate is reset to now on every save, including updates.
            scheduleAction.CreateDate = DateTime.Now;
            // The concrete subclass's full type name and module name are stored, so the record
            // identifies which task class it belongs to.
            scheduleAction.ClassName = this.GetType().ToString();
            scheduleAction.AssemblyName = this.GetType().Assembly.ManifestModule.ToString();

            if (scheduleAction.Id > 0)
            {
                scheduleAction.Update();
            }
            else
            {
                scheduleAction.Insert();
            }
        }

        /// <summary>
        /// Loads a Schedule action into this Schedule Task entity
        /// </summary>
        public ScheduleActionTask Load(long lngScheduleActionId)
        {
            // The loaded record is kept for Save and for subclasses that change it in Execute.
            // Assigning Content runs the subclass setter, which parses the text.
            _scheduleAction = new ScheduleAction(lngScheduleActionId);
            ExecuteDate = _scheduleAction.ExecuteDate;
            Content = _scheduleAction.Content;
            return this;
        }
    }
}
