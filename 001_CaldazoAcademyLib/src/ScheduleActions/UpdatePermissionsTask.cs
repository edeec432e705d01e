/*
 * Runs the permission update only when the running application's product version equals the
 * version held in the task. Otherwise the task reschedules itself ten minutes ahead, up to a fixed
 * number of internal tries. The version and the try count travel together as "version;tries" in
 * Content.
 */
using System;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.DataObjects;
using Bridevan.Biblioteca.DatabaseLib.Util;
using ControlsLib;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using System.Windows.Forms;

using System.Security.Cryptography;

namespace Caldazo.Academy.Lib.ScheduleActions
{
    public class UpdatePermissionsTask : ScheduleActionTask
    {
        public override DateTime ExecuteDate { get; set; }
        public String ProductVersion { get; set; }
        public int InternalTries { get; set; }

        public override String Content
        {
            get { return String.Format("{0};{1}", ProductVersion, InternalTries); }
            set {
                // For example, "2.1.0;3" gives ProductVersion "2.1.0" and InternalTries 3. Text
                // without ';' sets the version, then fails on index 1. The exception is swallowed,
                // so InternalTries keeps its previous value.
                try
                {
                    ProductVersion = value.Split(';')[0];
                    InternalTries = DataConvert.ToInt32(value.Split(';')[1], 0);
                }
                catch (Exception ee)
                {
                }
            }
        }
        /// <summary>
        /// Caso ProductVersion seja igual a versão atual do produto
        /// chama a função UpdateAllUseCases()  da classe PermissionManager.
        /// </summary>
        public override bool Execute()
        {
            if (Application.ProductVersion == ProductVersion)
            {
                SingletonPattern<PermissionManager>.Instance.UpdateAllUseCases();
                return true;
            }
            else
            {
                // The post-increment compares before adding. Counts 0 through 99 reschedule,
                // giving at most 100 reschedules, and the new count is saved through Content.
                if (InternalTries++ < 100)
                {
                    // This needs a prior Load, because _scheduleAction is dereferenced here. Save
                    // copies this lowered Tries into the record it writes.
                    _scheduleAction.Tries--;
                    ExecuteDate = DateTime.Now.AddMinutes(10);
                    Save();
                }
                // False is returned both when the task was rescheduled and when the try limit
                // stopped it.
                return false;
            }
        }
    }
}
