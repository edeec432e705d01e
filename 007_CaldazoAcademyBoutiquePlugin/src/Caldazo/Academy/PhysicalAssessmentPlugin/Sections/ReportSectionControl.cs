/*
 * A report section that shows a panel of report links under a "Relatórios" header. Its one link,
 * "Estoque", opens a stock dialog, and the panel draws an etched line along its top edge.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using global::Caldazo.Academy.Lib.Sections;
using ElleFen.Assessments;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.Sections
{
	[PermissionRequired("Boutique\\Relatórios\\Visualizar Seção")]
	public class ReportSectionControl : SectionControl
	{
		private IContainer components;
		private HeaderControl hdrHeader;
		private Panel pnlReports;
		private Label label6;
		private LinkLabel lnkStock;
		private PictureBox picBMPO;

		public ReportSectionControl()
		{
			InitializeComponent();
		}

		private void PnlReportsPaint(object sender, PaintEventArgs e)
		{
			// Only the top side is drawn, so the etched line separates the report panel from the
			// header docked above it.
			ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, 0, ((Panel)sender).Width, ((Panel)sender).Height), Border3DStyle.Etched,
										  Border3DSide.Top);
		}

        private void LnkCoverLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            StockDlg dlg = new StockDlg();
            // Show rather than ShowDialog opens the dialog without blocking, so the section stays
            // usable and several stock dialogs can be open at once.
            dlg.Show();
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(ReportSectionControl));
			hdrHeader = new HeaderControl();
			pnlReports = new Panel();
			picBMPO = new PictureBox();
			lnkStock = new LinkLabel();
			label6 = new Label();
			pnlUserArea.SuspendLayout();
			pnlReports.SuspendLayout();
			((ISupportInitialize)picBMPO).BeginInit();
			SuspendLayout();
			// 
			// pnlUserArea
			// 
			pnlUserArea.Controls.Add(pnlReports);
			pnlUserArea.Controls.Add(hdrHeader);
			pnlUserArea.Size = new Size(490, 529);
			// 
			// hdrHeader
			// 
			hdrHeader.BackColor = Color.Transparent;
			hdrHeader.Description = "Aqui estão concentrados todos os relatórios que podem ser gerados pelo sistema.";
			hdrHeader.Dock = DockStyle.Top;
			hdrHeader.GifAnimated = null;
			hdrHeader.GifAnimatedX = null;
			hdrHeader.GifAnimatedY = null;
			hdrHeader.Image = (Image)resources.GetObject("hdrHeader.Image");
			hdrHeader.Location = new Point(0, 0);
			hdrHeader.Name = "hdrHeader";
			hdrHeader.Size = new Size(490, 73);
			hdrHeader.TabIndex = 2;
			hdrHeader.Title = "Relatórios";
			// 
			// pnlReports
			// 
			pnlReports.Controls.Add(picBMPO);
			pnlReports.Controls.Add(lnkStock);
			pnlReports.Controls.Add(label6);
			pnlReports.Dock = DockStyle.Fill;
			pnlReports.Location = new Point(0, 73);
			pnlReports.Name = "pnlReports";
			pnlReports.Size = new Size(490, 456);
			pnlReports.TabIndex = 3;
			pnlReports.Paint += PnlReportsPaint;
			// 
			// picBMPO
			// 
			picBMPO.ErrorImage = null;
			picBMPO.Image = (Image)resources.GetObject("picBMPO.Image");
			picBMPO.InitialImage = (Image)resources.GetObject("picBMPO.InitialImage");
			picBMPO.Location = new Point(26, 27);
			picBMPO.Name = "picBMPO";
			picBMPO.Size = new Size(32, 32);
			picBMPO.TabIndex = 6;
			picBMPO.TabStop = false;
			// 
			// lnkStock
			// 
			lnkStock.AutoSize = true;
			lnkStock.Location = new Point(64, 27);
			lnkStock.Name = "lnkStock";
			lnkStock.Size = new Size(46, 13);
			lnkStock.TabIndex = 16;
			lnkStock.TabStop = true;
			lnkStock.Text = "Estoque";
			lnkStock.LinkClicked += LnkCoverLinkClicked;
			// 
			// label6
			// 
			label6.AutoSize = true;
			label6.Location = new Point(64, 40);
			label6.Name = "label6";
			label6.Size = new Size(164, 13);
			label6.TabIndex = 17;
			label6.Text = "Relação de Produtos no Estoque";
			// 
			// ReportSectionControl
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			Image = (Image)resources.GetObject("$this.Image");
			Name = "ReportSectionControl";
			Size = new Size(490, 529);
			pnlUserArea.ResumeLayout(false);
			pnlReports.ResumeLayout(false);
			pnlReports.PerformLayout();
			((ISupportInitialize)picBMPO).EndInit();
			ResumeLayout(false);
		}
	}
}
