/*
 * Builds the filter dialog for the contact report. It lets the user pick an employee type, one
 * employee or all of them, and a window in days for the next contact. The constructor creates the
 * controls in InitializeComponent and then LoadFilters fills their choices and defaults, so those
 * two calls must stay in that order. GetFilter reads the selections into a GenericFilter Hashtable
 * with the keys TypeOfEmployee, EmployeeId, EmployeeName and NextContact, and GetTemplate names
 * ReportsContainer.ContactMonitorReport.
 */
namespace ElleFen.Relationships
{
    #region Usings

    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Caldazo.Academy.Lib;
    using EnumsUtil = Caldazo.Academy.Lib.EnumsUtil;
    using Caldazo.Academy.Lib.Sections.Reports;
    using TalnoZa.KurupiText;
    using Bridevan.Biblioteca.DatabaseLib.Util;

    #endregion Usings

    public class ContactMonitorReportDlg : DlgReportRazorBase
    {

        #region Fields

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Employee lookup filled by its QuerySQL, which joins PERSON to employee, shows P.NAME and
        /// carries e.ID as the value.
        /// </summary>
        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox ktbEmployee;
        private TalnoZa.KurupiText.KurupiTextBox ktbNextContact;
        private System.Windows.Forms.Label lnNextContact;
        private System.Windows.Forms.Label lblTypeOfEmployee;
        private System.Windows.Forms.ComboBox dpTypeOfEmployee;

        #endregion Fields

        #region Constructor

        public ContactMonitorReportDlg()
        {
            InitializeComponent();

            // Runs after InitializeComponent because the filter controls are only created there.
            this.LoadFilters();
        }

        #endregion Constructor

        #region Members

        #region Methods

        /// <summary>
        /// Carrega os filtros usados como parametro
        /// </summary>
        private void LoadFilters()
        {
            this.ktbEmployee.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todos",-1));
            this.ktbEmployee.SelectItemByText("Todos");

            // Each value is a number of days: -1 for already expired, 0 for today, 2, 7 and 30 for
            // those windows, and 1000 for Indeterminado, which is selected by default.
            this.ktbNextContact.Items.Add(new KurupiTextItem("Somente Expirados", -1));
            this.ktbNextContact.Items.Add(new KurupiTextItem("Expiram hoje", 0));
            this.ktbNextContact.Items.Add(new KurupiTextItem("Expiram nos próximos 2 dias", 2));
            this.ktbNextContact.Items.Add(new KurupiTextItem("Expiram nos próximos 7 dias", 7));
            this.ktbNextContact.Items.Add(new KurupiTextItem("Expiram nos próximos 30 dias", 30));
            this.ktbNextContact.Items.Add(new KurupiTextItem("Indeterminado", 1000));
            this.ktbNextContact.SelectItemByText("Indeterminado");


            // Each item keeps the enum value as its Id and the enum's description as its text, so
            // index 0 makes Professor the default.
            this.dpTypeOfEmployee.Items.Add(new TalnoZa.ComboBox.ComboBoxItem(EnumsUtil.EnumEmployeeFilterType.Professor.GetDescription(),EnumsUtil.EnumEmployeeFilterType.Professor));
            this.dpTypeOfEmployee.Items.Add(new TalnoZa.ComboBox.ComboBoxItem(EnumsUtil.EnumEmployeeFilterType.Others.GetDescription(), EnumsUtil.EnumEmployeeFilterType.Others));
            this.dpTypeOfEmployee.SelectedIndex = 0;
        }

        #endregion Methods

        #endregion Members

        #region Events

        #region Overrides

        /// <summary>
        /// The direct cast of SelectedItem relies on LoadFilters having selected an item.
        /// EmployeeId and NextContact pass 0 as DataConvert's fallback, and EmployeeName is the
        /// box's raw text.
        /// </summary>
        protected override object GetFilter()
        {
            return new Caldazo.Academy.Lib.Sections.Filters.GenericFilter
                {
                    Values = new System.Collections.Hashtable
                                 {
                                     {"TypeOfEmployee", ((TalnoZa.ComboBox.ComboBoxItem)this.dpTypeOfEmployee.SelectedItem).Id},
                                     {"EmployeeId",  DataConvert.ToInt64(this.ktbEmployee.SelectedValue, 0)},
                                     {"EmployeeName", this.ktbEmployee.Text},
                                     {"NextContact", DataConvert.ToInt32(this.ktbNextContact.SelectedValue, 0)}
                                 }
                };
        }

        protected override string GetTemplate()
        {
            return ReportsContainer.ContactMonitorReport;
        }

