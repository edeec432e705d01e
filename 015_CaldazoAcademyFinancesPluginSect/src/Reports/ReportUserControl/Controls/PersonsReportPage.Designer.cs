using System.Drawing;
using System.Windows.Forms;

namespace Caldazo.Academy.FinancesPlugin.Sections.Reports.ReportUserControl.Controls
{
    partial class PersonsReportPage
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PersonsReportPage));
            this.label2 = new System.Windows.Forms.Label();
            this.lnkAccessControl = new System.Windows.Forms.LinkLabel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lnkAccessRason = new System.Windows.Forms.LinkLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(54, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(234, 13);
            this.label2.TabIndex = 141;
            this.label2.Text = "Relação de passagens nos controles de acesso";
            // 
            // lnkAccessControl
            // 
            this.lnkAccessControl.AutoSize = true;
            this.lnkAccessControl.Location = new System.Drawing.Point(54, 15);
            this.lnkAccessControl.Name = "lnkAccessControl";
            this.lnkAccessControl.Size = new System.Drawing.Size(99, 13);
            this.lnkAccessControl.TabIndex = 139;
            this.lnkAccessControl.TabStop = true;
            this.lnkAccessControl.Text = "Controle de Acesso";
            this.lnkAccessControl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLogHistoryLinkClicked);
            // 
            // pictureBox2
            // 
            this.pictureBox2.ErrorImage = null;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox2.InitialImage")));
            this.pictureBox2.Location = new System.Drawing.Point(16, 15);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(32, 32);
            this.pictureBox2.TabIndex = 140;
            this.pictureBox2.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(54, 73);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(207, 13);
            this.label1.TabIndex = 144;
            this.label1.Text = "Relação de liberações manuais de acesso";
            // 
            // lnkAccessRason
            // 
            this.lnkAccessRason.AutoSize = true;
            this.lnkAccessRason.Location = new System.Drawing.Point(54, 56);
            this.lnkAccessRason.Name = "lnkAccessRason";
            this.lnkAccessRason.Size = new System.Drawing.Size(145, 13);
            this.lnkAccessRason.TabIndex = 142;
            this.lnkAccessRason.TabStop = true;
            this.lnkAccessRason.Text = "Liberação Manual de Acesso";
            this.lnkAccessRason.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAccessRason_LinkClicked);
            // 
            // pictureBox1
            // 
            this.pictureBox1.ErrorImage = null;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.InitialImage")));
            this.pictureBox1.Location = new System.Drawing.Point(16, 56);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabIndex = 143;
            this.pictureBox1.TabStop = false;
            // 
            // PersonsReportPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lnkAccessRason);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lnkAccessControl);
            this.Controls.Add(this.pictureBox2);
            this.Name = "PersonsReportPage";
            this.Size = new System.Drawing.Size(720, 345);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label label2;
        private LinkLabel lnkAccessControl;
        private PictureBox pictureBox2;
        private Label label1;
        private LinkLabel lnkAccessRason;
        private PictureBox pictureBox1;
    }
}
