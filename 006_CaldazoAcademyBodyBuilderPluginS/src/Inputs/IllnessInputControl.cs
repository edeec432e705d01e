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
    /// destinado tratar o cadastro/edição de doenças.
    /// </summary>
    public partial class IllnessInputControl : InputControl
    {
        //---------------------------------------------------------------------
        #region Private Attributes

        private Illness mobjIllness;

        #endregion

		//---------------------------------------------------------------------
		#region Constructor

		/// <summary>
		/// Construtor padrão.
		/// </summary>
		public IllnessInputControl()
		{
			InitializeComponent();
        }

        #endregion
        
        //---------------------------------------------------------------------
        #region Protected Methods
        
        protected override void LoadFields()
        {
            base.LoadFields();

            base.HideMessage();

            // The id column of the row handed to this control identifies the record; Confirm in
            // edition mode updates this same object.
            this.mobjIllness = new Illness(Convert.ToInt64(base.InputDataRow["id"]));

            // The text comes from a fresh select by id, reading the question column, so it shows
            // the stored question rather than the listing's copy.
            DataObjectRow objRow = Illness.Select(Convert.ToInt64(base.InputDataRow["id"]));

            this.htbName.Text = objRow["question"].ToString();
        }

        #endregion

        //---------------------------------------------------------------------
        #region Private Methods

        /// <summary>
        /// Método de validação da entrada de texto 
        /// </summary>
        /// <returns>True caso o campo de texto esteja preenchido e False caso contrário</returns>
        private bool ValidateFields()
        {
            this.HideMessage();

            // An empty question blocks saving; the error is shown against the text box and nothing
            // is written.
            if (this.ErrorOnTextEmpty(this.htbName, true, true, "É necessário preencher o campo Pergunta."))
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
            //Atualizar Illness
            switch (this.InputRole)
            {
                case InputRoles.Edit:
                    //Verifica se todos os campos necessários estão corretamente preenchidos.
                    if (ValidateFields())
                    {
                        // Edition depends on the object built in LoadFields, so that method must
                        // have run before Confirm in this role.
                        this.mobjIllness.Question = this.htbName.Text;

                        this.mobjIllness.Update();                        

                        // Only the edited row is refreshed, while an insertion reloads the whole
                        // table.
                        this.RefreshRow(this.InputDataRow);
                        
                        // The message area is cleared before the success notice so a prior
                        // validation error does not remain.
                        this.HideMessage();
                        this.ShowEditionSuccessfulMessage(this.htbName);

                    }                    
                    break;
                // Every insertion builds a new object, so repeating the same question stores it
                // again; no duplicate check happens here.
                case InputRoles.Insert:
                    //Verifica se todos os campos necessários estão corretamente preenchidos.
                    if (ValidateFields())
                    {
                        //A operação de criação do novo registro responsável pelos dados inseridos.
                        Illness objIllness = new Illness();

                        objIllness.Question = this.htbName.Text;

                        //Insere a nova linha no banco de dados.
                        objIllness.Insert();
                        
                        // Refreshing precedes clearing so the new record is listed and the field
                        // is empty for the next question.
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
            // Cancel only clears the text and message; the stored question is not reloaded and
            // nothing is saved.
            this.ClearFields();
            this.HideMessage();
        }
             
        #endregion

        //---------------------------------------------------------------------
        #region Private Methods

        private void ClearFields()
        {
            this.htbName.Text = string.Empty;            
        }
        
        #endregion
    }
}
