/*
 * A Windows Forms dialog that collects database connection settings (server, user, password) and a
 * set of import options shown as check boxes. InitializeComponent builds and lays out the
 * controls, and the constructor then overwrites the connection text boxes. Callers read the
 * results through properties that pass straight through to the controls. The OK and Cancel buttons
 * set DialogResult, so a caller showing the form modally can see which was pressed before reading
 * the properties.
 */
using System.Windows.Forms;

namespace BrameVio
{
    public class ConfigForm : Form
    {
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
        private System.ComponentModel.IContainer components = null;

        public ConfigForm()
        {

            // InitializeComponent must run first because the setters below write to text boxes it
            // creates, and before it runs they are null; values set here replace the Text the
            // designer assigned.
            this.InitializeComponent();

            this.Password = "<password>";
            this.User = "<user>";
            this.Server = "servidor";

        }

        /// <summary>
        /// Reads and writes the text box directly, so the value is whatever the control holds at
        /// the moment of the call, including the user's edits.
        /// </summary>
        public string Password
        {
            get { return this.tbPassword.Text; }
            set { this.tbPassword.Text = value; }
        }

        public string Server
        {
            get { return this.tbServer.Text; }
            set { this.tbServer.Text = value; }
        }

        public string User
        {
            get { return this.tbUser.Text; }
            set { this.tbUser.Text = value; }
        }

        /// <summary>
        /// Each flag below is read-only and returns its check box's current Checked state; all
        /// start unchecked because InitializeComponent never sets Checked.
        /// </summary>
        public bool Pupils
        {
            get { return this.chkPupils.Checked; }
        }

        public bool Teachers
        {
            get { return this.chkTeachers.Checked; }
        }

        public bool Occupations
        {
            get { return this.chkOccupations.Checked; }
        }

        public bool Activities
        {
            get { return this.chkActivity.Checked; }
        }

        public bool PupilClasses
        {
            get { return this.chkPupilClasses.Checked; }
        }

        public bool RelPupilclasses
        {
            get { return this.chkRelPupilClasses.Checked; }
        }

        public bool Products
        {
            get { return this.chkProducts.Checked; }
        }

        public bool Payments
        {
            get { return this.chkPayments.Checked; }
        }

        public bool MakePlans
        {
            get { return this.chkMakePlans.Checked; }
        }

        public bool Accords
        {
            get { return this.chkAccords.Checked; }
        }

        public bool Biometric
        {
            get { return this.chkBiometric.Checked; }
        }

        public bool Maturity
        {
            get { return this.chkMaturity.Checked; }
        }

        public bool MoneyAccount
        {
            get { return this.chkMonyAccount.Checked; }
        }

        public bool FixPhoneNumbers
        {
            get { return this.chkFixPhoneNumber.Checked; }
        }

