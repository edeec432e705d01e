using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs;
using Caldazo.Academy.Lib.DataObjects;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Lib.Sections.SubSections;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.SubSections
{
    /// <summary>
    /// Grid of the activities of the pupil selected in the owning section; the change button is
    /// hidden, so edits come only through the change handler.
    /// </summary>
    public class ActivitySubTableControl : Caldazo.Academy.Lib.Sections.SubSections.SubTableControl
    {
        // required by component pattern
        private System.ComponentModel.IContainer components;

        // component constructor
        public ActivitySubTableControl()
        {
            //required by component design pattern
            // DESIGN:
            // o uso do InitializeComponent é obrigatório.
            InitializeComponent();

            // adds the columns
            // nome da coluna na tabela (datatable) | Cabeçalho de exibição | Largura da coluna (em pixel) | Formato de exibição
            AddColumn("NAME", "Nome", null, 459);
            AddColumn("FREQUENCY", "Frequência", null, 150);
            IsChangeVisible = false;
        }

        #region OnRefreshTableRequest Event Method Pattern

        /// <summary>
        /// With no selected pupil there is nothing to load, so the grid keeps its current content
        /// instead of being filled.
        /// </summary>
        protected override void OnRefreshTableRequest(string filter, DataRow row)
        {
            if (row != null) // verifica se um registro ta atualmente selecionado
            {
                OnAsyncRefreshTableRequest(filter, row);
            }
        }

        /// <summary>
        /// this method is called during async fill table process
        /// Must load the table siliently
        /// </summary>
        /// <param name="sysncObject"></param>
        protected override object AsyncLoadData(AsyncFillTableObject sysncObject)
        {
            // The selected row's ID is the pupil id used to filter the activities.
            return RelPupilActivity.SelectToGridView(sysncObject.Filter, Convert.ToInt64(sysncObject.Row["ID"]));
        }
        #endregion

        #region OnInsertRecord Event Method Pattern

        /// <summary>
        /// Opens an insert dialog bound to the selected pupil; the table is refreshed whether or
        /// not the dialog was confirmed.
        /// </summary>
        protected override void OnInsertRecord()
        {
            using (DlgFastInputControlContainer dlg = new DlgFastInputControlContainer())
            {
                dlg.Text = "Inserir Atividade...";
                dlg.Description = "Os campos em negrito são de preenchimento obrigatório.";

                RelPupilActivityInputControl inputCtrl = new RelPupilActivityInputControl();
                inputCtrl.InputRole = Lib.Sections.Inputs.InputControl.InputRoles.Insert;
                // Requires a selected row with an ID, otherwise the conversion fails before the
                // dialog opens.
                inputCtrl.PupilId = Convert.ToInt64(this.Row["ID"]);
                dlg.InnerControl = inputCtrl;
                
                // mostra uma tela para inserir uma nova atividade para um cliente
                dlg.ShowDialog(this);
            
                RefreshTable();
            }
        }
        #endregion

        #region OnChangeRecord Event Method Pattern

        protected override void OnChangeRecord(DataRow row)
        {
            using (DlgFastInputControlContainer dlg = new DlgFastInputControlContainer())
            {
                // define alguns dados de interface da tela de alteração
                dlg.Text = "Alterar Atividade...";
                dlg.Description = "Os campos em negrito são de preenchimento obrigatório.";

                // cria e configura o Controle de Input
                RelPupilActivityInputControl inputCtrl = new RelPupilActivityInputControl();
                inputCtrl.InputRole = Lib.Sections.Inputs.InputControl.InputRoles.Edit;
                inputCtrl.InputDataRow = row;

                // passa o controle de Input para a tela de entrada de dados
                dlg.InnerControl = inputCtrl;

                // exibe o dialog
                dlg.ShowDialog(this);

                // atualiza a tabela
                RefreshTable();
            }
        }
        #endregion

        #region OnRemoveRecord Event Method Pattern

        /// <summary>
        /// Only rows whose delete succeeded are returned, so a failed delete stays in the grid
        /// while the others are removed; a cancelled confirmation returns an empty array.
        /// </summary>
        protected override DataRow[] OnRemoveRecord(DataRow[] rows)
        {
            // mostra uma mensagem de confirmação notificando o usuário sobre a exclusão de dados
            if (MessageBox.Show(this, "Deseja remover as atividades selecionadas do plano?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                List<DataRow> deletedRows = new List<DataRow>();

                foreach (DataRow row in rows)
                {
                    long id = Convert.ToInt64(row["ID"]);
                    // para cada registro seleciondo remover
                    RelPupilActivity relPupilAcitivity = new RelPupilActivity(id);

                    // Each delete is tried on its own so that one failure shows a warning and the
                    // loop goes on with the next row.
                    try
                    {
                        // baseado no objeto de negócio excluir ele
                        relPupilAcitivity.Delete();

                        deletedRows.Add(row);
                    }
                    catch
                    {
                        // caso contrário mostra um mensagem de erro informando que o registro não pode ser deletado
                        MessageBox.Show(this, string.Format("A atividade não pode ser removida."), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }

                return deletedRows.ToArray();
            }

            // se a operação for cancelada retorna linha vazia
            return new DataRow[0];
        }
        #endregion

        #region OnItemFill Event Method Pattern

        protected override void OnItemFill(ListViewItem item, DataRow row)
        {

        }

        #endregion

        // required by dispose pattern
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Component Designer generated code
        /// <summary>
        /// required method for component designer
        /// this method is required by component design pattern
        /// again, this method has very weird behaviors. don´t uses it if you don´t know what are you doing.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
