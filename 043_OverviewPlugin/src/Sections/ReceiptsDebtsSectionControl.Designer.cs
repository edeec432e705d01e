namespace OverviewPlugin.Sections
{
    partial class ReceiptsDebtsSectionControl
    {
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Designer de Componentes

        /// <summary> 
        /// Método necessário para suporte ao designer - não modificar 
        /// o conteúdo deste método com o editor de códigos.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dateRangeSelector = new ControlsLib.Date.DateRangeSelector();
            this.label1 = new System.Windows.Forms.Label();
            this.dashboardViewer1 = new DevExpress.DashboardWin.DashboardViewer(this.components);
            this.pnlUserArea.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dashboardViewer1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.AutoScroll = true;
            this.pnlUserArea.AutoScrollMinSize = new System.Drawing.Size(0, 1000);
            this.pnlUserArea.Controls.Add(this.dashboardViewer1);
            this.pnlUserArea.Controls.Add(this.panel1);
            this.pnlUserArea.Size = new System.Drawing.Size(851, 675);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.dateRangeSelector);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(834, 51);
            this.panel1.TabIndex = 1;
            // 
            // dateRangeSelector
            // 
            this.dateRangeSelector.Location = new System.Drawing.Point(13, 24);
            this.dateRangeSelector.Name = "dateRangeSelector";
            this.dateRangeSelector.Size = new System.Drawing.Size(211, 21);
            this.dateRangeSelector.TabIndex = 60;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 13);
            this.label1.TabIndex = 59;
            this.label1.Text = "Período:";
            // 
            // dashboardViewer1
            // 
            this.dashboardViewer1.DashboardSource = typeof(OverviewPlugin.Sections.Dashboards.ReceiptsDebtsDashboard);
            this.dashboardViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dashboardViewer1.Location = new System.Drawing.Point(0, 51);
            this.dashboardViewer1.Name = "dashboardViewer1";
            this.dashboardViewer1.PrintingOptions.DocumentContentOptions.FilterState = DevExpress.DashboardWin.DashboardPrintingFilterState.None;
            this.dashboardViewer1.PrintingOptions.FontInfo.GdiCharSet = ((byte)(0));
            this.dashboardViewer1.PrintingOptions.FontInfo.Name = null;
            this.dashboardViewer1.Size = new System.Drawing.Size(834, 949);
            this.dashboardViewer1.TabIndex = 0;
            // 
            // ReceiptsDebtsSectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Image = global::OverviewPlugin.Properties.Resources.cash_register_32;
            this.Name = "ReceiptsDebtsSectionControl";
            this.Size = new System.Drawing.Size(851, 675);
            this.pnlUserArea.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dashboardViewer1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.DashboardWin.DashboardViewer dashboardViewer1;
        private System.Windows.Forms.Panel panel1;
        private ControlsLib.Date.DateRangeSelector dateRangeSelector;
        private System.Windows.Forms.Label label1;


    }
}
