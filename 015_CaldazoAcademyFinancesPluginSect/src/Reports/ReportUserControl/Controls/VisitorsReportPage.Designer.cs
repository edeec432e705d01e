using System.Drawing;
using System.Windows.Forms;

namespace Caldazo.Academy.FinancesPlugin.Sections.Reports.ReportUserControl.Controls
{
    partial class VisitorsReportPage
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VisitorsReportPage));
            this.label2 = new System.Windows.Forms.Label();
            this.lnkVisitors = new System.Windows.Forms.LinkLabel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(54, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(176, 13);
            this.label2.TabIndex = 141;
            this.label2.Text = "Relação cde visitantes cadastrados";
            // 
            // lnkVisitors
            // 
            this.lnkVisitors.AutoSize = true;
            this.lnkVisitors.Location = new System.Drawing.Point(54, 15);
            this.lnkVisitors.Name = "lnkVisitors";
            this.lnkVisitors.Size = new System.Drawing.Size(52, 13);
            this.lnkVisitors.TabIndex = 139;
            this.lnkVisitors.TabStop = true;
            this.lnkVisitors.Text = "Visitantes";
            this.lnkVisitors.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLogHistoryLinkClicked);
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
            // VisitorsReportPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lnkVisitors);
            this.Controls.Add(this.pictureBox2);
            this.Name = "VisitorsReportPage";
            this.Size = new System.Drawing.Size(720, 345);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label label2;
        private LinkLabel lnkVisitors;
        private PictureBox pictureBox2;
    }
}
