/*
 * Collects filter choices for the payment reasons report and returns them to the Razor report base
 * as a GenericFilter, with the template taken from ReportsContainer. The constructor order
 * matters: InitializeComponent creates the controls, LoadFilters fills the pickers and restores
 * saved settings, and then a toolbar button is added that opens the configuration dialog. The
 * _filters field is the state they share. It is read from the AppRegistry singleton's
 * PaymentRasonsFilters string and written back there when the configuration dialog is confirmed.
 * GetFilter also writes its own new filter there each time it runs.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.Util;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Sections.Reports;
using System.Web;
using Caldazo.Academy.Lib.Reports;

namespace ElleFen.Pupils
{
    public class PaymentRasonsDlg : DlgReportRazorBase
    {
        private System.ComponentModel.IContainer components;
        private ControlsLib.Date.DateRangeSelector dateRangeSelector1;
        private System.Windows.Forms.Label label2;
        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox ktbEmployee;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private TalnoZa.KurupiText.KurupiTextBox ktbPeriod;
        private TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox ktbProductClass;
        private System.Windows.Forms.Label label5;
        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox ktbPromoter;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Holds the saved settings. PaymentRasons, ShowAccords and ShowIndication are changed only
        /// through the configuration dialog, and Period is read from here only to restore the
        /// fidelity picker.
        /// </summary>
        GenericFilter _filters = new GenericFilter();
        public PaymentRasonsDlg()
        {
            // This must come before LoadFilters, because LoadFilters adds items to controls that
            // are created here.
            this.InitializeComponent();

            LoadFilters();

            ToolStripButton tsbConfigs = new ToolStripButton("Configurações");
            tsbConfigs.Click += (sender, args) =>
            {
                using (ElleFen.Pupils.PaymentRasonsConfigDlg dlg = new ElleFen.Pupils.PaymentRasonsConfigDlg())
                {
                    // LoadFilters seeds PaymentRasons when it is missing, so the key is present by
                    // the time the button can be clicked.
                    dlg.PaymentRasons = _filters.Values["PaymentRasons"].ToString();
                    // Stored values that cannot be converted fall back to false.
                    dlg.ShowAccords = DataConvert.ToBoolean(_filters.Values["ShowAccords"], false);
                    dlg.ShowIndication = DataConvert.ToBoolean(_filters.Values["ShowIndication"], false);

                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        _filters.Values["PaymentRasons"] = dlg.PaymentRasons;
                        _filters.Values["ShowAccords"] = dlg.ShowAccords;
                        _filters.Values["ShowIndication"] = dlg.ShowIndication;

                        // The settings are saved at once, so the dialog restores them the next
                        // time it opens even if no report is generated.
                        SingletonPattern<AppRegistry>.Instance.PaymentRasonsFilters = _filters.ToStringValues();
                    }
                }
            };

            // Insert puts the button at position 3 among the base toolbar's items, so the toolbar
            // needs at least three items or Insert throws ArgumentOutOfRangeException.
            this.toolBar.Items.Insert(3, tsbConfigs);
        }

        private void LoadFilters()
        {
            // The -1 value marks "all" in this picker. GetFilter passes it through unchanged.
            ktbProductClass.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todas", -1));
            ktbProductClass.SelectItemByText("Todas");

            _filters.LoadStringValues(SingletonPattern<AppRegistry>.Instance.PaymentRasonsFilters);

            // A missing PaymentRasons means no usable settings were saved, so all four keys are
            // seeded together.
            if (_filters.Values["PaymentRasons"] == null)
            {
                _filters.Values["PaymentRasons"] = "#11111";
                _filters.Values["Period"] = -1;
                _filters.Values["ShowAccords"] = false;
                _filters.Values["ShowIndication"] = false;
            }

            ktbEmployee.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todos", -1));
            ktbEmployee.SelectItemByText("Todos");

            ktbPromoter.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todos", -1));
            ktbPromoter.SelectItemByText("Todos");

            ktbPeriod.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todas", -1));
            ktbPeriod.SelectItemByText("Todas");

            // Each scheme adds two items: its exact FidelityTime and FidelityTime + 100 for "or
            // higher". For example, FidelityTime 12 yields the values 12 and 112.
            foreach (SchemeFidelity scheme in SchemeFidelity.SelectAll())
            {
                ktbPeriod.Items.Add(new TalnoZa.KurupiText.KurupiTextItem(scheme.Description, scheme.FidelityTime));
                ktbPeriod.Items.Add(new TalnoZa.KurupiText.KurupiTextItem(scheme.Description + " ou superior", scheme.FidelityTime + 100));
            }

            // A saved Period of 0, -1 or an unconvertible value leaves "Todas" selected. GetFilter
            // stores the picker's value as Period, so the encoding round-trips. For example, 112
            // is at least 100, so 12 is looked up and " ou superior" is appended to its
            // description.
            int selectedPeriod = DataConvert.ToInt32(_filters.Values["Period"], 0);
            if (selectedPeriod > 0)
            {
                if (selectedPeriod < 100)
                {
                    ktbPeriod.SelectItemByText(SchemeFidelity.GetDescriptionByFidelityTime(selectedPeriod));
                }
                else
                {
                    ktbPeriod.SelectItemByText(SchemeFidelity.GetDescriptionByFidelityTime(selectedPeriod - 100) + " ou superior");
                }
            }
        }

        protected override void OnBeforeGenerateReport()
        {
        }

        private void OnLoad(object sender, EventArgs e)
        {
        }

        protected long GetSelectedEmployeeId()
        {
            return 0;
        }

        protected override object GetFilter()
        {
            GenericFilter filter = new GenericFilter()
            {
                Values = new Hashtable()
                 {
                   {"StartDate", dateRangeSelector1.StartDate },
                   {"EndDate", dateRangeSelector1.EndDate },
                   {"EmployeeId", DataConvert.ToInt64(ktbEmployee.SelectedValue, 0)},
                   {"PromoterEmployeeId", DataConvert.ToInt64(ktbPromoter.SelectedValue, 0)},
                   {"Period", DataConvert.ToInt64(ktbPeriod.SelectedValue, 0)},
                   {"RangeDateString", this.dateRangeSelector1.Text },
                   {"PaymentRasons", _filters.Values["PaymentRasons"] },
                   {"ShowAccords", _filters.Values["ShowAccords"] },
                   {"ShowIndication", _filters.Values["ShowIndication"] },
                   {"WithMoney", this.WithMoney },
                   {"ProductClassId", DataConvert.ToInt64(this.ktbProductClass.SelectedValue, 0) }
                 }
            };

            // Replaces the saved string with this filter, Period included, so the next LoadFilters
            // can restore the fidelity choice.
            SingletonPattern<AppRegistry>.Instance.PaymentRasonsFilters = filter.ToStringValues();
            return filter;
        }

        protected override string GetTemplate()
        {
            return ReportsContainer.PaymentRasons;
        }

        public long ActivityId { get; set; }

        private void htbActivity_SelectionChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Passed to the report as "WithMoney". Callers set it before the report is generated.
        /// </summary>
        public bool WithMoney { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PaymentRasonsDlg));
            this.dateRangeSelector1 = new ControlsLib.Date.DateRangeSelector();
            this.label2 = new System.Windows.Forms.Label();
            this.ktbEmployee = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.ktbPeriod = new TalnoZa.KurupiText.KurupiTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.ktbProductClass = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.ktbPromoter = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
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
            this.lblDescription.Size = new System.Drawing.Size(268, 13);
            this.lblDescription.Text = "Relação das matriculas e planos fechados no preríodo.";
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(295, 13);
            this.lblTitle.Text = "Relatório de Matriculas,rematriculas e Renovações";
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.ktbPromoter);
            this.pnlFilter.Controls.Add(this.label4);
            this.pnlFilter.Controls.Add(this.ktbProductClass);
            this.pnlFilter.Controls.Add(this.label5);
            this.pnlFilter.Controls.Add(this.label3);
            this.pnlFilter.Controls.Add(this.label1);
            this.pnlFilter.Controls.Add(this.ktbPeriod);
            this.pnlFilter.Controls.Add(this.ktbEmployee);
            this.pnlFilter.Controls.Add(this.label2);
            this.pnlFilter.Controls.Add(this.dateRangeSelector1);
            this.pnlFilter.Size = new System.Drawing.Size(1040, 59);
            // 
            // dateRangeSelector1
            // 
            this.dateRangeSelector1.Location = new System.Drawing.Point(21, 24);
            this.dateRangeSelector1.Name = "dateRangeSelector1";
            this.dateRangeSelector1.Size = new System.Drawing.Size(200, 21);
            this.dateRangeSelector1.TabIndex = 97;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(224, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 13);
            this.label2.TabIndex = 99;
            this.label2.Text = "Recebido por :";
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
            this.ktbEmployee.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbEmployee.IsDigits = false;
            this.ktbEmployee.IsDropDown = false;
            this.ktbEmployee.IsFloat = false;
            this.ktbEmployee.Limit = 10;
            this.ktbEmployee.Location = new System.Drawing.Point(227, 24);
            this.ktbEmployee.MaxTextLength = 2147483647;
            this.ktbEmployee.Name = "ktbEmployee";
            this.ktbEmployee.PopupTimeout = 1000;
            this.ktbEmployee.QuerySQL = "SELECT P.NAME, e.ID FROM PERSON P INNER JOIN employee e ON (e.PERSON_ID = P.ID) an" +
    "d e.status > 0";
            this.ktbEmployee.SelectedItem = null;
            this.ktbEmployee.ShowPopDown = true;
            this.ktbEmployee.ShowPopupOnEnter = false;
            this.ktbEmployee.Size = new System.Drawing.Size(180, 21);
            this.ktbEmployee.TabIndex = 100;
            this.ktbEmployee.UseItemsAsHeader = true;
            // 
            // ktbPeriod
            // 
            this.ktbPeriod.Blocked = false;
            this.ktbPeriod.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbPeriod.DontProcessValidating = false;
            this.ktbPeriod.DontValidate = false;
            this.ktbPeriod.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbPeriod.IsDigits = false;
            this.ktbPeriod.IsDropDown = false;
            this.ktbPeriod.IsFloat = false;
            this.ktbPeriod.Location = new System.Drawing.Point(413, 24);
            this.ktbPeriod.MaxTextLength = 2147483647;
            this.ktbPeriod.Name = "ktbPeriod";
            this.ktbPeriod.PopupTimeout = 1000;
            this.ktbPeriod.SelectedItem = null;
            this.ktbPeriod.ShowPopDown = true;
            this.ktbPeriod.ShowPopupOnEnter = true;
            this.ktbPeriod.Size = new System.Drawing.Size(150, 21);
            this.ktbPeriod.TabIndex = 101;
            this.ktbPeriod.UseItemsAsHeader = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(410, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 13);
            this.label1.TabIndex = 102;
            this.label1.Text = "Fidelidade :";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(18, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 13);
            this.label3.TabIndex = 103;
            this.label3.Text = "Período :";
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
            this.ktbProductClass.Location = new System.Drawing.Point(569, 24);
            this.ktbProductClass.MaxTextLength = 2147483647;
            this.ktbProductClass.Name = "ktbProductClass";
            this.ktbProductClass.PopupTimeout = 1000;
            this.ktbProductClass.SelectedItem = null;
            this.ktbProductClass.ShowPopDown = true;
            this.ktbProductClass.ShowPopupOnEnter = true;
            this.ktbProductClass.Size = new System.Drawing.Size(150, 21);
            this.ktbProductClass.TabIndex = 105;
            this.ktbProductClass.UseItemsAsHeader = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(566, 9);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(134, 13);
            this.label5.TabIndex = 104;
            this.label5.Text = "Classificação dos produtos";
            // 
            // ktbPromoter
            // 
            this.ktbPromoter.Blocked = false;
            this.ktbPromoter.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbPromoter.DataFieldOrderBy = "P.NAME";
            this.ktbPromoter.DataFieldText = "P.NAME";
            this.ktbPromoter.DataFieldValue = "e.ID";
            this.ktbPromoter.DontProcessValidating = false;
            this.ktbPromoter.DontValidate = false;
            this.ktbPromoter.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbPromoter.IsDigits = false;
            this.ktbPromoter.IsDropDown = false;
            this.ktbPromoter.IsFloat = false;
            this.ktbPromoter.Limit = 10;
            this.ktbPromoter.Location = new System.Drawing.Point(725, 24);
            this.ktbPromoter.MaxTextLength = 2147483647;
            this.ktbPromoter.Name = "ktbPromoter";
            this.ktbPromoter.PopupTimeout = 1000;
            this.ktbPromoter.QuerySQL = "SELECT P.NAME, e.ID FROM PERSON P INNER JOIN employee e ON (e.PERSON_ID = P.ID) an" +
    "d e.status > 0";
            this.ktbPromoter.SelectedItem = null;
            this.ktbPromoter.ShowPopDown = true;
            this.ktbPromoter.ShowPopupOnEnter = false;
            this.ktbPromoter.Size = new System.Drawing.Size(180, 21);
            this.ktbPromoter.TabIndex = 107;
            this.ktbPromoter.UseItemsAsHeader = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(722, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(122, 13);
            this.label4.TabIndex = 106;
            this.label4.Text = "Promotor Responsável :";
            // 
            // PaymentRasonsDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1040, 520);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "PaymentRasonsDlg";
            this.Text = "Relatório de Matriculas,Rematriculas e Renovações";
            this.Load += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
