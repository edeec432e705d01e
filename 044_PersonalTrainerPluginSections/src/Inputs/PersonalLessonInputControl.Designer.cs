namespace PersonalTrainerPlugin.Sections.Inputs
{
    partial class PersonalLessonInputControl : Caldazo.Academy.Lib.Sections.Inputs.InputControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PersonalLessonInputControl));
            this.ktbPupil = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ktbLessonDate = new TalnoZa.HyperTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnGetFingerPrint = new System.Windows.Forms.Button();
            this.pbPicture = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.queryKurupiTextBox1 = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.chkOnlyOwnerPupils = new System.Windows.Forms.CheckBox();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.chkOnlyOwnerPupils);
            this.pnlUserArea.Controls.Add(this.queryKurupiTextBox1);
            this.pnlUserArea.Controls.Add(this.label2);
            this.pnlUserArea.Controls.Add(this.btnGetFingerPrint);
            this.pnlUserArea.Controls.Add(this.pbPicture);
            this.pnlUserArea.Controls.Add(this.ktbLessonDate);
            this.pnlUserArea.Controls.Add(this.label4);
            this.pnlUserArea.Controls.Add(this.ktbPupil);
            this.pnlUserArea.Controls.Add(this.label1);
            this.pnlUserArea.Size = new System.Drawing.Size(620, 163);
            this.pnlUserArea.TabIndex = 0;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(0, 163);
            this.pnlButtons.TabIndex = 3;
            // 
            // msgCtrl
            // 
            this.msgCtrl.Location = new System.Drawing.Point(0, 192);
            this.msgCtrl.TabIndex = 1;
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
            this.ktbPupil.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbPupil.IsDigits = false;
            this.ktbPupil.IsDropDown = false;
            this.ktbPupil.IsFloat = false;
            this.ktbPupil.Limit = 10;
            this.ktbPupil.Location = new System.Drawing.Point(21, 112);
            this.ktbPupil.MaxTextLength = 2147483647;
            this.ktbPupil.Name = "ktbPupil";
            this.ktbPupil.PopupTimeout = 1000;
            this.ktbPupil.QuerySQL = "Select p.name || \'  (\' || p.code || \') \' as xname ,pup.id from pupil pup inner jo" +
    "in person p on p.id=pup.person_id";
            this.ktbPupil.SelectedItem = null;
            this.ktbPupil.ShowPopDown = true;
            this.ktbPupil.ShowPopupOnEnter = false;
            this.ktbPupil.Size = new System.Drawing.Size(361, 20);
            this.ktbPupil.TabIndex = 2;
            this.ktbPupil.UseItemsAsHeader = true;
            this.ktbPupil.SelectionChanged += new System.EventHandler(this.ktbPupil_SelectionChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 96);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 13);
            this.label1.TabIndex = 101;
            this.label1.Text = "Aluno:";
            // 
            // ktbLessonDate
            // 
            this.ktbLessonDate.Blocked = false;
            this.ktbLessonDate.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.ktbLessonDate.DontProcessValidating = false;
            this.ktbLessonDate.DontValidate = false;
            this.ktbLessonDate.IsDigits = false;
            this.ktbLessonDate.IsDropDown = false;
            this.ktbLessonDate.Location = new System.Drawing.Point(21, 70);
            this.ktbLessonDate.Mask = "00/00/0000 00:00";
            this.ktbLessonDate.MaxTextLength = 2147483647;
            this.ktbLessonDate.Name = "ktbLessonDate";
            this.ktbLessonDate.SelectedItem = null;
            this.ktbLessonDate.ShowPopDown = false;
            this.ktbLessonDate.Size = new System.Drawing.Size(101, 20);
            this.ktbLessonDate.TabIndex = 1;
            this.ktbLessonDate.ValidatingType = typeof(System.DateTime);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(18, 54);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(33, 13);
            this.label4.TabIndex = 103;
            this.label4.Text = "Data:";
            // 
            // btnGetFingerPrint
            // 
            this.btnGetFingerPrint.Image = ((System.Drawing.Image)(resources.GetObject("btnGetFingerPrint.Image")));
            this.btnGetFingerPrint.Location = new System.Drawing.Point(388, 112);
            this.btnGetFingerPrint.Name = "btnGetFingerPrint";
            this.btnGetFingerPrint.Size = new System.Drawing.Size(25, 20);
            this.btnGetFingerPrint.TabIndex = 0;
            this.btnGetFingerPrint.UseVisualStyleBackColor = true;
            this.btnGetFingerPrint.Click += new System.EventHandler(this.btnGetFingerPrint_Click);
            // 
            // pbPicture
            // 
            this.pbPicture.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pbPicture.Location = new System.Drawing.Point(433, 15);
            this.pbPicture.Name = "pbPicture";
            this.pbPicture.Size = new System.Drawing.Size(160, 120);
            this.pbPicture.TabIndex = 105;
            this.pbPicture.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(87, 13);
            this.label2.TabIndex = 106;
            this.label2.Text = "Personal Trainer:";
            // 
            // queryKurupiTextBox1
            // 
            this.queryKurupiTextBox1.Blocked = true;
            this.queryKurupiTextBox1.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.queryKurupiTextBox1.DataFieldOrderBy = "";
            this.queryKurupiTextBox1.DataFieldText = "p.name";
            this.queryKurupiTextBox1.DataFieldValue = "pup.ID";
            this.queryKurupiTextBox1.DontProcessValidating = false;
            this.queryKurupiTextBox1.DontValidate = false;
            this.queryKurupiTextBox1.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.queryKurupiTextBox1.IsDigits = false;
            this.queryKurupiTextBox1.IsDropDown = false;
            this.queryKurupiTextBox1.IsFloat = false;
            this.queryKurupiTextBox1.Limit = 10;
            this.queryKurupiTextBox1.Location = new System.Drawing.Point(21, 31);
            this.queryKurupiTextBox1.MaxTextLength = 2147483647;
            this.queryKurupiTextBox1.Name = "queryKurupiTextBox1";
            this.queryKurupiTextBox1.PopupTimeout = 1000;
            this.queryKurupiTextBox1.QuerySQL = "Select p.name,pup.id from personal_trainer pup inner join person p on p.id=pup.pe" +
    "rson_id";
            this.queryKurupiTextBox1.ReadOnly = true;
            this.queryKurupiTextBox1.SelectedItem = null;
            this.queryKurupiTextBox1.ShowPopDown = true;
            this.queryKurupiTextBox1.ShowPopupOnEnter = false;
            this.queryKurupiTextBox1.Size = new System.Drawing.Size(361, 20);
            this.queryKurupiTextBox1.TabIndex = 107;
            this.queryKurupiTextBox1.TabStop = false;
            this.queryKurupiTextBox1.UseItemsAsHeader = true;
            // 
            // chkOnlyOwnerPupils
            // 
            this.chkOnlyOwnerPupils.AutoSize = true;
            this.chkOnlyOwnerPupils.Checked = true;
            this.chkOnlyOwnerPupils.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOnlyOwnerPupils.Location = new System.Drawing.Point(146, 73);
            this.chkOnlyOwnerPupils.Name = "chkOnlyOwnerPupils";
            this.chkOnlyOwnerPupils.Size = new System.Drawing.Size(228, 17);
            this.chkOnlyOwnerPupils.TabIndex = 108;
            this.chkOnlyOwnerPupils.Text = "Mostrar apenas alunos do Personal Trainer";
            this.chkOnlyOwnerPupils.UseVisualStyleBackColor = true;
            this.chkOnlyOwnerPupils.CheckedChanged += new System.EventHandler(this.chkOnlyOwnerPupils_CheckedChanged);
            // 
            // PersonalLessonInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "PersonalLessonInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(620, 220);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox ktbPupil;
        private System.Windows.Forms.Label label1;
        protected TalnoZa.HyperTextBox ktbLessonDate;
        protected System.Windows.Forms.Label label4;
        protected System.Windows.Forms.Button btnGetFingerPrint;
        protected System.Windows.Forms.PictureBox pbPicture;
        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox queryKurupiTextBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkOnlyOwnerPupils;
    }
}
