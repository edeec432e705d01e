using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.DataObjects;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.SubSections
{
    /// <summary>
    /// Grid of the equipment an exercise can be done on; the selected row of the owning section is
    /// the exercise.
    /// </summary>
    public class EquipmentSubTableControl : Caldazo.Academy.Lib.Sections.SubSections.SubTableControl
    {
        // required by component pattern
        private System.ComponentModel.IContainer components;

        // component constructor
        public EquipmentSubTableControl()
        {
            //required by component design pattern
            // DESIGN:
            // o uso do InitializeComponent é obrigatório.
            InitializeComponent();

            // adds the columns
            // nome da coluna na tabela (datatable) | Cabeçalho de exibição | Largura da coluna (em pixel) | Formato de exibição
            AddColumn("full_name", "Nome", null, 609);
            IsChangeVisible = false;
        }

        #region OnRefreshTableRequest Event Method Pattern

        /// <summary>
        /// With no selected exercise the load is skipped and the grid is not refreshed.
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
        protected override object AsyncLoadData(Lib.Sections.SubSections.AsyncFillTableObject sysncObject)
        {
            // The selected row's ID is the exercise id used to filter the equipment.
            return RelExerciseEquipment.SelectToGridView(sysncObject.Filter, Convert.ToInt64(sysncObject.Row["ID"]));
        }
        #endregion

        #region OnInsertRecord Event Method Pattern

        /// <summary>
        /// Lets the user pick one equipment from the general list and links it to the selected
        /// exercise, refusing a pair that is already linked.
        /// </summary>
        protected override void OnInsertRecord()
        {
            // retrieves the dialog
            // inicializa a tela de inserção manual de dados
            DlgInsertSubRecord frmInsertSubRecord = new DlgInsertSubRecord();
            try
            {
                // delegates
                frmInsertSubRecord.CreateNewRowClicked += new EventHandler(objInsertDialog_CreateNewRowClicked);

                frmInsertSubRecord.Text = "Inserir Equipamento...";
                frmInsertSubRecord.Title = "Lista Geral de Equipamentos.";
                frmInsertSubRecord.Decription = "Selecione os equipamentos em que o exercício pode ser executado.";
                frmInsertSubRecord.TableName = "vw_equipment";
                frmInsertSubRecord.DataValue = "ID"; // locate value
                frmInsertSubRecord.DataField = "FULL_NAME"; // data field

                frmInsertSubRecord.AddColumn("FULL_NAME", "Nome", 200, null);

                // abre a tela para selecionar
                if (frmInsertSubRecord.ShowDialog(this) == DialogResult.OK && frmInsertSubRecord.Value != null)
                {
                    // verifica se o registro já não foi inserido anteriormente
                    string fullName = (string)frmInsertSubRecord.Row["FULL_NAME"];
                    long equipmentId = Convert.ToInt64(frmInsertSubRecord.Value);

                    long exerciseId = Convert.ToInt64(this.Row["ID"]);

                    // The duplicate check comes before the insert so the same pair is never stored
                    // twice; a duplicate only warns and returns without refreshing.
                    if (RelExerciseEquipment.HaveRelation(exerciseId, equipmentId))
                    {
                        MessageBox.Show(this, string.Format("O equipamento '{0}' já está cadatrado para esse exercício.", fullName), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // se o registro não existe fazer a inserção do registro de relacionamento with (exercise)-(equipament)
                    RelExerciseEquipment objRelExerciseEquipament = new RelExerciseEquipment();

                    objRelExerciseEquipament.ExerciseID = exerciseId;
                    objRelExerciseEquipament.EquipmentID = equipmentId;

                    // do the insert and warn about errors
                    objRelExerciseEquipament.Insert();

                    // update the view
                    RefreshTable();
                }
            }
            finally
            {
                // unregister the event
                frmInsertSubRecord.CreateNewRowClicked -= new EventHandler(objInsertDialog_CreateNewRowClicked);
            }
        }
        #endregion

        #region OnChangeRecord Event Method Pattern

        /// <summary>
        /// Edits the row with the exercise input control although the grid lists equipment, and
        /// refreshes afterwards.
        /// </summary>
        protected override void OnChangeRecord(DataRow row)
        {
            using (DlgFastInputControlContainer dlg = new DlgFastInputControlContainer())
            {
                //// define alguns dados de interface da tela de alteração
                dlg.Text = "Alterar Exercicio...";
                dlg.Description = "Informe os dados do exercicio nos campos abaixo.";

                //// cria e configura o Controle de Input
                Inputs.ExerciseInputControl inputCtrl = new Inputs.ExerciseInputControl();
                inputCtrl.InputRole = Lib.Sections.Inputs.InputControl.InputRoles.Edit;
                inputCtrl.InputDataRow = row;

                //// passa o controle de Input para a tela de entrada de dados
                dlg.InnerControl = inputCtrl;

                //// exibe o dialog
                dlg.ShowDialog(this);

                //// atualiza a tabela
                RefreshTable();
            }
        }
        #endregion

        #region OnRemoveRecord Event Method Pattern

        /// <summary>
        /// Each row ID is a relation id, so removing deletes the exercise-equipment link; only the
        /// rows whose delete succeeded are returned.
        /// </summary>
        protected override DataRow[] OnRemoveRecord(DataRow[] rows)
        {
            // mostra uma mensagem de confirmação notificando o usuário sobre a exclusão de dados
            if (MessageBox.Show(this, "Deseja remover os Equipamentos selecionados?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                List<DataRow> deletedRows = new List<DataRow>();

                foreach (DataRow row in rows)
                {
                    long id = Convert.ToInt64(row["ID"]);
                    // para cada registro seleciondo remover
                    RelExerciseEquipment pupil = new RelExerciseEquipment(id);

                    try
                    {
                        // baseado no objeto de negócio excluir ele
                        pupil.Delete();

                        deletedRows.Add(row);
                    }
                    catch
                    {
                        // caso contrário mostra um mensagem de erro informando que o registro não pode ser deletado
                        MessageBox.Show(this, string.Format("O Equipamento não pode ser removido."), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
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

        #region OnCreateNewRowClicked Event Method Pattern

        /// <summary>
        /// This is triggerd when the users clicks in a "add new row" control
        /// </summary>
        void objInsertDialog_CreateNewRowClicked(object sender, EventArgs e)
        {
            // Creates a new equipment record from inside the picker; it is tied to this control's
            // section owner.
            using (DlgFastInputControlContainer dlg = new DlgFastInputControlContainer())
            {
                // define alguns dados de interface da tela de inserção
                dlg.Text = "Inserir novo equipamento.";
                dlg.Description = "Informe os dados de cadastro nos campos abaixo para registrar o novo Equipamento.";

                // cria e configura o Controle de Input
                Inputs.EquipmentInputControl inputCtrl = new Inputs.EquipmentInputControl();

                // indica o proprietário de input
                inputCtrl.SectionOwner = this.SectionOwner;

                // passa o controle de Input para a tela de entrada de dados
                dlg.InnerControl = inputCtrl;

                // exibe o dialog
                dlg.ShowDialog(this);
            }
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
