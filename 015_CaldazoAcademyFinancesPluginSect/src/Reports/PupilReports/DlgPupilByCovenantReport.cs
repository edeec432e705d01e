using System;
using System.Collections;
using System.Windows.Forms;
using Caldazo.Academy.FinancesPlugin.Properties;
using Caldazo.Academy.FinancesPlugin.Sections.Reports.Razor;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Reports;
using Caldazo.Academy.Lib.Util;
using TalnoZa.ComboBox;
using TalnoZa.KurupiText;
using TalnoZa.KurupiText.Data.TextBox;
using Bridevan.Biblioteca.DatabaseLib.Util;
using WebChartsLib.Html;

namespace Caldazo.Academy.FinancesPlugin.Sections.Reports.PupilReports
{
    public class DlgPupilByCovenantReport : DlgReportRazorBase
    {
        private DateTime _dateTime;
        private long _activityId;
        private long _teacherId;
        private long _roomId;
        private long _levelId;
        private long _pupilClassId;
        private System.ComponentModel.IContainer components;
        private Label label1;
        private ComboBox cmbStatus;
        private Label label4;
        private ComboBox cmbDays;
        private Label lbDays;
        /// <summary>
        /// Query-backed text box whose items come from QuerySQL in InitializeComponent, showing
        /// NAME and using ID as the value.
        /// </summary>
        private QueryKurupiTextBox ktbAccord;
        
        public DlgPupilByCovenantReport()
        {
            InitializeComponent();
            LoadFilters();
            LoadFilters2();
        }

        private void LoadFilters2()
        {
            // Each item id is a day threshold: -1 means no lateness filter, 0 keeps only pupils
            // paid up to date, and n keeps pupils up to n days late. Index 0 is selected, so the
            // default is -1.
            cmbDays.Items.Add(new ComboBoxItem("Todos", -1));
            cmbDays.Items.Add(new ComboBoxItem("Somente com pagamento em dia", 0));
            cmbDays.Items.Add(new ComboBoxItem("Com pagamento atrasado em até 1 dia", 1));
            cmbDays.Items.Add(new ComboBoxItem("Com pagamento atrasado em até 5 dias", 5));
            cmbDays.Items.Add(new ComboBoxItem("Com pagamento atrasado em até 10 dias", 10));
            cmbDays.Items.Add(new ComboBoxItem("Com pagamento atrasado em até 15 dias", 15));
            cmbDays.Items.Add(new ComboBoxItem("Com pagamento atrasado em até 20 dias", 20));
            cmbDays.Items.Add(new ComboBoxItem("Com pagamento atrasado em até 25 dias", 25));
            cmbDays.Items.Add(new ComboBoxItem("Com pagamento atrasado em até 30 dias", 30));
            cmbDays.Items.Add(new ComboBoxItem("Com pagamento atrasado em até 60 dias", 60));
            cmbDays.Items.Add(new ComboBoxItem("Com pagamento atrasado em até 90 dias", 90));
            cmbDays.SelectedIndex = 0;
        }

        private void LoadFilters()
        {
            Accord.SelectAll();
            ktbAccord.Items.Add(new KurupiTextItem("Todos", -1));
            ktbAccord.SelectItemByText("Todos");
            // Id -1 stands for "all statuses" and sits at index 0, ahead of the statuses from
            // Constants.
            var comboBoxItem = new ComboBoxItem {Id = -1, Text = "Todos"};
            cmbStatus.Items.Add(comboBoxItem);

            foreach (var pupilStatu in Constants.GetPupilStatus())
            {
                comboBoxItem = new ComboBoxItem { Id = pupilStatu.Value, Text = pupilStatu.Name };
                cmbStatus.Items.Add(comboBoxItem);
            }

            cmbStatus.SelectedIndex = 0;
        }

        /// <summary>
        /// Both casts rely on SelectedItem being a ComboBoxItem. This holds because both combos are
        /// DropDownList and get an index at load. For Days: with status Normal and "até 5 dias"
        /// selected, Days is 5; after switching to any other status the combo is hidden and Days
        /// becomes -1, even though 5 stays selected.
        /// </summary>
        protected override object GetFilter()
        {
            return new GenericFilter
                       {
                           Values = new Hashtable
                                        {
                                            {"AccordId", DataConvert.ToInt32(ktbAccord.SelectedValue, 0)},
                                            {"Status", Convert.ToInt32(((ComboBoxItem) cmbStatus.SelectedItem).Id)},
                                            {"Days", cmbDays.Visible ? Convert.ToInt32(((ComboBoxItem) cmbDays.SelectedItem).Id) : -1}
                                        }
                       };
        }

