using System;
using System.Windows.Forms;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.Sections;
using OverviewPlugin.Sections.Dashboards;
using TalnoZa.Asynchronous;
using TalnoZa.Extensions;
using TalnoZa.Patterns;

namespace OverviewPlugin.Sections
{
    /// <summary>
    /// Faturamento: o painel geral (receitas, formas de pagamento, atividades, ticket médio) do
    /// período escolhido, agrupado por mês ou por ano.
    /// </summary>
    [PermissionRequired("Perspectiva Geral\\Faturamento\\Visualizar Seção")]
    public partial class FinancesSectionControl : SectionControl
    {
        public FinancesSectionControl() : this("Faturamento")
        {
        }

        /// <summary>
        /// The same dashboard under another title (PupilsSectionControl).
        /// </summary>
        protected FinancesSectionControl(string title)
        {
            InitializeComponent();

            panel1.ControlBorderEx(Border3DSide.Bottom, Border3DStyle.Etched);

            comboBoxGroup.SelectedIndex = DashboardGroupDateBy.Month;
            // Os doze meses a partir de seis meses atrás, como nas outras seções.
            dateRangeSelector.StartDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(-6);
            dateRangeSelector.EndDate = dateRangeSelector.StartDate.AddYears(1).AddMilliseconds(-1);

            ((GeneralDashboard)dashboardViewer1.Dashboard).Title.Text = title;
            dateRangeSelector.SelectedValueChanged += new EventHandler(dateRangeSelector_SelectedValueChanged);
            comboBoxGroup.SelectedIndexChanged += new EventHandler(comboBoxGroup_SelectedIndexChanged);
        }

        void dateRangeSelector_SelectedValueChanged(object sender, EventArgs e)
        {
            ReloadData();
        }

        void comboBoxGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReloadData();
        }

        void ReloadData()
        {
            var dashboard = (GeneralDashboard)dashboardViewer1.Dashboard;
            dashboard.StartDate = dateRangeSelector.StartDate;
            dashboard.EndDate = dateRangeSelector.EndDate;
            dashboard.GroupBy = comboBoxGroup.SelectedIndex;

            dashboardViewer1.ReloadData();
        }

        /// <summary>
        /// Mono raises no VisibleChanged when FrmMain.ShowSection adds the section to its visible
        /// panel: the section is shown then, so it loads as on a show.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (Parent != null && Visible)
                OnVisibleChanged(e);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (this.Visible)
            {
                SingletonPattern<AsynchronousActionManager>.Instance.Add(() =>
                {
                    ReloadData();
                    return 0;
                });
            }
        }
    }
}
