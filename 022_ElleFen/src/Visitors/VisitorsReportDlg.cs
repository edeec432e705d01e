using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Reports;
using static Caldazo.Academy.Lib.Util.Constants;

using TalnoZa.KurupiText;

namespace ElleFen.Visitors
{
    public class VisitorsReportDlg : DlgReportRazorBase
    {
        #region Designer fields

        private IContainer components;

        private ControlsLib.Date.DateRangeSelector dateRangeSelector1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkContactDetails;
        private KurupiTextBox ktbVisitorType;

        #endregion

        #region Constructor And Destructor

        public VisitorsReportDlg()
        {
            InitializeComponent();
            // The items that LoadFilters adds need the ktbVisitorType created in
            // InitializeComponent.
            LoadFilters();
        }

        private void LoadFilters()
        {
            KurupiTextItem item = new KurupiTextItem(@"Todos", -1);
            ktbVisitorType.Items.Add(item);
            // The default is selected by assigning the item object itself, so it does not depend
            // on matching the text.
            ktbVisitorType.SelectedItem = item;
            
            foreach (object value in VisitorTypeConst.Values)
            {
                ktbVisitorType.Items.Add(new KurupiTextItem(VisitorTypeConst.GetNameByValue(value), value));
            }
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
                    {"VisitorType", Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt32(ktbVisitorType.SelectedValue, 0)},
                    {"ContactDetails", chkContactDetails.Checked}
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
            return ElleFen.ReportsContainer.VisitorsReport;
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
        /// No data table or query is set for ktbVisitorType here, so the entries it offers are the
        /// ones that LoadFilters adds.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VisitorsReportDlg));
            this.dateRangeSelector1 = new ControlsLib.Date.DateRangeSelector();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.chkContactDetails = new System.Windows.Forms.CheckBox();
            this.ktbVisitorType = new TalnoZa.KurupiText.KurupiTextBox();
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
            this.lblDescription.Size = new System.Drawing.Size(109, 13);
            this.lblDescription.Text = "Relação de Visitantes";
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(135, 13);
            this.lblTitle.Text = "Relatório de Visitantes";
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.ktbVisitorType);
            this.pnlFilter.Controls.Add(this.chkContactDetails);
            this.pnlFilter.Controls.Add(this.label2);
            this.pnlFilter.Controls.Add(this.dateRangeSelector1);
            this.pnlFilter.Controls.Add(this.label3);
            this.pnlFilter.Size = new System.Drawing.Size(1146, 59);
            // 
            // dateRangeSelector1
            // 
            this.dateRangeSelector1.Location = new System.Drawing.Point(15, 26);
            this.dateRangeSelector1.Name = "dateRangeSelector1";
            this.dateRangeSelector1.Size = new System.Drawing.Size(250, 21);
            this.dateRangeSelector1.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(112, 13);
            this.label3.TabIndex = 95;
            this.label3.Text = "Período de Expiração:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(268, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 13);
            this.label2.TabIndex = 108;
            this.label2.Text = "Tipo:";
            // 
            // chkContactDetails
            // 
            this.chkContactDetails.AutoSize = true;
            this.chkContactDetails.Checked = true;
            this.chkContactDetails.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkContactDetails.Location = new System.Drawing.Point(488, 26);
            this.chkContactDetails.Name = "chkContactDetails";
            this.chkContactDetails.Size = new System.Drawing.Size(133, 17);
            this.chkContactDetails.TabIndex = 109;
            this.chkContactDetails.Text = "Detalhes para contato";
            this.chkContactDetails.UseVisualStyleBackColor = true;
            // 
            // ktbVisitorType
            // 
            this.ktbVisitorType.Blocked = false;
            this.ktbVisitorType.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbVisitorType.DontProcessValidating = false;
            this.ktbVisitorType.DontValidate = false;
            this.ktbVisitorType.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbVisitorType.IsDigits = false;
            this.ktbVisitorType.IsDropDown = false;
            this.ktbVisitorType.IsFloat = false;
            this.ktbVisitorType.Location = new System.Drawing.Point(271, 26);
            this.ktbVisitorType.MaxTextLength = 2147483647;
            this.ktbVisitorType.Name = "ktbVisitorType";
            this.ktbVisitorType.PopupTimeout = 0x3e8;
            this.ktbVisitorType.SelectedItem = null;
            this.ktbVisitorType.ShowPopDown = true;
            this.ktbVisitorType.ShowPopupOnEnter = false;
            this.ktbVisitorType.Size = new System.Drawing.Size(200, 21);
            this.ktbVisitorType.TabIndex = 110;
            this.ktbVisitorType.UseItemsAsHeader = false;
            // 
            // VisitorsReportDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1146, 413);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "VisitorsReportDlg";
            this.Text = "Relatório de Alunos em Atraso";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
