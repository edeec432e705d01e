/*
 * Builds a reports section inside the inherited user area, with a header docked at the top and a
 * panel of report links filling the rest. InitializeComponent, run by the constructor, wires the
 * panel's paint handler and the promoter link's click handler.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.Sections;

namespace PersonalTrainerPlugin.Sections {
    [PermissionRequired(@"Relacionamento com Clientes\Relatórios\Visualizar Seção")]
    public class ReportSectionControl : SectionControl {
        private IContainer components;
        private HeaderControl hdrHeader;
        private Panel pnlReports;
        private LinkLabel lnkFrequency;
        private PictureBox pictureBox1;
        private PictureBox pictureBox8;
        private LinkLabel lnkPupilByPromoter;
        private Label label9;

        public ReportSectionControl() {
            this.InitializeComponent();
        }

        /// <summary>
        /// Each paint draws an etched line along the panel's top edge; the rectangle covers the
        /// whole panel, but only its top side is drawn.
        /// </summary>
        private void PnlReportsPaint(object sender, PaintEventArgs e) {
            var panel = (Panel)sender;
            ControlPaint.DrawBorder3D(
                e.Graphics,
                new Rectangle(0, 0, panel.Width, panel.Height),
                Border3DStyle.Etched,
                Border3DSide.Top);
        }

        public void ViewEnrollPerformance() {
        }

        private void lnkPupilByPromoter_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // Show opens the dialog without blocking, so each click creates another separate
            // window.
            new ElleFen.Pupils.PupilByPromotersReportDlg().Show();
        }

        protected override void Dispose(bool disposing) {
            // Owned components are released only on an explicit Dispose, not from a finalizer.
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ReportSectionControl));
            this.hdrHeader = new HeaderControl();
            this.pnlReports = new Panel();
            this.label9 = new Label();
            this.pictureBox1 = new PictureBox();
            this.lnkPupilByPromoter = new LinkLabel();
            this.lnkFrequency = new LinkLabel();
            this.pictureBox8 = new PictureBox();
            this.pnlUserArea.SuspendLayout();
            this.pnlReports.SuspendLayout();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            ((ISupportInitialize)this.pictureBox8).BeginInit();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.pnlReports);
            this.pnlUserArea.Controls.Add(this.hdrHeader);
            this.pnlUserArea.Size = new Size(490, 529);
            // 
            // hdrHeader
            // 
            this.hdrHeader.BackColor = Color.Transparent;
            this.hdrHeader.Description = "Aqui estão concentrados todos os relatórios que podem ser gerados pelo sistema.";
            this.hdrHeader.Dock = DockStyle.Top;
            this.hdrHeader.Image = (Image)resources.GetObject("hdrHeader.Image");
            this.hdrHeader.Location = new Point(0, 0);
            this.hdrHeader.Name = "hdrHeader";
            this.hdrHeader.Size = new Size(490, 73);
            this.hdrHeader.TabIndex = 2;
            this.hdrHeader.Title = "Relatórios";
            // 
            // pnlReports
            // 
            this.pnlReports.Controls.Add(this.label9);
            this.pnlReports.Controls.Add(this.pictureBox1);
            this.pnlReports.Controls.Add(this.lnkPupilByPromoter);
            this.pnlReports.Controls.Add(this.lnkFrequency);
            this.pnlReports.Controls.Add(this.pictureBox8);
            this.pnlReports.Dock = DockStyle.Fill;
            this.pnlReports.Location = new Point(0, 73);
            this.pnlReports.Name = "pnlReports";
            this.pnlReports.Size = new Size(490, 456);
            this.pnlReports.TabIndex = 3;
            this.pnlReports.Paint += new PaintEventHandler(this.PnlReportsPaint);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(63, 45);
            this.label9.Name = "label9";
            this.label9.Size = new Size(213, 13);
            this.label9.TabIndex = 227;
            this.label9.Text = "Relação de alunos distribuidos por promotor";
            // 
            // pictureBox1
            // 
            this.pictureBox1.ErrorImage = null;
            this.pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
            this.pictureBox1.InitialImage = (Image)resources.GetObject("pictureBox1.InitialImage");
            this.pictureBox1.Location = new Point(23, 26);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(32, 32);
            this.pictureBox1.TabIndex = 18;
            this.pictureBox1.TabStop = false;
            // 
            // lnkPupilByPromoter
            // 
            this.lnkPupilByPromoter.AutoSize = true;
            this.lnkPupilByPromoter.Location = new Point(61, 26);
            this.lnkPupilByPromoter.Name = "lnkPupilByPromoter";
            this.lnkPupilByPromoter.Size = new Size(102, 13);
            this.lnkPupilByPromoter.TabIndex = 19;
            this.lnkPupilByPromoter.TabStop = true;
            this.lnkPupilByPromoter.Text = "Alunos por Promotor";
            this.lnkPupilByPromoter.LinkClicked += new  LinkLabelLinkClickedEventHandler(this.lnkPupilByPromoter_LinkClicked);
            // 
            // lnkFrequency
            // 
            this.lnkFrequency.AutoSize = true;
            this.lnkFrequency.Location = new Point(61, 26);
            this.lnkFrequency.Name = "lnkFrequency";
            this.lnkFrequency.Size = new Size(60, 13);
            this.lnkFrequency.TabIndex = 19;
            this.lnkFrequency.TabStop = true;
            this.lnkFrequency.Text = "Frequência";
            // 
            // pictureBox8
            // 
            this.pictureBox8.ErrorImage = null;
            this.pictureBox8.Location = new Point(23, 26);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new Size(32, 32);
            this.pictureBox8.TabIndex = 18;
            this.pictureBox8.TabStop = false;
            // 
            // ReportSectionControl
            // 
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.Image = (Image)resources.GetObject("$this.Image");
            this.Name = "ReportSectionControl";
            this.Size = new Size(490, 529);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlReports.ResumeLayout(false);
            this.pnlReports.PerformLayout();
            ((ISupportInitialize)this.pictureBox1).EndInit();
            ((ISupportInitialize)this.pictureBox8).EndInit();
            this.ResumeLayout(false);
        }
    }
}
