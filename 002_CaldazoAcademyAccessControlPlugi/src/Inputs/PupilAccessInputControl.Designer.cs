namespace Caldazo.Academy.AccessControlPlugin.Sections.Inputs
{
    partial class PupilAccessInputControl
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
            this.pbPicture = new System.Windows.Forms.PictureBox();
            this.txtPupilName = new System.Windows.Forms.Label();
            this.txtMessage = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dlvPupilClasses = new TalnoZa.ListView.DataListView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dlvPupilSchemes = new TalnoZa.ListView.DataListView();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblExamination = new System.Windows.Forms.Label();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.lblExamination);
            this.pnlUserArea.Controls.Add(this.label6);
            this.pnlUserArea.Controls.Add(this.label4);
            this.pnlUserArea.Controls.Add(this.panel2);
            this.pnlUserArea.Controls.Add(this.label1);
            this.pnlUserArea.Controls.Add(this.panel1);
            this.pnlUserArea.Controls.Add(this.txtMessage);
            this.pnlUserArea.Controls.Add(this.txtPupilName);
            this.pnlUserArea.Controls.Add(this.pbPicture);
            this.pnlUserArea.Controls.Add(this.label3);
            this.pnlUserArea.Controls.Add(this.label2);
            this.pnlUserArea.Size = new System.Drawing.Size(962, 368);
            this.pnlUserArea.TabIndex = 0;
            this.pnlUserArea.Controls.SetChildIndex(this.label2, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label3, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.pbPicture, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.txtPupilName, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.txtMessage, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.panel1, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label1, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.panel2, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label4, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label6, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.lblExamination, 0);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(0, 340);
            this.pnlButtons.Size = new System.Drawing.Size(962, 28);
            this.pnlButtons.Visible = false;
            // 
            // btCancel
            // 
            this.btCancel.Click += new System.EventHandler(this.OnCancelClick);
            // 
            // msgCtrl
            // 
            this.msgCtrl.Location = new System.Drawing.Point(0, 340);
            this.msgCtrl.Size = new System.Drawing.Size(962, 28);
            // 
            // pbPicture
            // 
            this.pbPicture.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pbPicture.Location = new System.Drawing.Point(17, 10);
            this.pbPicture.Name = "pbPicture";
            this.pbPicture.Size = new System.Drawing.Size(320, 240);
            this.pbPicture.TabIndex = 78;
            this.pbPicture.TabStop = false;
            // 
            // txtPupilName
            // 
            this.txtPupilName.AutoSize = true;
            this.txtPupilName.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPupilName.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtPupilName.Location = new System.Drawing.Point(395, 10);
            this.txtPupilName.Name = "txtPupilName";
            this.txtPupilName.Size = new System.Drawing.Size(23, 18);
            this.txtPupilName.TabIndex = 79;
            this.txtPupilName.Text = "...";
            this.txtPupilName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtMessage
            // 
            this.txtMessage.AutoSize = true;
            this.txtMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMessage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtMessage.Location = new System.Drawing.Point(345, 52);
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.Size = new System.Drawing.Size(73, 15);
            this.txtMessage.TabIndex = 81;
            this.txtMessage.Text = "mensagem:";
            this.txtMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.dlvPupilClasses);
            this.panel1.Location = new System.Drawing.Point(343, 153);
            this.panel1.MaximumSize = new System.Drawing.Size(674, 154);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(619, 93);
            this.panel1.TabIndex = 82;
            // 
            // dlvPupilClasses
            // 
            this.dlvPupilClasses.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dlvPupilClasses.DataSource = null;
            this.dlvPupilClasses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dlvPupilClasses.FullRowSelect = true;
            this.dlvPupilClasses.Location = new System.Drawing.Point(0, 0);
            this.dlvPupilClasses.MultiSelect = false;
            this.dlvPupilClasses.Name = "dlvPupilClasses";
            this.dlvPupilClasses.SelectFirstRowOnFill = true;
            this.dlvPupilClasses.Size = new System.Drawing.Size(617, 91);
            this.dlvPupilClasses.TabIndex = 1;
            this.dlvPupilClasses.TabStop = false;
            this.dlvPupilClasses.UseCompatibleStateImageBehavior = false;
            this.dlvPupilClasses.View = System.Windows.Forms.View.Details;
            this.dlvPupilClasses.ItemFill += new TalnoZa.ListView.DataListViewHandler(this.OnPupilClassesItemFill);
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.dlvPupilSchemes);
            this.panel2.Location = new System.Drawing.Point(17, 270);
            this.panel2.MaximumSize = new System.Drawing.Size(1000, 96);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(945, 70);
            this.panel2.TabIndex = 83;
            // 
            // dlvPupilSchemes
            // 
            this.dlvPupilSchemes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dlvPupilSchemes.DataSource = null;
            this.dlvPupilSchemes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dlvPupilSchemes.FullRowSelect = true;
            this.dlvPupilSchemes.Location = new System.Drawing.Point(0, 0);
            this.dlvPupilSchemes.MultiSelect = false;
            this.dlvPupilSchemes.Name = "dlvPupilSchemes";
            this.dlvPupilSchemes.SelectFirstRowOnFill = true;
            this.dlvPupilSchemes.Size = new System.Drawing.Size(943, 68);
            this.dlvPupilSchemes.TabIndex = 1;
            this.dlvPupilSchemes.TabStop = false;
            this.dlvPupilSchemes.UseCompatibleStateImageBehavior = false;
            this.dlvPupilSchemes.View = System.Windows.Forms.View.Details;
            this.dlvPupilSchemes.ItemFill += new TalnoZa.ListView.DataListViewHandler(this.OnPupilSchemesItemFill);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.Location = new System.Drawing.Point(343, 133);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 15);
            this.label1.TabIndex = 84;
            this.label1.Text = "Turmas: ";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label2.Location = new System.Drawing.Point(15, 253);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 15);
            this.label2.TabIndex = 85;
            this.label2.Text = "Planos:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label3.Location = new System.Drawing.Point(15, 343);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(105, 15);
            this.label3.TabIndex = 88;
            this.label3.Text = "Exames Médicos:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label4.Location = new System.Drawing.Point(343, 10);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 18);
            this.label4.TabIndex = 90;
            this.label4.Text = "Aluno: ";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label6.Location = new System.Drawing.Point(343, 37);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(76, 15);
            this.label6.TabIndex = 92;
            this.label6.Text = "Mensagem: ";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblExamination
            // 
            this.lblExamination.AutoSize = true;
            this.lblExamination.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExamination.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblExamination.Location = new System.Drawing.Point(137, 343);
            this.lblExamination.Name = "lblExamination";
            this.lblExamination.Size = new System.Drawing.Size(104, 15);
            this.lblExamination.TabIndex = 93;
            this.lblExamination.Text = "exames medicos ";
            this.lblExamination.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AccessInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "AccessInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(962, 368);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
