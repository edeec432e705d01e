/*
 * Report dialog for the count of pupils per district, built on DlgReportRazorBase. It overrides
 * three hooks: GetFilter packs five id fields into a GenericFilter, GetTemplate supplies the Razor
 * template from RazorReports, and OnBeforeGenerateReport runs before generation. The designer
 * section only sets the title, description, icon and sizes, and the filter panel is 1 pixel high
 * because it holds no controls.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Caldazo.Academy.FinancesPlugin.Sections.Reports.Razor;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Reports;
using Caldazo.Academy.Lib.Util;
using TalnoZa.ComboBox;
using TalnoZa.KurupiText;
using WebChartsLib.Html;

namespace Caldazo.Academy.FinancesPlugin.Sections.Reports.PupilReports
{
    public class DlgDistrictReport : DlgReportRazorBase
    {
        private DateTime _dateTime;
        private long _activityId;
        private long _teacherId;
        private long _roomId;
        private long _levelId;
        private long _pupilClassId;


        private System.ComponentModel.IContainer components;
        
        public DlgDistrictReport()
        {
            // Designer setup runs first so inherited controls such as lblTitle and pnlFilter are
            // configured before any filter loading.
            InitializeComponent();
            LoadFilters();
        }

        private void LoadFilters()
        {
        }


        /// <summary>
        /// Each id field is boxed into the Hashtable under its name when this method is called, so
        /// the filter reflects the field values at that moment and not later changes.
        /// </summary>
        protected override object GetFilter()
        {
            return new GenericFilter
            {
                Values = new Hashtable
                             {
                                {"ActivityId",_activityId},
                                {"LevelId",_levelId},
                                {"RoomId",_roomId},
                                {"TeacherId",_teacherId},
                                {"PupilClassId",_pupilClassId}

                             }
            };
        }



        protected override void OnBeforeGenerateReport()
        {
            new BarChart();
        }

        #region Abstract Functions
        /// <summary>
        /// Returns the template text for this report; the base class renders it with the filter
        /// from GetFilter.
        /// </summary>
        protected override string GetTemplate()
        {
            return RazorReports.DistrictReport;
        }
        #endregion

        /// <summary>
        /// Designer-owned components are released only on an explicit Dispose (disposing true), and
        /// the base then disposes the inherited controls.
        /// </summary>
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

            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // picIcon
            // 
            this.picIcon.Image = global::Caldazo.Academy.FinancesPlugin.Properties.Resources.report_321;
            // 
            // lblDescription
            // 
            this.lblDescription.Size = new System.Drawing.Size(271, 13);
            this.lblDescription.Text = "Relação completa da quantidade de alunos por bairros.";
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(182, 13);
            this.lblTitle.Text = "Relatório de Alunos por Bairros";
            // 
            // pnlFilter
            // 
            this.pnlFilter.Size = new System.Drawing.Size(1146, 1);
            // 
            // DlgDistrictReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1146, 413);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "DlgDistrictReport";
            this.Text = "Relatório de Alunos por Bairros";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
