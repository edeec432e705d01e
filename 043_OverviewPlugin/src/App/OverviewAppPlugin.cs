/*
 * Registers itself with a shared bridge singleton when constructed, gives the host a name, icon,
 * access check, ordering, a help menu and five section controls built on first read, and owns one
 * cached dashboard viewer. LoadDashboard builds a GeneralDashboard through the asynchronous action
 * manager. It then assigns that dashboard to the viewer with Aborted set and applies a
 * month-grouped window of twelve months either side of today. Last, it queues a second action that
 * clears Aborted and reloads data. AbortDashboards and ClearDashboardPointers work on the same
 * cached viewer, and once the pointer is cleared the next GetDashboards call builds a fresh one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caldazo.Academy.AppContainerShareLib;
using Caldazo.Academy.AppContainerShareLib.Plugin;
using Caldazo.Academy.AppContainerShareLib.Security;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Asynchronous;
using TalnoZa.Patterns;
using TalnoZa.Sections;
using OverviewPlugin.Sections;
using OverviewPlugin.Sections.Dashboards;

namespace OverviewPlugin.App
{
    [AppPluginAttribute]
    public class OverviewAppPlugin : IAppPlugin, IDisposable, IOverviewPlugin
    {
        /// <summary>
        /// Set by the host; only stored and handed back through SectionManager.
        /// </summary>
        private ISectionManager _sectionManager;
        /// <summary>
        /// Shared by GetDashboards, AbortDashboards and ClearDashboardPointers; null means the next
        /// GetDashboards call creates a new viewer.
        /// </summary>
        private DevExpress.DashboardWin.DashboardViewer _generalDashboardViewer;
        private readonly List<SectionControl> _sectionList = new List<SectionControl>();

        public OverviewAppPlugin()
        {
             // Registers this instance as the bridge's manager first, so code that reaches the
             // plugin through the bridge singleton finds it.
             SingletonPattern<OverviewPluginBridge>.Instance.Manager = this;
            // The field is still null at this point, so this builds and caches the viewer during
            // construction; the cast only narrows the Control that GetDashboards returns.
            _generalDashboardViewer = GetDashboards() as DevExpress.DashboardWin.DashboardViewer;

        }

        #region Implementation of IAppPlugin

        public void Main(IUserAppCredentials credentials)
        {
        }

        public IAppStatus ProcessStatus(IUserAppCredentials credentials)
        {
            return null;
        }

        public void LoadMainArgs(string[] args)
        {
        }

        public string Name
        {
            get { return "Perspectiva Geral"; }
        }
     
        public System.Drawing.Image Icon
        {
            get { return OverviewPlugin.Properties.Resources.overview_48; }
        }

        [PermissionRequired("Perspectiva Geral")]
        public bool CanAccessModule()
        {
            // Access is granted only when the permission manager reports the parent entry for this
            // method as checked; the lambda names this method for the manager.
            if (SingletonPattern<PermissionManager>.Instance.IsParentChecked(() => CanAccessModule())) return true;
            return false;
        }

        public List<SectionControl> SectionList
        {
            get
            {
                // Builds the list on first read, and again after DisposeSections has emptied it.
                if (_sectionList.Count == 0) LoadSections();
                return _sectionList;
            }
        }

        /// <summary>
        /// Appends without clearing, so a direct call while the list holds entries adds a second
        /// set of five controls.
        /// </summary>
        public void LoadSections()
        {

            _sectionList.Add(new FinancesSectionControl { Name = "Faturamento"});
            _sectionList.Add(new PupilsSectionControl { Name = "Alunos" });
            _sectionList.Add(new ReceiptsDebtsSectionControl { Name = "Fluxo de Caixa" });
            _sectionList.Add(new SalesSectionControl { Name = "Vendas" });
            _sectionList.Add(new FichesSectionControl { Name = "Treinos" });
        }

        public void LoadMenu(System.Windows.Forms.MenuStrip menuStrip)
        {
            LoadMenuHelp(menuStrip);
        }



        /// <summary>
        /// Adds an Ajuda top-level menu holding Registrar, a separator, and an Ajuda item bound to
        /// F1 that opens the about dialog.
        /// </summary>
        private void LoadMenuHelp(System.Windows.Forms.MenuStrip menuStrip)
        {
            var ajudaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem("Ajuda");
            menuStrip.Items.Add(ajudaToolStripMenuItem);

            var ajudaRegistrarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ajudaRegistrarToolStripMenuItem.Click += OnRegisterClicked;
            ajudaRegistrarToolStripMenuItem.Text = "Registrar";
            ajudaToolStripMenuItem.DropDownItems.Add(ajudaRegistrarToolStripMenuItem);

            ajudaToolStripMenuItem.DropDownItems.Add(new System.Windows.Forms.ToolStripSeparator());

            var ajudaAjudaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ajudaAjudaToolStripMenuItem.Click += OnHelpClicked;
            ajudaAjudaToolStripMenuItem.Text = "Ajuda";

            ajudaAjudaToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;

            ajudaToolStripMenuItem.DropDownItems.Add(ajudaAjudaToolStripMenuItem);
        }

        private void OnHelpClicked(object sender, EventArgs e)
        {
            // The using block disposes the modal dialog once it closes.
            using (var dialog = new DlgAbout())
            {
                dialog.ShowDialog();
            }
        }

        private void OnRegisterClicked(object sender, EventArgs e)
        {

        }

        public ISectionManager SectionManager
        {
            get { return this._sectionManager; }
            set { this._sectionManager = value; }
        }

        #endregion

        public void Dispose()
        {

        }

        public int Order
        {
            get
            {
                // A current user whose profile ids include 1 gets -1; every other user gets 20.
                if (CurrentUser.Instance.AccessProfileId.Any(item => item == 1)) return -1;
                return 20;
            }
        }

 

        public void StartBackgroundProcesses()
        {
 
        }

        public void UpdateStatusBar(System.Windows.Forms.StatusStrip statusStrip, System.Windows.Forms.NotifyIcon notifyIcon)
        {

        }


        public void DisposeSections()
        {
            // Copies and clears the field before disposing, so a later SectionList read finds it
            // empty and builds new controls instead of returning disposed ones.
            var disposeLists = new List<SectionControl>(this._sectionList);
            this._sectionList.Clear();
            disposeLists.ForEach(item=> item.Dispose());
        }

        public int DefaultSplitterDistance
        {
            get { return 45; }
        }

        public System.Windows.Forms.Control GetDashboards()
        {
            // Creates and configures the viewer only when none is cached; repeated calls return
            // the same instance.
            if (_generalDashboardViewer == null)
            {
                _generalDashboardViewer = new DevExpress.DashboardWin.DashboardViewer();
                _generalDashboardViewer.Dock = System.Windows.Forms.DockStyle.Fill;
                _generalDashboardViewer.Location = new System.Drawing.Point(0, 51);
                _generalDashboardViewer.Name = "_generalDashboardViewer";
                _generalDashboardViewer.PrintingOptions.DocumentContentOptions.FilterState
                    = DevExpress.DashboardWin.DashboardPrintingFilterState.Default;
                _generalDashboardViewer.PrintingOptions.FontInfo.GdiCharSet = ((byte)(0));
                _generalDashboardViewer.PrintingOptions.FontInfo.Name = null;
                _generalDashboardViewer.Size = new System.Drawing.Size(851, 624);
                _generalDashboardViewer.TabIndex = 0;
            }

            return _generalDashboardViewer;
        }

        public void LoadDashboard(System.Windows.Forms.Control control)
        {
            var dashboardViewer = control as DevExpress.DashboardWin.DashboardViewer;

            // A control that is not a DashboardViewer is ignored and nothing is queued.
            if (dashboardViewer != null)
                SingletonPattern<AsynchronousActionManager>.Instance.Add(() =>
                {
                    // Any exception from the dashboard constructor is swallowed and null is
                    // returned, which the second delegate treats as nothing to show.
                    try
                    {
                        return new GeneralDashboard();
                    }
                    catch (Exception)
                    {
                    }
                    return null;
                }, delegate(object obj)
                {
                    var dashboard = obj as GeneralDashboard;
                    if (dashboard == null) return;
                    // Aborted stays true while the dashboard is assigned and its period set; only
                    // the queued follow-up action sets it false and calls ReloadData.
                    dashboard.Aborted = true;
                    dashboardViewer.Dashboard = dashboard;
                    // This reads the dashboard back from the viewer passed in; if it holds no
                    // GeneralDashboard the setup stops here.
                    var d = dashboardViewer.Dashboard as GeneralDashboard;
                    if (d == null) return;
                    d.GroupBy = DashboardGroupDateBy.Month;
                    // Rebuilding from year, month and day drops the time of day, so the start is
                    // midnight twelve months back; AddMonths clamps the day, so a 31st maps to the
                    // last day of a shorter month.
                    var startDate = DateTime.Now.AddMonths(-12);
                    startDate = new System.DateTime(startDate.Year, startDate.Month, startDate.Day);
                    d.StartDate = startDate;

                    var endDate = DateTime.Now.AddMonths(12);
                    endDate = new System.DateTime(endDate.Year, endDate.Month, endDate.Day);
                    d.EndDate = endDate;
                    // The title shows both bounds as dd/MM/yyyy, matching the truncated dates just
                    // assigned.
                    d.Title.Text = string.Format("Painel de Dados entre {0} e {1} ", startDate.ToString("dd/MM/yyyy"), endDate.ToString("dd/MM/yyyy"));
                     
                    // Queued as a separate action so the reload comes after this setup; no
                    // completion delegate is passed.
                    SingletonPattern<AsynchronousActionManager>.Instance.Add(() =>
                    {
                        dashboard.Aborted = false;
                        dashboardViewer.ReloadData();
                        return 0;
                    }, null);
                });
        }


        public void ClearDashboardPointers()
        {
            // Any exception from Hide, including one from a null field, is swallowed so the
            // pointer is still cleared; the viewer is dropped here, not disposed.
            try
            {
                _generalDashboardViewer.Hide();
            }
            catch (Exception)
            {
            }
            _generalDashboardViewer = null;
        }


        public void AbortDashboards()
        {
            // Flags only the dashboard held by the cached viewer; with no viewer, or a dashboard
            // that is not a GeneralDashboard, nothing changes.
            if (_generalDashboardViewer != null)
            {
                var dashboard = _generalDashboardViewer.Dashboard as GeneralDashboard;
                if (dashboard != null) dashboard.Aborted = true;
            }             
        }
    }
}