        /// <summary>
        /// Libera os recursos em uso.
        /// </summary>
        /// <param name="disposing">true se os recursos gerenciados devem ser liberados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Overrides

        #region InterfaceImplementations

        #endregion InterfaceImplementations

        #endregion Events

        #region Designer

        /// <summary>
        /// Of the base controls, only picIcon, lblDescription, lblTitle and pnlFilter are adjusted,
        /// and the new filter controls are added to pnlFilter. BeginInit and SuspendLayout are
        /// balanced by EndInit and ResumeLayout at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContactMonitorReportDlg));
            this.label2 = new System.Windows.Forms.Label();
            this.ktbEmployee = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.ktbNextContact = new TalnoZa.KurupiText.KurupiTextBox();
            this.lnNextContact = new System.Windows.Forms.Label();
            this.lblTypeOfEmployee = new System.Windows.Forms.Label();
            this.dpTypeOfEmployee = new System.Windows.Forms.ComboBox();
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
            this.pnlFilter.Controls.Add(this.ktbNextContact);
            this.pnlFilter.Controls.Add(this.lnNextContact);
            this.pnlFilter.Controls.Add(this.lblTypeOfEmployee);
            this.pnlFilter.Controls.Add(this.dpTypeOfEmployee);
            this.pnlFilter.Controls.Add(this.ktbEmployee);
            this.pnlFilter.Controls.Add(this.label2);
            this.pnlFilter.Size = new System.Drawing.Size(942, 59);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(122, 3);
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
            this.ktbEmployee.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbEmployee.IsDigits = false;
            this.ktbEmployee.IsDropDown = false;
            this.ktbEmployee.IsFloat = false;
            this.ktbEmployee.Limit = 10;
            this.ktbEmployee.Location = new System.Drawing.Point(125, 19);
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
            // ktbNextContact
            // 
            this.ktbNextContact.Blocked = false;
            this.ktbNextContact.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbNextContact.DontProcessValidating = false;
            this.ktbNextContact.DontValidate = false;
            this.ktbNextContact.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbNextContact.IsDigits = false;
            this.ktbNextContact.IsDropDown = false;
            this.ktbNextContact.IsFloat = false;
            this.ktbNextContact.Location = new System.Drawing.Point(311, 19);
            this.ktbNextContact.MaxTextLength = 2147483647;
            this.ktbNextContact.Name = "ktbNextContact";
            this.ktbNextContact.PopupTimeout = 1000;
            this.ktbNextContact.SelectedItem = null;
            this.ktbNextContact.ShowPopDown = true;
            this.ktbNextContact.ShowPopupOnEnter = true;
            this.ktbNextContact.Size = new System.Drawing.Size(240, 21);
            this.ktbNextContact.TabIndex = 114;
            this.ktbNextContact.UseItemsAsHeader = false;
            // 
            // lnNextContact
            // 
            this.lnNextContact.AutoSize = true;
            this.lnNextContact.Location = new System.Drawing.Point(308, 3);
            this.lnNextContact.Name = "lnNextContact";
            this.lnNextContact.Size = new System.Drawing.Size(53, 13);
            this.lnNextContact.TabIndex = 113;
            this.lnNextContact.Text = "Retorno :";
            // 
            // lblTypeOfEmployee
            // 
            this.lblTypeOfEmployee.AutoSize = true;
            this.lblTypeOfEmployee.Location = new System.Drawing.Point(18, 3);
            this.lblTypeOfEmployee.Name = "lblTypeOfEmployee";
            this.lblTypeOfEmployee.Size = new System.Drawing.Size(100, 13);
            this.lblTypeOfEmployee.TabIndex = 112;
            this.lblTypeOfEmployee.Text = "Tipo de Funcionário";
            // 
            // dpTypeOfEmployee
            // 
            this.dpTypeOfEmployee.DisplayMember = "Text";
            this.dpTypeOfEmployee.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dpTypeOfEmployee.FormattingEnabled = true;
            this.dpTypeOfEmployee.Location = new System.Drawing.Point(21, 19);
            this.dpTypeOfEmployee.Name = "dpTypeOfEmployee";
            this.dpTypeOfEmployee.Size = new System.Drawing.Size(98, 21);
            this.dpTypeOfEmployee.TabIndex = 111;
            this.dpTypeOfEmployee.ValueMember = "Tag";
            // 
            // ContactMonitorReportDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(942, 520);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "ContactMonitorReportDlg";
            this.Text = "Relatório de Contatos";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Designer

    }
}
