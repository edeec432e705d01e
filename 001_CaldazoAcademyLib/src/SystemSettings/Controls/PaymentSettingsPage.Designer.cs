namespace Caldazo.Academy.Lib.SystemSettings.Controls
{
    partial class PaymentSettingsPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.htbLatePaymentDays = new TalnoZa.HyperTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.htbFineValue = new TalnoZa.HyperTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.rbHasFixedPayDate = new System.Windows.Forms.RadioButton();
            this.rbHasntFixedPayDate = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.htbFineDay = new TalnoZa.HyperTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.tbInitialDiscountRange = new System.Windows.Forms.TextBox();
            this.tbFinalDiscountRange = new System.Windows.Forms.TextBox();
            this.cmbStartSchemeDayType = new System.Windows.Forms.ComboBox();
            this.tbStartPupilSchemeDay = new System.Windows.Forms.TextBox();
            this.lbStartPupilSchemeDay = new System.Windows.Forms.Label();
            this.tbUseStartPupilSchemeDayWhen = new System.Windows.Forms.TextBox();
            this.lbUseStartPupilSchemeDayWhen = new System.Windows.Forms.Label();
            this.lbFineType = new System.Windows.Forms.Label();
            this.ktbFineType = new TalnoZa.KurupiText.KurupiTextBox();
            this.chkPaymentAutomaticAddMoneyAccount = new System.Windows.Forms.CheckBox();
            this.tbPaymentfractionateMaxPeriod = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.ktbFineMode = new TalnoZa.KurupiText.KurupiTextBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.chkDiscountInFirst = new System.Windows.Forms.CheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.htbParcelRules = new TalnoZa.HyperTextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.chkShowExpensesFlow = new System.Windows.Forms.CheckBox();
            this.chkInactivatePupilsWithPendencies = new System.Windows.Forms.CheckBox();
            this.chkTeacherComissionAdjustments = new System.Windows.Forms.CheckBox();
            this.chkShowPaymentAlerts = new System.Windows.Forms.CheckBox();
            this.chkFamiliType = new System.Windows.Forms.CheckBox();
            this.chkFirtParcelAlwaysPaid = new System.Windows.Forms.CheckBox();
            this.chkDiscountOnlyInPlans = new System.Windows.Forms.CheckBox();
            this.chkOnlyMultipleCashier = new System.Windows.Forms.CheckBox();
            this.chkHasLoyalty = new System.Windows.Forms.CheckBox();
            this.chkBlockPersonWithPendencies = new System.Windows.Forms.CheckBox();
            this.chkUseTicketSale = new System.Windows.Forms.CheckBox();
            this.chkAutoFamilyMember = new System.Windows.Forms.CheckBox();
            this.videoLink1 = new ControlsLib.Video.VideoLink();
            this.chkBlockNegativeStockSale = new System.Windows.Forms.CheckBox();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // htbLatePaymentDays
            // 
            this.htbLatePaymentDays.Blocked = false;
            this.htbLatePaymentDays.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbLatePaymentDays.DontProcessValidating = false;
            this.htbLatePaymentDays.DontValidate = false;
            this.htbLatePaymentDays.IsDigits = false;
            this.htbLatePaymentDays.IsDropDown = false;
            this.htbLatePaymentDays.Location = new System.Drawing.Point(297, 74);
            this.htbLatePaymentDays.MaxTextLength = 2147483647;
            this.htbLatePaymentDays.Name = "htbLatePaymentDays";
            this.htbLatePaymentDays.SelectedItem = null;
            this.htbLatePaymentDays.ShowPopDown = false;
            this.htbLatePaymentDays.Size = new System.Drawing.Size(57, 20);
            this.htbLatePaymentDays.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(18, 77);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Cobrar multa de";
            // 
            // htbFineValue
            // 
            this.htbFineValue.Blocked = false;
            this.htbFineValue.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbFineValue.DontProcessValidating = false;
            this.htbFineValue.DontValidate = false;
            this.htbFineValue.IsDigits = false;
            this.htbFineValue.IsDropDown = false;
            this.htbFineValue.Location = new System.Drawing.Point(103, 74);
            this.htbFineValue.MaxTextLength = 2147483647;
            this.htbFineValue.Name = "htbFineValue";
            this.htbFineValue.SelectedItem = null;
            this.htbFineValue.ShowPopDown = false;
            this.htbFineValue.Size = new System.Drawing.Size(58, 20);
            this.htbFineValue.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(265, 77);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Após";
            // 
            // rbHasFixedPayDate
            // 
            this.rbHasFixedPayDate.AutoSize = true;
            this.rbHasFixedPayDate.Location = new System.Drawing.Point(244, 21);
            this.rbHasFixedPayDate.Name = "rbHasFixedPayDate";
            this.rbHasFixedPayDate.Size = new System.Drawing.Size(42, 17);
            this.rbHasFixedPayDate.TabIndex = 6;
            this.rbHasFixedPayDate.Text = "Sim";
            this.rbHasFixedPayDate.UseVisualStyleBackColor = true;
            this.rbHasFixedPayDate.CheckedChanged += new System.EventHandler(this.RbHasFixedPayDateCheckedChanged);
            // 
            // rbHasntFixedPayDate
            // 
            this.rbHasntFixedPayDate.AutoSize = true;
            this.rbHasntFixedPayDate.Checked = true;
            this.rbHasntFixedPayDate.Location = new System.Drawing.Point(292, 21);
            this.rbHasntFixedPayDate.Name = "rbHasntFixedPayDate";
            this.rbHasntFixedPayDate.Size = new System.Drawing.Size(45, 17);
            this.rbHasntFixedPayDate.TabIndex = 7;
            this.rbHasntFixedPayDate.TabStop = true;
            this.rbHasntFixedPayDate.Text = "Não";
            this.rbHasntFixedPayDate.UseVisualStyleBackColor = true;
            this.rbHasntFixedPayDate.CheckedChanged += new System.EventHandler(this.RbHasntFixedPayDateCheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(18, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(220, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "A academia possui dia fixo para vencimento?";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(360, 77);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(79, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "dias de atraso.";
            // 
            // htbFineDay
            // 
            this.htbFineDay.Blocked = false;
            this.htbFineDay.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbFineDay.DontProcessValidating = false;
            this.htbFineDay.DontValidate = false;
            this.htbFineDay.IsDigits = false;
            this.htbFineDay.IsDropDown = false;
            this.htbFineDay.Location = new System.Drawing.Point(120, 45);
            this.htbFineDay.MaxTextLength = 2147483647;
            this.htbFineDay.Name = "htbFineDay";
            this.htbFineDay.SelectedItem = null;
            this.htbFineDay.ShowPopDown = false;
            this.htbFineDay.Size = new System.Drawing.Size(58, 20);
            this.htbFineDay.TabIndex = 11;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(18, 48);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(96, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "Dia de vencimento";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(18, 14);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(154, 13);
            this.label7.TabIndex = 13;
            this.label7.Text = "Faixa de descontos permitida :";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(18, 43);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(20, 13);
            this.label8.TabIndex = 15;
            this.label8.Text = "De";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(141, 43);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(24, 13);
            this.label9.TabIndex = 16;
            this.label9.Text = "Até";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(227, 43);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(26, 13);
            this.label10.TabIndex = 17;
            this.label10.Text = "(%)";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(108, 43);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(26, 13);
            this.label11.TabIndex = 18;
            this.label11.Text = "(%)";
            // 
            // tbInitialDiscountRange
            // 
            this.tbInitialDiscountRange.Location = new System.Drawing.Point(58, 40);
            this.tbInitialDiscountRange.Name = "tbInitialDiscountRange";
            this.tbInitialDiscountRange.Size = new System.Drawing.Size(44, 20);
            this.tbInitialDiscountRange.TabIndex = 19;
            // 
            // tbFinalDiscountRange
            // 
            this.tbFinalDiscountRange.Location = new System.Drawing.Point(177, 40);
            this.tbFinalDiscountRange.Name = "tbFinalDiscountRange";
            this.tbFinalDiscountRange.Size = new System.Drawing.Size(44, 20);
            this.tbFinalDiscountRange.TabIndex = 20;
            // 
            // cmbStartSchemeDayType
            // 
            this.cmbStartSchemeDayType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStartSchemeDayType.FormattingEnabled = true;
            this.cmbStartSchemeDayType.Items.AddRange(new object[] {
            "Considerar o dia de criação do plano para inicio de cobrança",
            "Considerar dia especifico para plano cadastrados até determinado dia."});
            this.cmbStartSchemeDayType.Location = new System.Drawing.Point(21, 95);
            this.cmbStartSchemeDayType.Name = "cmbStartSchemeDayType";
            this.cmbStartSchemeDayType.Size = new System.Drawing.Size(434, 21);
            this.cmbStartSchemeDayType.TabIndex = 24;
            this.cmbStartSchemeDayType.SelectedIndexChanged += new System.EventHandler(this.cmbStartSchemeDayType_SelectedIndexChanged);
            // 
            // tbStartPupilSchemeDay
            // 
            this.tbStartPupilSchemeDay.Location = new System.Drawing.Point(21, 135);
            this.tbStartPupilSchemeDay.Name = "tbStartPupilSchemeDay";
            this.tbStartPupilSchemeDay.Size = new System.Drawing.Size(44, 20);
            this.tbStartPupilSchemeDay.TabIndex = 26;
            // 
            // lbStartPupilSchemeDay
            // 
            this.lbStartPupilSchemeDay.AutoSize = true;
            this.lbStartPupilSchemeDay.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbStartPupilSchemeDay.Location = new System.Drawing.Point(18, 119);
            this.lbStartPupilSchemeDay.Name = "lbStartPupilSchemeDay";
            this.lbStartPupilSchemeDay.Size = new System.Drawing.Size(115, 13);
            this.lbStartPupilSchemeDay.TabIndex = 25;
            this.lbStartPupilSchemeDay.Text = "Iniciar atividades em  :";
            // 
            // tbUseStartPupilSchemeDayWhen
            // 
            this.tbUseStartPupilSchemeDayWhen.Location = new System.Drawing.Point(156, 135);
            this.tbUseStartPupilSchemeDayWhen.Name = "tbUseStartPupilSchemeDayWhen";
            this.tbUseStartPupilSchemeDayWhen.Size = new System.Drawing.Size(44, 20);
            this.tbUseStartPupilSchemeDayWhen.TabIndex = 28;
            // 
            // lbUseStartPupilSchemeDayWhen
            // 
            this.lbUseStartPupilSchemeDayWhen.AutoSize = true;
            this.lbUseStartPupilSchemeDayWhen.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbUseStartPupilSchemeDayWhen.Location = new System.Drawing.Point(153, 119);
            this.lbUseStartPupilSchemeDayWhen.Name = "lbUseStartPupilSchemeDayWhen";
            this.lbUseStartPupilSchemeDayWhen.Size = new System.Drawing.Size(149, 13);
            this.lbUseStartPupilSchemeDayWhen.TabIndex = 27;
            this.lbUseStartPupilSchemeDayWhen.Text = "Para plano cadastrados até  :";
            // 
            // lbFineType
            // 
            this.lbFineType.AutoSize = true;
            this.lbFineType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbFineType.Location = new System.Drawing.Point(18, 102);
            this.lbFineType.Name = "lbFineType";
            this.lbFineType.Size = new System.Drawing.Size(140, 13);
            this.lbFineType.TabIndex = 31;
            this.lbFineType.Text = "Tipo de cobrança da multa :";
            // 
            // ktbFineType
            // 
            this.ktbFineType.Blocked = true;
            this.ktbFineType.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbFineType.DontProcessValidating = false;
            this.ktbFineType.DontValidate = false;
            this.ktbFineType.EnableAsyncSearch = false;
            this.ktbFineType.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbFineType.IsDigits = false;
            this.ktbFineType.IsDropDown = true;
            this.ktbFineType.IsFloat = false;
            this.ktbFineType.Location = new System.Drawing.Point(21, 119);
            this.ktbFineType.MaxTextLength = 2147483647;
            this.ktbFineType.Name = "ktbFineType";
            this.ktbFineType.PopupTimeout = 1000;
            this.ktbFineType.SelectedItem = null;
            this.ktbFineType.ShowPopDown = true;
            this.ktbFineType.ShowPopupOnEnter = false;
            this.ktbFineType.Size = new System.Drawing.Size(416, 20);
            this.ktbFineType.TabIndex = 32;
            this.ktbFineType.UseItemsAsHeader = false;
            // 
            // chkPaymentAutomaticAddMoneyAccount
            // 
            this.chkPaymentAutomaticAddMoneyAccount.AutoSize = true;
            this.chkPaymentAutomaticAddMoneyAccount.Location = new System.Drawing.Point(21, 109);
            this.chkPaymentAutomaticAddMoneyAccount.Name = "chkPaymentAutomaticAddMoneyAccount";
            this.chkPaymentAutomaticAddMoneyAccount.Size = new System.Drawing.Size(234, 17);
            this.chkPaymentAutomaticAddMoneyAccount.TabIndex = 33;
            this.chkPaymentAutomaticAddMoneyAccount.Text = "Liberar o uso de caderneta nos pagamentos";
            this.chkPaymentAutomaticAddMoneyAccount.UseVisualStyleBackColor = true;
            // 
            // tbPaymentfractionateMaxPeriod
            // 
            this.tbPaymentfractionateMaxPeriod.Location = new System.Drawing.Point(353, 20);
            this.tbPaymentfractionateMaxPeriod.Name = "tbPaymentfractionateMaxPeriod";
            this.tbPaymentfractionateMaxPeriod.Size = new System.Drawing.Size(44, 20);
            this.tbPaymentfractionateMaxPeriod.TabIndex = 35;
            // 
            // label13
            // 
            this.label13.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(21, 22);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(326, 17);
            this.label13.TabIndex = 34;
            this.label13.Text = "Sempre iniciar o plano no mês seguinte para planos com mais de :";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(15, 16);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(486, 409);
            this.tabControl1.TabIndex = 36;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.ktbFineMode);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.htbLatePaymentDays);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.rbHasntFixedPayDate);
            this.tabPage1.Controls.Add(this.ktbFineType);
            this.tabPage1.Controls.Add(this.rbHasFixedPayDate);
            this.tabPage1.Controls.Add(this.lbFineType);
            this.tabPage1.Controls.Add(this.htbFineValue);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.htbFineDay);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(478, 383);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Vencimentos e Multas";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // ktbFineMode
            // 
            this.ktbFineMode.Blocked = true;
            this.ktbFineMode.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbFineMode.DontProcessValidating = false;
            this.ktbFineMode.DontValidate = false;
            this.ktbFineMode.EnableAsyncSearch = false;
            this.ktbFineMode.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbFineMode.IsDigits = false;
            this.ktbFineMode.IsDropDown = true;
            this.ktbFineMode.IsFloat = false;
            this.ktbFineMode.Location = new System.Drawing.Point(167, 74);
            this.ktbFineMode.MaxTextLength = 2147483647;
            this.ktbFineMode.Name = "ktbFineMode";
            this.ktbFineMode.PopupTimeout = 1000;
            this.ktbFineMode.SelectedItem = null;
            this.ktbFineMode.ShowPopDown = true;
            this.ktbFineMode.ShowPopupOnEnter = false;
            this.ktbFineMode.Size = new System.Drawing.Size(41, 20);
            this.ktbFineMode.TabIndex = 33;
            this.ktbFineMode.UseItemsAsHeader = false;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.chkDiscountInFirst);
            this.tabPage2.Controls.Add(this.label12);
            this.tabPage2.Controls.Add(this.label4);
            this.tabPage2.Controls.Add(this.label15);
            this.tabPage2.Controls.Add(this.htbParcelRules);
            this.tabPage2.Controls.Add(this.label14);
            this.tabPage2.Controls.Add(this.tbPaymentfractionateMaxPeriod);
            this.tabPage2.Controls.Add(this.tbUseStartPupilSchemeDayWhen);
            this.tabPage2.Controls.Add(this.lbUseStartPupilSchemeDayWhen);
            this.tabPage2.Controls.Add(this.label13);
            this.tabPage2.Controls.Add(this.cmbStartSchemeDayType);
            this.tabPage2.Controls.Add(this.lbStartPupilSchemeDay);
            this.tabPage2.Controls.Add(this.tbStartPupilSchemeDay);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(478, 383);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Planos e parcelamento";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // chkDiscountInFirst
            // 
            this.chkDiscountInFirst.AutoSize = true;
            this.chkDiscountInFirst.Location = new System.Drawing.Point(21, 234);
            this.chkDiscountInFirst.Name = "chkDiscountInFirst";
            this.chkDiscountInFirst.Size = new System.Drawing.Size(314, 17);
            this.chkDiscountInFirst.TabIndex = 42;
            this.chkDiscountInFirst.Text = "Aplicar descontos abaixo de 5% somente na primeira parcela ";
            this.chkDiscountInFirst.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            this.label12.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(21, 39);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(326, 17);
            this.label12.TabIndex = 41;
            this.label12.Text = "*Para os demais considerar o valor proporcional no primeiro mês.";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(403, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(37, 13);
            this.label4.TabIndex = 40;
            this.label4.Text = "meses";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(18, 179);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(127, 13);
            this.label15.TabIndex = 37;
            this.label15.Text = "Forma de parcelamento :";
            // 
            // htbParcelRules
            // 
            this.htbParcelRules.Blocked = false;
            this.htbParcelRules.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbParcelRules.DontProcessValidating = false;
            this.htbParcelRules.DontValidate = false;
            this.htbParcelRules.IsDigits = false;
            this.htbParcelRules.IsDropDown = true;
            this.htbParcelRules.Location = new System.Drawing.Point(21, 195);
            this.htbParcelRules.MaxTextLength = 2147483647;
            this.htbParcelRules.Name = "htbParcelRules";
            this.htbParcelRules.SelectedItem = null;
            this.htbParcelRules.ShowPopDown = true;
            this.htbParcelRules.Size = new System.Drawing.Size(434, 20);
            this.htbParcelRules.TabIndex = 36;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(21, 76);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(339, 13);
            this.label14.TabIndex = 33;
            this.label14.Text = "Regra padrão para iniciar a cobrança em planos novos ou reativados :";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.chkBlockNegativeStockSale);
            this.tabPage3.Controls.Add(this.chkShowExpensesFlow);
            this.tabPage3.Controls.Add(this.chkInactivatePupilsWithPendencies);
            this.tabPage3.Controls.Add(this.chkTeacherComissionAdjustments);
            this.tabPage3.Controls.Add(this.chkShowPaymentAlerts);
            this.tabPage3.Controls.Add(this.chkFamiliType);
            this.tabPage3.Controls.Add(this.chkFirtParcelAlwaysPaid);
            this.tabPage3.Controls.Add(this.chkDiscountOnlyInPlans);
            this.tabPage3.Controls.Add(this.chkOnlyMultipleCashier);
            this.tabPage3.Controls.Add(this.chkHasLoyalty);
            this.tabPage3.Controls.Add(this.chkBlockPersonWithPendencies);
            this.tabPage3.Controls.Add(this.chkUseTicketSale);
            this.tabPage3.Controls.Add(this.chkAutoFamilyMember);
            this.tabPage3.Controls.Add(this.label7);
            this.tabPage3.Controls.Add(this.label11);
            this.tabPage3.Controls.Add(this.chkPaymentAutomaticAddMoneyAccount);
            this.tabPage3.Controls.Add(this.tbInitialDiscountRange);
            this.tabPage3.Controls.Add(this.label10);
            this.tabPage3.Controls.Add(this.label8);
            this.tabPage3.Controls.Add(this.tbFinalDiscountRange);
            this.tabPage3.Controls.Add(this.label9);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(478, 383);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Diversos";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // chkShowExpensesFlow
            // 
            this.chkShowExpensesFlow.AutoSize = true;
            this.chkShowExpensesFlow.Location = new System.Drawing.Point(21, 362);
            this.chkShowExpensesFlow.Name = "chkShowExpensesFlow";
            this.chkShowExpensesFlow.Size = new System.Drawing.Size(192, 17);
            this.chkShowExpensesFlow.TabIndex = 45;
            this.chkShowExpensesFlow.Text = "Mostrar despesas no fluxo de caixa";
            this.chkShowExpensesFlow.UseVisualStyleBackColor = true;
            // 
            // chkInactivatePupilsWithPendencies
            // 
            this.chkInactivatePupilsWithPendencies.AutoSize = true;
            this.chkInactivatePupilsWithPendencies.Location = new System.Drawing.Point(21, 339);
            this.chkInactivatePupilsWithPendencies.Name = "chkInactivatePupilsWithPendencies";
            this.chkInactivatePupilsWithPendencies.Size = new System.Drawing.Size(286, 17);
            this.chkInactivatePupilsWithPendencies.TabIndex = 44;
            this.chkInactivatePupilsWithPendencies.Text = "Cancelar planos de alunos com pendências financeiras";
            this.chkInactivatePupilsWithPendencies.UseVisualStyleBackColor = true;
            // 
            // chkTeacherComissionAdjustments
            // 
            this.chkTeacherComissionAdjustments.AutoSize = true;
            this.chkTeacherComissionAdjustments.Location = new System.Drawing.Point(21, 316);
            this.chkTeacherComissionAdjustments.Name = "chkTeacherComissionAdjustments";
            this.chkTeacherComissionAdjustments.Size = new System.Drawing.Size(294, 17);
            this.chkTeacherComissionAdjustments.TabIndex = 43;
            this.chkTeacherComissionAdjustments.Text = "Habilitar comissões sobre o faturamento para professores";
            this.chkTeacherComissionAdjustments.UseVisualStyleBackColor = true;
            // 
            // chkShowPaymentAlerts
            // 
            this.chkShowPaymentAlerts.AutoSize = true;
            this.chkShowPaymentAlerts.Location = new System.Drawing.Point(21, 293);
            this.chkShowPaymentAlerts.Name = "chkShowPaymentAlerts";
            this.chkShowPaymentAlerts.Size = new System.Drawing.Size(256, 17);
            this.chkShowPaymentAlerts.TabIndex = 42;
            this.chkShowPaymentAlerts.Text = "Mostrar alertas do sistema nos relatórios de caixa";
            this.chkShowPaymentAlerts.UseVisualStyleBackColor = true;
            // 
            // chkFamiliType
            // 
            this.chkFamiliType.AutoSize = true;
            this.chkFamiliType.Location = new System.Drawing.Point(21, 155);
            this.chkFamiliType.Name = "chkFamiliType";
            this.chkFamiliType.Size = new System.Drawing.Size(347, 17);
            this.chkFamiliType.TabIndex = 41;
            this.chkFamiliType.Text = "Considerar todas as pessoas relacionadas como membros da família";
            this.chkFamiliType.UseVisualStyleBackColor = true;
            // 
            // chkFirtParcelAlwaysPaid
            // 
            this.chkFirtParcelAlwaysPaid.AutoSize = true;
            this.chkFirtParcelAlwaysPaid.Location = new System.Drawing.Point(21, 270);
            this.chkFirtParcelAlwaysPaid.Name = "chkFirtParcelAlwaysPaid";
            this.chkFirtParcelAlwaysPaid.Size = new System.Drawing.Size(322, 17);
            this.chkFirtParcelAlwaysPaid.TabIndex = 40;
            this.chkFirtParcelAlwaysPaid.Text = "Sempre considerar para a primeira parcela pagamento imediato";
            this.chkFirtParcelAlwaysPaid.UseVisualStyleBackColor = true;
            // 
            // chkDiscountOnlyInPlans
            // 
            this.chkDiscountOnlyInPlans.AutoSize = true;
            this.chkDiscountOnlyInPlans.Location = new System.Drawing.Point(21, 86);
            this.chkDiscountOnlyInPlans.Name = "chkDiscountOnlyInPlans";
            this.chkDiscountOnlyInPlans.Size = new System.Drawing.Size(314, 17);
            this.chkDiscountOnlyInPlans.TabIndex = 39;
            this.chkDiscountOnlyInPlans.Text = "Aplicar descontos no ato de  pagamento somente nos planos";
            this.chkDiscountOnlyInPlans.UseVisualStyleBackColor = true;
            // 
            // chkOnlyMultipleCashier
            // 
            this.chkOnlyMultipleCashier.AutoSize = true;
            this.chkOnlyMultipleCashier.Location = new System.Drawing.Point(21, 247);
            this.chkOnlyMultipleCashier.Name = "chkOnlyMultipleCashier";
            this.chkOnlyMultipleCashier.Size = new System.Drawing.Size(258, 17);
            this.chkOnlyMultipleCashier.TabIndex = 38;
            this.chkOnlyMultipleCashier.Text = "Permitir somente Fechamento de Caixas Multiplos";
            this.chkOnlyMultipleCashier.UseVisualStyleBackColor = true;
            // 
            // chkHasLoyalty
            // 
            this.chkHasLoyalty.AutoSize = true;
            this.chkHasLoyalty.Location = new System.Drawing.Point(21, 224);
            this.chkHasLoyalty.Name = "chkHasLoyalty";
            this.chkHasLoyalty.Size = new System.Drawing.Size(168, 17);
            this.chkHasLoyalty.TabIndex = 37;
            this.chkHasLoyalty.Text = "Adicionar pontos de fidelidade";
            this.chkHasLoyalty.UseVisualStyleBackColor = true;
            // 
            // chkBlockPersonWithPendencies
            // 
            this.chkBlockPersonWithPendencies.AutoSize = true;
            this.chkBlockPersonWithPendencies.Location = new System.Drawing.Point(21, 201);
            this.chkBlockPersonWithPendencies.Name = "chkBlockPersonWithPendencies";
            this.chkBlockPersonWithPendencies.Size = new System.Drawing.Size(314, 17);
            this.chkBlockPersonWithPendencies.TabIndex = 36;
            this.chkBlockPersonWithPendencies.Text = "Bloquear pessoas com qualquer tipo de pendência financeira";
            this.chkBlockPersonWithPendencies.UseVisualStyleBackColor = true;
            // 
            // chkUseTicketSale
            // 
            this.chkUseTicketSale.AutoSize = true;
            this.chkUseTicketSale.Location = new System.Drawing.Point(21, 178);
            this.chkUseTicketSale.Name = "chkUseTicketSale";
            this.chkUseTicketSale.Size = new System.Drawing.Size(151, 17);
            this.chkUseTicketSale.TabIndex = 35;
            this.chkUseTicketSale.Text = "Emitir nota fiscal eletrônica";
            this.chkUseTicketSale.UseVisualStyleBackColor = true;
            // 
            // chkAutoFamilyMember
            // 
            this.chkAutoFamilyMember.AutoSize = true;
            this.chkAutoFamilyMember.Location = new System.Drawing.Point(21, 132);
            this.chkAutoFamilyMember.Name = "chkAutoFamilyMember";
            this.chkAutoFamilyMember.Size = new System.Drawing.Size(240, 17);
            this.chkAutoFamilyMember.TabIndex = 34;
            this.chkAutoFamilyMember.Text = "Verificar membros da familia automaticamente";
            this.chkAutoFamilyMember.UseVisualStyleBackColor = true;
            // 
            // videoLink1
            // 
            this.videoLink1.Location = new System.Drawing.Point(476, 4);
            this.videoLink1.Name = "videoLink1";
            this.videoLink1.Size = new System.Drawing.Size(23, 19);
            this.videoLink1.TabIndex = 37;
            this.videoLink1.UrlVideo = "https://www.youtube.com/watch?v=b27WxpfLBNU";
            // 
            // chkBlockNegativeStockSale
            // 
            this.chkBlockNegativeStockSale.AutoSize = true;
            this.chkBlockNegativeStockSale.Location = new System.Drawing.Point(21, 66);
            this.chkBlockNegativeStockSale.Name = "chkBlockNegativeStockSale";
            this.chkBlockNegativeStockSale.Size = new System.Drawing.Size(238, 17);
            this.chkBlockNegativeStockSale.TabIndex = 46;
            this.chkBlockNegativeStockSale.Text = "Bloquear venda de produtos sem quantidade";
            this.chkBlockNegativeStockSale.UseVisualStyleBackColor = true;
            // 
            // PaymentSettingsPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.videoLink1);
            this.Controls.Add(this.tabControl1);
            this.Name = "PaymentSettingsPage";
            this.Size = new System.Drawing.Size(516, 459);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.Controls.SetChildIndex(this.videoLink1, 0);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private TalnoZa.HyperTextBox htbLatePaymentDays;
        private System.Windows.Forms.Label label2;
        private TalnoZa.HyperTextBox htbFineValue;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rbHasFixedPayDate;
        private System.Windows.Forms.RadioButton rbHasntFixedPayDate;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private TalnoZa.HyperTextBox htbFineDay;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox tbInitialDiscountRange;
        private System.Windows.Forms.TextBox tbFinalDiscountRange;
        private System.Windows.Forms.ComboBox cmbStartSchemeDayType;
        private System.Windows.Forms.TextBox tbStartPupilSchemeDay;
        private System.Windows.Forms.Label lbStartPupilSchemeDay;
        private System.Windows.Forms.TextBox tbUseStartPupilSchemeDayWhen;
        private System.Windows.Forms.Label lbUseStartPupilSchemeDayWhen;
        private System.Windows.Forms.Label lbFineType;
        private TalnoZa.KurupiText.KurupiTextBox ktbFineType;
        private System.Windows.Forms.CheckBox chkPaymentAutomaticAddMoneyAccount;
        private System.Windows.Forms.TextBox tbPaymentfractionateMaxPeriod;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Label label15;
        private TalnoZa.HyperTextBox htbParcelRules;
        private System.Windows.Forms.CheckBox chkAutoFamilyMember;
        private System.Windows.Forms.CheckBox chkUseTicketSale;
        private System.Windows.Forms.CheckBox chkBlockPersonWithPendencies;
        private TalnoZa.KurupiText.KurupiTextBox ktbFineMode;
        private System.Windows.Forms.CheckBox chkHasLoyalty;
        private System.Windows.Forms.CheckBox chkOnlyMultipleCashier;
        private System.Windows.Forms.CheckBox chkDiscountOnlyInPlans;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox chkFirtParcelAlwaysPaid;
        private System.Windows.Forms.CheckBox chkFamiliType;
        private System.Windows.Forms.CheckBox chkDiscountInFirst;
        private System.Windows.Forms.CheckBox chkShowPaymentAlerts;
        private System.Windows.Forms.CheckBox chkTeacherComissionAdjustments;
        private System.Windows.Forms.CheckBox chkInactivatePupilsWithPendencies;
        private ControlsLib.Video.VideoLink videoLink1;
        private System.Windows.Forms.CheckBox chkShowExpensesFlow;
        private System.Windows.Forms.CheckBox chkBlockNegativeStockSale;
    }
}
