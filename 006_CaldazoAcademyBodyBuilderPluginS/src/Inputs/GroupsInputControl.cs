using System;
using System.Windows.Forms;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.DataObjects;
using Bridevan.Biblioteca.DatabaseLib.DataObject;


namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{
    /// <summary>
    /// Classe que representa um controle de entrada de dados (<see cref="InputControl"/>)
    /// destinado tratar o cadastro/edição de grupos musculare.
    /// </summary>
    public partial class GroupsInputControl : InputControl
    {
        //---------------------------------------------------------------------
        #region Private Attributes

        private GroupMuscle mobjGroups;

        #endregion

		//---------------------------------------------------------------------
		#region Constructor

		/// <summary>
		/// Construtor padrão.
		/// </summary>
		public GroupsInputControl()
		{
			InitializeComponent();
		}

        #endregion
        
        //---------------------------------------------------------------------
        #region Protected Methods

        /// <summary>
        /// Método que carrega os campos do controle com as informações da linha passada
        /// como associada a este controle de entrada no momento da criação do mesmo.
        /// </summary>
        protected override void LoadFields()
        {
            base.LoadFields();

            base.HideMessage();

            // The id column of the row handed to this control identifies the record; the same id
            // builds the object that Confirm later updates, so editing never needs a fresh lookup.
            mobjGroups = new GroupMuscle(Convert.ToInt64(base.InputDataRow["id"]));

            // The field is filled from a fresh select by id rather than from the passed row, so it
            // shows the stored name even if the listing row is stale.
            DataObjectRow objRow = GroupMuscle.Select(Convert.ToInt64(base.InputDataRow["id"]));

            this.htbName.Text = objRow["name"].ToString();
        }

        #endregion

        //---------------------------------------------------------------------
        #region Private Methods

        private bool ValidateFields()
        {
            this.HideMessage();

            // An empty name blocks saving; the error message is shown against the name box and
            // nothing reaches the database.
            if (this.ErrorOnTextEmpty(this.htbName, true, true, "É necessário preencher o campo Nome."))
            {
                return false;
            }
            else
            {
                return true;
            }            
        }

        #endregion

        //---------------------------------------------------------------------
        #region Protected Event Handling Methods		

        /// <summary>
        /// Evento disparado ao clicar no botão Confirmar
        /// </summary>
        protected override void OnConfirmClicked()
        {
            //Atualizar grupo muscular
            switch (this.InputRole)
            {
                case InputRoles.Edit:
                    //Verifica se todos os campos necessários estão corretamente preenchidos.
                    if (ValidateFields())
                    {
                        // Edition reuses the object built in LoadFields, so that method must have
                        // run before Confirm in this role.
                        this.mobjGroups.Name = this.htbName.Text;

                        this.mobjGroups.Update();                        

                        // Only the edited row is refreshed, keeping the listing position; an
                        // insertion instead reloads the whole table.
                        this.RefreshRow(this.InputDataRow);
                        
                        // The message area is hidden again before the success notice so an earlier
                        // validation error never stays beside it.
                        this.HideMessage();
                        this.ShowEditionSuccessfulMessage(this.htbName);

                    }                    
                    break;
                // Each insertion creates a new object, so confirming twice with the same text
                // stores two records; nothing here checks for duplicates.
                case InputRoles.Insert:
                    //Verifica se todos os campos necessários estão corretamente preenchidos.
                    if (ValidateFields())
                    {
                        //A operação de criação do novo registro responsável pelos dados inseridos.
                        GroupMuscle objGroups = new GroupMuscle();

                        objGroups.Name = this.htbName.Text;

                        //Insere a nova linha no banco de dados.
                        objGroups.Insert();
                        
                        // The table is refreshed before the field is cleared, and the field is
                        // cleared before the notice so the panel is ready for the next entry.
                        this.RefreshTable();
                        this.ClearFields();
                        this.HideMessage();
                        this.ShowRegisterSuccessfulMessage(this.htbName);
                    }                    

                    break;
            }
        }

        /// <summary>
        /// Evento disparado ao clicar no botão Cancelar
        /// </summary>
        /// <param name="sender">Objeto que origina o evento</param>
        /// <param name="e">Parâmetros do evento</param>
        private void btCancel_Click(object sender, EventArgs e)
        {
            // Cancel only clears the text and the message; it neither restores the stored name nor
            // touches the database.
            this.ClearFields();
            this.HideMessage();
        }
             
        #endregion

        //---------------------------------------------------------------------
        #region Private Methods

        /// <summary>
        /// Metodo para limpar os campos do Modal apos inserir algum grupo muscular ou cancelar
        /// </summary>
        private void ClearFields()
        {
            this.htbName.Text = string.Empty;            
        }
        
        #endregion
    }
}
