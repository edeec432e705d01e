/*
 * Gathers an activity, a product class, a product and a date range into a GenericFilter, and names
 * the PaymentByActivityReport template, through overrides of the base report dialog. The
 * constructor builds the controls and then gives each of the three lookup boxes a catch-all entry
 * with value -1 and selects it. GetFilter reads the selections each time it is called, so it picks
 * up whatever the user changed after construction.
 */
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Sections.Filters;
using TalnoZa.KurupiText;
using System.Collections;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Sections.Reports;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.Util;
using WebChartsLib.Html;

namespace ElleFen.Finances
{
    public class DlgPaymentByActivityReport : DlgReportRazorBase
    {
        System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private ControlsLib.Date.DateRangeSelector dateRangeSelector1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox ktbProduct;
        private TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox ktbProductClass;
        private TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox ktbActivity;

        public DlgPaymentByActivityReport()
            : base()
        {
            // InitializeComponent has to run first, because it creates the three lookup boxes that
            // LoadFilters adds items to; until then those fields are null.
            this.InitializeComponent();
            this.LoadFilters();
        }

        private void LoadFilters()
        {
            // Each box gets the catch-all entry and selects it by its display text, so every box
            // starts with a selection before the user types anything.
            this.ktbProduct.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todos", -1));
            this.ktbProduct.SelectItemByText("Todos");

            this.ktbProductClass.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todas", -1));
            this.ktbProductClass.SelectItemByText("Todas");

            this.ktbActivity.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todas", -1));
            this.ktbActivity.SelectItemByText("Todas");
        }

        protected override object GetFilter()
        {
            GenericFilter filter = new GenericFilter();
            filter.Values = new Hashtable();
            // Each id goes through DataConvert.ToInt64 with 0 as the fallback argument, so all
            // three id values stored in the table are longs.
            filter.Values["ActivityId"] = DataConvert.ToInt64(ktbActivity.SelectedValue, 0);
            filter.Values["ProductClassId"] = DataConvert.ToInt64(ktbProductClass.SelectedValue, 0);
            filter.Values["ProductId"] = DataConvert.ToInt64(ktbProduct.SelectedValue, 0);
            // The dates are copied from the selector as they stand; nothing here checks that the
            // start date comes before the end date.
            filter.Values["InitialDate"] = this.dateRangeSelector1.StartDate;
            filter.Values["FinalDate"] = this.dateRangeSelector1.EndDate;

            return filter;
        }

        protected override void OnBeforeGenerateReport()
        {
            var chart = new BarChart();
        }
        
        protected override string GetTemplate()
        {
            return ReportsContainer.PaymentByActivityReport;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer
        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgPaymentByActivityReport));
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.dateRangeSelector1 = new ControlsLib.Date.DateRangeSelector();
            this.ktbProduct = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ktbProductClass = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ktbActivity = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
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
            this.lblDescription.Size = new System.Drawing.Size(335, 13);
            this.lblDescription.Text = "Relação de  receitas  agrupadas pela  atividade, produto ou serviço.";
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(251, 13);
            this.lblTitle.Text = "Receitas  por Atividade, Produto ou Serviço";
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.ktbActivity);
            this.pnlFilter.Controls.Add(this.ktbProductClass);
            this.pnlFilter.Controls.Add(this.label1);
            this.pnlFilter.Controls.Add(this.ktbProduct);
            this.pnlFilter.Controls.Add(this.label2);
            this.pnlFilter.Controls.Add(this.dateRangeSelector1);
            this.pnlFilter.Controls.Add(this.label5);
            this.pnlFilter.Controls.Add(this.label3);
            this.pnlFilter.Size = new System.Drawing.Size(928, 59);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(265, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 13);
            this.label3.TabIndex = 37;
            this.label3.Text = "Atividade:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 10);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 13);
            this.label5.TabIndex = 92;
            this.label5.Text = "Período:";
            // 
            // dateRangeSelector1
            // 
            this.dateRangeSelector1.Location = new System.Drawing.Point(12, 26);
            this.dateRangeSelector1.Name = "dateRangeSelector1";
            this.dateRangeSelector1.Size = new System.Drawing.Size(250, 21);
            this.dateRangeSelector1.TabIndex = 94;
            // 
            // ktbProduct
            // 
            this.ktbProduct.Blocked = true;
            this.ktbProduct.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbProduct.DataFieldText = "description";
            this.ktbProduct.DataFieldValue = "ID";
            this.ktbProduct.DataTable = "product";
            this.ktbProduct.DontProcessValidating = false;
            this.ktbProduct.DontValidate = false;
            this.ktbProduct.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbProduct.IsDigits = false;
            this.ktbProduct.IsDropDown = false;
            this.ktbProduct.IsFloat = false;
            this.ktbProduct.Limit = 10;
            this.ktbProduct.Location = new System.Drawing.Point(630, 26);
            this.ktbProduct.MaxTextLength = 2147483647;
            this.ktbProduct.Name = "ktbProduct";
            this.ktbProduct.PopupTimeout = 1000;
            this.ktbProduct.SelectedItem = null;
            this.ktbProduct.ShowPopDown = true;
            this.ktbProduct.ShowPopupOnEnter = true;
            this.ktbProduct.Size = new System.Drawing.Size(200, 21);
            this.ktbProduct.TabIndex = 96;
            this.ktbProduct.UseItemsAsHeader = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(627, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(102, 13);
            this.label2.TabIndex = 95;
            this.label2.Text = "Produto ou Serviço:";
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
            this.ktbProductClass.Location = new System.Drawing.Point(424, 26);
            this.ktbProductClass.MaxTextLength = 2147483647;
            this.ktbProductClass.Name = "ktbProductClass";
            this.ktbProductClass.PopupTimeout = 1000;
            this.ktbProductClass.SelectedItem = null;
            this.ktbProductClass.ShowPopDown = true;
            this.ktbProductClass.ShowPopupOnEnter = true;
            this.ktbProductClass.Size = new System.Drawing.Size(200, 21);
            this.ktbProductClass.TabIndex = 98;
            this.ktbProductClass.UseItemsAsHeader = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(421, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(195, 13);
            this.label1.TabIndex = 97;
            this.label1.Text = "Classificação dos produtos ou serviços:";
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
            this.ktbActivity.Location = new System.Drawing.Point(268, 26);
            this.ktbActivity.MaxTextLength = 2147483647;
            this.ktbActivity.Name = "ktbActivity";
            this.ktbActivity.PopupTimeout = 1000;
            this.ktbActivity.SelectedItem = null;
            this.ktbActivity.ShowPopDown = true;
            this.ktbActivity.ShowPopupOnEnter = true;
            this.ktbActivity.Size = new System.Drawing.Size(150, 21);
            this.ktbActivity.TabIndex = 99;
            this.ktbActivity.UseItemsAsHeader = true;
            // 
            // DlgPaymentByActivityReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(928, 413);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "DlgPaymentByActivityReport";
            this.Text = "Relatório de Pagamentos por Atividade";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
