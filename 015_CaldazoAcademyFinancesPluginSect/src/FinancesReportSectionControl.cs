/*
 * Report section that shows a FinancesReportUserControl below a titled header; it holds no table
 * logic, only layout and an etched line painted under the header.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.FinancesPlugin.Sections.Reports;

namespace Caldazo.Academy.FinancesPlugin.Sections
{
    [PermissionRequired((@"Secretaria\Relatórios\Visualizar Seção"))]
    public class FinancesReportSectionControl : SectionControl
    {
        #region Fields

        private IContainer components;
        private HeaderControl hdrHeader;
        private FinancesReportUserControl financesReportUserControl;

        #endregion Fields

        #region Constructor

        public FinancesReportSectionControl()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region EventHandlers
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            FillSectionPages();
        }       

        private void FillSectionPages()
        {
        }

        private void HdrHeaderPaint(object sender, PaintEventArgs e)
        {
            // Repainted on every header paint, the etched line along the bottom edge separates the
            // header from the report area.
            ControlPaint.DrawBorder3D(e.Graphics, hdrHeader.ClientRectangle, Border3DStyle.Etched, Border3DSide.Bottom);
        }

        #endregion EventHandlers

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The header docks to the top at 73 pixels high, and the report control docks left
        /// starting at y=73, taking the 717 pixels below it in the 647x790 area.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(FinancesReportSectionControl));
            hdrHeader = new HeaderControl();
            financesReportUserControl = new FinancesReportUserControl();
            pnlUserArea.SuspendLayout();
            SuspendLayout();
            // 
            // pnlUserArea
            // 
            pnlUserArea.Controls.Add(financesReportUserControl);
            pnlUserArea.Controls.Add(hdrHeader);
            pnlUserArea.Size = new Size(647, 790);
            // 
            // hdrHeader
            // 
            hdrHeader.BackColor = Color.Transparent;
            hdrHeader.Description = "Aqui estão concentrados todos os relatórios que podem ser gerados pelo sistema.";
            hdrHeader.Dock = DockStyle.Top;
            hdrHeader.Image = (Image)resources.GetObject("hdrHeader.Image");
            hdrHeader.Location = new Point(0, 0);
            hdrHeader.Name = "hdrHeader";
            hdrHeader.Size = new Size(647, 73);
            hdrHeader.TabIndex = 2;
            hdrHeader.Title = "Relatórios";
            hdrHeader.Paint += HdrHeaderPaint;
            // 
            // financesReportUserControl
            // 
            financesReportUserControl.Dock = DockStyle.Left;
            financesReportUserControl.Location = new Point(0, 73);
            financesReportUserControl.Name = "financesReportUserControl";
            financesReportUserControl.Size = new Size(647, 717);
            financesReportUserControl.TabIndex = 3;
            // 
            // FinancesReportSectionControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            Image = Properties.Resources.report_321;
            Name = "FinancesReportSectionControl";
            Size = new Size(647, 790);
            pnlUserArea.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
