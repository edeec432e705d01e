using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Caldazo.Academy.FinancesPlugin.Sections.Inputs;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Sections.SubSections;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.FinancesPlugin.Sections.Dialogs
{
    /// <summary>
    /// Dependentes do aluno: the pupils linked as dependants of the pupil given through GetPupilId,
    /// with inclusion through PupilDependeciesInputControl and removal.
    /// </summary>
    public class DlgDependencies : DlgSubTableContainer
    {
        /// <summary>
        /// One control lives for the whole dialog; GetPupilId only changes the row it shows.
        /// </summary>
        private readonly DependenciesSubTableControl _dependenciesSubTableControl = new DependenciesSubTableControl();

        public DlgDependencies()
        {
            SetMode(EnumMode.Edit);
            Text = "Dependentes do aluno";
            InnerControl = _dependenciesSubTableControl;
        }

        /// <summary>
        /// The holder pupil; the list is loaded for it.
        /// </summary>
        public void GetPupilId(long pupilId)
        {
            _dependenciesSubTableControl.Row = Pupil.SelectRow(pupilId);
        }

        private class DependenciesSubTableControl : SubTableControl
        {
            public DependenciesSubTableControl()
            {
                // Returning in the designer keeps the columns from being built there.
                if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                {
                    return;
                }

                AddColumnField("NAME", "Nome", 500);
                // Changing a dependency is not offered, which is why OnChangeRecord is empty.
                IsChangeVisible = false;
            }

            protected override void OnRefreshTableRequest(string filter, DataRow row)
            {
                // Until a holder pupil is set there is nothing to list, and the table is left as
                // it is.
                if (row != null)
                {
                    FillTable(PupilDependencies.SelectToGridView(filter, DataConvert.ToInt64(row["ID"], 0L)));
                }
            }

            protected override void OnInsertRecord()
            {
                using (var dlg = new DlgFastInputControlContainer())
                {
                    dlg.Text = "Inserir Dependente...";
                    dlg.Description = "Selecione o aluno que será dependente deste aluno.";
                    // The holder's id goes to the input, so the pupil chosen there becomes a
                    // dependant of this pupil.
                    dlg.InnerControl = new PupilDependeciesInputControl
                    {
                        InputRole = InputControl.InputRoles.Insert,
                        PupilId = DataConvert.ToInt64(Row["ID"], 0L)
                    };
                    dlg.ShowDialog(this);
                }

                // The table is refreshed however the input dialog was closed.
                RefreshTable();
            }

            protected override void OnChangeRecord(DataRow row)
            {
            }

            protected override DataRow[] OnRemoveRecord(DataRow[] rows)
            {
                if (MessageBox.Show(this, "Deseja remover os dependentes selecionados?", Application.ProductName,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    // Declining deletes nothing and returns no rows.
                    return new DataRow[0];
                }

                // On confirmation every selected row is deleted, and all of them are returned.
                foreach (var row in rows)
                {
                    // The grid's ID is the dependency record's own id, not the dependant pupil's.
                    new PupilDependencies(DataConvert.ToInt64(row["ID"], 0L)).Delete();
                }

                return rows;
            }

            protected override void OnItemFill(ListViewItem item, DataRow row)
            {
            }
        }
    }
}
