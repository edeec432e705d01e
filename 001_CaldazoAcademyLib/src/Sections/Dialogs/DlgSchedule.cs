using System;
using System.ComponentModel;
using System.Data;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.SubSections;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.Lib.Sections.Dialogs
{
    /// <summary>
    /// Agenda of the employee in EmployeeId: the time slots of the schedule rule the employee
    /// follows (EMPLOYEE.SCHEDULE_CONFIG_ID), which can be inserted and changed here. Without a
    /// rule the list stays empty and disabled.
    /// </summary>
    public class DlgSchedule : DlgSubTableContainer
    {
        private readonly ScheduleConfigItemSubTableControl _scheduleItems = new ScheduleConfigItemSubTableControl();

        public DlgSchedule()
        {
            SetMode(EnumMode.Edit);
            Text = "Agenda do professor";
            InnerControl = _scheduleItems;
            Load += OnLoad;
        }

        public long EmployeeId { get; set; }

        private void OnLoad(object sender, EventArgs e)
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime || EmployeeId <= 0)
                return;

            long scheduleConfigId = new Employee(EmployeeId).ScheduleConfigId;
            DataTable table = DataObjectRow.DataSource("SELECT * FROM SCHEDULE_CONFIG WHERE ID = ?", scheduleConfigId).Tables[0];
            _scheduleItems.Row = table.Rows.Count > 0 ? table.Rows[0] : null;
        }
    }
}
