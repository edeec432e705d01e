/*
 * Lets the user pick a product class and a product to filter a stock-quantity report. The
 * constructor builds the controls and then seeds each picker with a catch-all item valued -1,
 * which it selects. GetFilter packs both selected values into a hashtable keyed ProductId and
 * ProductClassId for the base report class. GetTemplate supplies the report template.
 */
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Reports;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using WebChartsLib.Html;

namespace ElleFen.Assessments
{
    public class StockDlg : DlgReportRazorBase
    {
        private IContainer components;

        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox ktbProduct;

        private TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox ktbProductClass;

        private Label label5;

        private Label label2;

        public StockDlg()
        {
            this.InitializeComponent();
            // This must run after InitializeComponent, because the pickers are null until then.
            this.LoadFilters();
        }

        /// <summary>
        /// Selecting the seeded -1 items by text means GetFilter yields -1 for both keys until the
        /// user picks other items.
        /// </summary>
        private void LoadFilters()
        {
            this.ktbProductClass.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todas", -1));
            this.ktbProductClass.SelectItemByText("Todas");
            this.ktbProduct.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todos", -1));
            this.ktbProduct.SelectItemByText("Todos");
        }

        protected override object GetFilter()
        {
            // Both selections are converted to Int64, so the seeded "Todas" item gives -1 under
            // ProductClassId.
            return new GenericFilter
            {
                Values = new Hashtable { 
                    { "ProductId", DataConvert.ToInt64(this.ktbProduct.SelectedValue, 0L) },
                    { "ProductClassId", DataConvert.ToInt64(this.ktbProductClass.SelectedValue, 0L) }
                }
            };
        }

        protected override void OnBeforeGenerateReport()
        {
            BarChart barChart = new BarChart();
        }

        protected override string GetTemplate()
        {
            return ReportsContainer.Stock;
        }

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StockDlg));
            this.ktbProduct = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.ktbProductClass = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.pnlFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDescription
            // 
            this.lblDescription.Size = new System.Drawing.Size(235, 13);
            this.lblDescription.Text = "Relação da quantidade de produtos no estoque";
            // 
            // picIcon
            // 
            this.picIcon.Image = ((System.Drawing.Image)(resources.GetObject("picIcon.Image")));
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(124, 13);
            this.lblTitle.Text = "Relatório de Estoque";
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.ktbProduct);
            this.pnlFilter.Controls.Add(this.ktbProductClass);
            this.pnlFilter.Controls.Add(this.label5);
            this.pnlFilter.Controls.Add(this.label2);
            this.pnlFilter.Size = new System.Drawing.Size(1146, 59);
            // 
            // ktbProduct
            // 
            this.ktbProduct.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbProduct.DataFieldText = "description";
            this.ktbProduct.DataFieldValue = "ID";
            this.ktbProduct.QuerySQL = "select id,description " +
    " from product where product_type=0";
            this.ktbProduct.DontProcessValidating = false;
            this.ktbProduct.DontValidate = false;
            this.ktbProduct.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbProduct.IsDigits = false;
            this.ktbProduct.IsDropDown = false;
            this.ktbProduct.IsFloat = false;
            this.ktbProduct.Limit = 10;
            this.ktbProduct.Location = new System.Drawing.Point(227, 25);
            this.ktbProduct.MaxTextLength = 2147483647;
            this.ktbProduct.Name = "ktbProduct";
            this.ktbProduct.PopupTimeout = 1000;
            this.ktbProduct.SelectedItem = null;
            this.ktbProduct.ShowPopDown = true;
            this.ktbProduct.ShowPopupOnEnter = false;
            this.ktbProduct.Size = new System.Drawing.Size(200, 21);
            this.ktbProduct.TabIndex = 57;
            this.ktbProduct.UseItemsAsHeader = true;
            // 
            // ktbProductClass
            // 
            this.ktbProductClass.Blocked = true;
            this.ktbProductClass.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbProductClass.DataFieldText = "description";
            this.ktbProductClass.DataFieldValue = "ID";
            this.ktbProductClass.DataTable = "product_class";
            this.ktbProductClass.DontProcessValidating = false;
            this.ktbProductClass.DontValidate = false;
            this.ktbProductClass.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbProductClass.IsDigits = false;
            this.ktbProductClass.IsDropDown = false;
            this.ktbProductClass.IsFloat = false;
            this.ktbProductClass.Limit = 10;
            this.ktbProductClass.Location = new System.Drawing.Point(21, 27);
            this.ktbProductClass.MaxTextLength = 2147483647;
            this.ktbProductClass.Name = "ktbProductClass";
            this.ktbProductClass.PopupTimeout = 1000;
            this.ktbProductClass.SelectedItem = null;
            this.ktbProductClass.ShowPopDown = true;
            this.ktbProductClass.ShowPopupOnEnter = false;
            this.ktbProductClass.Size = new System.Drawing.Size(200, 21);
            this.ktbProductClass.TabIndex = 56;
            this.ktbProductClass.UseItemsAsHeader = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(18, 12);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(134, 13);
            this.label5.TabIndex = 55;
            this.label5.Text = "Classificação dos produtos";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(224, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 13);
            this.label2.TabIndex = 54;
            this.label2.Text = "Produto";
            // 
            // StockDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1146, 413);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "StockDlg";
            this.Text = "Relatório de Estoque";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
