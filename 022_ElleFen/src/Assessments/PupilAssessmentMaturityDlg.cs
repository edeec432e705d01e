/*
 * Windows Forms dialog that collects filters for a Razor report on pupil physical assessments and
 * hands them to DlgReportRazorBase. The constructor builds the controls, then gives each lookup
 * box an "all" entry valued -1 and selects it. GetFilter reads the date range, the lookup
 * selections, the contact checkbox and the specification choice into a GenericFilter hashtable,
 * converting each selection to Int64 with 0 as the fallback, while GetTemplate supplies the report
 * template from ReportsContainer.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ControlsLib.Date;
using TalnoZa.KurupiText;
using TalnoZa.KurupiText.Data.TextBox;
using Bridevan.Biblioteca.DatabaseLib.Util;
using WebChartsLib.Html;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Reports;

namespace ElleFen.Assessments
{
    public class PupilAssessmentMaturityDlg : DlgReportRazorBase
    {
        #region Controles

        private System.ComponentModel.IContainer components;
        private DateRangeSelector dateRangeSelector1;
        private Label label3;
        private CheckBox chkContactDetails;
        private Label label2;
        private DataKurupiTextBox ktbLevel;
        private Label lbLevel;
        private QueryKurupiTextBox ktbEmployee;
        private DataKurupiTextBox ktbRoom;
        private Label label5;
        private DataKurupiTextBox ktbActivity;
        private Label label1;
        private Label label4;
        /// <summary>
        /// Holds a fixed three-way choice instead of database rows: -1 for all, 0 for only those
        /// who already did an assessment, 1 for only those who never did.
        /// </summary>
        private KurupiTextBox ktbSpecification;

        #endregion

        public PupilAssessmentMaturityDlg()
        {
            // The controls must exist before LoadFilters can add items to them.
            InitializeComponent();
            LoadFilters();
        }

        #region Métodos privados

        private void LoadFilters()
        {
            // -1 marks the "all" option in every box, so it is the value GetFilter forwards when
            // no narrower choice is made.
            ktbEmployee.Items.Add(new KurupiTextItem("Todos", -1));
            ktbEmployee.SelectItemByText("Todos");

            ktbActivity.Items.Add(new KurupiTextItem("Todas", -1));
            ktbActivity.SelectItemByText("Todas");

            ktbLevel.Items.Add(new KurupiTextItem("Todos", -1));
            ktbLevel.SelectItemByText("Todos");

            ktbRoom.Items.Add(new KurupiTextItem("Todos", -1));
            ktbRoom.SelectItemByText("Todos");

            ktbSpecification.Items.Add(new KurupiTextItem("Todos", -1));
            ktbSpecification.Items.Add(new KurupiTextItem("Somente os que já fizeram", 0));
            ktbSpecification.Items.Add(new KurupiTextItem("Somente os que nunca fizeram", 1));
            ktbSpecification.SelectItemByText("Todos");

        }

        /// <summary>
        /// Returns today's date with the time part cut to midnight.
        /// </summary>
        private DateTime GetDealDate()
        {
            var actual = DateTime.Now;
            var result = new DateTime(actual.Year, actual.Month, actual.Day);

            return result;
        }
        #endregion

        #region Métodos protegidos

        protected override object GetFilter()
        {
            // Each lookup value is converted with 0 as the fallback, so the hashtable always holds
            // Int64 ids even when a box has no valid selection.
            var result = new GenericFilter
            {
                Values = new Hashtable
                    {
                        {"StartDate", this.dateRangeSelector1.StartDate},
                        {"EndDate", this.dateRangeSelector1.EndDate},
                        {"ActivityId" , DataConvert.ToInt64(this.ktbActivity.SelectedValue, 0)},
                        {"LevelId" , DataConvert.ToInt64(this.ktbLevel.SelectedValue, 0)},
                        {"RoomId" , DataConvert.ToInt64(this.ktbRoom.SelectedValue, 0)},
                        {"TeacherId" , DataConvert.ToInt64(this.ktbEmployee.SelectedValue, 0)},
                        {"ContactDetails" , this.chkContactDetails.Checked},
                        {"Specification" , DataConvert.ToInt64(this.ktbSpecification.SelectedValue, 0)}
                    }
            };

            return result;
        }

        protected override void OnBeforeGenerateReport()
        {
            var barChart = new BarChart();
        }

        protected override string GetTemplate()
        {
            return ReportsContainer.PupilAssessmentMaturity;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so the null check keeps Dispose
            // from failing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PupilAssessmentMaturityDlg));
            this.dateRangeSelector1 = new ControlsLib.Date.DateRangeSelector();
            this.label3 = new System.Windows.Forms.Label();
            this.chkContactDetails = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ktbActivity = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.ktbRoom = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
            this.ktbEmployee = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.lbLevel = new System.Windows.Forms.Label();
            this.ktbLevel = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.ktbSpecification = new TalnoZa.KurupiText.KurupiTextBox();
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
            this.lblDescription.Size = new System.Drawing.Size(258, 13);
            this.lblDescription.Text = "Relação com dos alunos com avaliação física vencida";
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(273, 13);
            this.lblTitle.Text = "Relatório de Vencimentos de Avaliações Físicas";
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.ktbSpecification);
            this.pnlFilter.Controls.Add(this.label4);
            this.pnlFilter.Controls.Add(this.ktbLevel);
            this.pnlFilter.Controls.Add(this.lbLevel);
            this.pnlFilter.Controls.Add(this.ktbEmployee);
            this.pnlFilter.Controls.Add(this.label2);
            this.pnlFilter.Controls.Add(this.ktbRoom);
            this.pnlFilter.Controls.Add(this.label5);
            this.pnlFilter.Controls.Add(this.ktbActivity);
            this.pnlFilter.Controls.Add(this.label1);
            this.pnlFilter.Controls.Add(this.chkContactDetails);
            this.pnlFilter.Controls.Add(this.dateRangeSelector1);
            this.pnlFilter.Controls.Add(this.label3);
            this.pnlFilter.Size = new System.Drawing.Size(1200, 59);
            // 
            // dateRangeSelector1
            // 
            this.dateRangeSelector1.Location = new System.Drawing.Point(15, 26);
            this.dateRangeSelector1.Name = "dateRangeSelector1";
            this.dateRangeSelector1.Size = new System.Drawing.Size(250, 21);
            this.dateRangeSelector1.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 13);
            this.label3.TabIndex = 95;
            this.label3.Text = "Período:";
            // 
            // chkContactDetails
            // 
            this.chkContactDetails.AutoSize = true;
            this.chkContactDetails.Checked = true;
            this.chkContactDetails.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkContactDetails.Location = new System.Drawing.Point(1041, 26);
            this.chkContactDetails.Name = "chkContactDetails";
            this.chkContactDetails.Size = new System.Drawing.Size(133, 17);
            this.chkContactDetails.TabIndex = 5;
            this.chkContactDetails.Text = "Detalhes para contato";
            this.chkContactDetails.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(268, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 13);
            this.label2.TabIndex = 108;
            this.label2.Text = "Professor:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(454, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 104;
            this.label1.Text = "Atividade:";
            // 
            // ktbActivity
            // 
            this.ktbActivity.Blocked = true;
            this.ktbActivity.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbActivity.DataFieldText = "name";
            this.ktbActivity.DataFieldValue = "ID";
            this.ktbActivity.DataTable = "activity";
            this.ktbActivity.DontProcessValidating = false;
            this.ktbActivity.DontValidate = false;
            this.ktbActivity.EnableAsyncSearch = false;
            this.ktbActivity.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbActivity.IsDigits = false;
            this.ktbActivity.IsDropDown = false;
            this.ktbActivity.IsFloat = false;
            this.ktbActivity.Limit = 10;
            this.ktbActivity.Location = new System.Drawing.Point(457, 24);
            this.ktbActivity.MaxTextLength = 2147483647;
            this.ktbActivity.Name = "ktbActivity";
            this.ktbActivity.PopupTimeout = 1000;
            this.ktbActivity.SelectedItem = null;
            this.ktbActivity.ShowPopDown = true;
            this.ktbActivity.ShowPopupOnEnter = false;
            this.ktbActivity.Size = new System.Drawing.Size(150, 21);
            this.ktbActivity.TabIndex = 2;
            this.ktbActivity.UseItemsAsHeader = true;

            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(751, 10);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(35, 13);
            this.label5.TabIndex = 106;
            this.label5.Text = "Local:";
            // 
            // ktbRoom
            // 
            this.ktbRoom.Blocked = true;
            this.ktbRoom.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbRoom.DataFieldText = "description";
            this.ktbRoom.DataFieldValue = "ID";
            this.ktbRoom.DataTable = "room";
            this.ktbRoom.DontProcessValidating = false;
            this.ktbRoom.DontValidate = false;
            this.ktbRoom.EnableAsyncSearch = false;
            this.ktbRoom.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbRoom.IsDigits = false;
            this.ktbRoom.IsDropDown = false;
            this.ktbRoom.IsFloat = false;
            this.ktbRoom.Limit = 10;
            this.ktbRoom.Location = new System.Drawing.Point(749, 24);
            this.ktbRoom.MaxTextLength = 2147483647;
            this.ktbRoom.Name = "ktbRoom";
            this.ktbRoom.PopupTimeout = 1000;
            this.ktbRoom.SelectedItem = null;
            this.ktbRoom.ShowPopDown = true;
            this.ktbRoom.ShowPopupOnEnter = false;
            this.ktbRoom.Size = new System.Drawing.Size(130, 21);
            this.ktbRoom.TabIndex = 4;
            this.ktbRoom.UseItemsAsHeader = true;
            // 
            // ktbEmployee
            // 
            this.ktbEmployee.Blocked = false;
            this.ktbEmployee.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbEmployee.DataFieldOrderBy = "P.NAME";
            this.ktbEmployee.DataFieldText = "P.NAME";
            this.ktbEmployee.DataFieldValue = "e.ID";
            this.ktbEmployee.DontProcessValidating = false;
            this.ktbEmployee.DontValidate = false;
            this.ktbEmployee.EnableAsyncSearch = false;
            this.ktbEmployee.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbEmployee.IsDigits = false;
            this.ktbEmployee.IsDropDown = false;
            this.ktbEmployee.IsFloat = false;
            this.ktbEmployee.Limit = 10;
            this.ktbEmployee.Location = new System.Drawing.Point(271, 24);
            this.ktbEmployee.MaxTextLength = 2147483647;
            this.ktbEmployee.Name = "ktbEmployee";
            this.ktbEmployee.PopupTimeout = 1000;
            this.ktbEmployee.QuerySQL = "SELECT P.NAME, e.ID FROM PERSON P INNER JOIN employee e ON (e.PERSON_ID = P.ID) an" +
    "d e.office_id=1 and e.status > 0";
            this.ktbEmployee.SelectedItem = null;
            this.ktbEmployee.ShowPopDown = true;
            this.ktbEmployee.ShowPopupOnEnter = false;
            this.ktbEmployee.Size = new System.Drawing.Size(180, 21);
            this.ktbEmployee.TabIndex = 1;
            this.ktbEmployee.UseItemsAsHeader = true;
            // 
            // lbLevel
            // 
            this.lbLevel.AutoSize = true;
            this.lbLevel.Location = new System.Drawing.Point(610, 8);
            this.lbLevel.Name = "lbLevel";
            this.lbLevel.Size = new System.Drawing.Size(34, 13);
            this.lbLevel.TabIndex = 110;
            this.lbLevel.Text = "Nível:";
            // 
            // ktbLevel
            // 
            this.ktbLevel.Blocked = true;
            this.ktbLevel.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbLevel.DataFieldText = "description";
            this.ktbLevel.DataFieldValue = "ID";
            this.ktbLevel.DataTable = "class_level";
            this.ktbLevel.DontProcessValidating = false;
            this.ktbLevel.DontValidate = false;
            this.ktbLevel.EnableAsyncSearch = false;
            this.ktbLevel.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbLevel.IsDigits = false;
            this.ktbLevel.IsDropDown = false;
            this.ktbLevel.IsFloat = false;
            this.ktbLevel.Limit = 10;
            this.ktbLevel.Location = new System.Drawing.Point(613, 24);
            this.ktbLevel.MaxTextLength = 2147483647;
            this.ktbLevel.Name = "ktbLevel";
            this.ktbLevel.PopupTimeout = 1000;
            this.ktbLevel.SelectedItem = null;
            this.ktbLevel.ShowPopDown = true;
            this.ktbLevel.ShowPopupOnEnter = false;
            this.ktbLevel.Size = new System.Drawing.Size(130, 21);
            this.ktbLevel.TabIndex = 3;
            this.ktbLevel.UseItemsAsHeader = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(882, 10);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(75, 13);
            this.label4.TabIndex = 112;
            this.label4.Text = "Especificação:";
            // 
            // ktbSpecification
            // 
            this.ktbSpecification.Blocked = false;
            this.ktbSpecification.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbSpecification.DontProcessValidating = false;
            this.ktbSpecification.DontValidate = false;
            this.ktbSpecification.EnableAsyncSearch = false;
            this.ktbSpecification.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbSpecification.IsDigits = false;
            this.ktbSpecification.IsDropDown = false;
            this.ktbSpecification.IsFloat = false;
            this.ktbSpecification.Location = new System.Drawing.Point(885, 24);
            this.ktbSpecification.MaxTextLength = 2147483647;
            this.ktbSpecification.Name = "ktbSpecification";
            this.ktbSpecification.PopupTimeout = 1000;
            this.ktbSpecification.SelectedItem = null;
            this.ktbSpecification.ShowPopDown = true;
            this.ktbSpecification.ShowPopupOnEnter = true;
            this.ktbSpecification.Size = new System.Drawing.Size(150, 21);
            this.ktbSpecification.TabIndex = 113;
            this.ktbSpecification.UseItemsAsHeader = false;

            // 
            // PupilAssessmentMaturity
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1200, 413);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "PupilAssessmentMaturityDlg";
            this.Text = "Relatório de Alunos em Atraso";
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
