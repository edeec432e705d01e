using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.FinancesPlugin.Sections.Reports.ReportUserControl.Controls;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.Singleton;

namespace Caldazo.Academy.FinancesPlugin.Sections.Reports
{
    /// <summary>
    /// The report pages of the module: every ReportPageUserControl marked with ReportPage, one tab
    /// each in ListPosition order, leaving out the pages whose permission the current profile
    /// lacks.
    /// </summary>
    public class FinancesReportUserControl : UserControl
    {
        private IContainer components = null;
        private TabControl tabPages;

        public FinancesReportUserControl()
        {
            InitializeComponent();

            // LoadPages scans the assembly and creates every page, so it is skipped while the
            // control is open in the designer.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                LoadPages();
            }
        }

        private void LoadPages()
        {
            // ReportPage must sit on the class itself (inherit false), while PermissionRequired
            // may come from a base class (inherit true). Pages the profile cannot load are never
            // created. ListPosition is read from an instance, so ordering comes after creation.
            // ToList makes each page be created once.
            var pageTypes = typeof(ReportPageUserControl).Assembly.GetTypes()
                .Where(t => typeof(ReportPageUserControl).IsAssignableFrom(t) && !t.IsAbstract)
                .Select(t => new
                {
                    Type = t,
                    Page = (ReportPageAttribute)t.GetCustomAttributes(typeof(ReportPageAttribute), false).FirstOrDefault(),
                    Permission = (PermissionRequiredAttribute)t.GetCustomAttributes(typeof(PermissionRequiredAttribute), true).FirstOrDefault()
                })
                .Where(x => x.Page != null)
                .Where(x => x.Permission == null || CurrentUser.Instance.CanLoadUseCase(x.Permission.Description))
                .Select(x => new { x.Page, Control = (ReportPageUserControl)Activator.CreateInstance(x.Type) })
                .OrderBy(x => x.Control.ListPosition)
                .ThenBy(x => x.Page.Title)
                .ToList();

            foreach (var page in pageTypes)
            {
                var tabPage = new TabPage(page.Page.Title);
                page.Control.Dock = DockStyle.Fill;
                tabPage.Controls.Add(page.Control);
                tabPages.TabPages.Add(tabPage);
            }
        }

        /// <summary>
        /// Titles of the pages shown, in order.
        /// </summary>
        public string[] PageTitles
        {
            // Reads the tabs, so it reflects only pages that passed the permission check, in
            // ListPosition then title order.
            get { return tabPages.TabPages.Cast<TabPage>().Select(p => p.Text).ToArray(); }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tabPages = new TabControl();
            this.SuspendLayout();
            // 
            // tabPages
            // 
            this.tabPages.Dock = DockStyle.Fill;
            this.tabPages.Location = new System.Drawing.Point(0, 0);
            this.tabPages.Name = "tabPages";
            this.tabPages.SelectedIndex = 0;
            this.tabPages.Size = new System.Drawing.Size(647, 717);
            this.tabPages.TabIndex = 0;
            // 
            // FinancesReportUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tabPages);
            this.Name = "FinancesReportUserControl";
            this.Size = new System.Drawing.Size(647, 717);
            this.ResumeLayout(false);
        }
    }
}