        /// <summary>
        /// The components container is disposed, if it exists, only on explicit disposal and not
        /// from a finalizer; the base form then disposes its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Layout is suspended while positions and tab order are set, and resumed once after the
        /// text boxes and check boxes are placed in their two groups.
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
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.maingroup = new System.Windows.Forms.GroupBox();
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
            this.groupBox1.SuspendLayout();
            this.maingroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Servidor :";
            // 
            // tbServer
            // 
            this.tbServer.Location = new System.Drawing.Point(19, 42);
            this.tbServer.Name = "tbServer";
            this.tbServer.Size = new System.Drawing.Size(132, 20);
            this.tbServer.TabIndex = 1;
            this.tbServer.Text = "localhost";
            // 
            // tbUser
            // 
            this.tbUser.Location = new System.Drawing.Point(22, 82);
            this.tbUser.Name = "tbUser";
            this.tbUser.Size = new System.Drawing.Size(132, 20);
            this.tbUser.TabIndex = 3;
            this.tbUser.Text = "ZIM3";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 65);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Usuário :";
            // 
            // tbPassword
            // 
            this.tbPassword.Location = new System.Drawing.Point(22, 122);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PasswordChar = '*';
            this.tbPassword.Size = new System.Drawing.Size(132, 20);
            this.tbPassword.TabIndex = 5;
            this.tbPassword.Text = "<password>";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(19, 105);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Senha :";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tbServer);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.tbUser);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.tbPassword);
            this.groupBox1.Location = new System.Drawing.Point(30, 22);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(179, 169);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Zim";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(133, 207);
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
            this.btnOK.Location = new System.Drawing.Point(52, 207);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 13;
            this.btnOK.Text = "Ok";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // maingroup
            // 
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
            this.maingroup.Location = new System.Drawing.Point(238, 22);
            this.maingroup.Name = "maingroup";
            this.maingroup.Size = new System.Drawing.Size(527, 274);
            this.maingroup.TabIndex = 15;
            this.maingroup.TabStop = false;
            this.maingroup.Text = "Parametros de importação";
            // 
            // chkFixPhoneNumber
            // 
            this.chkFixPhoneNumber.AutoSize = true;
            this.chkFixPhoneNumber.Location = new System.Drawing.Point(219, 152);
            this.chkFixPhoneNumber.Name = "chkFixPhoneNumber";
            this.chkFixPhoneNumber.Size = new System.Drawing.Size(162, 17);
            this.chkFixPhoneNumber.TabIndex = 13;
            this.chkFixPhoneNumber.Text = "Corrigir números de telefones";
            this.chkFixPhoneNumber.UseVisualStyleBackColor = true;
            // 
            // chkMonyAccount
            // 
            this.chkMonyAccount.AutoSize = true;
            this.chkMonyAccount.Location = new System.Drawing.Point(219, 128);
            this.chkMonyAccount.Name = "chkMonyAccount";
            this.chkMonyAccount.Size = new System.Drawing.Size(104, 17);
            this.chkMonyAccount.TabIndex = 12;
            this.chkMonyAccount.Text = "Importar créditos";
            this.chkMonyAccount.UseVisualStyleBackColor = true;
            // 
            // chkMaturity
            // 
            this.chkMaturity.AutoSize = true;
            this.chkMaturity.Location = new System.Drawing.Point(219, 105);
            this.chkMaturity.Name = "chkMaturity";
            this.chkMaturity.Size = new System.Drawing.Size(176, 17);
            this.chkMaturity.TabIndex = 11;
            this.chkMaturity.Text = "Importar vencimentos de planos";
            this.chkMaturity.UseVisualStyleBackColor = true;
            // 
            // chkBiometric
            // 
            this.chkBiometric.AutoSize = true;
            this.chkBiometric.Location = new System.Drawing.Point(10, 105);
            this.chkBiometric.Name = "chkBiometric";
            this.chkBiometric.Size = new System.Drawing.Size(109, 17);
            this.chkBiometric.TabIndex = 10;
            this.chkBiometric.Text = "Importar biometria";
            this.chkBiometric.UseVisualStyleBackColor = true;
            // 
            // chkAccords
            // 
            this.chkAccords.AutoSize = true;
            this.chkAccords.Location = new System.Drawing.Point(10, 148);
            this.chkAccords.Name = "chkAccords";
            this.chkAccords.Size = new System.Drawing.Size(117, 17);
            this.chkAccords.TabIndex = 9;
            this.chkAccords.Text = "Importar Convenios";
            this.chkAccords.UseVisualStyleBackColor = true;
            // 
            // chkMakePlans
            // 
            this.chkMakePlans.AutoSize = true;
            this.chkMakePlans.Location = new System.Drawing.Point(219, 81);
            this.chkMakePlans.Name = "chkMakePlans";
            this.chkMakePlans.Size = new System.Drawing.Size(241, 17);
            this.chkMakePlans.TabIndex = 8;
            this.chkMakePlans.Text = "Restaurar planos apartir da análise dos dados";
            this.chkMakePlans.UseVisualStyleBackColor = true;
            // 
            // chkPayments
            // 
            this.chkPayments.AutoSize = true;
            this.chkPayments.Location = new System.Drawing.Point(219, 58);
            this.chkPayments.Name = "chkPayments";
            this.chkPayments.Size = new System.Drawing.Size(126, 17);
            this.chkPayments.TabIndex = 7;
            this.chkPayments.Text = "Importar Pagamentos";
            this.chkPayments.UseVisualStyleBackColor = true;
            // 
            // chkProducts
            // 
            this.chkProducts.AutoSize = true;
            this.chkProducts.Location = new System.Drawing.Point(219, 36);
            this.chkProducts.Name = "chkProducts";
            this.chkProducts.Size = new System.Drawing.Size(162, 17);
            this.chkProducts.TabIndex = 6;
            this.chkProducts.Text = "Importar Produtos e Serviços";
            this.chkProducts.UseVisualStyleBackColor = true;
            // 
            // chkRelPupilClasses
            // 
            this.chkRelPupilClasses.AutoSize = true;
            this.chkRelPupilClasses.Location = new System.Drawing.Point(10, 194);
            this.chkRelPupilClasses.Name = "chkRelPupilClasses";
            this.chkRelPupilClasses.Size = new System.Drawing.Size(133, 17);
            this.chkRelPupilClasses.TabIndex = 5;
            this.chkRelPupilClasses.Text = "Importar Ensalamentos";
            this.chkRelPupilClasses.UseVisualStyleBackColor = true;
            // 
            // chkPupilClasses
            // 
            this.chkPupilClasses.AutoSize = true;
            this.chkPupilClasses.Location = new System.Drawing.Point(10, 171);
            this.chkPupilClasses.Name = "chkPupilClasses";
            this.chkPupilClasses.Size = new System.Drawing.Size(102, 17);
            this.chkPupilClasses.TabIndex = 4;
            this.chkPupilClasses.Text = "Importar Turmas";
            this.chkPupilClasses.UseVisualStyleBackColor = true;
            // 
            // chkActivity
            // 
            this.chkActivity.AutoSize = true;
            this.chkActivity.Location = new System.Drawing.Point(10, 125);
            this.chkActivity.Name = "chkActivity";
            this.chkActivity.Size = new System.Drawing.Size(185, 17);
            this.chkActivity.TabIndex = 3;
            this.chkActivity.Text = "Importar Atividades (Modalidades)";
            this.chkActivity.UseVisualStyleBackColor = true;
            // 
            // chkOccupations
            // 
            this.chkOccupations.AutoSize = true;
            this.chkOccupations.Location = new System.Drawing.Point(10, 81);
            this.chkOccupations.Name = "chkOccupations";
            this.chkOccupations.Size = new System.Drawing.Size(115, 17);
            this.chkOccupations.TabIndex = 2;
            this.chkOccupations.Text = "Importar Profissões";
            this.chkOccupations.UseVisualStyleBackColor = true;
            // 
            // chkTeachers
            // 
            this.chkTeachers.AutoSize = true;
            this.chkTeachers.Location = new System.Drawing.Point(10, 58);
            this.chkTeachers.Name = "chkTeachers";
            this.chkTeachers.Size = new System.Drawing.Size(121, 17);
            this.chkTeachers.TabIndex = 1;
            this.chkTeachers.Text = "Importar professores";
            this.chkTeachers.UseVisualStyleBackColor = true;
            // 
            // chkPupils
            // 
            this.chkPupils.AutoSize = true;
            this.chkPupils.Location = new System.Drawing.Point(9, 36);
            this.chkPupils.Name = "chkPupils";
            this.chkPupils.Size = new System.Drawing.Size(98, 17);
            this.chkPupils.TabIndex = 0;
            this.chkPupils.Text = "Importar alunos";
            this.chkPupils.UseVisualStyleBackColor = true;
            // 
            // ConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(779, 352);
            this.Controls.Add(this.maingroup);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox1);
            this.Name = "ConfigForm";
            this.Text = "Configurações dos servidores de bancod e dados";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.maingroup.ResumeLayout(false);
            this.maingroup.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
