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
    /// Grid of the ready-made training sheets; selecting a row pushes it to the owning section, and
    /// each removal raises OnFicheRemoved.
    /// </summary>
    public class DefaultFicheSubTableControl : Caldazo.Academy.Lib.Sections.SubSections.SubTableControl
    {
        // required by component pattern
        private System.ComponentModel.IContainer components;

        // event


        public event EventHandler OnFicheRemoved;

        // component constructor
        public DefaultFicheSubTableControl()
        {
            //required by component design pattern
            // DESIGN:
            // o uso do InitializeComponent é obrigatório.
            InitializeComponent();

            // adds the columns
            // nome da coluna na tabela (datatable) | Cabeçalho de exibição | Largura da coluna (em pixel) | Formato de exibição
            AddColumn("ID", "Código do Treino", null, 250);
            // The sheet id is shown as its own column next to the name.
            AddColumn("NAME", "Nome", null, 359);

     
            // fill the grid
            RefreshTable();
        }

        #region OnRefreshTableRequest Event Method Pattern

        /// <summary>
        /// Left empty, so refreshes do not reload anything from here.
        /// </summary>
        protected override void OnRefreshTableRequest(string filter, DataRow row)
        {
            
        }

        #endregion

        #region OnInsertRecord Event Method Pattern

        /// <summary>
        /// Opens the sheet input without setting a role, so the control uses its own default role;
        /// the table is refreshed however the dialog closes.
        /// </summary>
        protected override void OnInsertRecord()
        {
            using (DlgFastInputControlContainer dlg = new DlgFastInputControlContainer())
            {
                dlg.Text = "Inserir uma novo Treino...";
                dlg.Description = "Informe os dados abaixo e clique em confirmar.";

                Inputs.DefaultFicheInputControl inputFiche = new Inputs.DefaultFicheInputControl();
               

                dlg.InnerControl = inputFiche; 

                // mostra uma tela para inserir um novo treino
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
                //// define alguns dados de interface da tela de alteração
                dlg.Text = "Alteração de Ficha Pronta";
                dlg.Description = "Informe os dados abaixo e clique em confirmar.";
                // cria e configura o Controle de Input
                Inputs.DefaultFicheInputControl inputFiche = new Inputs.DefaultFicheInputControl();
                inputFiche.InputRole = Lib.Sections.Inputs.InputControl.InputRoles.Edit;
                inputFiche.InputDataRow = row;

                // passa o controle de Input para a tela de entrada de dados
                dlg.InnerControl = inputFiche;

                // exibe o dialog
                dlg.ShowDialog(this);

                // atualiza a tabela
                RefreshTable();
            }
        }
        #endregion

        #region OnRemoveRecord Event Method Pattern

        /// <summary>
        /// Returns only the rows whose delete succeeded; cancelling returns an empty array.
        /// </summary>
        protected override DataRow[] OnRemoveRecord(DataRow[] rows)
        {
            // mostra uma mensagem de confirmação notificando o usuário sobre a exclusão de dados
            if (MessageBox.Show(this, "Deseja remover o Treino selecionada?", "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                List<DataRow> deletedRows = new List<DataRow>();

                foreach (DataRow row in rows)
                {
                    long id = Convert.ToInt64(row["ID"]);
                    // para cada registro seleciondo remover
                    Fiche fiche = new Fiche(id);

                    // The sync notice must come before the delete, because afterwards only the
                    // sheet id is left and it can no longer be tied to the person.
                    try
                    {
                        //Marcando para sincronização antes do delete porque depois não será mais
                        // possível realizar o bindig com o player através da busca razão só ter o ID da FICHE
                        Caldazo.Academy.Lib.DataObjects.TimelinePersonSync.NotifyFicheChangedByFicheId(id);


                        // baseado no objeto de negócio excluir ele
                        fiche.Delete();
                        deletedRows.Add(row);

                        // Raised once per removed sheet, so deleting three sheets fires the event
                        // three times.
                        if (OnFicheRemoved != null)
                        {
                            OnFicheRemoved(this, EventArgs.Empty);
                        }
                    }
                    catch
                    {
                        // caso contrário mostra um mensagem de erro informando que o registro não pode ser deletado
                        MessageBox.Show(this, string.Format("o Treino não pode ser removida."), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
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

        #region "Methods Overload"
        /// <summary>
        /// Assumes the owner is a DefaultFicheSectionControl; any other owner makes the cast throw.
        /// A null row is passed on when nothing is selected.
        /// </summary>
        protected override void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            DataRow row = GetSelectedRow();
        
            ((DefaultFicheSectionControl)this.SectionOwner).InputDataRow = row;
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
            this.SuspendLayout();
            // 
            // FicheSubTableControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "FicheSubTableControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
