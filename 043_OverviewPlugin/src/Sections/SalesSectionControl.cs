/*
 * Shows a sales dashboard filtered by a date range, an employee filter type, a fidelity plan and
 * an employee. The constructor fills and preselects each filter, sets the default range, copies
 * all five values into the dashboard, and only then subscribes to date changes. ReloadData reads
 * every input again, so a change to any one filter reloads with the current state of the others.
 * Date and filter changes reload at once. Showing the control queues a reload on the shared
 * asynchronous manager, and OnParentChanged also starts that reload when the control gets a parent
 * while visible.
 */
using System;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Sections;
using OverviewPlugin.Sections.Dashboards;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using TalnoZa.KurupiText;
using Caldazo.Academy.Lib.EnumsUtil;
using TalnoZa.Extensions;
using Bridevan.Biblioteca.DatabaseLib.Util;
using TalnoZa.Asynchronous;
using TalnoZa.Patterns;

namespace OverviewPlugin.Sections
{
    [PermissionRequired("Perspectiva Geral\\Vendas\\Visualizar Seção")]
    public partial class SalesSectionControl : SectionControl
    {
        public SalesSectionControl()
        {
            InitializeComponent();

            panel1.ControlBorderEx(Border3DSide.Bottom, Border3DStyle.Etched);

            // Selecting the None entry gives SelectedValue a value before the enum cast in the
            // dashboard setup below, where a null would throw.
            ktbEmployeeFilterType.FillWithEnum<EnumEmployeeFilterType>();
            ktbEmployeeFilterType.SelectItemByText(EnumEmployeeFilterType.None.GetDescription());
            ktbEmployeeFilterType.SelectionChanged += new EventHandler(ktbEmployeeFilterType_SelectionChanged);

            var dataSource = new KurupiTextItem("Todos", -1);

            ktbSchemeFidelity.Items.Add(dataSource);
            // Until a plan is picked, SelectedValue is -1, which reaches FidelityPeriod through
            // the ToInt16 conversion below.
            ktbSchemeFidelity.SelectItemByText("Todos");
            ktbSchemeFidelity.SelectionChanged += new EventHandler(ktbSchemeFidelity_SelectionChanged);

            // The same item instance goes into a second box, so both start with -1 selected.
            ktbEmployee.Items.Add(dataSource);
            ktbEmployee.SelectItemByText("Todos");
            ktbEmployee.SelectionChanged += new EventHandler(ktbEmployee_SelectionChanged);

            // Same default as the other sections: from six months before the current month's first
            // day to one year later, less one millisecond.
            dateRangeSelector.StartDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(-6);
            dateRangeSelector.EndDate = dateRangeSelector.StartDate.AddYears(1).AddMilliseconds(-1);

            ((SalesDashboard)dashboardViewer1.Dashboard).StartDate = dateRangeSelector.StartDate;
            ((SalesDashboard)dashboardViewer1.Dashboard).EndDate = dateRangeSelector.EndDate;
            ((SalesDashboard)dashboardViewer1.Dashboard).EmployeeFilterType = (EnumEmployeeFilterType)ktbEmployeeFilterType.SelectedValue;
            ((SalesDashboard)dashboardViewer1.Dashboard).FidelityPeriod = DataConvert.ToInt16(ktbSchemeFidelity.SelectedValue, 0);
            ((SalesDashboard)dashboardViewer1.Dashboard).EmployeeId = DataConvert.ToInt64(ktbEmployee.SelectedValue, 0);
            // Subscribed after all initial values are set, so the date assignments above cannot
            // trigger a reload during construction.
            dateRangeSelector.SelectedValueChanged += new EventHandler(dateRangeSelector_SelectedValueChanged);
        }

        void dateRangeSelector_SelectedValueChanged(object sender, EventArgs e)
        {
            ReloadData();
        }

        /// <summary>
        /// The enum cast unboxes SelectedValue, so that value must hold an EnumEmployeeFilterType
        /// (or its underlying type) whenever this runs.
        /// </summary>
        void ReloadData()
        {
            ((SalesDashboard)dashboardViewer1.Dashboard).StartDate = dateRangeSelector.StartDate;
            ((SalesDashboard)dashboardViewer1.Dashboard).EndDate = dateRangeSelector.EndDate;
            ((SalesDashboard)dashboardViewer1.Dashboard).EmployeeFilterType = (EnumEmployeeFilterType)ktbEmployeeFilterType.SelectedValue;
            ((SalesDashboard)dashboardViewer1.Dashboard).FidelityPeriod = DataConvert.ToInt16(ktbSchemeFidelity.SelectedValue, 0);
            ((SalesDashboard)dashboardViewer1.Dashboard).EmployeeId = DataConvert.ToInt64(ktbEmployee.SelectedValue, 0);
            dashboardViewer1.ReloadData();
        }

        void comboBoxGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReloadData();
        }

        /// <summary>
        /// Mono raises no VisibleChanged when FrmMain.ShowSection adds the section to its visible
        /// panel: the section is shown then, so it loads as on a show.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // The Visible check keeps a reload from being queued for a section that is attached
            // but hidden.
            if (Parent != null && Visible)
                OnVisibleChanged(e);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (this.Visible)
            {
                // The reload is queued instead of running inline; the lambda's return value of 0
                // only satisfies the manager's delegate signature.
                SingletonPattern<AsynchronousActionManager>.Instance.Add(() =>
                {
                    ReloadData();
                    return 0;
                });
            }
        }

        /// <summary>
        /// A plan change reloads immediately with the other current filter values.
        /// </summary>
        void ktbSchemeFidelity_SelectionChanged(object sender, EventArgs e)
        {
            ReloadData();
        }

        /// <summary>
        /// A filter-type change reloads immediately with the other current filter values.
        /// </summary>
        void ktbEmployeeFilterType_SelectionChanged(object sender, EventArgs e)
        {
            ReloadData();
        }

        /// <summary>
        /// An employee change reloads immediately with the other current filter values.
        /// </summary>
        void ktbEmployee_SelectionChanged(object sender, EventArgs e)
        {
            ReloadData();
        }
    }
}
