/*
 * Shows a dashboard for a chosen date range inside a permission-guarded section. The constructor
 * sets a default range, copies it into the dashboard and only then subscribes to range changes.
 * ReloadData copies the selector's current dates into the dashboard and asks the viewer to reload.
 * It runs when the range changes, and it is queued on the shared asynchronous manager each time
 * the control becomes visible.
 */
using System;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Sections;
using OverviewPlugin.Sections.Dashboards;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using TalnoZa.Extensions;
using TalnoZa.Asynchronous;
using TalnoZa.Patterns;

namespace OverviewPlugin.Sections
{
    [PermissionRequired("Perspectiva Geral\\Treinos\\Visualizar Seção")]
    public partial class FichesSectionControl : SectionControl
    {
        public FichesSectionControl()
        {
            InitializeComponent();

            panel1.ControlBorderEx(Border3DSide.Bottom, Border3DStyle.Etched);

            // Starts six months before the first day of the current month; in March the range
            // begins on the first of the previous September.
            dateRangeSelector.StartDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(-6);
            // One year after the start, less one millisecond: a September start ends at the last
            // instant of the following August.
            dateRangeSelector.EndDate = dateRangeSelector.StartDate.AddYears(1).AddMilliseconds(-1);

            ((FichesDashboard)dashboardViewer1.Dashboard).StartDate = dateRangeSelector.StartDate;
            ((FichesDashboard)dashboardViewer1.Dashboard).EndDate = dateRangeSelector.EndDate;
            // Subscribed last, so the date assignments above find no handler and cause no reload
            // during construction.
            dateRangeSelector.SelectedValueChanged += new EventHandler(dateRangeSelector_SelectedValueChanged);
        }
        
        void dateRangeSelector_SelectedValueChanged(object sender, EventArgs e)
        {
            ReloadData();
        }

        /// <summary>
        /// Dates are copied into the dashboard before the viewer reload, so the reload uses the
        /// selector's current range.
        /// </summary>
        void ReloadData()
        {
            ((FichesDashboard)dashboardViewer1.Dashboard).StartDate = dateRangeSelector.StartDate;
            ((FichesDashboard)dashboardViewer1.Dashboard).EndDate = dateRangeSelector.EndDate;

            dashboardViewer1.ReloadData();
        }

        /// <summary>
        /// Mono raises no VisibleChanged when FrmMain.ShowSection adds the section to its visible
        /// panel: the section is shown then, so it loads as on a show.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // Only forwards when the control is attached and visible, since OnVisibleChanged acts
            // only on a visible control.
            if (Parent != null && Visible)
                OnVisibleChanged(e);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (this.Visible)
            {
                // The reload is queued on the shared manager instead of running inline; the
                // lambda's 0 is only the value the manager's delegate must return.
                SingletonPattern<AsynchronousActionManager>.Instance.Add(() =>
                {
                    ReloadData();
                    return 0;
                });
            }
        }
    }
}
