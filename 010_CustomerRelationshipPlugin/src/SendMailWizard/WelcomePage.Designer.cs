namespace CustomerRelationshipPlugin.SendMailWizard
{
    partial class WelcomePage
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.dptFinalDate = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.dtBirthDateFinal = new System.Windows.Forms.DateTimePicker();
            this.dtBirthDateInitial = new System.Windows.Forms.DateTimePicker();
            this.chkBirthDate = new System.Windows.Forms.CheckBox();
            this.dtpLastPresence = new System.Windows.Forms.DateTimePicker();
            this.chkLastPresence = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.htbPupilClass = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.dtpInitialDate = new System.Windows.Forms.DateTimePicker();
            this.chbPay = new System.Windows.Forms.CheckBox();
            this.ktbLevel = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
            this.lbLevel = new System.Windows.Forms.Label();
            this.ktbEmployee = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.ktbRoom = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.ktbActivity = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.ktbPupilStatus = new TalnoZa.KurupiText.KurupiTextBox();
            this.pupilGroupBox = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.kurupiTextBox1 = new TalnoZa.KurupiText.KurupiTextBox();
            this.ktbAccord = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.ktbPupil = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.chkPupil = new System.Windows.Forms.CheckBox();
            this.chkEmployee = new System.Windows.Forms.CheckBox();
            this.pnlUserArea.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.pupilGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.chkEmployee);
            this.pnlUserArea.Controls.Add(this.chkPupil);
            this.pnlUserArea.Controls.Add(this.pupilGroupBox);
            this.pnlUserArea.Controls.Add(this.label2);
            this.pnlUserArea.Size = new System.Drawing.Size(661, 368);
            // 
            // pnlHeader
            // 
            this.pnlHeader.Size = new System.Drawing.Size(661, 63);
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(6, 21);
            this.lblDescription.Text = "Preecha os dados dos filtros abaixo para selecionar as pessoas que irão receber o email.\r\n";
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(50, 13);
            this.lblTitle.Text = "Passo 1";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(233, 126);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Bem vindo!";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(27, 327);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(170, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Clique em Avançar para continuar ";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(409, 168);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(13, 13);
            this.label10.TabIndex = 109;
            this.label10.Text = "e";
            // 
            // dptFinalDate
            // 
            this.dptFinalDate.CustomFormat = "dd/MM/yyyy";
            this.dptFinalDate.Enabled = false;
            this.dptFinalDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dptFinalDate.Location = new System.Drawing.Point(428, 164);
            this.dptFinalDate.Name = "dptFinalDate";
            this.dptFinalDate.Size = new System.Drawing.Size(94, 20);
            this.dptFinalDate.TabIndex = 108;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(378, 227);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(13, 13);
            this.label3.TabIndex = 107;
            this.label3.Text = "e";
            // 
            // dtBirthDateFinal
            // 
            this.dtBirthDateFinal.CustomFormat = "dd/MM/yyyy";
            this.dtBirthDateFinal.Enabled = false;
            this.dtBirthDateFinal.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtBirthDateFinal.Location = new System.Drawing.Point(397, 223);
            this.dtBirthDateFinal.Name = "dtBirthDateFinal";
            this.dtBirthDateFinal.Size = new System.Drawing.Size(94, 20);
            this.dtBirthDateFinal.TabIndex = 106;
            // 
            // dtBirthDateInitial
            // 
            this.dtBirthDateInitial.CustomFormat = "dd/MM/yyyy";
            this.dtBirthDateInitial.Enabled = false;
            this.dtBirthDateInitial.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtBirthDateInitial.Location = new System.Drawing.Point(278, 223);
            this.dtBirthDateInitial.Name = "dtBirthDateInitial";
            this.dtBirthDateInitial.Size = new System.Drawing.Size(94, 20);
            this.dtBirthDateInitial.TabIndex = 105;
            // 
            // chkBirthDate
            // 
            this.chkBirthDate.AutoSize = true;
            this.chkBirthDate.Location = new System.Drawing.Point(15, 225);
            this.chkBirthDate.Name = "chkBirthDate";
            this.chkBirthDate.Size = new System.Drawing.Size(254, 17);
            this.chkBirthDate.TabIndex = 104;
            this.chkBirthDate.Text = "Somente alunos com data de nascimento entre :";
            this.chkBirthDate.UseVisualStyleBackColor = true;
            this.chkBirthDate.CheckedChanged += new System.EventHandler(this.chkBirthDate_CheckedChanged);
            // 
            // dtpLastPresence
            // 
            this.dtpLastPresence.CustomFormat = "dd/MM/yyyy";
            this.dtpLastPresence.Enabled = false;
            this.dtpLastPresence.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpLastPresence.Location = new System.Drawing.Point(260, 194);
            this.dtpLastPresence.Name = "dtpLastPresence";
            this.dtpLastPresence.Size = new System.Drawing.Size(94, 20);
            this.dtpLastPresence.TabIndex = 103;
            // 
            // chkLastPresence
            // 
            this.chkLastPresence.AutoSize = true;
            this.chkLastPresence.Location = new System.Drawing.Point(15, 197);
            this.chkLastPresence.Name = "chkLastPresence";
            this.chkLastPresence.Size = new System.Drawing.Size(238, 17);
            this.chkLastPresence.TabIndex = 102;
            this.chkLastPresence.Text = "Somente alunos que não frequentam desde :";
            this.chkLastPresence.UseVisualStyleBackColor = true;
            this.chkLastPresence.CheckedChanged += new System.EventHandler(this.chkLastPresence_CheckedChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(359, 67);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(132, 13);
            this.label6.TabIndex = 101;
            this.label6.Text = "De uma turma específica?";
            // 
            // htbPupilClass
            // 
            this.htbPupilClass.Blocked = false;
            this.htbPupilClass.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.htbPupilClass.DataFieldOrderBy = "";
            this.htbPupilClass.DataFieldText = "INFO";
            this.htbPupilClass.DataFieldValue = "ID";
            this.htbPupilClass.DontProcessValidating = false;
            this.htbPupilClass.DontValidate = false;
            this.htbPupilClass.EnableAsyncSearch = false;
            this.htbPupilClass.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbPupilClass.IsDigits = false;
            this.htbPupilClass.IsDropDown = true;
            this.htbPupilClass.IsFloat = false;
            this.htbPupilClass.Limit = 20;
            this.htbPupilClass.Location = new System.Drawing.Point(362, 83);
            this.htbPupilClass.MaxTextLength = int.MaxValue;
            this.htbPupilClass.Name = "htbPupilClass";
            this.htbPupilClass.PopupTimeout = 1000;
            this.htbPupilClass.QuerySQL = "SELECT * FROM VW_PUPIL_CLASS_INFO";
            this.htbPupilClass.SelectedItem = null;
            this.htbPupilClass.ShowPopDown = true;
            this.htbPupilClass.ShowPopupOnEnter = true;
            this.htbPupilClass.Size = new System.Drawing.Size(146, 20);
            this.htbPupilClass.TabIndex = 100;
            this.htbPupilClass.UseItemsAsHeader = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 28);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(128, 13);
            this.label4.TabIndex = 91;
            this.label4.Text = "De um status específico?";
            // 
            // dtpInitialDate
            // 
            this.dtpInitialDate.CustomFormat = "dd/MM/yyyy";
            this.dtpInitialDate.Enabled = false;
            this.dtpInitialDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpInitialDate.Location = new System.Drawing.Point(307, 164);
            this.dtpInitialDate.Name = "dtpInitialDate";
            this.dtpInitialDate.Size = new System.Drawing.Size(94, 20);
            this.dtpInitialDate.TabIndex = 89;
            // 
            // chbPay
            // 
            this.chbPay.AutoSize = true;
            this.chbPay.Location = new System.Drawing.Point(15, 166);
            this.chbPay.Name = "chbPay";
            this.chbPay.Size = new System.Drawing.Size(287, 17);
            this.chbPay.TabIndex = 88;
            this.chbPay.Text = "Somente alunos com mensalidades que vencem entre :";
            this.chbPay.UseVisualStyleBackColor = true;
            this.chbPay.CheckedChanged += new System.EventHandler(this.chbPay_CheckedChanged);
            // 
            // ktbLevel
            // 
            this.ktbLevel.Blocked = true;
            this.ktbLevel.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbLevel.DataFieldText = "description";
            this.ktbLevel.DataFieldValue = "ID";
            this.ktbLevel.DataTable = "class_level";
            this.ktbLevel.DontProcessValidating = false;
            this.ktbLevel.DontValidate = false;
            this.ktbLevel.EnableAsyncSearch = false;
            this.ktbLevel.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbLevel.IsDigits = false;
            this.ktbLevel.IsDropDown = false;
            this.ktbLevel.IsFloat = false;
            this.ktbLevel.Limit = 10;
            this.ktbLevel.Location = new System.Drawing.Point(15, 83);
            this.ktbLevel.MaxTextLength = int.MaxValue;
            this.ktbLevel.Name = "ktbLevel";
            this.ktbLevel.PopupTimeout = 1000;
            this.ktbLevel.SelectedItem = null;
            this.ktbLevel.ShowPopDown = true;
            this.ktbLevel.ShowPopupOnEnter = false;
            this.ktbLevel.Size = new System.Drawing.Size(146, 20);
            this.ktbLevel.TabIndex = 113;
            this.ktbLevel.UseItemsAsHeader = true;
            // 
            // lbLevel
            // 
            this.lbLevel.AutoSize = true;
            this.lbLevel.Location = new System.Drawing.Point(12, 67);
            this.lbLevel.Name = "lbLevel";
            this.lbLevel.Size = new System.Drawing.Size(124, 13);
            this.lbLevel.TabIndex = 118;
            this.lbLevel.Text = "De um nível específico?";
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
            this.ktbEmployee.EnableAsyncSearch = false;
            this.ktbEmployee.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbEmployee.IsDigits = false;
            this.ktbEmployee.IsDropDown = false;
            this.ktbEmployee.IsFloat = false;
            this.ktbEmployee.Limit = 10;
            this.ktbEmployee.Location = new System.Drawing.Point(175, 44);
            this.ktbEmployee.MaxTextLength = int.MaxValue;
            this.ktbEmployee.Name = "ktbEmployee";
            this.ktbEmployee.PopupTimeout = 1000;
            this.ktbEmployee.QuerySQL = "SELECT P.NAME, e.ID FROM PERSON P INNER JOIN employee e ON (e.PERSON_ID = P.ID) and e.office_id=1 and e.status > 0";
            this.ktbEmployee.SelectedItem = null;
            this.ktbEmployee.ShowPopDown = true;
            this.ktbEmployee.ShowPopupOnEnter = false;
            this.ktbEmployee.Size = new System.Drawing.Size(178, 20);
            this.ktbEmployee.TabIndex = 111;
            this.ktbEmployee.UseItemsAsHeader = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(172, 28);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(143, 13);
            this.label5.TabIndex = 117;
            this.label5.Text = "De um professor específico?";
            // 
            // ktbRoom
            // 
            this.ktbRoom.Blocked = true;
            this.ktbRoom.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbRoom.DataFieldText = "description";
            this.ktbRoom.DataFieldValue = "ID";
            this.ktbRoom.DataTable = "room";
            this.ktbRoom.DontProcessValidating = false;
            this.ktbRoom.DontValidate = false;
            this.ktbRoom.EnableAsyncSearch = false;
            this.ktbRoom.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbRoom.IsDigits = false;
            this.ktbRoom.IsDropDown = false;
            this.ktbRoom.IsFloat = false;
            this.ktbRoom.Limit = 10;
            this.ktbRoom.Location = new System.Drawing.Point(175, 83);
            this.ktbRoom.MaxTextLength = int.MaxValue;
            this.ktbRoom.Name = "ktbRoom";
            this.ktbRoom.PopupTimeout = 1000;
            this.ktbRoom.SelectedItem = null;
            this.ktbRoom.ShowPopDown = true;
            this.ktbRoom.ShowPopupOnEnter = false;
            this.ktbRoom.Size = new System.Drawing.Size(178, 20);
            this.ktbRoom.TabIndex = 114;
            this.ktbRoom.UseItemsAsHeader = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(172, 67);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(122, 13);
            this.label7.TabIndex = 116;
            this.label7.Text = "De um local específico?";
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
            this.ktbActivity.EnableAsyncSearch = false;
            this.ktbActivity.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbActivity.IsDigits = false;
            this.ktbActivity.IsDropDown = false;
            this.ktbActivity.IsFloat = false;
            this.ktbActivity.Limit = 10;
            this.ktbActivity.Location = new System.Drawing.Point(362, 44);
            this.ktbActivity.MaxTextLength = int.MaxValue;
            this.ktbActivity.Name = "ktbActivity";
            this.ktbActivity.PopupTimeout = 1000;
            this.ktbActivity.SelectedItem = null;
            this.ktbActivity.ShowPopDown = true;
            this.ktbActivity.ShowPopupOnEnter = false;
            this.ktbActivity.Size = new System.Drawing.Size(146, 20);
            this.ktbActivity.TabIndex = 112;
            this.ktbActivity.UseItemsAsHeader = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(359, 28);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(149, 13);
            this.label8.TabIndex = 115;
            this.label8.Text = "Dê uma atividade específica?";
            // 
            // ktbPupilStatus
            // 
            this.ktbPupilStatus.Blocked = false;
            this.ktbPupilStatus.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbPupilStatus.DontProcessValidating = false;
            this.ktbPupilStatus.DontValidate = false;
            this.ktbPupilStatus.EnableAsyncSearch = false;
            this.ktbPupilStatus.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbPupilStatus.IsDigits = false;
            this.ktbPupilStatus.IsDropDown = false;
            this.ktbPupilStatus.IsFloat = false;
            this.ktbPupilStatus.Location = new System.Drawing.Point(15, 44);
            this.ktbPupilStatus.MaxTextLength = int.MaxValue;
            this.ktbPupilStatus.Name = "ktbPupilStatus";
            this.ktbPupilStatus.PopupTimeout = 1000;
            this.ktbPupilStatus.SelectedItem = null;
            this.ktbPupilStatus.ShowPopDown = true;
            this.ktbPupilStatus.ShowPopupOnEnter = true;
            this.ktbPupilStatus.Size = new System.Drawing.Size(147, 20);
            this.ktbPupilStatus.TabIndex = 119;
            this.ktbPupilStatus.UseItemsAsHeader = false;
            this.ktbPupilStatus.SelectionChanged += new System.EventHandler(this.ktbPupilStatus_SelectionChanged);
            // 
            // pupilGroupBox
            // 
            this.pupilGroupBox.Controls.Add(this.label12);
            this.pupilGroupBox.Controls.Add(this.kurupiTextBox1);
            this.pupilGroupBox.Controls.Add(this.ktbAccord);
            this.pupilGroupBox.Controls.Add(this.label11);
            this.pupilGroupBox.Controls.Add(this.ktbPupil);
            this.pupilGroupBox.Controls.Add(this.label9);
            this.pupilGroupBox.Controls.Add(this.label4);
            this.pupilGroupBox.Controls.Add(this.ktbPupilStatus);
            this.pupilGroupBox.Controls.Add(this.chbPay);
            this.pupilGroupBox.Controls.Add(this.ktbLevel);
            this.pupilGroupBox.Controls.Add(this.dtpInitialDate);
            this.pupilGroupBox.Controls.Add(this.lbLevel);
            this.pupilGroupBox.Controls.Add(this.htbPupilClass);
            this.pupilGroupBox.Controls.Add(this.ktbEmployee);
            this.pupilGroupBox.Controls.Add(this.label6);
            this.pupilGroupBox.Controls.Add(this.label5);
            this.pupilGroupBox.Controls.Add(this.chkLastPresence);
            this.pupilGroupBox.Controls.Add(this.ktbRoom);
            this.pupilGroupBox.Controls.Add(this.dtpLastPresence);
            this.pupilGroupBox.Controls.Add(this.label7);
            this.pupilGroupBox.Controls.Add(this.chkBirthDate);
            this.pupilGroupBox.Controls.Add(this.ktbActivity);
            this.pupilGroupBox.Controls.Add(this.dtBirthDateInitial);
            this.pupilGroupBox.Controls.Add(this.label8);
            this.pupilGroupBox.Controls.Add(this.dtBirthDateFinal);
            this.pupilGroupBox.Controls.Add(this.label10);
            this.pupilGroupBox.Controls.Add(this.label3);
            this.pupilGroupBox.Controls.Add(this.dptFinalDate);
            this.pupilGroupBox.Enabled = false;
            this.pupilGroupBox.Location = new System.Drawing.Point(30, 28);
            this.pupilGroupBox.Name = "pupilGroupBox";
            this.pupilGroupBox.Size = new System.Drawing.Size(576, 262);
            this.pupilGroupBox.TabIndex = 120;
            this.pupilGroupBox.TabStop = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(232, 106);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(37, 13);
            this.label12.TabIndex = 127;
            this.label12.Text = "Sexo :";
            // 
            // kurupiTextBox1
            // 
            this.kurupiTextBox1.Blocked = false;
            this.kurupiTextBox1.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.kurupiTextBox1.DontProcessValidating = false;
            this.kurupiTextBox1.DontValidate = false;
            this.kurupiTextBox1.EnableAsyncSearch = false;
            this.kurupiTextBox1.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.kurupiTextBox1.IsDigits = false;
            this.kurupiTextBox1.IsDropDown = false;
            this.kurupiTextBox1.IsFloat = false;
            this.kurupiTextBox1.Location = new System.Drawing.Point(235, 122);
            this.kurupiTextBox1.MaxTextLength = int.MaxValue;
            this.kurupiTextBox1.Name = "kurupiTextBox1";
            this.kurupiTextBox1.PopupTimeout = 1000;
            this.kurupiTextBox1.SelectedItem = null;
            this.kurupiTextBox1.ShowPopDown = true;
            this.kurupiTextBox1.ShowPopupOnEnter = true;
            this.kurupiTextBox1.Size = new System.Drawing.Size(118, 20);
            this.kurupiTextBox1.TabIndex = 128;
            this.kurupiTextBox1.UseItemsAsHeader = false;
            // 
            // ktbAccord
            // 
            this.ktbAccord.Blocked = true;
            this.ktbAccord.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbAccord.DataFieldOrderBy = "";
            this.ktbAccord.DataFieldText = "NAME";
            this.ktbAccord.DataFieldValue = "ID";
            this.ktbAccord.DontProcessValidating = false;
            this.ktbAccord.DontValidate = false;
            this.ktbAccord.EnableAsyncSearch = false;
            this.ktbAccord.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbAccord.IsDigits = false;
            this.ktbAccord.IsDropDown = false;
            this.ktbAccord.IsFloat = false;
            this.ktbAccord.Limit = 10;
            this.ktbAccord.Location = new System.Drawing.Point(362, 122);
            this.ktbAccord.MaxTextLength = int.MaxValue;
            this.ktbAccord.Name = "ktbAccord";
            this.ktbAccord.PopupTimeout = 1000;
            this.ktbAccord.QuerySQL = "Select * from Accord";
            this.ktbAccord.SelectedItem = null;
            this.ktbAccord.ShowPopDown = true;
            this.ktbAccord.ShowPopupOnEnter = false;
            this.ktbAccord.Size = new System.Drawing.Size(146, 20);
            this.ktbAccord.TabIndex = 126;
            this.ktbAccord.UseItemsAsHeader = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(359, 106);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(144, 13);
            this.label11.TabIndex = 125;
            this.label11.Text = "De um convênio específico?";
            // 
            // ktbPupil
            // 
            this.ktbPupil.Blocked = true;
            this.ktbPupil.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbPupil.DataFieldOrderBy = "";
            this.ktbPupil.DataFieldText = "xname";
            this.ktbPupil.DataFieldValue = "id";
            this.ktbPupil.DontProcessValidating = false;
            this.ktbPupil.DontValidate = false;
            this.ktbPupil.EnableAsyncSearch = false;
            this.ktbPupil.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbPupil.IsDigits = false;
            this.ktbPupil.IsDropDown = false;
            this.ktbPupil.IsFloat = false;
            this.ktbPupil.Limit = 10;
            this.ktbPupil.Location = new System.Drawing.Point(15, 122);
            this.ktbPupil.MaxTextLength = int.MaxValue;
            this.ktbPupil.Name = "ktbPupil";
            this.ktbPupil.PopupTimeout = 1000;
            this.ktbPupil.QuerySQL = "Select p.name || '  (' || p.code || ') ' as xname ,pup.id from pupil pup inner join person p on p.id=pup.person_id";
            this.ktbPupil.SelectedItem = null;
            this.ktbPupil.ShowPopDown = true;
            this.ktbPupil.ShowPopupOnEnter = false;
            this.ktbPupil.Size = new System.Drawing.Size(214, 20);
            this.ktbPupil.TabIndex = 122;
            this.ktbPupil.UseItemsAsHeader = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 106);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(124, 13);
            this.label9.TabIndex = 121;
            this.label9.Text = "Algum aluno específico?";
            // 
            // chkPupil
            // 
            this.chkPupil.AutoSize = true;
            this.chkPupil.Location = new System.Drawing.Point(45, 25);
            this.chkPupil.Name = "chkPupil";
            this.chkPupil.Size = new System.Drawing.Size(300, 17);
            this.chkPupil.TabIndex = 121;
            this.chkPupil.Text = "Enviar para os alunos que se enquadrem nos filtros abaixo";
            this.chkPupil.UseVisualStyleBackColor = true;
            this.chkPupil.CheckedChanged += new System.EventHandler(this.chkPupil_CheckedChanged);
            // 
            // chkEmployee
            // 
            this.chkEmployee.AutoSize = true;
            this.chkEmployee.Location = new System.Drawing.Point(45, 296);
            this.chkEmployee.Name = "chkEmployee";
            this.chkEmployee.Size = new System.Drawing.Size(185, 17);
            this.chkEmployee.TabIndex = 122;
            this.chkEmployee.Text = "Enviar para os funcionários ativos";
            this.chkEmployee.UseVisualStyleBackColor = true;
            // 
            // WelcomePage
            // 
            this.Controls.Add(this.label1);
            this.Name = "WelcomePage";
            this.Size = new System.Drawing.Size(661, 431);
            this.Load += new System.EventHandler(this.WelcomePage_Load);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.pnlHeader, 0);
            this.Controls.SetChildIndex(this.pnlUserArea, 0);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.pupilGroupBox.ResumeLayout(false);
            this.pupilGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.DateTimePicker dptFinalDate;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker dtBirthDateFinal;
        private System.Windows.Forms.DateTimePicker dtBirthDateInitial;
        private System.Windows.Forms.CheckBox chkBirthDate;
        private System.Windows.Forms.DateTimePicker dtpLastPresence;
        private System.Windows.Forms.CheckBox chkLastPresence;
        private System.Windows.Forms.Label label6;
        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox htbPupilClass;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker dtpInitialDate;
        private System.Windows.Forms.CheckBox chbPay;
        private TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox ktbLevel;
        private System.Windows.Forms.Label lbLevel;
        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox ktbEmployee;
        private System.Windows.Forms.Label label5;
        private TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox ktbRoom;
        private System.Windows.Forms.Label label7;
        private TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox ktbActivity;
        private System.Windows.Forms.Label label8;
        private TalnoZa.KurupiText.KurupiTextBox ktbPupilStatus;
        private System.Windows.Forms.CheckBox chkEmployee;
        private System.Windows.Forms.CheckBox chkPupil;
        private System.Windows.Forms.GroupBox pupilGroupBox;
        private System.Windows.Forms.Label label9;
        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox ktbPupil;
        private System.Windows.Forms.Label label11;
        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox ktbAccord;
        private System.Windows.Forms.Label label12;
        private TalnoZa.KurupiText.KurupiTextBox kurupiTextBox1;
    }
}
