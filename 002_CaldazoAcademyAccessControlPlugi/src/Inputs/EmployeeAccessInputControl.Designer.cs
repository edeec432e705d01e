namespace Caldazo.Academy.AccessControlPlugin.Sections.Inputs
{
    partial class EmployeeAccessInputControl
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
            this.txtPupilName = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.pbPicture = new System.Windows.Forms.PictureBox();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.label4);
            this.pnlUserArea.Controls.Add(this.txtPupilName);
            this.pnlUserArea.Controls.Add(this.pbPicture);
            this.pnlUserArea.Size = new System.Drawing.Size(962, 368);
            this.pnlUserArea.TabIndex = 0;
            this.pnlUserArea.Controls.SetChildIndex(this.pbPicture, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.txtPupilName, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label4, 0);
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
            // txtPupilName
            // 
            this.txtPupilName.AutoSize = true;
            this.txtPupilName.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPupilName.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtPupilName.Location = new System.Drawing.Point(445, 10);
            this.txtPupilName.Name = "txtPupilName";
            this.txtPupilName.Size = new System.Drawing.Size(23, 18);
            this.txtPupilName.TabIndex = 79;
            this.txtPupilName.Text = "...";
            this.txtPupilName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label4.Location = new System.Drawing.Point(345, 10);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(94, 18);
            this.label4.TabIndex = 90;
            this.label4.Text = "Funcionário :";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            // EmployeeAccessInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "EmployeeAccessInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(962, 368);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
