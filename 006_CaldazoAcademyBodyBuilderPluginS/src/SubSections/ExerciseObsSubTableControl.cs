using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Sections.SubSections;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.SubSections
{
    /// <summary>
    /// The ready-made exercise observations (EXERCISE_OBS) offered when an exercise is added to a
    /// training: insert, change and remove.
    /// </summary>
    public class ExerciseObsSubTableControl : SubTableControl
    {
        private System.ComponentModel.IContainer components;

        public ExerciseObsSubTableControl()
        {
            InitializeComponent();

            AddColumn("DESCRIPTION", "Observação", null, 600);

            RefreshTable();
        }

        protected override void OnRefreshTableRequest(string filter, DataRow row)
        {
            FillTable(ExerciseObs.SelectToGridView(filter));
        }

        protected override void OnInsertRecord()
        {
            using (DlgFastInputControlContainer dlg = new DlgFastInputControlContainer())
            {
                dlg.Text = "Inserir observação...";
                dlg.Description = "Informe a observação no campo abaixo.";
                dlg.InnerControl = new ExerciseObsInputControl { InputRole = InputControl.InputRoles.Insert };
                dlg.ShowDialog(this);
                RefreshTable();
            }
        }

        protected override void OnChangeRecord(DataRow row)
        {
            using (DlgFastInputControlContainer dlg = new DlgFastInputControlContainer())
            {
                dlg.Text = "Alterar observação...";
                dlg.Description = "Informe a observação no campo abaixo.";
                dlg.InnerControl = new ExerciseObsInputControl { InputRole = InputControl.InputRoles.Edit, InputDataRow = row };
                dlg.ShowDialog(this);
                RefreshTable();
            }
        }

        /// <summary>
        /// Only rows whose delete succeeded are returned.
        /// </summary>
        protected override DataRow[] OnRemoveRecord(DataRow[] rows)
        {
            if (MessageBox.Show(this, "Deseja remover as observações selecionadas?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return new DataRow[0];

            var removed = new List<DataRow>();
            foreach (DataRow row in rows)
            {
                var exerciseObs = new ExerciseObs(Convert.ToInt64(row["ID"]));
                try
                {
                    exerciseObs.Delete();
                    removed.Add(row);
                }
                catch
                {
                    MessageBox.Show(this, string.Format("A observação '{0}' não pode ser removida.", exerciseObs.Description),
                                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            return removed.ToArray();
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
            this.components = new System.ComponentModel.Container();
        }
    }
}
