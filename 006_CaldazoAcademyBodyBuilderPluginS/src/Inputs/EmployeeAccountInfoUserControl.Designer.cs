using System;
using TalnoZa.KurupiText;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs {
    public class EmployeeAccountInfoUserControl : Caldazo.Academy.Lib.Sections.Controls.PersonAccountInfoUserControl {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Text Senha 
        /// </summary>
        public string Password {
            get { return htbPassword.Text; }
            set { htbPassword.Text = value; }
        }

        public Decimal Commission {
            get {
                return Convert.ToDecimal(htbCommission.Text == string.Empty ? "0" : htbCommission.Text);
            }
            set {
                htbCommission.Text = value.ToString(System.Globalization.CultureInfo.CurrentCulture);
            }
        }

        public Int32 CommissionType {
            get {
                return Convert.ToInt16(((TalnoZa.ComboBox.ComboBoxItem)cmbCommissonType.SelectedItem).Id);
            }
            set {
                cmbCommissonType.SelectedIndex = value;
            }
        }
        #region Init

        public EmployeeAccountInfoUserControl() {
            this.InitializeComponent();
            this.Initialize();
        }

        private void Initialize() {
            foreach (TalnoZa.ConstantsList.NameValue nameValue in Caldazo.Academy.Lib.Util.Constants.GetEmployeeCommissonTypes()) {
                this.cmbCommissonType.Items.Add(new TalnoZa.ComboBox.ComboBoxItem(nameValue.Name, nameValue.Value));
            }
            cmbCommissonType.SelectedIndex = 0;
            this.label2.Visible = this.label4.Visible = cmbCommissonType.Visible = this.htbCommission.Visible = TalnoZa.Patterns.SingletonPattern<Caldazo.Academy.Lib.RegistryData.AppRegistry>.Instance.AllowTeacherCommission;
            ktbAccessMode.FillWithEnum<Caldazo.Academy.Lib.EnumsUtil.EnumAuthorizationMode>();
            LoadEmployeeType();
        }

        /// <summary>
        /// Construtor com o Parametro EmployeeInfoUserControl. Método responsável por atualizar os dados da local de
        /// registro quando ouver alteração.
        /// </summary>
        public EmployeeAccountInfoUserControl(EmployeeInfoUserControl employeeInfoUserControl)
            : base(employeeInfoUserControl) {
            this.InitializeComponent();
            this.Initialize();
            employeeInfoUserControl.ChangeEmployeeSelected += new ChangeEmployeeSelectedDelegate(employeeInfoUserControl_ChangeEmployeeSelected);
        }

        private void employeeInfoUserControl_ChangeEmployeeSelected(Caldazo.Academy.Lib.DataObjects.Employee employee, Caldazo.Academy.Lib.DataObjects.Person person) {
        }

        /// <summary>
        /// Método para Limpar os campos.
        /// </summary>
        public void ClearFields() {
            base.ClearFields();
            this.htbPassword.Clear();
            this.htbCommission.Clear();
        }
        #endregion

        #region Events

        /// <summary>
        /// Método responsável por habilitar a Caixa de Texto da Senha.
        /// </summary>
        private void RadYesCheckedChanged(object sender, EventArgs e) {
            this.htbPassword.Enabled = true;
        }

        private void LoadEmployeeType() {
            foreach (var item in Caldazo.Academy.Lib.Util.Constants.EmployeeTypeConst.Values) {
                ktbEmployeeType.Items.Add(new TalnoZa.KurupiText.KurupiTextItem(Caldazo.Academy.Lib.Util.Constants.EmployeeTypeConst.GetNameByValue(item), item));
            }
            ktbEmployeeType.SelectItemByText(Caldazo.Academy.Lib.Util.Constants.EmployeeTypeConst.GetNameByValue(Caldazo.Academy.Lib.Util.Constants.EmployeeType.Internal));
        }

        private void cmbCommissonType_SelectedIndexChanged(object sender, EventArgs e) {
            if (((TalnoZa.ComboBox.ComboBoxItem)cmbCommissonType.SelectedItem).Id.Equals(Caldazo.Academy.Lib.Util.Constants.EmployeeCommissionType.SameOnAllPupilClasses)) {
                htbCommission.ReadOnly = false;
                return;
            }
            htbCommission.ReadOnly = true;
        }
        #endregion

        /// <summary>
        /// Clear up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.ktbScheduleConfig = new TalnoZa.Data.TextBox.DataHyperTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.ktbAccessMode = new TalnoZa.KurupiText.KurupiTextBox();
            this.ktbEmployeeType = new TalnoZa.KurupiText.KurupiTextBox();
            this.cmbCommissonType = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.htbCommission = new TalnoZa.HyperTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.htbPassword = new TalnoZa.HyperTextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbPersonAccessControlMode
            // 
            this.lbPersonAccessControlMode.Location = new System.Drawing.Point(356, 60);
            // 
            // ktbAccessControlMode
            // 
            this.ktbAccessControlMode.Location = new System.Drawing.Point(359, 76);
            this.ktbAccessControlMode.Size = new System.Drawing.Size(225, 20);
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
            this.ktbScheduleConfig.TabIndex = 127;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(472, 10);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(47, 13);
            this.label6.TabIndex = 128;
            this.label6.Text = "Agenda:";
            // 
            // ktbAccessMode
            // 
            this.ktbAccessMode.Blocked = false;
            this.ktbAccessMode.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbAccessMode.DontProcessValidating = false;
            this.ktbAccessMode.DontValidate = false;
            this.ktbAccessMode.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbAccessMode.IsDigits = false;
            this.ktbAccessMode.IsDropDown = true;
            this.ktbAccessMode.IsFloat = false;
            this.ktbAccessMode.Location = new System.Drawing.Point(108, 26);
            this.ktbAccessMode.MaxTextLength = 2147483647;
            this.ktbAccessMode.Name = "ktbAccessMode";
            this.ktbAccessMode.PopupTimeout = 1000;
            this.ktbAccessMode.SelectedItem = null;
            this.ktbAccessMode.ShowPopDown = true;
            this.ktbAccessMode.ShowPopupOnEnter = true;
            this.ktbAccessMode.Size = new System.Drawing.Size(245, 20);
            this.ktbAccessMode.TabIndex = 126;
            this.ktbAccessMode.UseItemsAsHeader = false;
            this.ktbAccessMode.SelectionChanged += new System.EventHandler(this.ktbAccessMode_SelectionChanged);
            // 
            // ktbEmployeeType
            // 
            this.ktbEmployeeType.Blocked = true;
            this.ktbEmployeeType.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbEmployeeType.DontProcessValidating = false;
            this.ktbEmployeeType.DontValidate = false;
            this.ktbEmployeeType.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbEmployeeType.IsDigits = false;
            this.ktbEmployeeType.IsDropDown = true;
            this.ktbEmployeeType.IsFloat = false;
            this.ktbEmployeeType.Location = new System.Drawing.Point(20, 76);
            this.ktbEmployeeType.MaxTextLength = 2147483647;
            this.ktbEmployeeType.Name = "ktbEmployeeType";
            this.ktbEmployeeType.PopupTimeout = 1000;
            this.ktbEmployeeType.SelectedItem = null;
            this.ktbEmployeeType.ShowPopDown = true;
            this.ktbEmployeeType.ShowPopupOnEnter = true;
            this.ktbEmployeeType.Size = new System.Drawing.Size(333, 20);
            this.ktbEmployeeType.TabIndex = 125;
            this.ktbEmployeeType.UseItemsAsHeader = false;
            // 
            // cmbCommissonType
            // 
            this.cmbCommissonType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCommissonType.FormattingEnabled = true;
            this.cmbCommissonType.Location = new System.Drawing.Point(20, 116);
            this.cmbCommissonType.Name = "cmbCommissonType";
            this.cmbCommissonType.Size = new System.Drawing.Size(203, 21);
            this.cmbCommissonType.TabIndex = 124;
            this.cmbCommissonType.SelectedIndexChanged += new System.EventHandler(this.cmbCommissonType_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(226, 101);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 13);
            this.label2.TabIndex = 119;
            this.label2.Text = "Percentual";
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
            this.htbCommission.TabIndex = 120;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(105, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(134, 13);
            this.label1.TabIndex = 123;
            this.label1.Text = "Possui acesso ao sistema?";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(356, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 13);
            this.label3.TabIndex = 121;
            this.label3.Text = "Senha";
            // 
            // htbPassword
            // 
            this.htbPassword.Blocked = false;
            this.htbPassword.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbPassword.DontProcessValidating = false;
            this.htbPassword.DontValidate = false;
            this.htbPassword.Enabled = false;
            this.htbPassword.IsDigits = false;
            this.htbPassword.IsDropDown = false;
            this.htbPassword.Location = new System.Drawing.Point(359, 26);
            this.htbPassword.MaxTextLength = 2147483647;
            this.htbPassword.Name = "htbPassword";
            this.htbPassword.SelectedItem = null;
            this.htbPassword.ShowPopDown = false;
            this.htbPassword.Size = new System.Drawing.Size(107, 20);
            this.htbPassword.TabIndex = 122;
            this.htbPassword.UseSystemPasswordChar = true;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(17, 60);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(91, 13);
            this.label14.TabIndex = 130;
            this.label14.Text = "Tipo de contrato :";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(17, 99);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(52, 13);
            this.label4.TabIndex = 129;
            this.label4.Text = "Comissão";
            // 
            // EmployeeAccountInfoUserControl
            // 
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.ktbScheduleConfig);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.ktbAccessMode);
            this.Controls.Add(this.ktbEmployeeType);
            this.Controls.Add(this.cmbCommissonType);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.htbCommission);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.htbPassword);
            this.Name = "EmployeeAccountInfoUserControl";
            this.Controls.SetChildIndex(this.lbPersonAccessControlMode, 0);
            this.Controls.SetChildIndex(this.ktbAccessControlMode, 0);
            this.Controls.SetChildIndex(this.htbInitialDate, 0);
            this.Controls.SetChildIndex(this.htbPassword, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.htbCommission, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.cmbCommissonType, 0);
            this.Controls.SetChildIndex(this.ktbEmployeeType, 0);
            this.Controls.SetChildIndex(this.ktbAccessMode, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.ktbScheduleConfig, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.label14, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        protected TalnoZa.Data.TextBox.DataHyperTextBox ktbScheduleConfig;
        private System.Windows.Forms.Label label6;
        protected TalnoZa.KurupiText.KurupiTextBox ktbAccessMode;
        private TalnoZa.KurupiText.KurupiTextBox ktbEmployeeType;
        private System.Windows.Forms.ComboBox cmbCommissonType;
        private System.Windows.Forms.Label label2;
        protected TalnoZa.HyperTextBox htbCommission;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        protected TalnoZa.HyperTextBox htbPassword;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label4;

        /// <summary>
        /// Método responsável por atualizar a senha.
        /// </summary>
        private void UpdatePassword() {
            htbPassword.Enabled = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt32(ktbAccessMode.SelectedValue, 0) > 0;

            if (!htbPassword.Enabled) {
                htbPassword.Text = string.Empty;
            }
        }

        public short EmployeeType {
            get { return ktbEmployeeType.SelectedItem == null ? Caldazo.Academy.Lib.Util.Constants.EmployeeType.Internal : Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt16(ktbEmployeeType.SelectedValue, (short)0); }
            set {
                ktbEmployeeType.SelectItemByText(Caldazo.Academy.Lib.Util.Constants.EmployeeTypeConst.GetNameByValue(value));
            }
        }

        public long ScheduleConfigId {
            get { return Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt64(ktbScheduleConfig.SelectedValue, 0L); }
            set {
                Caldazo.Academy.Lib.DataObjects.ScheduleConfig scheduleConfig = new Caldazo.Academy.Lib.DataObjects.ScheduleConfig(Convert.ToInt64(value));
                ktbScheduleConfig.SetSelectedItem(scheduleConfig.Description, scheduleConfig.Id);
            }
        }

        #region Campo Acesso System
        public int AccessMode {
            get { return Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt32(ktbAccessMode.SelectedValue, 0); }
            set {
                ktbAccessMode.SelectItemByText(((Caldazo.Academy.Lib.EnumsUtil.EnumAuthorizationMode)value).GetDescription());
                UpdatePassword();
            }
        }
        #endregion
        #region Campo Combo Access Mode Change

        private void ktbAccessMode_SelectionChanged(object sender, EventArgs e) {
            UpdatePassword();
        }
        #endregion
    }
}
