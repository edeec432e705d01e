/*
 * Lists exercises in a single name column, filtered by the ID of a group row. Refresh reads that
 * ID from the row it is handed, while insert reads it from this.Row and passes it as GroupId to a
 * fresh ExerciseInputControl. Change hands the clicked row to an ExerciseInputControl in Edit
 * role. Both insert and change reload the table once their dialog closes. Removal asks for
 * confirmation once, then deletes each selected exercise on its own and reports back only the rows
 * that were actually deleted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.SubSections;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Singleton;
using System.Windows.Forms;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.Sections.Dialogs;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.SubSections
{
    public class ExercisesSubTableControl : SubTableControl
    {
        /// <summary>
        /// Container created in InitializeComponent and disposed in Dispose(bool).
        /// </summary>
        System.ComponentModel.IContainer components;

        public ExercisesSubTableControl()
            : base()
        {
            this.InitializeComponent();         

            this.AddColumn("EXERCISE_NAME", "Nome", null, 609);
        }

        protected override void OnRefreshTableRequest(string filter, DataRow row)
        {
            // A null row makes this a no-op, so FillTable is not called at all.
            if (row != null)
            {
                // The row's ID is the group the exercises are selected by; the filter text and the
                // fixed -1 are passed to SelectToGridView unchanged.
                long groupId = Convert.ToInt64(row["ID"]);
                this.FillTable(Exercise.SelectToGridView(filter, groupId, -1));
            }
        }

        protected override void OnInsertRecord()
        {
            // RefreshTable runs whatever the dialog result is, so a cancelled dialog still reloads
            // the table.
            using (DlgFastInputControlContainer dlg = new DlgFastInputControlContainer())
            {
                dlg.Text = "Inserir Exercicio...";
                dlg.Description = "Informe os dados do exercicio nos campos abaixo.";
                ExerciseInputControl inputControl= new ExerciseInputControl();                
                // Precondition: this.Row must be set and its ID convertible to long, otherwise
                // this line throws before the dialog opens.
                inputControl.GroupId = Convert.ToInt64(this.Row["ID"]);
                dlg.InnerControl = inputControl;
                dlg.ShowDialog(this);
                this.RefreshTable();
            }
        }

        protected override void OnChangeRecord(DataRow row)
        {
            using (DlgFastInputControlContainer dlg = new DlgFastInputControlContainer())
            {
                dlg.Text = "Alterar Exercicio...";
                dlg.Description = "Informe os dados do exercicio nos campos abaixo.";

                ExerciseInputControl inputControl = new ExerciseInputControl();
                // Edit role with the clicked row as its data; GroupId is not set here, unlike in
                // insert.
                inputControl.InputRole = InputControl.InputRoles.Edit;
                inputControl.InputDataRow = row;

                dlg.InnerControl = inputControl;
                dlg.ShowDialog(this);
                this.RefreshTable();
            }
        }

        protected override DataRow[] OnRemoveRecord(DataRow[] rows)
        {
            // Nothing is deleted unless the user answers Yes; any other answer returns an empty
            // array.
            if (MessageBox.Show(this,
                "Deseja remover os exercicios selecionados?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                List<DataRow> rowsRemoved = new List<DataRow>();

                // Each row is deleted independently: with three rows where the second fails, a
                // warning names the second exercise, the loop goes on, and the first and third
                // rows are returned.
                foreach (DataRow row in rows)
                {
                    long rowId = Convert.ToInt64(row["ID"]);
                    Exercise exercise = new Exercise(rowId);
                    
                    // The bare catch swallows any exception from Delete, and only rows whose
                    // Delete returned normally are added to the result.
                    try
                    {
                        exercise.Delete();
                        rowsRemoved.Add(row);
                    }
                    catch
                    {
                        MessageBox.Show(this, 
                                      string.Format("O exercicio '{0}' não pode ser removido.\nProvavelmente está sendo utilizado em algum treino.", exercise.Name), 
                                      Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                return rowsRemoved.ToArray();
            }
            return new DataRow[] { };
        }

        protected override void OnItemFill(System.Windows.Forms.ListViewItem item, System.Data.DataRow row)
        {
        }

        /// <summary>
        /// Disposes the container only on explicit disposal, then lets the base class release its
        /// own resources.
        /// </summary>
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
