/*
 * Report dialog that asks only for a date range and passes it to the shared report base as a
 * filter. It overrides the base's GetFilter and GetTemplate hooks: GetFilter wraps the selector's
 * current StartDate and EndDate in a GenericFilter's Values hashtable, and GetTemplate names the
 * PupilClassesNoEnrollmentReport template from ReportsContainer.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Reports;
using ControlsLib.Date;
using WebChartsLib.Html;

namespace ElleFen.PupilClasses
{
    public class PupilClassesNoEnrollmentReportDlg : DlgReportRazorBase
    {

        #region Objects

        private IContainer components = null;
        private long _selectedTeacherId;
        private Hashtable _scheduleRules = new Hashtable();
        private long _selectedActivityId;
        private long _selectedLevelId;
        private long _selectedRoomId;
        private System.Windows.Forms.Label lblSchemeItem;
        private long _selectedCategoryId;
        private int _selectedViewModeId;
        private DateTime _selectedFirstDayOfTheWeek;
        private DateRangeSelector dateRangeSelector1;
        #endregion

        #region Constructors
        public PupilClassesNoEnrollmentReportDlg()
        {
            // InitializeComponent creates dateRangeSelector1 and places it on pnlFilter; GetFilter
            // reads that control, so it has to run before any filter is built.
            InitializeComponent();

            LoadFilters();

        }

     
        #endregion

        #region Public methods
     
        #endregion

        private void LoadFilters()
        {
        
        }
    

       

        #region Event's handlers

        /// <summary>
        /// The selector is read each time a filter is requested, not cached. The key strings
        /// "StartDate" and "EndDate" are the only link to whatever consumes the filter, so renaming
        /// one changes what that consumer receives.
        /// </summary>
        protected override object GetFilter()
        {
            return new  GenericFilter
            {
                Values = new Hashtable
                {
                    {"StartDate", dateRangeSelector1.StartDate},
                    {"EndDate", dateRangeSelector1.EndDate }
                }
            };
        }

     

        protected override void OnBeforeGenerateReport()
        {
            var builder = new BarChart();
        }

        #endregion

        #region Overrides
        protected override string GetTemplate()
        {
            // Swapping in another template only lines up with this filter if that template uses
            // the same two keys.
            return ReportsContainer.PupilClassesNoEnrollmentReport;
        }
        #endregion

        #region Disposal stuff
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and the check skips
            // it; base.Dispose runs on both paths.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

       


        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PupilClassesNoEnrollmentReportDlg));
            this.lblSchemeItem = new System.Windows.Forms.Label();
            this.dateRangeSelector1 = new ControlsLib.Date.DateRangeSelector();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.pnlFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // picIcon
            // 
            this.picIcon.Image = ((System.Drawing.Image)(resources.GetObject("picIcon.Image")));
            // 
            // lblDescription
            // 
            this.lblDescription.Size = new System.Drawing.Size(226, 13);
            this.lblDescription.Text = "Tabela com as presenças em turmas especiais";
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(254, 13);
            this.lblTitle.Text = "Registro de Presenças em Turmas Especiais";
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.dateRangeSelector1);
            this.pnlFilter.Controls.Add(this.lblSchemeItem);
            this.pnlFilter.Size = new System.Drawing.Size(1006, 80);
            // 
            // lblSchemeItem
            // 
            this.lblSchemeItem.AutoSize = true;
            this.lblSchemeItem.Location = new System.Drawing.Point(16, 15);
            this.lblSchemeItem.Name = "lblSchemeItem";
            this.lblSchemeItem.Size = new System.Drawing.Size(50, 13);
            this.lblSchemeItem.TabIndex = 97;
            this.lblSchemeItem.Text = "Período: ";
            // 
            // dateRangeSelector1
            // 
            this.dateRangeSelector1.Location = new System.Drawing.Point(19, 31);
            this.dateRangeSelector1.Name = "dateRangeSelector1";
            this.dateRangeSelector1.Size = new System.Drawing.Size(200, 21);
            this.dateRangeSelector1.TabIndex = 102;
            // 
            // PupilClassesNoEnrollmentReportDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1006, 469);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "PupilClassesNoEnrollmentReportDlg";
            this.Text = "Registro de Presenças";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        #endregion
    }
}