        protected override void OnBeforeGenerateReport()
        {
            new BarChart();
        }


        protected override string GetTemplate()
        {
            return RazorReports.PupilByCovenantReport;
        }

        /// <summary>
        /// The label and the combo are set together, so they never differ in visibility.
        /// </summary>
        private void cmbStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            lbDays.Visible = cmbDays.Visible =
                            ((ComboBoxItem) cmbStatus.SelectedItem).Id.Equals(Constants.PupilStatus.Normal);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the accord box, the status combo and the days combo with their labels in
        /// pnlFilter, and subscribes cmbStatus_SelectedIndexChanged to the status combo.
        /// </summary>
        private void InitializeComponent()
        {
            label1 = new System.Windows.Forms.Label();
            cmbStatus = new System.Windows.Forms.ComboBox();
            label4 = new System.Windows.Forms.Label();
            cmbDays = new System.Windows.Forms.ComboBox();
            lbDays = new System.Windows.Forms.Label();
            ktbAccord = new QueryKurupiTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.pnlFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // picIcon
            // 
            this.picIcon.Image = global::Caldazo.Academy.FinancesPlugin.Properties.Resources.report_321;
            // 
            // lblDescription
            // 
            this.lblDescription.Size = new System.Drawing.Size(376, 13);
            this.lblDescription.Text = "Distribuição dos alunos em relação aos convênios em que estão cadastrados.";
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(200, 13);
            this.lblTitle.Text = "Relatório de Alunos por Convênios";
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.ktbAccord);
            this.pnlFilter.Controls.Add(this.cmbDays);
            this.pnlFilter.Controls.Add(this.lbDays);
            this.pnlFilter.Controls.Add(this.cmbStatus);
            this.pnlFilter.Controls.Add(this.label4);
            this.pnlFilter.Controls.Add(this.label1);
            this.pnlFilter.Size = new System.Drawing.Size(910, 59);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Convênio:";
            // 
            // cmbStatus
            // 
            this.cmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatus.FormattingEnabled = true;
            this.cmbStatus.Location = new System.Drawing.Point(308, 26);
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.Size = new System.Drawing.Size(140, 21);
            this.cmbStatus.TabIndex = 64;
            this.cmbStatus.SelectedIndexChanged += new System.EventHandler(this.cmbStatus_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(305, 10);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 13);
            this.label4.TabIndex = 63;
            this.label4.Text = "Status :";
            // 
            // cmbDays
            // 
            this.cmbDays.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDays.FormattingEnabled = true;
            this.cmbDays.Location = new System.Drawing.Point(454, 26);
            this.cmbDays.Name = "cmbDays";
            this.cmbDays.Size = new System.Drawing.Size(300, 21);
            this.cmbDays.TabIndex = 66;
            // 
            // lbDays
            // 
            this.lbDays.AutoSize = true;
            this.lbDays.Location = new System.Drawing.Point(451, 10);
            this.lbDays.Name = "lbDays";
            this.lbDays.Size = new System.Drawing.Size(178, 13);
            this.lbDays.TabIndex = 65;
            this.lbDays.Text = "Em relação ao pagamento mostrar :";
            // 
            // ktbAccord
            // 

            this.ktbAccord.Blocked = false;
            this.ktbAccord.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbAccord.DataFieldOrderBy = "NAME";
            this.ktbAccord.DataFieldText = "NAME";
            this.ktbAccord.DataFieldValue = "ID";
            this.ktbAccord.DontProcessValidating = false;
            this.ktbAccord.DontValidate = false;
            this.ktbAccord.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbAccord.IsDigits = false;
            this.ktbAccord.IsDropDown = false;
            this.ktbAccord.IsFloat = false;
            this.ktbAccord.Limit = 10;
            this.ktbAccord.Location = new System.Drawing.Point(22, 26);
            this.ktbAccord.MaxTextLength = 2147483647;
            this.ktbAccord.Name = "ktbAccord";
            this.ktbAccord.PopupTimeout = 1000;
            this.ktbAccord.QuerySQL = "SELECT * from accord";
            this.ktbAccord.ShowPopDown = true;
            this.ktbAccord.ShowPopupOnEnter = false;
            this.ktbAccord.SelectedItem = null;
            this.ktbAccord.Size = new System.Drawing.Size(280, 21);
            this.ktbAccord.TabIndex = 99;
            this.ktbAccord.UseItemsAsHeader = true;       
            
            // 
            // DlgPupilByCovenantReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(910, 413);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "DlgPupilByCovenantReport";
            this.Text = "Relatório de Alunos por Convênios";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
