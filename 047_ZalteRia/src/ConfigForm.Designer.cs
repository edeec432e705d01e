namespace ZalteRia
{
    partial class ConfigForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.tbServer = new System.Windows.Forms.TextBox();
            this.tbUser = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tbDatabaseCE = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbDatabaseName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tbPicturePath = new System.Windows.Forms.TextBox();
            this.chkWindowsLogon = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.maingroup = new System.Windows.Forms.GroupBox();
            this.chkFixData = new System.Windows.Forms.CheckBox();
            this.chkFixPhoneNumber = new System.Windows.Forms.CheckBox();
            this.chkMonyAccount = new System.Windows.Forms.CheckBox();
            this.chkMaturity = new System.Windows.Forms.CheckBox();
            this.chkBiometric = new System.Windows.Forms.CheckBox();
            this.chkAccords = new System.Windows.Forms.CheckBox();
            this.chkMakePlans = new System.Windows.Forms.CheckBox();
            this.chkPayments = new System.Windows.Forms.CheckBox();
            this.chkProducts = new System.Windows.Forms.CheckBox();
            this.chkRelPupilClasses = new System.Windows.Forms.CheckBox();
            this.chkPupilClasses = new System.Windows.Forms.CheckBox();
            this.chkActivity = new System.Windows.Forms.CheckBox();
            this.chkOccupations = new System.Windows.Forms.CheckBox();
            this.chkTeachers = new System.Windows.Forms.CheckBox();
            this.chkPupils = new System.Windows.Forms.CheckBox();
            this.chkUpgrade = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.maingroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Servidor :";
            // 
            // tbServer
            // 
            this.tbServer.Location = new System.Drawing.Point(19, 43);
            this.tbServer.Name = "tbServer";
            this.tbServer.Size = new System.Drawing.Size(159, 20);
            this.tbServer.TabIndex = 1;
            this.tbServer.Text = "LOCALHOST\\SQLEXPRESS";
            // 
            // tbUser
            // 
            this.tbUser.Enabled = false;
            this.tbUser.Location = new System.Drawing.Point(19, 123);
            this.tbUser.Name = "tbUser";
            this.tbUser.Size = new System.Drawing.Size(132, 20);
            this.tbUser.TabIndex = 3;
            this.tbUser.Text = "galnelia";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 106);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Usuário :";
            // 
            // tbPassword
            // 
            this.tbPassword.Enabled = false;
            this.tbPassword.Location = new System.Drawing.Point(19, 163);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PasswordChar = '*';
            this.tbPassword.Size = new System.Drawing.Size(132, 20);
            this.tbPassword.TabIndex = 5;
            this.tbPassword.Text = "PASSWORD_PLACEHOLDER";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 146);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Senha :";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkUpgrade);
            this.groupBox1.Controls.Add(this.tbDatabaseCE);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.tbDatabaseName);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.tbPicturePath);
            this.groupBox1.Controls.Add(this.chkWindowsLogon);
            this.groupBox1.Controls.Add(this.tbServer);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.tbUser);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.tbPassword);
            this.groupBox1.Location = new System.Drawing.Point(30, 22);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(222, 328);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "SQL Server - GalneliaAcademiaNet";
            // 
            // tbDatabaseCE
            // 
            this.tbDatabaseCE.Location = new System.Drawing.Point(19, 284);
            this.tbDatabaseCE.Name = "tbDatabaseCE";
            this.tbDatabaseCE.Size = new System.Drawing.Size(181, 20);
            this.tbDatabaseCE.TabIndex = 12;
            this.tbDatabaseCE.Text = "c:\\Program Files\\AcademiaNet\\GalneliaAcademiaNet.sdf";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(16, 267);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(134, 13);
            this.label6.TabIndex = 11;
            this.label6.Text = "Banco de Dados SQL CE :";
            // 
            // tbDatabaseName
            // 
            this.tbDatabaseName.Location = new System.Drawing.Point(19, 84);
            this.tbDatabaseName.Name = "tbDatabaseName";
            this.tbDatabaseName.Size = new System.Drawing.Size(159, 20);
            this.tbDatabaseName.TabIndex = 10;
            this.tbDatabaseName.Text = "GalneliaAcademiaNet";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(16, 67);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(44, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "Banco :";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(18, 220);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(36, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Fotos:";
            // 
            // tbPicturePath
            // 
            this.tbPicturePath.Location = new System.Drawing.Point(16, 236);
            this.tbPicturePath.Name = "tbPicturePath";
            this.tbPicturePath.Size = new System.Drawing.Size(184, 20);
            this.tbPicturePath.TabIndex = 7;
            this.tbPicturePath.Text = "c:\\Program Files\\Acesso\\Fotos";
            // 
            // chkWindowsLogon
            // 
            this.chkWindowsLogon.AutoSize = true;
            this.chkWindowsLogon.Checked = true;
            this.chkWindowsLogon.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWindowsLogon.Location = new System.Drawing.Point(21, 195);
            this.chkWindowsLogon.Name = "chkWindowsLogon";
            this.chkWindowsLogon.Size = new System.Drawing.Size(114, 17);
            this.chkWindowsLogon.TabIndex = 6;
            this.chkWindowsLogon.Text = "Login do Windows";
            this.chkWindowsLogon.UseVisualStyleBackColor = true;
            this.chkWindowsLogon.CheckedChanged += new System.EventHandler(this.chkWindowsLogon_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(111, 356);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Cancelar";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(30, 356);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 13;
            this.btnOK.Text = "Ok";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // maingroup
            // 
            this.maingroup.Controls.Add(this.chkFixData);
            this.maingroup.Controls.Add(this.chkFixPhoneNumber);
            this.maingroup.Controls.Add(this.chkMonyAccount);
            this.maingroup.Controls.Add(this.chkMaturity);
            this.maingroup.Controls.Add(this.chkBiometric);
            this.maingroup.Controls.Add(this.chkAccords);
            this.maingroup.Controls.Add(this.chkMakePlans);
            this.maingroup.Controls.Add(this.chkPayments);
            this.maingroup.Controls.Add(this.chkProducts);
            this.maingroup.Controls.Add(this.chkRelPupilClasses);
            this.maingroup.Controls.Add(this.chkPupilClasses);
            this.maingroup.Controls.Add(this.chkActivity);
            this.maingroup.Controls.Add(this.chkOccupations);
            this.maingroup.Controls.Add(this.chkTeachers);
            this.maingroup.Controls.Add(this.chkPupils);
            this.maingroup.Location = new System.Drawing.Point(272, 22);
            this.maingroup.Name = "maingroup";
            this.maingroup.Size = new System.Drawing.Size(493, 274);
            this.maingroup.TabIndex = 15;
            this.maingroup.TabStop = false;
            this.maingroup.Text = "Parametros de importação";
            // 
            // chkFixData
            // 
            this.chkFixData.AutoSize = true;
            this.chkFixData.Location = new System.Drawing.Point(229, 181);
            this.chkFixData.Name = "chkFixData";
            this.chkFixData.Size = new System.Drawing.Size(92, 17);
            this.chkFixData.TabIndex = 14;
            this.chkFixData.Text = "Corrigir Dados";
            this.chkFixData.UseVisualStyleBackColor = true;
            // 
            // chkFixPhoneNumber
            // 
            this.chkFixPhoneNumber.AutoSize = true;
            this.chkFixPhoneNumber.Location = new System.Drawing.Point(229, 158);
            this.chkFixPhoneNumber.Name = "chkFixPhoneNumber";
            this.chkFixPhoneNumber.Size = new System.Drawing.Size(162, 17);
            this.chkFixPhoneNumber.TabIndex = 13;
            this.chkFixPhoneNumber.Text = "Corrigir números de telefones";
            this.chkFixPhoneNumber.UseVisualStyleBackColor = true;
            this.chkFixPhoneNumber.Visible = false;
            // 
            // chkMonyAccount
            // 
            this.chkMonyAccount.AutoSize = true;
            this.chkMonyAccount.Location = new System.Drawing.Point(229, 134);
            this.chkMonyAccount.Name = "chkMonyAccount";
            this.chkMonyAccount.Size = new System.Drawing.Size(104, 17);
            this.chkMonyAccount.TabIndex = 12;
            this.chkMonyAccount.Text = "Importar créditos";
            this.chkMonyAccount.UseVisualStyleBackColor = true;
            this.chkMonyAccount.Visible = false;
            // 
            // chkMaturity
            // 
            this.chkMaturity.AutoSize = true;
            this.chkMaturity.Location = new System.Drawing.Point(229, 111);
            this.chkMaturity.Name = "chkMaturity";
            this.chkMaturity.Size = new System.Drawing.Size(176, 17);
            this.chkMaturity.TabIndex = 11;
            this.chkMaturity.Text = "Importar vencimentos de planos";
            this.chkMaturity.UseVisualStyleBackColor = true;
            this.chkMaturity.Visible = false;
            // 
            // chkBiometric
            // 
            this.chkBiometric.AutoSize = true;
            this.chkBiometric.Location = new System.Drawing.Point(20, 111);
            this.chkBiometric.Name = "chkBiometric";
            this.chkBiometric.Size = new System.Drawing.Size(109, 17);
            this.chkBiometric.TabIndex = 10;
            this.chkBiometric.Text = "Importar biometria";
            this.chkBiometric.UseVisualStyleBackColor = true;
            this.chkBiometric.Visible = false;
            // 
            // chkAccords
            // 
            this.chkAccords.AutoSize = true;
            this.chkAccords.Location = new System.Drawing.Point(20, 154);
            this.chkAccords.Name = "chkAccords";
            this.chkAccords.Size = new System.Drawing.Size(117, 17);
            this.chkAccords.TabIndex = 9;
            this.chkAccords.Text = "Importar Convenios";
            this.chkAccords.UseVisualStyleBackColor = true;
            this.chkAccords.Visible = false;
            // 
            // chkMakePlans
            // 
            this.chkMakePlans.AutoSize = true;
            this.chkMakePlans.Location = new System.Drawing.Point(229, 87);
            this.chkMakePlans.Name = "chkMakePlans";
            this.chkMakePlans.Size = new System.Drawing.Size(241, 17);
            this.chkMakePlans.TabIndex = 8;
            this.chkMakePlans.Text = "Restaurar planos apartir da análise dos dados";
            this.chkMakePlans.UseVisualStyleBackColor = true;
            // 
            // chkPayments
            // 
            this.chkPayments.AutoSize = true;
            this.chkPayments.Location = new System.Drawing.Point(229, 64);
            this.chkPayments.Name = "chkPayments";
            this.chkPayments.Size = new System.Drawing.Size(126, 17);
            this.chkPayments.TabIndex = 7;
            this.chkPayments.Text = "Importar Pagamentos";
            this.chkPayments.UseVisualStyleBackColor = true;
            // 
            // chkProducts
            // 
            this.chkProducts.AutoSize = true;
            this.chkProducts.Location = new System.Drawing.Point(229, 42);
            this.chkProducts.Name = "chkProducts";
            this.chkProducts.Size = new System.Drawing.Size(162, 17);
            this.chkProducts.TabIndex = 6;
            this.chkProducts.Text = "Importar Produtos e Serviços";
            this.chkProducts.UseVisualStyleBackColor = true;
            // 
            // chkRelPupilClasses
            // 
            this.chkRelPupilClasses.AutoSize = true;
            this.chkRelPupilClasses.Location = new System.Drawing.Point(20, 200);
            this.chkRelPupilClasses.Name = "chkRelPupilClasses";
            this.chkRelPupilClasses.Size = new System.Drawing.Size(133, 17);
            this.chkRelPupilClasses.TabIndex = 5;
            this.chkRelPupilClasses.Text = "Importar Ensalamentos";
            this.chkRelPupilClasses.UseVisualStyleBackColor = true;
            this.chkRelPupilClasses.Visible = false;
            // 
            // chkPupilClasses
            // 
            this.chkPupilClasses.AutoSize = true;
            this.chkPupilClasses.Location = new System.Drawing.Point(20, 177);
            this.chkPupilClasses.Name = "chkPupilClasses";
            this.chkPupilClasses.Size = new System.Drawing.Size(102, 17);
            this.chkPupilClasses.TabIndex = 4;
            this.chkPupilClasses.Text = "Importar Turmas";
            this.chkPupilClasses.UseVisualStyleBackColor = true;
            this.chkPupilClasses.Visible = false;
            // 
            // chkActivity
            // 
            this.chkActivity.AutoSize = true;
            this.chkActivity.Location = new System.Drawing.Point(20, 131);
            this.chkActivity.Name = "chkActivity";
            this.chkActivity.Size = new System.Drawing.Size(185, 17);
            this.chkActivity.TabIndex = 3;
            this.chkActivity.Text = "Importar Atividades (Modalidades)";
            this.chkActivity.UseVisualStyleBackColor = true;
            this.chkActivity.Visible = false;
            // 
            // chkOccupations
            // 
            this.chkOccupations.AutoSize = true;
            this.chkOccupations.Location = new System.Drawing.Point(20, 87);
            this.chkOccupations.Name = "chkOccupations";
            this.chkOccupations.Size = new System.Drawing.Size(115, 17);
            this.chkOccupations.TabIndex = 2;
            this.chkOccupations.Text = "Importar Profissões";
            this.chkOccupations.UseVisualStyleBackColor = true;
            this.chkOccupations.Visible = false;
            // 
            // chkTeachers
            // 
            this.chkTeachers.AutoSize = true;
            this.chkTeachers.Location = new System.Drawing.Point(20, 64);
            this.chkTeachers.Name = "chkTeachers";
            this.chkTeachers.Size = new System.Drawing.Size(121, 17);
            this.chkTeachers.TabIndex = 1;
            this.chkTeachers.Text = "Importar professores";
            this.chkTeachers.UseVisualStyleBackColor = true;
            this.chkTeachers.Visible = false;
            // 
            // chkPupils
            // 
            this.chkPupils.AutoSize = true;
            this.chkPupils.Location = new System.Drawing.Point(19, 42);
            this.chkPupils.Name = "chkPupils";
            this.chkPupils.Size = new System.Drawing.Size(98, 17);
            this.chkPupils.TabIndex = 0;
            this.chkPupils.Text = "Importar alunos";
            this.chkPupils.UseVisualStyleBackColor = true;
            // 
            // chkUpgrade
            // 
            this.chkUpgrade.AutoSize = true;
            this.chkUpgrade.Location = new System.Drawing.Point(21, 305);
            this.chkUpgrade.Name = "chkUpgrade";
            this.chkUpgrade.Size = new System.Drawing.Size(116, 17);
            this.chkUpgrade.TabIndex = 15;
            this.chkUpgrade.Text = "Upgrade Database";
            this.chkUpgrade.UseVisualStyleBackColor = true;
            // 
            // ConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(779, 391);
            this.Controls.Add(this.maingroup);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox1);
            this.Name = "ConfigForm";
            this.Text = "Configurações dos servidores de banco de dados";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.maingroup.ResumeLayout(false);
            this.maingroup.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbServer;
        private System.Windows.Forms.TextBox tbUser;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbPassword;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox maingroup;
        private System.Windows.Forms.CheckBox chkMakePlans;
        private System.Windows.Forms.CheckBox chkPayments;
        private System.Windows.Forms.CheckBox chkProducts;
        private System.Windows.Forms.CheckBox chkRelPupilClasses;
        private System.Windows.Forms.CheckBox chkPupilClasses;
        private System.Windows.Forms.CheckBox chkActivity;
        private System.Windows.Forms.CheckBox chkOccupations;
        private System.Windows.Forms.CheckBox chkTeachers;
        private System.Windows.Forms.CheckBox chkPupils;
        private System.Windows.Forms.CheckBox chkAccords;
        private System.Windows.Forms.CheckBox chkBiometric;
        private System.Windows.Forms.CheckBox chkMaturity;
        private System.Windows.Forms.CheckBox chkMonyAccount;
        private System.Windows.Forms.CheckBox chkFixPhoneNumber;
        private System.Windows.Forms.CheckBox chkWindowsLogon;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbPicturePath;
        private System.Windows.Forms.TextBox tbDatabaseName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbDatabaseCE;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox chkFixData;
        private System.Windows.Forms.CheckBox chkUpgrade;
    }
}
