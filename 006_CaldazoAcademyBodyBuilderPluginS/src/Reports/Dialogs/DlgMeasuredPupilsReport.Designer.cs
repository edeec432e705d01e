using System.ComponentModel;
using System.Windows.Forms;
using ControlsLib.Date;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Reports.Dialogs
{
    /// <summary>
    /// Dialogo de relatório com os alunos que possuem ao menos uma turma aferida
    /// ou seja, ao menos uma aferição na avaliação (MeasurementTypeGroup) 
    /// </summary>
    partial class DlgMeasuredPupilsReport
    {
        private IContainer components = null;
        private Controls.MeasurementFilter filterControl;
        private Label label1;
        private TalnoZa.KurupiText.KurupiTextBox htbFilter;
        private DateRangeSelector rngDateFilter;
        private Label lblDateFilter;
        private CheckBox chkReportByExercises;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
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
            label1 = new System.Windows.Forms.Label();
            htbFilter = new TalnoZa.KurupiText.KurupiTextBox();
            rngDateFilter = new ControlsLib.Date.DateRangeSelector();
            lblDateFilter = new System.Windows.Forms.Label();
            chkReportByExercises = new System.Windows.Forms.CheckBox();
            filterControl = new Caldazo.Academy.BodyBuilderPlugin.Sections.Reports.Controls.MeasurementFilter();
            ((System.ComponentModel.ISupportInitialize)picIcon).BeginInit();
            pnlFilter.SuspendLayout();
            SuspendLayout();
            // 
            // picIcon
            // 
            picIcon.Image = Properties.Resources.report_32;
            // 
            // lblDescription
            // 
            lblDescription.Size = new System.Drawing.Size(354, 13);
            lblDescription.Text = "Relação de alunos aferidos, a data de aferição e professor responsável.";
            // 
            // lblTitle
            // 
            lblTitle.Size = new System.Drawing.Size(95, 13);
            lblTitle.Text = "Alunos Aferidos";
            // 
            // pnlFilter
            // 
            pnlFilter.Controls.Add(chkReportByExercises);
            pnlFilter.Controls.Add(rngDateFilter);
            pnlFilter.Controls.Add(lblDateFilter);
            pnlFilter.Controls.Add(label1);
            pnlFilter.Controls.Add(htbFilter);
            pnlFilter.Controls.Add(filterControl);
            pnlFilter.Size = new System.Drawing.Size(1090, 95);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(449, 27);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(58, 13);
            label1.TabIndex = 4;
            label1.Text = "Filtrar por:";
            // 
            // htbFilter
            // 
            htbFilter.Blocked = true;
            htbFilter.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            htbFilter.DontProcessValidating = false;
            htbFilter.DontValidate = false;
            htbFilter.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            htbFilter.IsDigits = false;
            htbFilter.IsDropDown = true;
            htbFilter.IsFloat = false;
            htbFilter.Location = new System.Drawing.Point(450, 43);
            htbFilter.MaxTextLength = 2147483647;
            htbFilter.Name = "htbFilter";
            htbFilter.PopupTimeout = 1000;
            htbFilter.SelectedItem = null;
            htbFilter.ShowPopDown = true;
            htbFilter.ShowPopupOnEnter = true;
            htbFilter.Size = new System.Drawing.Size(170, 21);
            htbFilter.TabIndex = 3;
            htbFilter.UseItemsAsHeader = false;
            // 
            // rngDateFilter
            // 
            rngDateFilter.Location = new System.Drawing.Point(633, 43);
            rngDateFilter.Name = "rngDateFilter";
            rngDateFilter.Size = new System.Drawing.Size(250, 21);
            rngDateFilter.TabIndex = 6;
            // 
            // lblDateFilter
            // 
            lblDateFilter.AutoSize = true;
            lblDateFilter.Location = new System.Drawing.Point(633, 27);
            lblDateFilter.Name = "lblDateFilter";
            lblDateFilter.Size = new System.Drawing.Size(74, 13);
            lblDateFilter.TabIndex = 5;
            lblDateFilter.Text = "Nas datas de:";
            // 
            // chkReportByExercises
            // 
            chkReportByExercises.AutoSize = true;
            chkReportByExercises.Location = new System.Drawing.Point(450, 70);
            chkReportByExercises.Name = "chkReportByExercises";
            chkReportByExercises.Size = new System.Drawing.Size(173, 17);
            chkReportByExercises.TabIndex = 7;
            chkReportByExercises.Text = "Visualizar Exercicios/Aferições.";
            chkReportByExercises.UseVisualStyleBackColor = true;
            // 
            // filterControl
            // 
            filterControl.Location = new System.Drawing.Point(7, 4);
            filterControl.Name = "filterControl";
            filterControl.Size = new System.Drawing.Size(435, 60);
            filterControl.TabIndex = 0;
            // 
            // DlgMeasuredPupilsReport
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            ClientSize = new System.Drawing.Size(1090, 528);
            Location = new System.Drawing.Point(0, 0);
            Name = "DlgMeasuredPupilsReport";
            Text = "Alunos Aferidos";
            ((System.ComponentModel.ISupportInitialize)picIcon).EndInit();
            pnlFilter.ResumeLayout(false);
            pnlFilter.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion
    }
}
