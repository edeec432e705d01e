using System;
using System.Windows.Forms;
using Caldazo.Academy.FinancesPlugin.Sections.Dialogs;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Wizard.NetworkConfigWizard;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.FinancesPlugin.Wizzard.ReserveVacancies
{
    /// <summary>
    /// Second page of the vacancy reservation wizard: the pupil, chosen or registered here. On
    /// Concluir the pupil's timetable opens on the classes of the wizard's filters, with the
    /// reservation selected, where the vacancies are reserved.
    /// </summary>
    public class PupilInsertPage : ModelPage
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblPupil;
        private TalnoZa.Data.TextBox.QueryHyperTextBox htbPupil;
        private LinkLabel lnkInsertPupil;

        public PupilInsertPage()
        {
            InitializeComponent();
        }

        public ReserveVacanciesData ReserveVacanciesData { get; set; }

        public long PupilId
        {
            get { return DataConvert.ToInt64(htbPupil.SelectedValue, 0L); }
        }

        public override void UpdateData(bool isPrior)
        {
            Context.HasPrior = true;
            Context.HasForward = false;
            Context.HasCancel = true;
            Context.HasFinish = true;
        }

        public override void Cancel()
        {
        }

        public override void Prior()
        {
            Context.ShowPage(ReserveVacanciesData.WelcomePage ?? new WelcomePage { ReserveVacanciesData = ReserveVacanciesData }, true);
        }

        public override void Forward()
        {
        }

        public override void Finish()
        {
            if (PupilId <= 0)
            {
                MessageBox.Show(this, "Selecione o aluno.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            using (var dlg = new DlgPupilEnrollment())
            {
                dlg.PupilId = PupilId;
                dlg.PreSetParams(ReserveVacanciesData.ActivityId, ReserveVacanciesData.CategoryId, ReserveVacanciesData.LevelId,
                    ReserveVacanciesData.RoomId, ReserveVacanciesData.TeacherId, ReserveVacanciesData.ViewMode);
                dlg.ShowDialog(this);
            }
        }

        private void OnInsertPupilLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (var dlg = new DlgPupilInsert(null))
            {
                dlg.ShowDialog(this);
                if (dlg.InsertedPupil != null)
                {
                    var person = new Person(dlg.InsertedPupil.PersonId);
                    htbPupil.SetSelectedItem(string.Format("{0} - {1}", person.Name, person.Code), dlg.InsertedPupil.Id);
                }
            }
        }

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
            this.lblPupil = new Label();
            this.htbPupil = new TalnoZa.Data.TextBox.QueryHyperTextBox();
            this.lnkInsertPupil = new LinkLabel();
            this.pnlUserArea.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.lblPupil);
            this.pnlUserArea.Controls.Add(this.htbPupil);
            this.pnlUserArea.Controls.Add(this.lnkInsertPupil);
            // 
            // lblTitle
            // 
            this.lblTitle.Text = "Aluno";
            // 
            // lblDescription
            // 
            this.lblDescription.Text = "Selecione o aluno para o qual as vagas serão reservadas.";
            // 
            // lblPupil
            // 
            this.lblPupil.AutoSize = true;
            this.lblPupil.Location = new System.Drawing.Point(17, 20);
            this.lblPupil.Name = "lblPupil";
            this.lblPupil.Text = "Aluno :";
            // 
            // htbPupil
            // 
            this.htbPupil.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Complex;
            this.htbPupil.DataFieldText = "TEXT";
            this.htbPupil.DataFieldValue = "ID";
            this.htbPupil.IsDropDown = true;
            this.htbPupil.Limit = 20;
            this.htbPupil.Location = new System.Drawing.Point(20, 36);
            this.htbPupil.Name = "htbPupil";
            this.htbPupil.QuerySQL = "SELECT ID, TEXT FROM VW_CODE_NAME";
            this.htbPupil.ShowPopDown = true;
            this.htbPupil.Size = new System.Drawing.Size(420, 21);
            this.htbPupil.TabIndex = 0;
            // 
            // lnkInsertPupil
            // 
            this.lnkInsertPupil.AutoSize = true;
            this.lnkInsertPupil.Location = new System.Drawing.Point(17, 64);
            this.lnkInsertPupil.Name = "lnkInsertPupil";
            this.lnkInsertPupil.TabIndex = 1;
            this.lnkInsertPupil.TabStop = true;
            this.lnkInsertPupil.Text = "Cadastrar um novo aluno";
            this.lnkInsertPupil.LinkClicked += new LinkLabelLinkClickedEventHandler(this.OnInsertPupilLinkClicked);
            // 
            // PupilInsertPage
            // 
            this.Name = "PupilInsertPage";
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
