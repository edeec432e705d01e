using System;

namespace PersonalTrainerPlugin.Sections.Inputs
{
    partial class PersonalTrainerTicketInputControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Componentes
        protected TalnoZa.HyperTextBox ktbStartDate;
        protected System.Windows.Forms.Label label4;
        protected System.Windows.Forms.Button btnGetFingerPrint;
        protected System.Windows.Forms.PictureBox pbPicture;
        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox ktbPersonalTrainer;
        private System.Windows.Forms.Label label2;
        #endregion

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PersonalTrainerTicketInputControl));
            this.ktbStartDate = new TalnoZa.HyperTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnGetFingerPrint = new System.Windows.Forms.Button();
            this.pbPicture = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ktbPersonalTrainer = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.ktbPersonalTrainer);
            this.pnlUserArea.Controls.Add(this.label2);
            this.pnlUserArea.Controls.Add(this.btnGetFingerPrint);
            this.pnlUserArea.Controls.Add(this.pbPicture);
            this.pnlUserArea.Controls.Add(this.ktbStartDate);
            this.pnlUserArea.Controls.Add(this.label4);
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
            // ktbStartDate
            // 
            this.ktbStartDate.Blocked = false;
            this.ktbStartDate.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.ktbStartDate.DontProcessValidating = false;
            this.ktbStartDate.DontValidate = false;
            this.ktbStartDate.IsDigits = false;
            this.ktbStartDate.IsDropDown = false;
            this.ktbStartDate.Location = new System.Drawing.Point(21, 70);
            this.ktbStartDate.Mask = "00/00/0000 00:00";
            this.ktbStartDate.MaxTextLength = int.MaxValue;
            this.ktbStartDate.Name = "ktbStartDate";
            this.ktbStartDate.SelectedItem = null;
            this.ktbStartDate.ShowPopDown = false;
            this.ktbStartDate.Size = new System.Drawing.Size(116, 20);
            this.ktbStartDate.TabIndex = 1;
            this.ktbStartDate.ValidatingType = typeof(System.DateTime);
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
            this.btnGetFingerPrint.Location = new System.Drawing.Point(388, 30);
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
            // ktbPersonalTrainer
            // 
            this.ktbPersonalTrainer.Blocked = true;
            this.ktbPersonalTrainer.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbPersonalTrainer.DataFieldOrderBy = "";
            this.ktbPersonalTrainer.DataFieldText = "p.name";
            this.ktbPersonalTrainer.DataFieldValue = "pup.ID";
            this.ktbPersonalTrainer.DontProcessValidating = false;
            this.ktbPersonalTrainer.DontValidate = false;
            this.ktbPersonalTrainer.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.Integer;
            this.ktbPersonalTrainer.IsDigits = false;
            this.ktbPersonalTrainer.IsDropDown = false;
            this.ktbPersonalTrainer.IsFloat = false;
            this.ktbPersonalTrainer.Limit = 10;
            this.ktbPersonalTrainer.Location = new System.Drawing.Point(21, 31);
            this.ktbPersonalTrainer.MaxTextLength = int.MaxValue;
            this.ktbPersonalTrainer.Name = "ktbPersonalTrainer";
            this.ktbPersonalTrainer.PopupTimeout = 1000;
            this.ktbPersonalTrainer.QuerySQL = "Select p.name,pup.id from personal_trainer pup inner join person p on p.id=pup.per" +
                "son_id";
            this.ktbPersonalTrainer.SelectedItem = null;
            this.ktbPersonalTrainer.ShowPopDown = true;
            this.ktbPersonalTrainer.ShowPopupOnEnter = false;
            this.ktbPersonalTrainer.Size = new System.Drawing.Size(361, 20);
            this.ktbPersonalTrainer.TabIndex = 107;
            this.ktbPersonalTrainer.UseItemsAsHeader = true;
            this.ktbPersonalTrainer.SelectionChanged += new System.EventHandler(this.ktbPersonalTrainer_SelectionChanged);
            // 
            // PersonalTrainerTicketInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "PersonalTrainerTicketInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(620, 220);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
