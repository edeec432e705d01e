using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using TalnoZa.ListView;

namespace Caldazo.Academy.FinancesPlugin.Sections.Dialogs
{
    /// <summary>
    /// Detalhes do plano de um aluno: the plan's values and dates and the history of what was done
    /// to it (inserção, alterações, trancamentos, reativações).
    /// </summary>
    public class DlgSchemeDetails : Form
    {
        private long _relPupilSchemeId;

        public DlgSchemeDetails()
        {
            InitializeComponent();

            // The history keeps the time of each event, not just the day.
            dlvHistory.AddColumnField("STATUS_DATE", "Data", "{0:dd/MM/yyyy HH:mm}", 110, HorizontalAlignment.Left);
            dlvHistory.AddColumnField("SCHEME_STATUS_DESCRIPTION", "Ocorrência", 330);
            dlvHistory.AddColumnField("EMPLOYEE_NAME", "Funcionário", 160);
        }

        public long RelPupilSchemeId
        {
            get { return _relPupilSchemeId; }
            set
            {
                _relPupilSchemeId = value;
                // Every set reloads all labels and the history, so set it once, after the dialog
                // is constructed.
                RefreshFields();
            }
        }

        private void RefreshFields()
        {
            var relPupilScheme = new RelPupilScheme(_relPupilSchemeId);
            var scheme = new Scheme(relPupilScheme.SchemeId);

            // Values, description and notes come from the Scheme record; pupil and dates come from
            // the pupil's link to it.
            lblPupil.Text = "Aluno: " + Person.GetFromPupilId(relPupilScheme.PupilId).Name;
            lblScheme.Text = "Plano: " + scheme.Description;
            lblDates.Text = string.Format("Início: {0:dd/MM/yyyy}     Próximo vencimento: {1:dd/MM/yyyy}", relPupilScheme.InitialDate, relPupilScheme.Pay);
            // Discount shows three decimals; the money values use the culture's default number
            // format.
            lblValues.Text = string.Format("Fidelidade: {0}     Valor bruto: {1:n}     Desconto: {2:n3}%     Valor: {3:n}",
                SchemeFidelity.GetDescriptionByFidelityTime(scheme.MonthPeriod), scheme.BruteValue, scheme.Discount, scheme.Cost);
            lblObs.Text = scheme.Obs;

            // The history is looked up by the plan's id, not by RelPupilSchemeId.
            dlvHistory.DataSource = SchemeStatus.SelectByScheme(scheme.Id);
        }

        #region Designer

        private IContainer components = null;
        private Panel pnlHeader;
        private Label label2;
        private Label label1;
        private Label lblPupil;
        private Label lblScheme;
        private Label lblDates;
        private Label lblValues;
        private Label lblObs;
        private DataListView dlvHistory;
        private Panel pnlButtons;
        private Button btnClose;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlHeader = new Panel();
            this.label2 = new Label();
            this.label1 = new Label();
            this.lblPupil = new Label();
            this.lblScheme = new Label();
            this.lblDates = new Label();
            this.lblValues = new Label();
            this.lblObs = new Label();
            this.dlvHistory = new DataListView();
            this.pnlButtons = new Panel();
            this.btnClose = new Button();
            this.pnlHeader.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = Color.White;
            this.pnlHeader.Controls.Add(this.label2);
            this.pnlHeader.Controls.Add(this.label1);
            this.pnlHeader.Dock = DockStyle.Top;
            this.pnlHeader.Location = new Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new Size(640, 50);
            this.pnlHeader.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Location = new Point(12, 25);
            this.label2.Name = "label2";
            this.label2.Size = new Size(600, 18);
            this.label2.TabIndex = 1;
            this.label2.Text = "Nesta janela você pode visualizar os dados e o histórico do plano.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Detalhes do plano";
            // 
            // lblPupil
            // 
            this.lblPupil.AutoSize = true;
            this.lblPupil.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.lblPupil.Location = new Point(12, 60);
            this.lblPupil.Name = "lblPupil";
            // 
            // lblScheme
            // 
            this.lblScheme.AutoSize = true;
            this.lblScheme.Location = new Point(12, 80);
            this.lblScheme.Name = "lblScheme";
            // 
            // lblDates
            // 
            this.lblDates.AutoSize = true;
            this.lblDates.Location = new Point(12, 100);
            this.lblDates.Name = "lblDates";
            // 
            // lblValues
            // 
            this.lblValues.AutoSize = true;
            this.lblValues.Location = new Point(12, 120);
            this.lblValues.Name = "lblValues";
            // 
            // lblObs
            // 
            this.lblObs.Location = new Point(12, 140);
            this.lblObs.Name = "lblObs";
            this.lblObs.Size = new Size(616, 30);
            // 
            // dlvHistory
            // 
            this.dlvHistory.FullRowSelect = true;
            this.dlvHistory.Location = new Point(12, 175);
            this.dlvHistory.Name = "dlvHistory";
            this.dlvHistory.Size = new Size(616, 220);
            this.dlvHistory.TabIndex = 1;
            this.dlvHistory.View = View.Details;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnClose);
            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.Location = new Point(0, 405);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new Size(640, 40);
            this.pnlButtons.TabIndex = 2;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(553, 8);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "&Fechar";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // DlgSchemeDetails
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(640, 445);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.lblPupil);
            this.Controls.Add(this.lblScheme);
            this.Controls.Add(this.lblDates);
            this.Controls.Add(this.lblValues);
            this.Controls.Add(this.lblObs);
            this.Controls.Add(this.dlvHistory);
            this.Controls.Add(this.pnlButtons);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgSchemeDetails";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Detalhes do plano...";
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
