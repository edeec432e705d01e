using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Reports;

namespace Caldazo.Academy.FinancesPlugin.Sections.Reports.Statistics
{
	public class PupilByProductReportDlg : DlgReportRazorBase
	{
        #region Designer fields

        private IContainer components;
        private TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox ktbActivity;
        private System.Windows.Forms.Label label1;
        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox ktbProduct;
        private System.Windows.Forms.Label label2;

        #endregion

        #region Constructor And Destructor

        public PupilByProductReportDlg()
		{
			InitializeComponent();
            // LoadFilters adds items to ktbActivity and ktbProduct, so it has to run after
            // InitializeComponent has created them.
            LoadFilters();
		}

        private void LoadFilters()
        {
            // The -1 value marks "all": if the default stays selected, the filter gets ActivityId
            // -1 and ProductId -1 rather than a real row id.
            TalnoZa.KurupiText.KurupiTextItem all = new TalnoZa.KurupiText.KurupiTextItem("Todos", -1);
            ktbActivity.Items.Add(all);
            ktbActivity.SelectItemByText("Todos");
            ktbProduct.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todos", -1));
            ktbProduct.SelectItemByText("Todos");
        }

        #endregion

        #region Class Methods

        /// <summary>
        /// Ids are converted with DataConvert.ToInt64, with 0 passed as the fallback; the picker
        /// texts go along beside them.
        /// </summary>
        protected override object GetFilter()
        {
            return new GenericFilter
            {
                Values = new Hashtable
                         {
                             {"ActivityId", Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt64(ktbActivity.SelectedValue,0) },
                             {"ActivityName",ktbActivity.Text },
                             {"ProductId", Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt64(ktbProduct.SelectedValue,0) },
                             {"ProductDescription",ktbProduct.Text },
                         }
            };

        }

        protected override void OnBeforeGenerateReport()
        {
            var bar = new WebChartsLib.Html.BarChart();
        }

        protected override string GetTemplate()
        {
            return ElleFen.ReportsContainer.PupilByProductReport;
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
        /// ktbActivity is bound to the "activity" table (name shown, ID as value); ktbProduct is
        /// filled by a query limited to product_type 0.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PupilByProductReportDlg));
            this.ktbActivity = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ktbProduct = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.label2 = new System.Windows.Forms.Label();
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
            this.lblDescription.Size = new System.Drawing.Size(258, 13);
            this.lblDescription.Text = "Relação completa de alunos por atividade ou serviço";
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(186, 13);
            this.lblTitle.Text = "Alunos por Atividade ou Serviço";
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.ktbProduct);
            this.pnlFilter.Controls.Add(this.label2);
            this.pnlFilter.Controls.Add(this.ktbActivity);
            this.pnlFilter.Controls.Add(this.label1);
            this.pnlFilter.Size = new System.Drawing.Size(821, 59);
            // 
            // ktbActivity
            // 
            this.ktbActivity.Blocked = true;
            this.ktbActivity.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbActivity.DataFieldText = "name";
            this.ktbActivity.DataFieldValue = "ID";
            this.ktbActivity.DataTable = "activity";
            this.ktbActivity.DontProcessValidating = false;
            this.ktbActivity.DontValidate = false;
            this.ktbActivity.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbActivity.IsDigits = false;
            this.ktbActivity.IsDropDown = false;
            this.ktbActivity.IsFloat = false;
            this.ktbActivity.Limit = 10;
            this.ktbActivity.Location = new System.Drawing.Point(12, 26);
            this.ktbActivity.MaxTextLength = 2147483647;
            this.ktbActivity.Name = "ktbActivity";
            this.ktbActivity.PopupTimeout = 0x3e8;
            this.ktbActivity.SelectedItem = null;
            this.ktbActivity.ShowPopDown = true;
            this.ktbActivity.ShowPopupOnEnter = false;
            this.ktbActivity.Size = new System.Drawing.Size(150, 21);
            this.ktbActivity.TabIndex = 105;
            this.ktbActivity.UseItemsAsHeader = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 106;
            this.label1.Text = "Atividade:";
            // 
            // ktbProduct
            // 
            this.ktbProduct.Blocked = false;
            this.ktbProduct.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbProduct.DataFieldOrderBy = "";
            this.ktbProduct.DataFieldText = "description";
            this.ktbProduct.DataFieldValue = "ID";
            this.ktbProduct.DontProcessValidating = false;
            this.ktbProduct.DontValidate = false;
            this.ktbProduct.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbProduct.IsDigits = false;
            this.ktbProduct.IsDropDown = false;
            this.ktbProduct.IsFloat = false;
            this.ktbProduct.Limit = 10;
            this.ktbProduct.Location = new System.Drawing.Point(168, 26);
            this.ktbProduct.MaxTextLength = 2147483647;
            this.ktbProduct.Name = "ktbProduct";
            this.ktbProduct.PopupTimeout = 0x3e8;
            this.ktbProduct.QuerySQL = "select id,description  from product where product_type=0";
            this.ktbProduct.SelectedItem = null;
            this.ktbProduct.ShowPopDown = true;
            this.ktbProduct.ShowPopupOnEnter = false;
            this.ktbProduct.Size = new System.Drawing.Size(200, 21);
            this.ktbProduct.TabIndex = 108;
            this.ktbProduct.UseItemsAsHeader = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(165, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 13);
            this.label2.TabIndex = 107;
            this.label2.Text = "Produto";
            // 
            // PupilByProductReportDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(821, 445);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "PupilByProductReportDlg";
            this.Text = "Relatório de Alunos por Atividade ou Serviço";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion
    }
}
