using TalnoZa.KurupiText;
namespace ElleFen.Relationships
{

    public class FinalResultTableRow : NatureSubTableModel
    {
        public string Description { get; set; }
    }

    public class NatureSubTableModel
    {
        public string ContactNatureDescription { get; set; }
        public int FinalResultPositive { get; set; }
        public int FinalResultNegative { get; set; }
        public int FinalResultNone { get; set; }
        public int FinalResultTotal { get; set; }
        public int FinalResultOpened { get; set; }
    }

    public class FinalResultsReportDlg : Caldazo.Academy.Lib.Sections.Reports.DlgReportRazorBase
    {
        private System.ComponentModel.IContainer components = null;
        private ControlsLib.Date.DateRangeSelector dateRangeSelector1;
        private System.Windows.Forms.Label label2;
        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox ktbEmployee;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private TalnoZa.KurupiText.KurupiTextBox ktbFinalResult;
        private System.Windows.Forms.Label label4;
        private TalnoZa.KurupiText.KurupiTextBox ktbStatus;
        private System.Windows.Forms.CheckBox chkDetails;
        private System.Windows.Forms.CheckBox chkMotivation;
        private System.Windows.Forms.CheckBox chkEmployee;
        private System.Windows.Forms.CheckBox chkOrigin;
        private System.Windows.Forms.CheckBox chkTrial;

        public FinalResultsReportDlg()
        {
            // InitializeComponent has to run before LoadFilters, because LoadFilters writes into
            // the controls it creates and those fields are null until then.
            this.InitializeComponent();

            this.LoadFilters();
        }

        private void LoadFilters()
        {
            // The catch-all item gets value -1, which differs from the 0 fallback argument that
            // GetFilter passes to DataConvert.
            this.ktbEmployee.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todos", -1));
            this.ktbEmployee.SelectItemByText("Todos");

            //Resultado do Contato
            this.ktbFinalResult.FillWithEnum<Caldazo.Academy.Lib.EnumsUtil.EnumPersonContactFinalResult>();
            // The catch-all entry is added after FillWithEnum, so it sits after the enum items,
            // and it is then selected as the default.
            this.ktbFinalResult.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todos", -1));
            this.ktbFinalResult.SelectItemByText("Todos");

            //Status do Contato
            this.ktbStatus.FillWithEnum<Caldazo.Academy.Lib.EnumsUtil.EnumPersonContactStatus>();
            this.ktbStatus.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todos", -1));
            this.ktbStatus.SelectItemByText("Todos");
        }

        /// <summary>
        /// The keys are plain strings, so whatever reads this filter must spell them the same way.
        /// The selected values become Int64, Int32 and Int16 with 0 as the fallback argument, and
        /// the display texts of the date range and employee go alongside the ids.
        /// </summary>
        protected override object GetFilter()
        {
            return new Caldazo.Academy.Lib.Sections.Filters.GenericFilter()
            {
                Values = new System.Collections.Hashtable
                {
                    {"StartDate", this.dateRangeSelector1.StartDate },
                    {"EndDate",  this.dateRangeSelector1.EndDate},
                    {"EmployeeId", Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt64(this.ktbEmployee.SelectedValue, 0 ) },
                    {"RangeDateString", this.dateRangeSelector1.Text },
                    {"EmployeeName", this.ktbEmployee.Text },
                    {"FinalResult", Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt32(this.ktbFinalResult.SelectedValue, 0) },
                    {"Status", Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt16(this.ktbStatus.SelectedValue, 0) },
                    {"Details", this.chkDetails.Checked },
                    {"DetailsOrigin", this.chkOrigin.Checked },
                    {"DetailsEmployee", this.chkEmployee.Checked },
                    {"DetailsMotivation", this.chkMotivation.Checked },
                    {"DetailsTrial", this.chkTrial.Checked }
                }
            };
        }

        protected override string GetTemplate()
        {
            return ReportsContainer.FinalResultsReport;
        }

