using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.BodyBuilderPlugin.Properties;
using Caldazo.Academy.BodyBuilderPlugin.Sections.Reports.Dialogs;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.Sections;
using ElleFen.BodyBuilders;
using ElleFen.Pupils;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections
{
    /// <summary>
    /// Relatórios of the Musculação module: one link per report, each opening its report dialog
    /// (not modal, so several can be open at once).
    /// </summary>
    [PermissionRequired("Musculação\\Relatórios\\Visualizar Seção")]
    public class BodyBuilderReportSectionControl : SectionControl
    {
        private IContainer components;
        private HeaderControl hdrHeader;
        private Panel pnlReports;

        public BodyBuilderReportSectionControl()
        {
            // This must run before the AddReport calls, because they add into pnlReports, which is
            // created here.
            InitializeComponent();

            // Each call's index fixes its row, so reports appear in index order. Reusing an index
            // would stack two reports on the same spot.
            AddReport(0, "Alunos Aferidos", "Alunos com cargas aferidas no período", () => new DlgMeasuredPupilsReport());
            AddReport(1, "Treinos Elaborados", "Treinos elaborados por professor", () => new TrainningByTeacherReportDlg());
            AddReport(2, "Exercícios", "Relação de exercícios cadastrados", () => new ExercicesReportDlg());
            AddReport(3, "Fichas Vencidas", "Alunos com fichas de treinamento vencidas", () => new ExpiredFicheReportDlg());
            AddReport(4, "Frequência", "Frequência dos alunos na musculação", () => new FrequencyReportDlg());
        }

        private void AddReport(int index, string title, string description, Func<Form> createDialog)
        {
            // Rows are 45 px apart, starting 27 px below the panel's top edge. For example, index
            // 2 gives 27 + 2 * 45 = 117 px, and index 4 gives 207 px.
            int top = 27 + index * 45;

            var picture = new PictureBox { Image = Resources.report_32, Location = new Point(26, top), Size = new Size(32, 32), SizeMode = PictureBoxSizeMode.Zoom };
            var link = new LinkLabel { AutoSize = true, Location = new Point(64, top), Text = title, TabStop = true };
            var label = new Label { AutoSize = true, Location = new Point(64, top + 13), Text = description };
            // A new dialog is built on every click and shown modeless, so clicking the same link
            // twice opens two separate dialogs.
            link.LinkClicked += (sender, e) => createDialog().Show();

            // The icon, link and description all share the row's top. The description is shifted
            // 13 px down so it sits under the title.
            pnlReports.Controls.Add(picture);
            pnlReports.Controls.Add(link);
            pnlReports.Controls.Add(label);
        }

        /// <summary>
        /// Draws an etched line along the top edge only, to separate the report links from the
        /// header.
        /// </summary>
        private void PnlReportsPaint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, 0, ((Panel)sender).Width, ((Panel)sender).Height), Border3DStyle.Etched,
                                      Border3DSide.Top);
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
            hdrHeader = new HeaderControl();
            pnlReports = new Panel();
            pnlUserArea.SuspendLayout();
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
            hdrHeader.Image = Resources.report_32;
            hdrHeader.Location = new Point(0, 0);
            hdrHeader.Name = "hdrHeader";
            hdrHeader.Size = new Size(490, 73);
            hdrHeader.TabIndex = 2;
            hdrHeader.Title = "Relatórios";
            // 
            // pnlReports
            // 
            pnlReports.Dock = DockStyle.Fill;
            pnlReports.Location = new Point(0, 73);
            pnlReports.Name = "pnlReports";
            pnlReports.Size = new Size(490, 456);
            pnlReports.TabIndex = 3;
            pnlReports.Paint += PnlReportsPaint;
            // 
            // BodyBuilderReportSectionControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            Image = Resources.report_32;
            Name = "BodyBuilderReportSectionControl";
            Size = new Size(490, 529);
            pnlUserArea.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
