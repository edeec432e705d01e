namespace OverviewPlugin.Sections
{
    partial class SalesSectionControl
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
            this.ktbEmployee = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ktbSchemeFidelity = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ktbEmployeeFilterType = new TalnoZa.KurupiText.KurupiTextBox();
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
            this.panel1.Controls.Add(this.ktbEmployee);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.ktbSchemeFidelity);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.ktbEmployeeFilterType);
            this.panel1.Controls.Add(this.dateRangeSelector);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(834, 51);
            this.panel1.TabIndex = 1;
            this.panel1.Visible = false;
            // 
            // ktbEmployee
            // 
            this.ktbEmployee.Blocked = false;
            this.ktbEmployee.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbEmployee.DataFieldOrderBy = "P.NAME";
            this.ktbEmployee.DataFieldText = "P.NAME";
            this.ktbEmployee.DataFieldValue = "e.ID";
            this.ktbEmployee.DontProcessValidating = false;
            this.ktbEmployee.DontValidate = false;
            this.ktbEmployee.EnableAsyncSearch = false;
            this.ktbEmployee.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbEmployee.IsDigits = false;
            this.ktbEmployee.IsDropDown = false;
            this.ktbEmployee.IsFloat = false;
            this.ktbEmployee.Limit = 10;
            this.ktbEmployee.Location = new System.Drawing.Point(539, 24);
            this.ktbEmployee.MaxTextLength = 2147483647;
            this.ktbEmployee.Name = "ktbEmployee";
            this.ktbEmployee.PopupTimeout = 1000;
            this.ktbEmployee.QuerySQL = "SELECT P.NAME, e.ID FROM PERSON P INNER JOIN employee e ON (e.PERSON_ID = P.ID)";
            this.ktbEmployee.SelectedItem = null;
            this.ktbEmployee.ShowPopDown = true;
            this.ktbEmployee.ShowPopupOnEnter = false;
            this.ktbEmployee.Size = new System.Drawing.Size(161, 20);
            this.ktbEmployee.TabIndex = 117;
            this.ktbEmployee.UseItemsAsHeader = true;
            this.ktbEmployee.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(536, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(62, 13);
            this.label3.TabIndex = 116;
            this.label3.Text = "Funcionário";
            this.label3.Visible = false;
            // 
            // ktbSchemeFidelity
            // 
            this.ktbSchemeFidelity.Blocked = true;
            this.ktbSchemeFidelity.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbSchemeFidelity.DataFieldOrderBy = "";
            this.ktbSchemeFidelity.DataFieldText = "description";
            this.ktbSchemeFidelity.DataFieldValue = "fidelity_time";
            this.ktbSchemeFidelity.DontProcessValidating = false;
            this.ktbSchemeFidelity.DontValidate = false;
            this.ktbSchemeFidelity.EnableAsyncSearch = false;
            this.ktbSchemeFidelity.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbSchemeFidelity.IsDigits = false;
            this.ktbSchemeFidelity.IsDropDown = true;
            this.ktbSchemeFidelity.IsFloat = false;
            this.ktbSchemeFidelity.Limit = 10;
            this.ktbSchemeFidelity.Location = new System.Drawing.Point(388, 24);
            this.ktbSchemeFidelity.MaxTextLength = 2147483647;
            this.ktbSchemeFidelity.Name = "ktbSchemeFidelity";
            this.ktbSchemeFidelity.PopupTimeout = 1000;
            this.ktbSchemeFidelity.QuerySQL = "Select * from scheme_fidelity";
            this.ktbSchemeFidelity.SelectedItem = null;
            this.ktbSchemeFidelity.ShowPopDown = true;
            this.ktbSchemeFidelity.ShowPopupOnEnter = false;
            this.ktbSchemeFidelity.Size = new System.Drawing.Size(145, 20);
            this.ktbSchemeFidelity.TabIndex = 115;
            this.ktbSchemeFidelity.UseItemsAsHeader = true;
            this.ktbSchemeFidelity.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(385, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(37, 13);
            this.label4.TabIndex = 114;
            this.label4.Text = "Plano:";
            this.label4.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(227, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(107, 13);
            this.label2.TabIndex = 101;
            this.label2.Text = "Tipo de Funcionário: ";
            // 
            // ktbEmployeeFilterType
            // 
            this.ktbEmployeeFilterType.Blocked = false;
            this.ktbEmployeeFilterType.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbEmployeeFilterType.DontProcessValidating = false;
            this.ktbEmployeeFilterType.DontValidate = false;
            this.ktbEmployeeFilterType.EnableAsyncSearch = false;
            this.ktbEmployeeFilterType.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbEmployeeFilterType.IsDigits = false;
            this.ktbEmployeeFilterType.IsDropDown = false;
            this.ktbEmployeeFilterType.IsFloat = false;
            this.ktbEmployeeFilterType.Location = new System.Drawing.Point(230, 24);
            this.ktbEmployeeFilterType.MaxTextLength = 2147483647;
            this.ktbEmployeeFilterType.Name = "ktbEmployeeFilterType";
            this.ktbEmployeeFilterType.PopupTimeout = 1000;
            this.ktbEmployeeFilterType.SelectedItem = null;
            this.ktbEmployeeFilterType.ShowPopDown = true;
            this.ktbEmployeeFilterType.ShowPopupOnEnter = true;
            this.ktbEmployeeFilterType.Size = new System.Drawing.Size(152, 20);
            this.ktbEmployeeFilterType.TabIndex = 100;
            this.ktbEmployeeFilterType.UseItemsAsHeader = false;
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
            this.dashboardViewer1.DashboardSource = typeof(OverviewPlugin.Sections.Dashboards.SalesDashboard);
            this.dashboardViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dashboardViewer1.Location = new System.Drawing.Point(0, 51);
            this.dashboardViewer1.Name = "dashboardViewer1";
            this.dashboardViewer1.PrintingOptions.DocumentContentOptions.FilterState = DevExpress.DashboardWin.DashboardPrintingFilterState.None;
            this.dashboardViewer1.PrintingOptions.FontInfo.GdiCharSet = ((byte)(0));
            this.dashboardViewer1.PrintingOptions.FontInfo.Name = null;
            this.dashboardViewer1.Size = new System.Drawing.Size(834, 949);
            this.dashboardViewer1.TabIndex = 0;
            // 
            // SalesSectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Image = global::OverviewPlugin.Properties.Resources.sales_32;
            this.Name = "SalesSectionControl";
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
        private TalnoZa.KurupiText.KurupiTextBox ktbEmployeeFilterType;
        private System.Windows.Forms.Label label2;
        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox ktbSchemeFidelity;
        private System.Windows.Forms.Label label4;
        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox ktbEmployee;
        private System.Windows.Forms.Label label3;

    }
}
