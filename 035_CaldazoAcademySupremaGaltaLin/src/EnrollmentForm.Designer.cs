namespace Caldazo.Academy.Suprema.GaltaLin
{
    partial class EnrollmentForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnrollmentForm));
            this.pbImageFrame = new System.Windows.Forms.PictureBox();
            this.cmbFingers = new System.Windows.Forms.ComboBox();
            this.lblDigital = new System.Windows.Forms.Label();
            this.headerControl1 = new Caldazo.Academy.Lib.Sections.HeaderControl();
            ((System.ComponentModel.ISupportInitialize)(this.pbImageFrame)).BeginInit();
            this.SuspendLayout();
            // 
            // pbImageFrame
            // 
            this.pbImageFrame.BackColor = System.Drawing.SystemColors.Control;
            this.pbImageFrame.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbImageFrame.Location = new System.Drawing.Point(106, 93);
            this.pbImageFrame.Name = "pbImageFrame";
            this.pbImageFrame.Size = new System.Drawing.Size(228, 252);
            this.pbImageFrame.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbImageFrame.TabIndex = 5;
            this.pbImageFrame.TabStop = false;
            // 
            // cmbFingers
            // 
            this.cmbFingers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFingers.FormattingEnabled = true;
            this.cmbFingers.Location = new System.Drawing.Point(106, 351);
            this.cmbFingers.Name = "cmbFingers";
            this.cmbFingers.Size = new System.Drawing.Size(228, 21);
            this.cmbFingers.TabIndex = 43;
            // 
            // lblDigital
            // 
            this.lblDigital.AutoSize = true;
            this.lblDigital.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDigital.Location = new System.Drawing.Point(103, 74);
            this.lblDigital.Name = "lblDigital";
            this.lblDigital.Size = new System.Drawing.Size(206, 16);
            this.lblDigital.TabIndex = 44;
            this.lblDigital.Text = "Posicione seu dedo no leitor";
            // 
            // headerControl1
            // 
            this.headerControl1.BackColor = System.Drawing.Color.Transparent;
            this.headerControl1.Description = "Cadastre a impressão digital da pessoa";
            this.headerControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerControl1.Image = ((System.Drawing.Image)(resources.GetObject("headerControl1.Image")));
            this.headerControl1.Location = new System.Drawing.Point(0, 0);
            this.headerControl1.Name = "headerControl1";
            this.headerControl1.Size = new System.Drawing.Size(448, 71);
            this.headerControl1.TabIndex = 45;
            this.headerControl1.Title = "Impressões Digitais";
            // 
            // EnrollmentForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(448, 380);
            this.Controls.Add(this.headerControl1);
            this.Controls.Add(this.lblDigital);
            this.Controls.Add(this.cmbFingers);
            this.Controls.Add(this.pbImageFrame);
            this.Name = "EnrollmentForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "EnrollmentForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EnrollmentFormFormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pbImageFrame)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox pbImageFrame;
        private System.Windows.Forms.ComboBox cmbFingers;
        private System.Windows.Forms.Label lblDigital;
        private Caldazo.Academy.Lib.Sections.HeaderControl headerControl1;
    }
}
