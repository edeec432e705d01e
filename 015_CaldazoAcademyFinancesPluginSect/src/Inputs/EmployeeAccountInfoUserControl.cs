/*
 * A Windows Forms panel that extends the person account panel with the employee's fields: access
 * mode, password, schedule, contract type, commission, pass card and tablet access. Each
 * constructor builds the designer layout first. It then fills the access-mode list from
 * EnumAuthorizationMode, and Initialize then loads the commission-type and contract-type lists and
 * sets the commission controls' visibility from the registry. The properties read and write values
 * straight from the child controls. The constructor that takes an EmployeeInfoUserControl also
 * subscribes to that control's employee-selection event.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TalnoZa;
using TalnoZa.ComboBox;
using static TalnoZa.ConstantsList;
using TalnoZa.KurupiText;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Sections.Controls;
using Caldazo.Academy.Lib.Util;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs
{
    /// <summary>
    /// Controle de edição das informações de acesso do empregado
    /// </summary>
    public class EmployeeAccountInfoUserControl : PersonAccountInfoUserControl
    {
        #region Constructors

        public EmployeeAccountInfoUserControl()
        {
            InitializeComponent();
            // This must run before AccessMode is ever set, because that setter selects an item by
            // its enum description text.
            ktbAccessMode.FillWithEnum<EnumAuthorizationMode>();
            Initialize();
        }

        public EmployeeAccountInfoUserControl(EmployeeInfoUserControl employeeInfoUserControl)
            : base(employeeInfoUserControl)
        {
            InitializeComponent();
            ktbAccessMode.FillWithEnum<EnumAuthorizationMode>();
            Initialize();
            // Only this constructor wires the handler, so a panel built with the parameterless
            // constructor never hears about employee changes.
            employeeInfoUserControl.ChangeEmployeeSelected += employeeInfoUserControl_ChangeEmployeeSelected;
        }

        #endregion Constructors

        #region Properties

        public long ScheduleConfigId
        {
            // The box reads from the schedule_config table with "ID" as its value field, so the
            // selected value is the schedule's id.
            get { return ktbScheduleConfig.SelectedValue.ToInt64(); }
            set
            {
                // Builds a ScheduleConfig from the id to get its description, then selects by both
                // text and id so the shown text and the stored value agree.
                var sc = new ScheduleConfig(Convert.ToInt64(value));
                this.ktbScheduleConfig.SetSelectedItem(sc.Description, sc.Id);
            }
        }

        /// <summary>
        /// Tipo de contrato do empregado
        /// </summary>
        public short EmployeeType
        {
            // An empty selection falls back to Internal, the same default that LoadEmployeeType
            // selects.
            get { return ktbEmployeeType.SelectedItem == null ? Constants.EmployeeType.Internal : ktbEmployeeType.SelectedValue.ToInt16(); }
            // Maps the value to its name and selects by that text, which matches the item text
            // that LoadEmployeeType created.
            set { ktbEmployeeType.SelectItemByText(Constants.EmployeeTypeConst.GetNameByValue(value)); }
        }

        /// <summary>
        /// Empregado com acesso liberado aos aplicativos do tablet
        /// </summary>	
        public bool IsMobileAppEnabled
        {
            get { return chkMobileAppsEnabled.Checked; }
            set { chkMobileAppsEnabled.Checked = value; }
        }

        /// <summary>
        /// Senha do empregado
        /// </summary>
        public string Password
        {
            get { return htbPassword.Text; }
            set { htbPassword.Text = value; }
        }

        public string PassCard
        {
            get { return htbPassCard.Text; }
            set { htbPassCard.Text = value; }
        }

        /// <summary>
        /// Percentual de comissão do empregado
        /// </summary>
        public decimal Commission
        {
            // Blank text is replaced by "0" before parsing, so a cleared field (for example after
            // ClearFields) reads as a commission of 0.
            get { return (htbCommission.Text == string.Empty ? "0" : htbCommission.Text).ToDecimal(0, int.MaxValue); }
            // Written in the current culture, the one the getter reads it back with.
            set { htbCommission.Text = value.ToString(System.Globalization.CultureInfo.CurrentCulture); }
        }

        /// <summary>
        /// Tipo de comissão
        /// </summary>
        public int CommissionType
        {
            // Returns the Id stored in the selected ComboBoxItem rather than its position in the
            // list; Initialize's selection of index 0 means an item is already selected after
            // construction.
            get { return Convert.ToInt16(((ComboBoxItem)cmbCommissonType.SelectedItem).Id); }
            // The setter treats the value as a list position, following the order that
            // GetEmployeeCommissonTypes gave the items.
            set { cmbCommissonType.SelectedIndex = value; }
        }

        public int AccessMode
        {
            get { return ktbAccessMode.SelectedValue.ToInt32(); }
            set
            {
                // Casts the number to EnumAuthorizationMode and selects the item by its
                // description, then runs UpdatePassword just as a user's selection change would.
                ktbAccessMode.SelectItemByText(((EnumAuthorizationMode)value).GetDescription());
                UpdatePassword();
            }
        }

        #endregion Properties

        #region Events

        private void cmbCommissonType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Caso essa opção seja igual a um percentual igual para todas as aulas então o percentual será habilitado 
            if (((ComboBoxItem)cmbCommissonType.SelectedItem).Id.Equals(Constants.EmployeeCommissionType.SameOnAllPupilClasses))
            {
                htbCommission.ReadOnly = false;
                return;
            }

            // Every commission type other than SameOnAllPupilClasses reaches this line, which
            // locks the percentage field.
            htbCommission.ReadOnly = true;
        }

        private void ktbAccessMode_SelectionChanged(object sender, EventArgs e)
        {
            UpdatePassword();
        }

        #endregion Events

        #region Methods
       
        private void UpdatePassword()
        {
        }

        private void employeeInfoUserControl_ChangeEmployeeSelected(Employee employee, Person person)
        {
        }

        /// <summary>
        /// Inicialização de controles
        /// </summary>
        private void Initialize()
        {
            foreach (NameValue nameValue in Caldazo.Academy.Lib.Util.Constants.GetEmployeeCommissonTypes())
            {
                // Each item keeps the constant's value as its Id, which CommissionType and the
                // SelectedIndexChanged handler read back.
                cmbCommissonType.Items.Add(new ComboBoxItem(nameValue.Name, nameValue.Value));
            }

            // Changing the index from none to 0 raises SelectedIndexChanged, which sets
            // htbCommission's read-only state for the first type; this step needs the list to hold
            // at least one item.
            cmbCommissonType.SelectedIndex = 0;

            // A chained assignment, so both labels, the combo box and the percentage box all take
            // the single AllowTeacherCommission registry flag.
            label2.Visible = label4.Visible = cmbCommissonType.Visible = htbCommission.Visible =
                                                                         SingletonPattern<AppRegistry>.Instance.
                                                                             AllowTeacherCommission;

            LoadEmployeeType();
        }

        private void LoadEmployeeType()
        {
            foreach (object value in Constants.EmployeeTypeConst.Values)
            {
                // Each contract type's raw value is stored with its name, so the EmployeeType
                // getter can convert SelectedValue to Int16.
                ktbEmployeeType.Items.Add(new KurupiTextItem(Constants.EmployeeTypeConst.GetNameByValue(value), value));
            }

            ktbEmployeeType.SelectItemByText(
                Constants.EmployeeTypeConst.GetNameByValue(Constants.EmployeeType.Internal));
        }

        public void ClearFields()
        {
            // The base fields are cleared first, then only the password and commission; the access
            // mode, contract type, schedule and pass card keep their values.
            base.ClearFields();

            htbPassword.Clear();
            htbCommission.Clear();
        }

        #endregion Methods

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private Label label3;
        protected HyperTextBox htbPassword;
        protected HyperTextBox htbCommission;
        private Label label2;
        private Label label1;
        private ComboBox cmbCommissonType;
        private Label label4;
        private Label label14;
        private KurupiTextBox ktbEmployeeType;
        protected KurupiTextBox ktbAccessMode;
        protected TalnoZa.Data.TextBox.DataHyperTextBox ktbScheduleConfig;
        private Label label6;
        private CheckBox chkMobileAppsEnabled;
        protected HyperTextBox htbPassCard;
        private Label label7;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.htbPassword = new TalnoZa.HyperTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.htbCommission = new TalnoZa.HyperTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbCommissonType = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.ktbEmployeeType = new TalnoZa.KurupiText.KurupiTextBox();
            this.ktbAccessMode = new TalnoZa.KurupiText.KurupiTextBox();
            this.ktbScheduleConfig = new TalnoZa.Data.TextBox.DataHyperTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.chkMobileAppsEnabled = new System.Windows.Forms.CheckBox();
            this.htbPassCard = new TalnoZa.HyperTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbPersonAccessControlMode
            // 
            this.lbPersonAccessControlMode.Location = new System.Drawing.Point(183, 62);
            this.lbPersonAccessControlMode.Size = new System.Drawing.Size(244, 13);
            this.lbPersonAccessControlMode.Text = "Liberação de passagem nos controles de acesso :";
            // 
            // ktbAccessControlMode
            // 
            this.ktbAccessControlMode.Location = new System.Drawing.Point(186, 78);
            this.ktbAccessControlMode.Size = new System.Drawing.Size(280, 20);
            // 
            // htbPassword
            // 
            this.htbPassword.Blocked = false;
            this.htbPassword.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbPassword.DontProcessValidating = false;
            this.htbPassword.DontValidate = false;
            this.htbPassword.IsDigits = false;
            this.htbPassword.IsDropDown = false;
            this.htbPassword.Location = new System.Drawing.Point(359, 26);
            this.htbPassword.MaxTextLength = 2147483647;
            this.htbPassword.Name = "htbPassword";
            this.htbPassword.SelectedItem = null;
            this.htbPassword.ShowPopDown = false;
            this.htbPassword.Size = new System.Drawing.Size(107, 20);
            this.htbPassword.TabIndex = 2;
            this.htbPassword.UseSystemPasswordChar = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(356, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Senha";
            // 
            // htbCommission
            // 
            this.htbCommission.Blocked = false;
            this.htbCommission.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbCommission.DontProcessValidating = false;
            this.htbCommission.DontValidate = false;
            this.htbCommission.IsDigits = false;
            this.htbCommission.IsDropDown = false;
            this.htbCommission.Location = new System.Drawing.Point(229, 117);
            this.htbCommission.MaxTextLength = 2147483647;
            this.htbCommission.Name = "htbCommission";
            this.htbCommission.SelectedItem = null;
            this.htbCommission.ShowPopDown = false;
            this.htbCommission.Size = new System.Drawing.Size(82, 20);
            this.htbCommission.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(226, 101);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Percentual";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(105, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(134, 13);
            this.label1.TabIndex = 30;
            this.label1.Text = "Possui acesso ao sistema?";
            // 
            // cmbCommissonType
            // 
            this.cmbCommissonType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCommissonType.FormattingEnabled = true;
            this.cmbCommissonType.Location = new System.Drawing.Point(20, 116);
            this.cmbCommissonType.Name = "cmbCommissonType";
            this.cmbCommissonType.Size = new System.Drawing.Size(203, 21);
            this.cmbCommissonType.TabIndex = 31;
            this.cmbCommissonType.SelectedIndexChanged += new System.EventHandler(this.cmbCommissonType_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(17, 101);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(52, 13);
            this.label4.TabIndex = 32;
            this.label4.Text = "Comissão";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(17, 62);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(91, 13);
            this.label14.TabIndex = 115;
            this.label14.Text = "Tipo de contrato :";
            // 
            // ktbEmployeeType
            // 
            this.ktbEmployeeType.Blocked = true;
            this.ktbEmployeeType.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbEmployeeType.DontProcessValidating = false;
            this.ktbEmployeeType.DontValidate = false;
            this.ktbEmployeeType.EnableAsyncSearch = false;
            this.ktbEmployeeType.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbEmployeeType.IsDigits = false;
            this.ktbEmployeeType.IsDropDown = true;
            this.ktbEmployeeType.IsFloat = false;
            this.ktbEmployeeType.Location = new System.Drawing.Point(20, 78);
            this.ktbEmployeeType.MaxTextLength = 2147483647;
            this.ktbEmployeeType.Name = "ktbEmployeeType";
            this.ktbEmployeeType.PopupTimeout = 1000;
            this.ktbEmployeeType.SelectedItem = null;
            this.ktbEmployeeType.ShowPopDown = true;
            this.ktbEmployeeType.ShowPopupOnEnter = true;
            this.ktbEmployeeType.Size = new System.Drawing.Size(160, 20);
            this.ktbEmployeeType.TabIndex = 114;
            this.ktbEmployeeType.UseItemsAsHeader = false;
            // 
            // ktbAccessMode
            // 
            this.ktbAccessMode.Blocked = false;
            this.ktbAccessMode.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbAccessMode.DontProcessValidating = false;
            this.ktbAccessMode.DontValidate = false;
            this.ktbAccessMode.EnableAsyncSearch = false;
            this.ktbAccessMode.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbAccessMode.IsDigits = false;
            this.ktbAccessMode.IsDropDown = true;
            this.ktbAccessMode.IsFloat = false;
            this.ktbAccessMode.Location = new System.Drawing.Point(107, 26);
            this.ktbAccessMode.MaxTextLength = 2147483647;
            this.ktbAccessMode.Name = "ktbAccessMode";
            this.ktbAccessMode.PopupTimeout = 1000;
            this.ktbAccessMode.SelectedItem = null;
            this.ktbAccessMode.ShowPopDown = true;
            this.ktbAccessMode.ShowPopupOnEnter = true;
            this.ktbAccessMode.Size = new System.Drawing.Size(245, 20);
            this.ktbAccessMode.TabIndex = 116;
            this.ktbAccessMode.UseItemsAsHeader = false;
            this.ktbAccessMode.SelectionChanged += new System.EventHandler(this.ktbAccessMode_SelectionChanged);
            // 
            // ktbScheduleConfig
            // 
            this.ktbScheduleConfig.Blocked = false;
            this.ktbScheduleConfig.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Complex;
            this.ktbScheduleConfig.DataFieldText = "DESCRIPTION";
            this.ktbScheduleConfig.DataFieldValue = "ID";
            this.ktbScheduleConfig.DataTable = "schedule_config";
            this.ktbScheduleConfig.DontProcessValidating = false;
            this.ktbScheduleConfig.DontValidate = false;
            this.ktbScheduleConfig.IsDigits = false;
            this.ktbScheduleConfig.IsDropDown = true;
            this.ktbScheduleConfig.Limit = 20;
            this.ktbScheduleConfig.Location = new System.Drawing.Point(472, 26);
            this.ktbScheduleConfig.MaxTextLength = 2147483647;
            this.ktbScheduleConfig.Name = "ktbScheduleConfig";
            this.ktbScheduleConfig.SelectedItem = null;
            this.ktbScheduleConfig.ShowPopDown = true;
            this.ktbScheduleConfig.Size = new System.Drawing.Size(112, 20);
            this.ktbScheduleConfig.TabIndex = 117;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(472, 10);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(47, 13);
            this.label6.TabIndex = 118;
            this.label6.Text = "Agenda:";
            // 
            // chkMobileAppsEnabled
            // 
            this.chkMobileAppsEnabled.AutoSize = true;
            this.chkMobileAppsEnabled.Location = new System.Drawing.Point(317, 120);
            this.chkMobileAppsEnabled.Name = "chkMobileAppsEnabled";
            this.chkMobileAppsEnabled.Size = new System.Drawing.Size(206, 17);
            this.chkMobileAppsEnabled.TabIndex = 119;
            this.chkMobileAppsEnabled.Text = "Possui Acesso a Aplicativos no Tablet";
            this.chkMobileAppsEnabled.UseVisualStyleBackColor = true;
            this.chkMobileAppsEnabled.Visible = false;
            // 
            // htbPassCard
            // 
            this.htbPassCard.Blocked = false;
            this.htbPassCard.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbPassCard.DontProcessValidating = false;
            this.htbPassCard.DontValidate = false;
            this.htbPassCard.IsDigits = false;
            this.htbPassCard.IsDropDown = false;
            this.htbPassCard.Location = new System.Drawing.Point(472, 78);
            this.htbPassCard.MaxTextLength = 2147483647;
            this.htbPassCard.Name = "htbPassCard";
            this.htbPassCard.SelectedItem = null;
            this.htbPassCard.ShowPopDown = false;
            this.htbPassCard.Size = new System.Drawing.Size(112, 20);
            this.htbPassCard.TabIndex = 121;
            this.htbPassCard.TabStop = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(469, 64);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(105, 13);
            this.label7.TabIndex = 120;
            this.label7.Text = "Cartão de Passagem";
            // 
            // EmployeeAccountInfoUserControl
            // 
            this.Controls.Add(this.htbPassCard);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.chkMobileAppsEnabled);
            this.Controls.Add(this.ktbScheduleConfig);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.ktbAccessMode);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.ktbEmployeeType);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmbCommissonType);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.htbCommission);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.htbPassword);
            this.Name = "EmployeeAccountInfoUserControl";
            this.Controls.SetChildIndex(this.lbPersonAccessControlMode, 0);
            this.Controls.SetChildIndex(this.ktbAccessControlMode, 0);
            this.Controls.SetChildIndex(this.htbPassword, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.htbCommission, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.htbInitialDate, 0);
            this.Controls.SetChildIndex(this.cmbCommissonType, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.ktbEmployeeType, 0);
            this.Controls.SetChildIndex(this.label14, 0);
            this.Controls.SetChildIndex(this.ktbAccessMode, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.ktbScheduleConfig, 0);
            this.Controls.SetChildIndex(this.chkMobileAppsEnabled, 0);
            this.Controls.SetChildIndex(this.label7, 0);
            this.Controls.SetChildIndex(this.htbPassCard, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