        protected override void Dispose(bool disposing)
        {
            // components starts as null and nothing here assigns it, so the check keeps Dispose
            // from dereferencing null.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// picIcon, pnlFilter, lblTitle and lblDescription are not declared here; they are only
        /// configured. Layout is suspended while the controls are added. All five checkboxes start
        /// checked, so by default every detail flag in GetFilter is true.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FinalResultsReportDlg));
            this.dateRangeSelector1 = new ControlsLib.Date.DateRangeSelector();
            this.label2 = new System.Windows.Forms.Label();
            this.ktbEmployee = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ktbFinalResult = new TalnoZa.KurupiText.KurupiTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ktbStatus = new TalnoZa.KurupiText.KurupiTextBox();
            this.chkDetails = new System.Windows.Forms.CheckBox();
            this.chkOrigin = new System.Windows.Forms.CheckBox();
            this.chkEmployee = new System.Windows.Forms.CheckBox();
            this.chkMotivation = new System.Windows.Forms.CheckBox();
            this.chkTrial = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.pnlFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // picIcon
            // 
            this.picIcon.Image = ((System.Drawing.Image)(resources.GetObject("picIcon.Image")));
            // 
            // lblDescription
            // 
            this.lblDescription.Size = new System.Drawing.Size(256, 13);
            this.lblDescription.Text = "Relação de contatos dos funcionários com os alunos";
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(130, 13);
            this.lblTitle.Text = "Relatório de Contatos";
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.chkTrial);
            this.pnlFilter.Controls.Add(this.chkMotivation);
            this.pnlFilter.Controls.Add(this.chkEmployee);
            this.pnlFilter.Controls.Add(this.chkOrigin);
            this.pnlFilter.Controls.Add(this.chkDetails);
            this.pnlFilter.Controls.Add(this.label4);
            this.pnlFilter.Controls.Add(this.ktbStatus);
            this.pnlFilter.Controls.Add(this.label3);
            this.pnlFilter.Controls.Add(this.label1);
            this.pnlFilter.Controls.Add(this.ktbFinalResult);
            this.pnlFilter.Controls.Add(this.ktbEmployee);
            this.pnlFilter.Controls.Add(this.label2);
            this.pnlFilter.Controls.Add(this.dateRangeSelector1);
            this.pnlFilter.Size = new System.Drawing.Size(942, 80);
            // 
            // dateRangeSelector1
            // 
            this.dateRangeSelector1.Location = new System.Drawing.Point(21, 19);
            this.dateRangeSelector1.Name = "dateRangeSelector1";
            this.dateRangeSelector1.Size = new System.Drawing.Size(200, 21);
            this.dateRangeSelector1.TabIndex = 97;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(240, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 13);
            this.label2.TabIndex = 99;
            this.label2.Text = "Funcionário";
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
            this.ktbEmployee.Location = new System.Drawing.Point(243, 19);
            this.ktbEmployee.MaxTextLength = 2147483647;
            this.ktbEmployee.Name = "ktbEmployee";
            this.ktbEmployee.PopupTimeout = 1000;
            this.ktbEmployee.QuerySQL = "SELECT P.NAME, e.ID FROM PERSON P INNER JOIN employee e ON (e.PERSON_ID = P.ID)";
            this.ktbEmployee.SelectedItem = null;
            this.ktbEmployee.ShowPopDown = true;
            this.ktbEmployee.ShowPopupOnEnter = false;
            this.ktbEmployee.Size = new System.Drawing.Size(180, 21);
            this.ktbEmployee.TabIndex = 100;
            this.ktbEmployee.UseItemsAsHeader = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(18, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(43, 13);
            this.label3.TabIndex = 103;
            this.label3.Text = "Período";
            // 
            // ktbFinalResult
            // 
            this.ktbFinalResult.Blocked = false;
            this.ktbFinalResult.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbFinalResult.DontProcessValidating = false;
            this.ktbFinalResult.DontValidate = false;
            this.ktbFinalResult.EnableAsyncSearch = false;
            this.ktbFinalResult.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbFinalResult.IsDigits = false;
            this.ktbFinalResult.IsDropDown = false;
            this.ktbFinalResult.IsFloat = false;
            this.ktbFinalResult.Location = new System.Drawing.Point(587, 19);
            this.ktbFinalResult.MaxTextLength = 2147483647;
            this.ktbFinalResult.Name = "ktbFinalResult";
            this.ktbFinalResult.PopupTimeout = 1000;
            this.ktbFinalResult.SelectedItem = null;
            this.ktbFinalResult.ShowPopDown = true;
            this.ktbFinalResult.ShowPopupOnEnter = true;
            this.ktbFinalResult.Size = new System.Drawing.Size(150, 21);
            this.ktbFinalResult.TabIndex = 101;
            this.ktbFinalResult.UseItemsAsHeader = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(584, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 13);
            this.label1.TabIndex = 102;
            this.label1.Text = "Resultado Final";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(428, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(38, 13);
            this.label4.TabIndex = 105;
            this.label4.Text = "Status";
            // 
            // ktbStatus
            // 
            this.ktbStatus.Blocked = false;
            this.ktbStatus.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbStatus.DontProcessValidating = false;
            this.ktbStatus.DontValidate = false;
            this.ktbStatus.EnableAsyncSearch = false;
            this.ktbStatus.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbStatus.IsDigits = false;
            this.ktbStatus.IsDropDown = false;
            this.ktbStatus.IsFloat = false;
            this.ktbStatus.Location = new System.Drawing.Point(431, 19);
            this.ktbStatus.MaxTextLength = 2147483647;
            this.ktbStatus.Name = "ktbStatus";
            this.ktbStatus.PopupTimeout = 1000;
            this.ktbStatus.SelectedItem = null;
            this.ktbStatus.ShowPopDown = true;
            this.ktbStatus.ShowPopupOnEnter = true;
            this.ktbStatus.Size = new System.Drawing.Size(150, 21);
            this.ktbStatus.TabIndex = 104;
            this.ktbStatus.UseItemsAsHeader = false;
            // 
            // chkDetails
            // 
            this.chkDetails.AutoSize = true;
            this.chkDetails.Checked = true;
            this.chkDetails.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDetails.Location = new System.Drawing.Point(758, 46);
            this.chkDetails.Name = "chkDetails";
            this.chkDetails.Size = new System.Drawing.Size(122, 17);
            this.chkDetails.TabIndex = 106;
            this.chkDetails.Text = "Detalhar por Cliente";
            this.chkDetails.UseVisualStyleBackColor = true;
            // 
            // chkOrigin
            // 
            this.chkOrigin.AutoSize = true;
            this.chkOrigin.Checked = true;
            this.chkOrigin.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOrigin.Location = new System.Drawing.Point(21, 46);
            this.chkOrigin.Name = "chkOrigin";
            this.chkOrigin.Size = new System.Drawing.Size(160, 17);
            this.chkOrigin.TabIndex = 107;
            this.chkOrigin.Text = "Especificar Fonte de Origem";
            this.chkOrigin.UseVisualStyleBackColor = true;
            // 
            // chkEmployee
            // 
            this.chkEmployee.AutoSize = true;
            this.chkEmployee.Checked = true;
            this.chkEmployee.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkEmployee.Location = new System.Drawing.Point(187, 46);
            this.chkEmployee.Name = "chkEmployee";
            this.chkEmployee.Size = new System.Drawing.Size(172, 17);
            this.chkEmployee.TabIndex = 108;
            this.chkEmployee.Text = "Especificar Fonte Responsável";
            this.chkEmployee.UseVisualStyleBackColor = true;
            // 
            // chkMotivation
            // 
            this.chkMotivation.AutoSize = true;
            this.chkMotivation.Checked = true;
            this.chkMotivation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMotivation.Location = new System.Drawing.Point(365, 46);
            this.chkMotivation.Name = "chkMotivation";
            this.chkMotivation.Size = new System.Drawing.Size(178, 17);
            this.chkMotivation.TabIndex = 109;
            this.chkMotivation.Text = "Especificar Motivo do Resultado";
            this.chkMotivation.UseVisualStyleBackColor = true;
            // 
            // chkTrial
            // 
            this.chkTrial.AutoSize = true;
            this.chkTrial.Checked = true;
            this.chkTrial.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTrial.Location = new System.Drawing.Point(549, 46);
            this.chkTrial.Name = "chkTrial";
            this.chkTrial.Size = new System.Drawing.Size(203, 17);
            this.chkTrial.TabIndex = 110;
            this.chkTrial.Text = "Especificar Visita e Aula Experimental";
            this.chkTrial.UseVisualStyleBackColor = true;
            // 
            // FinalResultsReportDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(942, 520);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FinalResultsReportDlg";
            this.Text = "Relatório de Contatos";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
