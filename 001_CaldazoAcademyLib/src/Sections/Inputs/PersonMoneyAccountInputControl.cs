/*
 * Records a money entry for a person, with a date, a description and a value, on top of the
 * InputControl frame. In edit mode LoadFields builds the entity from the id in InputDataRow and
 * fills the text boxes from the selected row. On confirm, ValidateFields requires a description.
 * Then Insert or Update, each marked with a PermissionRequired attribute, runs through
 * PermissionManager.Evaluate. Both refresh the table after saving.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Singleton;
using TalnoZa;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.Sections.Inputs
{
    public partial class PersonMoneyAccountInputControl : InputControl
    {
        /// <summary>
        /// Assigned only in LoadFields, and Update writes through it, so an edit needs LoadFields
        /// to have run first.
        /// </summary>
        private PersonMoneyAccount _personMoneyAccount;
        
        /// <summary>
        /// Never set by this control, yet both Insert and Update copy it into the entity, so the
        /// caller must set it.
        /// </summary>
        public long PersonId { get; set; }

        public PersonMoneyAccountInputControl( )
        {
            InitializeComponent( );

            // Starts the date as today in dd/MM/yyyy, the same pattern LoadFields writes.
            htbDate.Text = DateTime.Now.ToString( "dd/MM/yyyy" );
        }

        protected override void LoadFields( )
        {
            base.LoadFields( );

            _personMoneyAccount  = new PersonMoneyAccount( Convert.ToInt64( InputDataRow[ "id" ] ) );

            DataRow row = PersonMoneyAccount.SelectRow( InputDataRow );

            htbDescription.Text     = row["description"].ToString( );
            htbDate.Text            = DataConvert.ToDateTime( row["operation_date"] ).ToString( "dd/MM/yyyy" );
            // The "n" format adds group separators and two decimals, so 1234.5 shows as 1,234.50
            // under an en-US culture.
            htbValue.Text           = DataConvert.ToDecimal( row["money_value"], 0M ).ToString( "n" );
        }

        private bool ValidateFields( )
        {
            HideMessage( );

            // Only the description is checked here; the date and value text go straight to
            // DataConvert.
            if ( ErrorOnTextEmpty( htbDescription, true, true, "É necessário preencher o campo Descrição." ) )
            {
                return false;
            }

            return true;
        }

        protected override void OnConfirmClicked( )
        {
            if ( ValidateFields( ) )
            {
                // Insert and Update are dispatched; other roles leave this method without doing anything.
                switch ( InputRole )
                {
                    case InputRoles.Insert:
                        //Este insert se refere a permissão de inserir crediário
                        SingletonPattern<PermissionManager>.Instance.Evaluate( ( ) => Insert( ) );
                        break;
                    case InputRoles.Edit:
                        SingletonPattern<PermissionManager>.Instance.Evaluate( ( ) => Update( ) );
                        break;
                }
            }
        }

        /// <summary>
        /// Insere o registro de crediário
        /// </summary>
        [PermissionRequired( @"Secretaria\Alunos\Créditos\Inserir" )]
        public void Insert( )
        {
            // EmployeeId is the employee linked to the last authenticated person, while PersonId
            // is this control's property.
            PersonMoneyAccount personCrediary =
                new PersonMoneyAccount
                {
                    OperationDate   = DataConvert.ToDateTime(htbDate.Text),
                    Description     = htbDescription.Text,
                    MoneyValue      = DataConvert.ToDecimal(htbValue.Text),
                    PersonId        = this.PersonId,
                    EmployeeId      = Employee.GetByPersonId(SingletonPattern<LastAuthenticatedPerson>.Instance.PersonId).Id
                };

            personCrediary.Insert( );

            RefreshTable( );
            // ClearFields empties only the description, so the date and value stay filled for the
            // next entry.
            ClearFields( );

            HideMessage( );

            htbDescription.Focus( );
        }

        /// <summary>
        /// Altera o registro de crediário
        /// </summary>
        [PermissionRequired( @"Secretaria\Alunos\Créditos\Alterar" )]
        public void Update( )
        {
            _personMoneyAccount.Description     = htbDescription.Text;
            _personMoneyAccount.OperationDate   = DataConvert.ToDateTime( htbDate.Text );
            _personMoneyAccount.MoneyValue      = DataConvert.ToDecimal( htbValue.Text );
            _personMoneyAccount.PersonId        = this.PersonId;
            _personMoneyAccount.EmployeeId      = Employee.GetByPersonId(SingletonPattern<LastAuthenticatedPerson>.Instance.PersonId).Id;

            _personMoneyAccount.Update( );

            RefreshTable( );

            // After the table refresh, reloads the row this edit was opened from.
            RefreshRow( InputDataRow );

            HideMessage( );

            htbDescription.Focus( );
        }

        private void ClearFields( )
        {
            htbDescription.Text = string.Empty;
        }
    }
}
