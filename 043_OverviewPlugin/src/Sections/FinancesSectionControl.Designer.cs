namespace OverviewPlugin.Sections
{
    partial class FinancesSectionControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Designer de Componentes

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.comboBoxGroup = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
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
            this.panel1.Controls.Add(this.comboBoxGroup);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.dateRangeSelector);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(834, 51);
            this.panel1.TabIndex = 1;
            // 
            // comboBoxGroup
            // 
            this.comboBoxGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGroup.Items.AddRange(new object[] { "Mês", "Ano" });
            this.comboBoxGroup.Location = new System.Drawing.Point(230, 24);
            this.comboBoxGroup.Name = "comboBoxGroup";
            this.comboBoxGroup.Size = new System.Drawing.Size(121, 21);
            this.comboBoxGroup.TabIndex = 62;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(227, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 13);
            this.label2.TabIndex = 61;
            this.label2.Text = "Agrupar por:";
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
            this.dashboardViewer1.DashboardSource = typeof(OverviewPlugin.Sections.Dashboards.GeneralDashboard);
            this.dashboardViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dashboardViewer1.Location = new System.Drawing.Point(0, 51);
            this.dashboardViewer1.Name = "dashboardViewer1";
            this.dashboardViewer1.Size = new System.Drawing.Size(834, 949);
            this.dashboardViewer1.TabIndex = 0;
            // 
            // FinancesSectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Image = global::OverviewPlugin.Properties.Resources.Finances;
            this.Name = "FinancesSectionControl";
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
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxGroup;
    }
}
