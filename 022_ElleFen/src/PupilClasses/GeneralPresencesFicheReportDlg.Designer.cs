using Bridevan.Biblioteca.DatabaseLib.Util;
using TalnoZa;
using TalnoZa.KurupiText;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Controls;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Reports;
using static Caldazo.Academy.Lib.Util.Constants;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TalnoZa.KurupiText.Data.TextBox;
using WebChartsLib.Html;

namespace ElleFen.PupilClasses
{
    partial class GeneralPresencesFicheReportDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralPresencesFicheReportDlg));
            this.label2 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.ktbTeacher = new TalnoZa.KurupiText.KurupiTextBox();
            this.ktbActivity = new TalnoZa.KurupiText.KurupiTextBox();
            this.dtpInitialDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.ktbFrequencyMode = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.chkHidePupilsWithNoScheme = new System.Windows.Forms.CheckBox();
            this.chkShowHoursOnMark = new System.Windows.Forms.CheckBox();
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
            this.lblDescription.Size = new System.Drawing.Size(295, 13);
            this.lblDescription.Text = "Relação completa da chamada geral.";
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(212, 13);
            this.lblTitle.Text = "Chamada Geral.";
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.chkShowHoursOnMark);
            this.pnlFilter.Controls.Add(this.chkHidePupilsWithNoScheme);
            this.pnlFilter.Controls.Add(this.ktbFrequencyMode);
            this.pnlFilter.Controls.Add(this.label7);
            this.pnlFilter.Controls.Add(this.dtpInitialDate);
            this.pnlFilter.Controls.Add(this.label1);
            this.pnlFilter.Controls.Add(this.ktbActivity);
            this.pnlFilter.Controls.Add(this.ktbTeacher);
            this.pnlFilter.Controls.Add(this.label2);
            this.pnlFilter.Controls.Add(this.label9);
            this.pnlFilter.Size = new System.Drawing.Size(1063, 59);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(119, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 13);
            this.label2.TabIndex = 87;
            this.label2.Text = "Atividade :";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(293, 10);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(57, 13);
            this.label9.TabIndex = 86;
            this.label9.Text = "Professor:";
            // 
            // ktbTeacher
            // 
            this.ktbTeacher.Blocked = false;
            this.ktbTeacher.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbTeacher.DontProcessValidating = false;
            this.ktbTeacher.DontValidate = false;
            this.ktbTeacher.EnableAsyncSearch = false;
            this.ktbTeacher.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbTeacher.IsDigits = false;
            this.ktbTeacher.IsDropDown = true;
            this.ktbTeacher.IsFloat = false;
            this.ktbTeacher.Location = new System.Drawing.Point(296, 26);
            this.ktbTeacher.MaxTextLength = int.MaxValue;
            this.ktbTeacher.Name = "ktbTeacher";
            this.ktbTeacher.PopupTimeout = 1000;
            this.ktbTeacher.SelectedItem = null;
            this.ktbTeacher.ShowPopDown = true;
            this.ktbTeacher.ShowPopupOnEnter = false;
            this.ktbTeacher.Size = new System.Drawing.Size(250, 21);
            this.ktbTeacher.TabIndex = 90;
            this.ktbTeacher.UseItemsAsHeader = false;
            this.ktbTeacher.SelectionChanged += new System.EventHandler(this.ktbTeacher_SelectionChanged);
            // 
            // ktbActivity
            // 
            this.ktbActivity.Blocked = false;
            this.ktbActivity.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbActivity.DontProcessValidating = false;
            this.ktbActivity.DontValidate = false;
            this.ktbActivity.EnableAsyncSearch = false;
            this.ktbActivity.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbActivity.IsDigits = false;
            this.ktbActivity.IsDropDown = true;
            this.ktbActivity.IsFloat = false;
            this.ktbActivity.Location = new System.Drawing.Point(122, 26);
            this.ktbActivity.MaxTextLength = int.MaxValue;
            this.ktbActivity.Name = "ktbActivity";
            this.ktbActivity.PopupTimeout = 1000;
            this.ktbActivity.SelectedItem = null;
            this.ktbActivity.ShowPopDown = true;
            this.ktbActivity.ShowPopupOnEnter = false;
            this.ktbActivity.Size = new System.Drawing.Size(165, 21);
            this.ktbActivity.TabIndex = 91;
            this.ktbActivity.UseItemsAsHeader = false;
            this.ktbActivity.SelectionChanged += new System.EventHandler(this.ktbActivity_SelectionChanged);
            // 
            // dtpInitialDate
            // 
            this.dtpInitialDate.CustomFormat = "MMM/yyyy";
            this.dtpInitialDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpInitialDate.Location = new System.Drawing.Point(20, 26);
            this.dtpInitialDate.Name = "dtpInitialDate";
            this.dtpInitialDate.Size = new System.Drawing.Size(96, 21);
            this.dtpInitialDate.TabIndex = 93;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 13);
            this.label1.TabIndex = 92;
            this.label1.Text = "Período";
            // 
            // ktbFrequencyMode
            // 
            this.ktbFrequencyMode.Blocked = false;
            this.ktbFrequencyMode.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbFrequencyMode.DataFieldOrderBy = "Provider_Name";
            this.ktbFrequencyMode.DataFieldText = "Provider_Name";
            this.ktbFrequencyMode.DataFieldValue = "ID";
            this.ktbFrequencyMode.DontProcessValidating = false;
            this.ktbFrequencyMode.DontValidate = false;
            this.ktbFrequencyMode.EnableAsyncSearch = false;
            this.ktbFrequencyMode.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbFrequencyMode.IsDigits = false;
            this.ktbFrequencyMode.IsDropDown = false;
            this.ktbFrequencyMode.IsFloat = false;
            this.ktbFrequencyMode.Limit = 10;
            this.ktbFrequencyMode.Location = new System.Drawing.Point(561, 27);
            this.ktbFrequencyMode.MaxTextLength = int.MaxValue;
            this.ktbFrequencyMode.Name = "ktbFrequencyMode";
            this.ktbFrequencyMode.PopupTimeout = 1000;
            this.ktbFrequencyMode.QuerySQL = "SELECT Provider_Name, ID from TURNSTILE";
            this.ktbFrequencyMode.SelectedItem = null;
            this.ktbFrequencyMode.ShowPopDown = true;
            this.ktbFrequencyMode.ShowPopupOnEnter = false;
            this.ktbFrequencyMode.Size = new System.Drawing.Size(180, 21);
            this.ktbFrequencyMode.TabIndex = 95;
            this.ktbFrequencyMode.UseItemsAsHeader = true;
            this.ktbFrequencyMode.SelectionChanged += new System.EventHandler(this.ktbFrequencyMode_SelectionChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(558, 11);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(63, 13);
            this.label7.TabIndex = 94;
            this.label7.Text = "Considerar:";
            // 
            // chkHidePupilsWithNoScheme
            // 
            this.chkHidePupilsWithNoScheme.AutoSize = true;
            this.chkHidePupilsWithNoScheme.Location = new System.Drawing.Point(747, 31);
            this.chkHidePupilsWithNoScheme.Name = "chkHidePupilsWithNoScheme";
            this.chkHidePupilsWithNoScheme.Size = new System.Drawing.Size(266, 17);
            this.chkHidePupilsWithNoScheme.TabIndex = 96;
            this.chkHidePupilsWithNoScheme.Text = "Não mostrar alunos sem plano no periodo indicado";
            this.chkHidePupilsWithNoScheme.UseVisualStyleBackColor = true;
            // 
            // chkShowHoursOnMark
            // 
            this.chkShowHoursOnMark.AutoSize = true;
            this.chkShowHoursOnMark.Location = new System.Drawing.Point(747, 11);
            this.chkShowHoursOnMark.Name = "chkShowHoursOnMark";
            this.chkShowHoursOnMark.Size = new System.Drawing.Size(249, 17);
            this.chkShowHoursOnMark.TabIndex = 97;
            this.chkShowHoursOnMark.Text = "Mostrar hora da primeira entrada na marcação";
            this.chkShowHoursOnMark.UseVisualStyleBackColor = true;
            // 
            // GeneralPresencesFicheReportDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1063, 413);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "GeneralPresencesFicheReportDlg";
            this.Text = "Relatório de Chamada Geral";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label9;
        private KurupiTextBox ktbTeacher;
        private KurupiTextBox ktbActivity;
        private System.Windows.Forms.DateTimePicker dtpInitialDate;
        private System.Windows.Forms.Label label1;
        private QueryKurupiTextBox ktbFrequencyMode;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox chkHidePupilsWithNoScheme;
        private CheckBox chkShowHoursOnMark;

    }
}
