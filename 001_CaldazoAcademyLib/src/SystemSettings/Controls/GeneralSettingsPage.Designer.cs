using TalnoZa;
namespace Caldazo.Academy.Lib.SystemSettings.Controls
{
    partial class GeneralSettingsPage
    {
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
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
            this.htbInactivationThreshold = new TalnoZa.HyperTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.htbReserveEnroll = new TalnoZa.HyperTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbInitialPupilCode = new System.Windows.Forms.TextBox();
            this.tbExcessVacancies = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.chkHiddenSundayPupilSchedule = new System.Windows.Forms.CheckBox();
            this.tbInitialEmployeeCode = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbInitialVisitorCode = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.chkIdentifyWhoRegisterPersons = new System.Windows.Forms.CheckBox();
            this.chkAutomaticPromoters = new System.Windows.Forms.CheckBox();
            this.chkMandatoryPupilPicture = new System.Windows.Forms.CheckBox();
            this.chkDontUpdate = new System.Windows.Forms.CheckBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.label5 = new System.Windows.Forms.Label();
            this.htbZipCode = new TalnoZa.HyperTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.htbCityRegister = new TalnoZa.HyperTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.htbStateRegister = new TalnoZa.HyperTextBox();
            this.lblCity = new System.Windows.Forms.Label();
            this.lblAddress = new System.Windows.Forms.Label();
            this.lblState = new System.Windows.Forms.Label();
            this.lblPhone = new System.Windows.Forms.Label();
            this.lblCnpj = new System.Windows.Forms.Label();
            this.htbPhone = new TalnoZa.HyperTextBox();
            this.htbState = new TalnoZa.HyperTextBox();
            this.htbCnpj = new TalnoZa.HyperTextBox();
            this.htbCity = new TalnoZa.HyperTextBox();
            this.htbAddress = new TalnoZa.HyperTextBox();
            this.htbAcademyHomePage = new TalnoZa.HyperTextBox();
            this.htbAcademyName = new TalnoZa.HyperTextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.labelUsername = new System.Windows.Forms.Label();
            this.tabOthers = new System.Windows.Forms.TabPage();
            this.btnContracts = new System.Windows.Forms.Button();
            this.videoLink1 = new ControlsLib.Video.VideoLink();
            this.label10 = new System.Windows.Forms.Label();
            this.htbExpirationLooseClassThreshold = new TalnoZa.HyperTextBox();
            this.tabControl1.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.tabOthers.SuspendLayout();
            this.SuspendLayout();
            // 
            // htbInactivationThreshold
            // 
            this.htbInactivationThreshold.Blocked = false;
            this.htbInactivationThreshold.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbInactivationThreshold.DontProcessValidating = false;
            this.htbInactivationThreshold.DontValidate = false;
            this.htbInactivationThreshold.IsDigits = false;
            this.htbInactivationThreshold.IsDropDown = false;
            this.htbInactivationThreshold.Location = new System.Drawing.Point(6, 30);
            this.htbInactivationThreshold.MaxTextLength = 2147483647;
            this.htbInactivationThreshold.Name = "htbInactivationThreshold";
            this.htbInactivationThreshold.SelectedItem = null;
            this.htbInactivationThreshold.ShowPopDown = true;
            this.htbInactivationThreshold.Size = new System.Drawing.Size(145, 20);
            this.htbInactivationThreshold.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(6, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(148, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Dias para inativação de aluno";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(6, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(153, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Dias para reserva da matrícula";
            // 
            // htbReserveEnroll
            // 
            this.htbReserveEnroll.Blocked = false;
            this.htbReserveEnroll.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbReserveEnroll.DontProcessValidating = false;
            this.htbReserveEnroll.DontValidate = false;
            this.htbReserveEnroll.IsDigits = false;
            this.htbReserveEnroll.IsDropDown = false;
            this.htbReserveEnroll.Location = new System.Drawing.Point(9, 69);
            this.htbReserveEnroll.MaxTextLength = 2147483647;
            this.htbReserveEnroll.Name = "htbReserveEnroll";
            this.htbReserveEnroll.SelectedItem = null;
            this.htbReserveEnroll.ShowPopDown = true;
            this.htbReserveEnroll.Size = new System.Drawing.Size(145, 20);
            this.htbReserveEnroll.TabIndex = 2;
            this.htbReserveEnroll.DoubleClick += new System.EventHandler(this.htbReserveEnroll_DoubleClick);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(6, 92);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(137, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Código  inicial para alunos :";
            // 
            // tbInitialPupilCode
            // 
            this.tbInitialPupilCode.Location = new System.Drawing.Point(9, 108);
            this.tbInitialPupilCode.Name = "tbInitialPupilCode";
            this.tbInitialPupilCode.Size = new System.Drawing.Size(100, 20);
            this.tbInitialPupilCode.TabIndex = 6;
            // 
            // tbExcessVacancies
            // 
            this.tbExcessVacancies.Location = new System.Drawing.Point(9, 227);
            this.tbExcessVacancies.Name = "tbExcessVacancies";
            this.tbExcessVacancies.Size = new System.Drawing.Size(100, 20);
            this.tbExcessVacancies.TabIndex = 8;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(6, 211);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(203, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Máximo de vagas excedentes permitido :";
            // 
            // chkHiddenSundayPupilSchedule
            // 
            this.chkHiddenSundayPupilSchedule.AutoSize = true;
            this.chkHiddenSundayPupilSchedule.Location = new System.Drawing.Point(6, 253);
            this.chkHiddenSundayPupilSchedule.Name = "chkHiddenSundayPupilSchedule";
            this.chkHiddenSundayPupilSchedule.Size = new System.Drawing.Size(203, 17);
            this.chkHiddenSundayPupilSchedule.TabIndex = 17;
            this.chkHiddenSundayPupilSchedule.Text = "Ocultar domingo do quadro de turmas";
            this.chkHiddenSundayPupilSchedule.UseVisualStyleBackColor = true;
            // 
            // tbInitialEmployeeCode
            // 
            this.tbInitialEmployeeCode.Location = new System.Drawing.Point(9, 148);
            this.tbInitialEmployeeCode.Name = "tbInitialEmployeeCode";
            this.tbInitialEmployeeCode.Size = new System.Drawing.Size(100, 20);
            this.tbInitialEmployeeCode.TabIndex = 19;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(6, 131);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(164, 13);
            this.label6.TabIndex = 18;
            this.label6.Text = "Código  inicial para funcionários :";
            // 
            // tbInitialVisitorCode
            // 
            this.tbInitialVisitorCode.Location = new System.Drawing.Point(9, 188);
            this.tbInitialVisitorCode.Name = "tbInitialVisitorCode";
            this.tbInitialVisitorCode.Size = new System.Drawing.Size(100, 20);
            this.tbInitialVisitorCode.TabIndex = 21;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(6, 171);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(152, 13);
            this.label7.TabIndex = 20;
            this.label7.Text = "Código  inicial para visitantes :";
            // 
            // chkIdentifyWhoRegisterPersons
            // 
            this.chkIdentifyWhoRegisterPersons.AutoSize = true;
            this.chkIdentifyWhoRegisterPersons.Location = new System.Drawing.Point(6, 276);
            this.chkIdentifyWhoRegisterPersons.Name = "chkIdentifyWhoRegisterPersons";
            this.chkIdentifyWhoRegisterPersons.Size = new System.Drawing.Size(336, 17);
            this.chkIdentifyWhoRegisterPersons.TabIndex = 22;
            this.chkIdentifyWhoRegisterPersons.Text = "Solicitar identificação de todos que inserem cadastros de pessoas";
            this.chkIdentifyWhoRegisterPersons.UseVisualStyleBackColor = true;
            // 
            // chkAutomaticPromoters
            // 
            this.chkAutomaticPromoters.AutoSize = true;
            this.chkAutomaticPromoters.Location = new System.Drawing.Point(6, 299);
            this.chkAutomaticPromoters.Name = "chkAutomaticPromoters";
            this.chkAutomaticPromoters.Size = new System.Drawing.Size(255, 17);
            this.chkAutomaticPromoters.TabIndex = 23;
            this.chkAutomaticPromoters.Text = "Atribuir promotores para alunos automaticamente";
            this.chkAutomaticPromoters.UseVisualStyleBackColor = true;
            // 
            // chkMandatoryPupilPicture
            // 
            this.chkMandatoryPupilPicture.AutoSize = true;
            this.chkMandatoryPupilPicture.Location = new System.Drawing.Point(6, 322);
            this.chkMandatoryPupilPicture.Name = "chkMandatoryPupilPicture";
            this.chkMandatoryPupilPicture.Size = new System.Drawing.Size(207, 17);
            this.chkMandatoryPupilPicture.TabIndex = 24;
            this.chkMandatoryPupilPicture.Text = "Foto obrigatória no cadastro de alunos";
            this.chkMandatoryPupilPicture.UseVisualStyleBackColor = true;
            // 
            // chkDontUpdate
            // 
            this.chkDontUpdate.AutoSize = true;
            this.chkDontUpdate.Location = new System.Drawing.Point(6, 345);
            this.chkDontUpdate.Name = "chkDontUpdate";
            this.chkDontUpdate.Size = new System.Drawing.Size(191, 17);
            this.chkDontUpdate.TabIndex = 24;
            this.chkDontUpdate.Text = "Ignorar verificação de atualizações";
            this.chkDontUpdate.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabGeneral);
            this.tabControl1.Controls.Add(this.tabOthers);
            this.tabControl1.Location = new System.Drawing.Point(15, 16);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(486, 427);
            this.tabControl1.TabIndex = 25;
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.label5);
            this.tabGeneral.Controls.Add(this.htbZipCode);
            this.tabGeneral.Controls.Add(this.label8);
            this.tabGeneral.Controls.Add(this.htbCityRegister);
            this.tabGeneral.Controls.Add(this.label9);
            this.tabGeneral.Controls.Add(this.htbStateRegister);
            this.tabGeneral.Controls.Add(this.lblCity);
            this.tabGeneral.Controls.Add(this.lblAddress);
            this.tabGeneral.Controls.Add(this.lblState);
            this.tabGeneral.Controls.Add(this.lblPhone);
            this.tabGeneral.Controls.Add(this.lblCnpj);
            this.tabGeneral.Controls.Add(this.htbPhone);
            this.tabGeneral.Controls.Add(this.htbState);
            this.tabGeneral.Controls.Add(this.htbCnpj);
            this.tabGeneral.Controls.Add(this.htbCity);
            this.tabGeneral.Controls.Add(this.htbAddress);
            this.tabGeneral.Controls.Add(this.htbAcademyHomePage);
            this.tabGeneral.Controls.Add(this.htbAcademyName);
            this.tabGeneral.Controls.Add(this.labelPassword);
            this.tabGeneral.Controls.Add(this.labelUsername);
            this.tabGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabGeneral.Size = new System.Drawing.Size(478, 401);
            this.tabGeneral.TabIndex = 0;
            this.tabGeneral.Text = "Dados Gerais";
            this.tabGeneral.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(355, 98);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(26, 13);
            this.label5.TabIndex = 43;
            this.label5.Text = "Cep";
            // 
            // htbZipCode
            // 
            this.htbZipCode.Blocked = false;
            this.htbZipCode.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbZipCode.DontProcessValidating = false;
            this.htbZipCode.DontValidate = false;
            this.htbZipCode.IsDigits = true;
            this.htbZipCode.IsDropDown = false;
            this.htbZipCode.Location = new System.Drawing.Point(355, 114);
            this.htbZipCode.MaxTextLength = 2147483647;
            this.htbZipCode.Name = "htbZipCode";
            this.htbZipCode.SelectedItem = null;
            this.htbZipCode.ShowPopDown = true;
            this.htbZipCode.Size = new System.Drawing.Size(93, 20);
            this.htbZipCode.TabIndex = 42;
            this.htbZipCode.Validating += new System.ComponentModel.CancelEventHandler(this.htbZipCode_Validating);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(268, 186);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(98, 13);
            this.label8.TabIndex = 41;
            this.label8.Text = "Inscrição Municipal";
            // 
            // htbCityRegister
            // 
            this.htbCityRegister.Blocked = false;
            this.htbCityRegister.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbCityRegister.DontProcessValidating = false;
            this.htbCityRegister.DontValidate = false;
            this.htbCityRegister.IsDigits = false;
            this.htbCityRegister.IsDropDown = false;
            this.htbCityRegister.Location = new System.Drawing.Point(271, 202);
            this.htbCityRegister.MaxTextLength = 2147483647;
            this.htbCityRegister.Name = "htbCityRegister";
            this.htbCityRegister.SelectedItem = null;
            this.htbCityRegister.ShowPopDown = false;
            this.htbCityRegister.Size = new System.Drawing.Size(110, 20);
            this.htbCityRegister.TabIndex = 40;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(137, 186);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(94, 13);
            this.label9.TabIndex = 39;
            this.label9.Text = "Inscrição Estadual";
            // 
            // htbStateRegister
            // 
            this.htbStateRegister.Blocked = false;
            this.htbStateRegister.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbStateRegister.DontProcessValidating = false;
            this.htbStateRegister.DontValidate = false;
            this.htbStateRegister.IsDigits = false;
            this.htbStateRegister.IsDropDown = false;
            this.htbStateRegister.Location = new System.Drawing.Point(140, 202);
            this.htbStateRegister.MaxTextLength = 2147483647;
            this.htbStateRegister.Name = "htbStateRegister";
            this.htbStateRegister.SelectedItem = null;
            this.htbStateRegister.ShowPopDown = false;
            this.htbStateRegister.Size = new System.Drawing.Size(110, 20);
            this.htbStateRegister.TabIndex = 38;
            // 
            // lblCity
            // 
            this.lblCity.AutoSize = true;
            this.lblCity.Location = new System.Drawing.Point(6, 98);
            this.lblCity.Name = "lblCity";
            this.lblCity.Size = new System.Drawing.Size(40, 13);
            this.lblCity.TabIndex = 37;
            this.lblCity.Text = "Cidade";
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new System.Drawing.Point(7, 56);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(53, 13);
            this.lblAddress.TabIndex = 36;
            this.lblAddress.Text = "Endereço";
            // 
            // lblState
            // 
            this.lblState.AutoSize = true;
            this.lblState.Location = new System.Drawing.Point(287, 98);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(40, 13);
            this.lblState.TabIndex = 35;
            this.lblState.Text = "Estado";
            // 
            // lblPhone
            // 
            this.lblPhone.AutoSize = true;
            this.lblPhone.Location = new System.Drawing.Point(353, 56);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Size = new System.Drawing.Size(49, 13);
            this.lblPhone.TabIndex = 34;
            this.lblPhone.Text = "Telefone";
            // 
            // lblCnpj
            // 
            this.lblCnpj.AutoSize = true;
            this.lblCnpj.Location = new System.Drawing.Point(7, 186);
            this.lblCnpj.Name = "lblCnpj";
            this.lblCnpj.Size = new System.Drawing.Size(34, 13);
            this.lblCnpj.TabIndex = 33;
            this.lblCnpj.Text = "CNPJ";
            // 
            // htbPhone
            // 
            this.htbPhone.Blocked = false;
            this.htbPhone.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbPhone.DontProcessValidating = false;
            this.htbPhone.DontValidate = false;
            this.htbPhone.IsDigits = false;
            this.htbPhone.IsDropDown = false;
            this.htbPhone.Location = new System.Drawing.Point(356, 72);
            this.htbPhone.MaxTextLength = 2147483647;
            this.htbPhone.Name = "htbPhone";
            this.htbPhone.SelectedItem = null;
            this.htbPhone.ShowPopDown = false;
            this.htbPhone.Size = new System.Drawing.Size(92, 20);
            this.htbPhone.TabIndex = 32;
            // 
            // htbState
            // 
            this.htbState.Blocked = false;
            this.htbState.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbState.DontProcessValidating = false;
            this.htbState.DontValidate = false;
            this.htbState.IsDigits = true;
            this.htbState.IsDropDown = true;
            this.htbState.Location = new System.Drawing.Point(290, 114);
            this.htbState.MaxTextLength = 2147483647;
            this.htbState.Name = "htbState";
            this.htbState.SelectedItem = null;
            this.htbState.ShowPopDown = true;
            this.htbState.Size = new System.Drawing.Size(59, 20);
            this.htbState.TabIndex = 31;
            // 
            // htbCnpj
            // 
            this.htbCnpj.Blocked = false;
            this.htbCnpj.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbCnpj.DontProcessValidating = false;
            this.htbCnpj.DontValidate = false;
            this.htbCnpj.IsDigits = false;
            this.htbCnpj.IsDropDown = false;
            this.htbCnpj.Location = new System.Drawing.Point(10, 202);
            this.htbCnpj.Mask = "00,000,000/0000-00";
            this.htbCnpj.MaxTextLength = 2147483647;
            this.htbCnpj.Name = "htbCnpj";
            this.htbCnpj.SelectedItem = null;
            this.htbCnpj.ShowPopDown = false;
            this.htbCnpj.Size = new System.Drawing.Size(110, 20);
            this.htbCnpj.TabIndex = 30;
            // 
            // htbCity
            // 
            this.htbCity.Blocked = false;
            this.htbCity.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbCity.DontProcessValidating = false;
            this.htbCity.DontValidate = false;
            this.htbCity.IsDigits = false;
            this.htbCity.IsDropDown = false;
            this.htbCity.Location = new System.Drawing.Point(10, 114);
            this.htbCity.MaxTextLength = 2147483647;
            this.htbCity.Name = "htbCity";
            this.htbCity.SelectedItem = null;
            this.htbCity.ShowPopDown = false;
            this.htbCity.Size = new System.Drawing.Size(274, 20);
            this.htbCity.TabIndex = 29;
            // 
            // htbAddress
            // 
            this.htbAddress.Blocked = false;
            this.htbAddress.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbAddress.DontProcessValidating = false;
            this.htbAddress.DontValidate = false;
            this.htbAddress.IsDigits = false;
            this.htbAddress.IsDropDown = false;
            this.htbAddress.Location = new System.Drawing.Point(9, 72);
            this.htbAddress.MaxTextLength = 2147483647;
            this.htbAddress.Name = "htbAddress";
            this.htbAddress.SelectedItem = null;
            this.htbAddress.ShowPopDown = false;
            this.htbAddress.Size = new System.Drawing.Size(341, 20);
            this.htbAddress.TabIndex = 28;
            // 
            // htbAcademyHomePage
            // 
            this.htbAcademyHomePage.Blocked = false;
            this.htbAcademyHomePage.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbAcademyHomePage.DontProcessValidating = false;
            this.htbAcademyHomePage.DontValidate = false;
            this.htbAcademyHomePage.IsDigits = false;
            this.htbAcademyHomePage.IsDropDown = false;
            this.htbAcademyHomePage.Location = new System.Drawing.Point(9, 156);
            this.htbAcademyHomePage.MaxTextLength = 2147483647;
            this.htbAcademyHomePage.Name = "htbAcademyHomePage";
            this.htbAcademyHomePage.SelectedItem = null;
            this.htbAcademyHomePage.ShowPopDown = false;
            this.htbAcademyHomePage.Size = new System.Drawing.Size(439, 20);
            this.htbAcademyHomePage.TabIndex = 27;
            // 
            // htbAcademyName
            // 
            this.htbAcademyName.Blocked = false;
            this.htbAcademyName.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbAcademyName.DontProcessValidating = false;
            this.htbAcademyName.DontValidate = false;
            this.htbAcademyName.IsDigits = false;
            this.htbAcademyName.IsDropDown = false;
            this.htbAcademyName.Location = new System.Drawing.Point(9, 30);
            this.htbAcademyName.MaxTextLength = 2147483647;
            this.htbAcademyName.Name = "htbAcademyName";
            this.htbAcademyName.SelectedItem = null;
            this.htbAcademyName.ShowPopDown = false;
            this.htbAcademyName.Size = new System.Drawing.Size(439, 20);
            this.htbAcademyName.TabIndex = 24;
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(7, 140);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(25, 13);
            this.labelPassword.TabIndex = 26;
            this.labelPassword.Text = "Site";
            // 
            // labelUsername
            // 
            this.labelUsername.AutoSize = true;
            this.labelUsername.Location = new System.Drawing.Point(6, 14);
            this.labelUsername.Name = "labelUsername";
            this.labelUsername.Size = new System.Drawing.Size(35, 13);
            this.labelUsername.TabIndex = 25;
            this.labelUsername.Text = "Nome";
            // 
            // tabOthers
            // 
            this.tabOthers.Controls.Add(this.label10);
            this.tabOthers.Controls.Add(this.htbExpirationLooseClassThreshold);
            this.tabOthers.Controls.Add(this.btnContracts);
            this.tabOthers.Controls.Add(this.label1);
            this.tabOthers.Controls.Add(this.chkDontUpdate);
            this.tabOthers.Controls.Add(this.htbInactivationThreshold);
            this.tabOthers.Controls.Add(this.chkMandatoryPupilPicture);
            this.tabOthers.Controls.Add(this.htbReserveEnroll);
            this.tabOthers.Controls.Add(this.chkAutomaticPromoters);
            this.tabOthers.Controls.Add(this.label2);
            this.tabOthers.Controls.Add(this.chkIdentifyWhoRegisterPersons);
            this.tabOthers.Controls.Add(this.label3);
            this.tabOthers.Controls.Add(this.tbInitialVisitorCode);
            this.tabOthers.Controls.Add(this.tbInitialPupilCode);
            this.tabOthers.Controls.Add(this.label7);
            this.tabOthers.Controls.Add(this.label4);
            this.tabOthers.Controls.Add(this.tbInitialEmployeeCode);
            this.tabOthers.Controls.Add(this.tbExcessVacancies);
            this.tabOthers.Controls.Add(this.label6);
            this.tabOthers.Controls.Add(this.chkHiddenSundayPupilSchedule);
            this.tabOthers.Location = new System.Drawing.Point(4, 22);
            this.tabOthers.Name = "tabOthers";
            this.tabOthers.Padding = new System.Windows.Forms.Padding(3);
            this.tabOthers.Size = new System.Drawing.Size(478, 401);
            this.tabOthers.TabIndex = 2;
            this.tabOthers.Text = "Outros";
            this.tabOthers.UseVisualStyleBackColor = true;
            // 
            // btnContracts
            // 
            this.btnContracts.Location = new System.Drawing.Point(6, 368);
            this.btnContracts.Name = "btnContracts";
            this.btnContracts.Size = new System.Drawing.Size(119, 23);
            this.btnContracts.TabIndex = 25;
            this.btnContracts.Text = "Contratos...";
            this.btnContracts.UseVisualStyleBackColor = true;
            this.btnContracts.Click += new System.EventHandler(this.btnContracts_Click);
            // 
            // videoLink1
            // 
            this.videoLink1.Location = new System.Drawing.Point(476, 4);
            this.videoLink1.Name = "videoLink1";
            this.videoLink1.Size = new System.Drawing.Size(23, 19);
            this.videoLink1.TabIndex = 26;
            this.videoLink1.UrlVideo = "https://www.youtube.com/watch?v=yvPNb-rndGQ";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(194, 14);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(189, 13);
            this.label10.TabIndex = 27;
            this.label10.Text = "Dias para expiração das aulas avulsas";
            // 
            // htbExpirationLooseClassThreshold
            // 
            this.htbExpirationLooseClassThreshold.Blocked = false;
            this.htbExpirationLooseClassThreshold.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbExpirationLooseClassThreshold.DontProcessValidating = false;
            this.htbExpirationLooseClassThreshold.DontValidate = false;
            this.htbExpirationLooseClassThreshold.IsDigits = false;
            this.htbExpirationLooseClassThreshold.IsDropDown = false;
            this.htbExpirationLooseClassThreshold.Location = new System.Drawing.Point(194, 30);
            this.htbExpirationLooseClassThreshold.MaxTextLength = 2147483647;
            this.htbExpirationLooseClassThreshold.Name = "htbExpirationLooseClassThreshold";
            this.htbExpirationLooseClassThreshold.SelectedItem = null;
            this.htbExpirationLooseClassThreshold.ShowPopDown = true;
            this.htbExpirationLooseClassThreshold.Size = new System.Drawing.Size(145, 20);
            this.htbExpirationLooseClassThreshold.TabIndex = 26;
            // 
            // GeneralSettingsPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.videoLink1);
            this.Controls.Add(this.tabControl1);
            this.Name = "GeneralSettingsPage";
            this.Size = new System.Drawing.Size(516, 488);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.Controls.SetChildIndex(this.videoLink1, 0);
            this.tabControl1.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.tabGeneral.PerformLayout();
            this.tabOthers.ResumeLayout(false);
            this.tabOthers.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private TalnoZa.HyperTextBox htbInactivationThreshold; 
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private TalnoZa.HyperTextBox htbReserveEnroll;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbInitialPupilCode;
        private System.Windows.Forms.TextBox tbExcessVacancies;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox chkHiddenSundayPupilSchedule;
        private System.Windows.Forms.TextBox tbInitialEmployeeCode;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbInitialVisitorCode;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox chkIdentifyWhoRegisterPersons;
        private System.Windows.Forms.CheckBox chkAutomaticPromoters;
        private System.Windows.Forms.CheckBox chkMandatoryPupilPicture;
        private System.Windows.Forms.CheckBox chkDontUpdate;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabGeneral;
        private System.Windows.Forms.TabPage tabOthers;
        private System.Windows.Forms.Label label5;
        private HyperTextBox htbZipCode;
        private System.Windows.Forms.Label label8;
        private HyperTextBox htbCityRegister;
        private System.Windows.Forms.Label label9;
        private HyperTextBox htbStateRegister;
        private System.Windows.Forms.Label lblCity;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.Label lblState;
        private System.Windows.Forms.Label lblPhone;
        private System.Windows.Forms.Label lblCnpj;
        private HyperTextBox htbPhone;
        private HyperTextBox htbState;
        private HyperTextBox htbCnpj;
        private HyperTextBox htbCity;
        private HyperTextBox htbAddress;
        private HyperTextBox htbAcademyHomePage;
        private HyperTextBox htbAcademyName;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.Label labelUsername;
        private System.Windows.Forms.Button btnContracts;
        private ControlsLib.Video.VideoLink videoLink1;
        private System.Windows.Forms.Label label10;
        private TalnoZa.HyperTextBox htbExpirationLooseClassThreshold;
    }
}
