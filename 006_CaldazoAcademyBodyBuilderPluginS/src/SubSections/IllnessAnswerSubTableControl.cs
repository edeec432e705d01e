/*
 * Shows the answers stored under an anamnesis question row in one column. Loading goes through
 * OnAsyncRefreshTableRequest and the AsyncLoadData override, which receives the filter and row
 * back inside its argument object. AsyncLoadData then queries IllnessAnswer.SelectToGridView by
 * that row's ID. Insert and change open an IllnessAnswerInputControl in a dialog and reload the
 * table afterwards. Remove confirms once, then deletes the selected answers one by one and returns
 * only those that were deleted.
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
    public class IllnessAnswerSubTableControl : SubTableControl
    {
        /// <summary>
        /// Container created in InitializeComponent and disposed in Dispose(bool).
        /// </summary>
        System.ComponentModel.IContainer components;
       
        public IllnessAnswerSubTableControl() 
            :base()
        {
            this.InitializeComponent();         

            this.AddColumn("Answer", "Respostas", null, 625);
        }

        protected override void OnRefreshTableRequest(string filter, DataRow row)
        {
            // Only a non-null row is forwarded; AsyncLoadData does no null check of its own and
            // indexes the row it receives.
            if (row != null)
            {
                this.OnAsyncRefreshTableRequest(filter, row);
            }
        }

        protected override object AsyncLoadData(AsyncFillTableObject sysncObject)
        {
            // Reads the ID from the row carried in the argument object rather than from this.Row,
            // so the query uses the row the request was made with.
            return IllnessAnswer.SelectToGridView(sysncObject.Filter, Convert.ToInt64(sysncObject.Row["ID"]));
        }

        protected override void OnInsertRecord()
        {
            using (DlgFastInputControlContainer dlg = new DlgFastInputControlContainer())
            {
                dlg.Text = "Inserir resposta para pergunta de Anamnese...";
                dlg.Description = "Informe uma resposta para a pergunta da Anamnese no campo abaixo.";
                IllnessAnswerInputControl inputControl = new IllnessAnswerInputControl();
                // Precondition: this.Row must be set and its ID convertible to long, or this
                // throws before the dialog opens; the ID becomes the new answer's GroupId.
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
                dlg.Text = "Alterar resposta para pergunta de Anmenese...";
                dlg.Description = "Informe uma resposta para a pergunta da Anamnese no campo abaixo.";
                IllnessAnswerInputControl inputControl = new IllnessAnswerInputControl();
                // Edit role with the clicked row as data; GroupId is not assigned here, unlike in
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
            // Nothing is deleted unless the user answers Yes; otherwise an empty array is
            // returned.
            if (MessageBox.Show(this,
                "Deseja remover as perguntas selecionadas?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {                
                List<DataRow> rowsRemoved = new List<DataRow>();

                // Rows are deleted independently: a failing Delete shows a warning with that
                // answer's text and the loop continues, so the result holds only the rows that
                // were removed.
                foreach (DataRow row in rows)
                {
                    long rowId = Convert.ToInt64(row["ID"]);
                    IllnessAnswer illnessAnswer = new IllnessAnswer(rowId);

                    // The bare catch swallows any exception from Delete.
                    try
                    {
                        illnessAnswer.Delete();
                        rowsRemoved.Add(row);
                    }
                    catch
                    {
                        MessageBox.Show(this, 
                                      string.Format("A resposta '{0}' não pode ser removida.",illnessAnswer.Answer), 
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
        /// Disposes the container only on explicit disposal, then defers to the base class.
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
