namespace Caldazo.Academy.FinancesPlugin.Sections.SubSections
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;

    using Caldazo.Academy.Lib.DataObjects;
    using Caldazo.Academy.Lib.Sections.Dialogs;
    using Caldazo.Academy.Lib.Sections.Inputs;
    using Caldazo.Academy.Lib.Sections.SubSections;

    using Bridevan.Biblioteca.DatabaseLib.Util;

    /// <summary>
    /// Lista de espera da turma held in Row: the pupils queued for it, oldest first. Pupils are
    /// added through QueuePupilClassInputControl and removed from the queue here.
    /// </summary>
    public class QueuePupilSubTableControl : SubTableControl
    {
        private IContainer components;

        public QueuePupilSubTableControl()
        {
            this.InitializeComponent();

            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            this.AddColumnField("CODE", "Código", 80);
            this.AddColumnField("NAME", "Nome", 360);
            this.AddColumnField("DATE_INCLUSION", "Data de inclusão", "{0:dd/MM/yyyy HH:mm}", 140);

            // Queue entries cannot be edited, only added or removed, matching the empty
            // OnChangeRecord.
            this.IsChangeVisible = false;
        }

        protected override void OnRefreshTableRequest(string filter, DataRow row)
        {
            if (row != null)
            {
                // Unlike the rule table, the class ID comes first, then the filter.
                this.FillTable(PupilQueue.SelectToGridView(DataConvert.ToInt64(row["ID"], 0L), filter));
            }
        }

        protected override void OnInsertRecord()
        {
            using (var dlg = new DlgFastInputControlContainer())
            {
                dlg.Text = "Inserir Aluno...";
                dlg.Description = " Selecione o aluno para incluí-lo na lista de espera da turma.";

                // The pupil is queued for the class in Row.
                dlg.InnerControl = new QueuePupilClassInputControl
                {
                    InputRole = InputControl.InputRoles.Insert,
                    PupilClassId = DataConvert.ToInt64(this.Row["ID"], 0L)
                };

                dlg.ShowDialog(this);
            }

            // Reloads whatever the dialog result, so a pupil added inside it appears.
            this.RefreshTable();
        }

        protected override void OnChangeRecord(DataRow row)
        {
        }

        protected override DataRow[] OnRemoveRecord(DataRow[] rows)
        {
            if (MessageBox.Show(this, "Deseja remover os alunos selecionados da lista de espera?", Application.ProductName,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                // Declining removes nothing and returns an empty array.
                return new DataRow[0];
            }

            foreach (var row in rows)
            {
                // Removal goes by PUPIL_ID and CLASS_ID, not by row ID, so the grid query must
                // return both columns.
                PupilQueue.RemovePupilFromQueueClass(DataConvert.ToInt64(row["PUPIL_ID"], 0L), DataConvert.ToInt64(row["CLASS_ID"], 0L));
            }

            return rows;
        }

        protected override void OnItemFill(ListViewItem item, DataRow row)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
