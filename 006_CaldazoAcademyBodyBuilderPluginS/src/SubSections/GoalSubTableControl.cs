/*
 * Lists the goals linked to the selected pupil and lets the user link more goals from the general
 * Goal table or unlink them. Data arrives through the base class's asynchronous refresh, which
 * AsyncLoadData answers with RelPupilGoal rows for the parent row's ID. Adding goes through a
 * lookup dialog that can also open a nested input dialog for creating a new goal. Duplicates are
 * rejected before the relation is inserted and the table refreshed. Editing is switched off, and
 * list items get no extra formatting.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.Inputs;

using Caldazo.Academy.Lib.Sections.SubSections;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.SubSections
{
    public class GoalSubTableControl : SubTableControl
    {
        public GoalSubTableControl()
            : base()
        {
            InitializeComponent();

            // Adiciona as colunas na tabela de detalhe
            this.AddColumn("NAME", "Nome", null, 625);
            // Changing is turned off through IsChangeVisible, and OnChangeRecord below has an
            // empty body.
            this.IsChangeVisible = false;
        }

        protected override void OnRefreshTableRequest(string filter, DataRow row)
        {
            // Without a parent pupil row, no refresh is started.
            if (row != null)
            {
                this.OnAsyncRefreshTableRequest(filter, row);
            }
        }

        protected override object AsyncLoadData(Lib.Sections.SubSections.AsyncFillTableObject sysncObject)
        {
            // The filter and the parent row's ID both come from the AsyncFillTableObject built by
            // the base class.
            return RelPupilGoal.SelectToGridView(sysncObject.Filter, Convert.ToInt64(sysncObject.Row["ID"]));
        }

        protected override void OnInsertRecord()
        {
            DlgInsertSubRecord objInsertDialog = new DlgInsertSubRecord();

            try
            {
                // The handler lets the lookup dialog open the new-goal input. It is removed in the
                // finally block, so it is detached on every exit path, including the duplicate
                // return below.
                objInsertDialog.CreateNewRowClicked += new EventHandler(objInsertDialog_CreateNewRowClicked);

                objInsertDialog.Title = "Lista Geral de Objetivos.";
                objInsertDialog.Decription = "Selecione os objetivos do aluno. Se você tiver dificuldade em encontrar o objetivo utilize o campo filtro logo abaixo.";
                // The lookup lists the Goal table, returns the ID column as Value and shows NAME,
                // so Value is the goal id and Row is the chosen goal row.
                objInsertDialog.TableName = "Goal";
                objInsertDialog.DataValue = "ID";
                objInsertDialog.DataField = "NAME";

                objInsertDialog.AddColumn("NAME", "Nome", 200, null);

                // Cancel, or OK with no selection (Value null), inserts nothing.
                if (objInsertDialog.ShowDialog(this) == DialogResult.OK && objInsertDialog.Value != null)
                {
                    String goalName = (string)objInsertDialog.Row["NAME"];

                    long goalID = Convert.ToInt64(objInsertDialog.Value);
                    long pupilID = Convert.ToInt64(this.Row["ID"]);

                    // A goal already linked to the pupil triggers a warning and an early return,
                    // so each pupil-goal pair is stored only once.
                    if (RelPupilGoal.HaveRelation(pupilID, goalID))
                    {
                        MessageBox.Show(this, string.Format("O objetivo '{0}' já está cadatrada para esse aluno.", goalName), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    RelPupilGoal rel = new RelPupilGoal();

                    rel.PupilID = pupilID;
                    rel.GoalID = goalID;

                    rel.Insert();
                    this.RefreshTable();
                }
            }
            finally
            {
                // Removing a freshly created delegate still detaches the handler, because delegate
                // equality compares the target object and the method.
                objInsertDialog.CreateNewRowClicked -= new EventHandler(objInsertDialog_CreateNewRowClicked);
            }
        }

        /// <summary>
        /// Change row
        /// </summary>
        /// <param name="row"></param>
        protected override void OnChangeRecord(DataRow row)
        {
        }

        /// <summary>
        /// Answering No returns an empty array, so the base class removes no rows.
        /// </summary>
        protected override DataRow[] OnRemoveRecord(DataRow[] rows)
        {
            if (MessageBox.Show(this, "Deseja remover os objetivos selecionados do cadastro do aluno ?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                List<DataRow> result = new List<DataRow>();

                foreach (DataRow row in rows)
                {
                    long objId = Convert.ToInt64(row["ID"]);

                    // Each grid row's ID is passed to the RelPupilGoal constructor, so it is
                    // treated as the relation's id, not the goal's id.
                    RelPupilGoal goal = new RelPupilGoal(objId);

                    try
                    {
                        goal.Delete();
                        result.Add(row);
                    }
                    catch
                    {
                        // A failed delete shows a warning and leaves the row out of the result,
                        // and the loop goes on with the next row.
                        MessageBox.Show(this, string.Format("O objetivo não pode ser removido."), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }

                // Only the rows whose relation was deleted are returned to the base class.
                return result.ToArray();
            }

            return new DataRow[0];
        }

        protected override void OnItemFill(ListViewItem item, DataRow row)
        {

        }

        private void objInsertDialog_CreateNewRowClicked(object sender, EventArgs e)
        {
            // The new-goal dialog opens modally on top of the lookup dialog. Its result is not
            // checked here.
            using (DlgFastInputControlContainer dlg = new DlgFastInputControlContainer())
            {
                dlg.Text = "Inserir novo objetivo.";
                dlg.Description = "Informe os dados de cadastro nos campos abaixo para registrar o novo objetivo.";

                GoalInputControl input = new GoalInputControl();

                dlg.InnerControl = input;

                dlg.ShowDialog(this);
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

        #region Designer
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

    }
}
