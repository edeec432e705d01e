using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Reports;

using ControlsLib.Date;
using static TalnoZa.ConstantsList;
using static Caldazo.Academy.Lib.Util.Constants;


namespace ElleFen.Statistics
{
    public class IndicationReportDlg : DlgReportRazorBase
    {
        #region Designer fields

        private IContainer components;

        private DateRangeSelector dateRangeSelector1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbStatus;
        private System.Windows.Forms.Label label4;

        #endregion

        #region Constructor And Destructor

        public IndicationReportDlg()
        {
            InitializeComponent();
            // LoadFilters fills cmbStatus, which exists only once InitializeComponent has run.
            LoadFilters();

        }

        private void LoadFilters()
        {
            
            List<NameValue> pupilStatus = PupilStatusConst.GetNameValues();
            TalnoZa.ComboBox.ComboBoxItem all = new TalnoZa.ComboBox.ComboBoxItem();
            all.Id = -1;
            all.Text = "Todos";
            cmbStatus.Items.Add(all);
            foreach (var status in pupilStatus)
            {
                // The variable is reused, but each pass creates a new ComboBoxItem, so every
                // status is a separate entry in the list.
                all = new TalnoZa.ComboBox.ComboBoxItem();
                all.Id = status.Value;
                all.Text = status.Name;
                cmbStatus.Items.Add(all);
            }
            cmbStatus.SelectedIndex = 0;
        }
        #endregion

        #region Class Methods

        protected override object GetFilter()
        {
            GenericFilter filter = new GenericFilter
            {
                Values = new Hashtable
                {
                    {"StartDate", dateRangeSelector1.StartDate},
                    {"EndDate", dateRangeSelector1.EndDate},
                    {"DateText", dateRangeSelector1.Text},
                    {"Status", Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt32(((TalnoZa.ComboBox.ComboBoxItem)cmbStatus.SelectedItem).Id, 0) }
                }
            };
            return filter;
        }

        protected override void OnBeforeGenerateReport()
        {
            var bar = new WebChartsLib.Html.BarChart();
        }

        protected override string GetTemplate()
        {
            return ElleFen.ReportsContainer.IndicationReport;
        }
        #endregion

        #region Dispose

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion


        #region Designer Generated code

        /// <summary>
        /// cmbStatus is set to DropDownList, so its selection is always one of the entries that
        /// LoadFilters added.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IndicationReportDlg));
            this.dateRangeSelector1 = new ControlsLib.Date.DateRangeSelector();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbStatus = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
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
            this.lblDescription.Size = new System.Drawing.Size(160, 13);
            this.lblDescription.Text = "Relação completa de Indicações";
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(140, 13);
            this.lblTitle.Text = "Relatório de Indicações";
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.cmbStatus);
            this.pnlFilter.Controls.Add(this.label4);
            this.pnlFilter.Controls.Add(this.dateRangeSelector1);
            this.pnlFilter.Controls.Add(this.label5);
            this.pnlFilter.Size = new System.Drawing.Size(1146, 59);
            // 
            // dateRangeSelector1
            // 
            this.dateRangeSelector1.Location = new System.Drawing.Point(26, 25);
            this.dateRangeSelector1.Name = "dateRangeSelector1";
            this.dateRangeSelector1.Size = new System.Drawing.Size(250, 21);
            this.dateRangeSelector1.TabIndex = 96;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(23, 9);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 13);
            this.label5.TabIndex = 95;
            this.label5.Text = "Período:";
            // 
            // cmbStatus
            // 
            this.cmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatus.FormattingEnabled = true;
            this.cmbStatus.Location = new System.Drawing.Point(298, 25);
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.Size = new System.Drawing.Size(140, 21);
            this.cmbStatus.TabIndex = 98;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(295, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 13);
            this.label4.TabIndex = 97;
            this.label4.Text = "Status :";
            // 
            // IndicationReportDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1146, 413);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "IndicationReportDlg";
            this.Text = "Relatório de Indicações";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion
    }
}
