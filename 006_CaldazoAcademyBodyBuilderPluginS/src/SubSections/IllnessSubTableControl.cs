/*
 * Lists the pupil's anamnesis questions with their answers, where answering and changing happen in
 * an input dialog and removal deletes the stored answer. Loading works as in the sibling
 * sub-tables: a refresh with a parent row runs AsyncLoadData for RelPupilIllnessAnswer rows of
 * that row's ID. Every dialog path and every delete ends in RefreshTable, so the grid is reloaded
 * rather than updated from the rows returned to the base class.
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
    public class IllnessSubTableControl : SubTableControl
    {
        public IllnessSubTableControl()
            : base()
        {
            InitializeComponent();

            // Adiciona as colunas na tabela de detalhe
            this.AddColumn("QUESTION", "Pergunta", null, 300);
            this.AddColumn("ANSWER", "Resposta", null, 309);
            // Inserting is hidden through IsInsertVisible, but OnInsertRecord below still holds a
            // working insert path.
            this.IsInsertVisible = false;
        }

        protected override void OnRefreshTableRequest(string filter, DataRow row)
        {
            // Without a parent row, no refresh is started.
            if (row != null)
            {
                this.OnAsyncRefreshTableRequest(filter, row);
            }
        }

        protected override object AsyncLoadData(Lib.Sections.SubSections.AsyncFillTableObject sysncObject)
        {
            return RelPupilIllnessAnswer.SelectToGridView(sysncObject.Filter, Convert.ToInt64(sysncObject.Row["ID"]));
        }

        protected override void OnInsertRecord()
        {
            using (DlgFastInputControlContainer dlg = new DlgFastInputControlContainer())
            {
                dlg.Text = "Inserir resposta para pergunta de Anamnese...";
                dlg.Description = "Informe uma resposta para a pergunta da Anamnese no campo abaixo.";

                RelPupilIllnessAnswerInputControl input = new RelPupilIllnessAnswerInputControl();
                // Unlike AsyncLoadData, which reads the parent row's ID, insertion reads
                // ILLNESS_ID and PUPIL_ID from the parent row, so that row must carry both
                // columns.
                input.IllnessID = Convert.ToInt64(this.Row["ILLNESS_ID"]);
                input.PupilID = Convert.ToInt64(this.Row["PUPIL_ID"]);

                dlg.InnerControl = input;

                // The table is refreshed whether the dialog was confirmed or cancelled.
                dlg.ShowDialog(this);
                this.RefreshTable();
            }
        }

        /// <summary>
        /// Change row
        /// </summary>
        /// <param name="row"></param>
        protected override void OnChangeRecord(DataRow row)
        {
            using (DlgFastInputControlContainer dlg = new DlgFastInputControlContainer())
            {
                dlg.Text = "Alterar a resposta...";
                dlg.Description = "Informe uma resposta para a pergunta da Anamnese no campo abaixo.";

                RelPupilIllnessAnswerInputControl input = new RelPupilIllnessAnswerInputControl();
                // In Edit role the input control gets the grid row itself as InputDataRow, so it
                // starts from the existing answer.
                input.InputRole = InputControl.InputRoles.Edit;
                input.InputDataRow = row;

                dlg.InnerControl = input;
                dlg.ShowDialog(this);

                // The refresh runs regardless of the dialog result, so a saved change shows up at
                // once.
                this.RefreshTable();
                dlg.Focus();
            }
        }

        protected override DataRow[] OnRemoveRecord(DataRow[] rows)
        {
            if (MessageBox.Show(this, "Deseja remover a resposta para a pergunta da Anamnese do aluno ?", "Atenção", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                List<DataRow> result = new List<DataRow>();

                foreach (DataRow row in rows)
                {
                    try
                    {
                        // A DBNull ID makes Convert.ToInt64 throw InvalidCastException, which
                        // shows the no-answer message. Any other exception is not caught here.
                        long objId = Convert.ToInt64(row["ID"]);

                        RelPupilIllnessAnswer answer = new RelPupilIllnessAnswer(objId);

                        answer.Delete();
                        // The grid is reloaded after each successful delete instead of through the
                        // returned rows.
                        this.RefreshTable();
                    }
                    catch (InvalidCastException)
                    {
                        MessageBox.Show(this, string.Format("Não há resposta a ser removida."), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }

                // No row is ever added to result, so the base class receives an empty array
                // whether or not answers were deleted.
                return result.ToArray();
            }

            return new DataRow[0];
        }

        protected override void OnItemFill(ListViewItem item, DataRow row)
        {

        }

        private void objInsertDialog_CreateNewRowClicked(object sender, EventArgs e)
        {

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
