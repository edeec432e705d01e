/*
 * Edits or inserts one named Repeat record through a form with a single text field labelled
 * "Séries". LoadFields builds mobjRepeat from the "id" of InputDataRow and fills the text box from
 * the NAME column. OnConfirmClicked validates, then picks a path by InputRole: Edit updates the
 * held mobjRepeat, and Insert saves a new object. Edit relies on LoadFields having run first,
 * because it writes into mobjRepeat.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.DataObjects;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{
    public partial class RepeatInputControl : InputControl
    {
        /* ==========================================[ ATTRIBUTES ]========================================== */

        #region ATTRIBUTES

        private Repeat mobjRepeat;

        #endregion

        /* ==========================================[ CONSTRUCTOR ]========================================== */

        #region CONSTRUCTOR

        public RepeatInputControl()
        {
            InitializeComponent();
        }
        
        #endregion

        /* ==========================================[ LOAD FUNCTIONS ]========================================== */

        #region LOAD FUNCTIONS

        protected override void LoadFields()
        {
            base.LoadFields();

            this.HideMessage();

            // Kept so that a later Edit confirm updates the record with this same id.
            this.mobjRepeat = new Repeat(Convert.ToInt64(this.InputDataRow["id"]));

            // The name shown is read by a separate Select on the same id, not taken from
            // mobjRepeat.
            DataObjectRow objRow = Repeat.Select(Convert.ToInt64(this.InputDataRow["id"]));
            htbRepeat.Text = objRow["NAME"].ToString();
        }

        #endregion

        /* ==========================================[ VALIDATION FUNCTIONS ]========================================== */

        #region VALIDATION FUNCTIONS

        bool ValidateFields()
        {
            this.HideMessage();

            // An empty field is the only check: it shows this message and blocks the save.
            if(this.ErrorOnTextEmpty(htbRepeat, true, true, "É necessário preencher o campo Séries."))
                return false;
           
            return true;
        }

        #endregion

        /* ==========================================[ EVENT FUNCTIONS ]========================================== */

        #region EVENT FUNCTIONS

        protected override void OnConfirmClicked()
        {
            switch (this.InputRole)
            { 
                case InputRoles.Edit:
                    if (ValidateFields()) 
                    {   
                        // Writes into the object set in LoadFields, so the update goes to the row
                        // that was loaded.
                        mobjRepeat.Name = htbRepeat.Text;
                        this.mobjRepeat.Update();
                        // Only the edited row is refreshed, because it is already in the table.
                        // Insert refreshes the whole table, since the new row is not there yet.
                        this.RefreshRow(this.InputDataRow);

                        this.HideMessage();
                        this.ShowEditionSuccessfulMessage(htbRepeat);
                    }
   
                    break;
                case InputRoles.Insert:
                    if (ValidateFields())
                    {
                       // A new object is used, so the loaded mobjRepeat stays as it was.
                       Repeat objRepeat = new Repeat
                       {
                           Name = htbRepeat.Text
                       };
                        objRepeat.Insert();
                        this.RefreshTable();

                        // Clearing after a save leaves the form ready for the next entry.
                        ClearFields();

                        this.HideMessage();
                        this.ShowRegisterSuccessfulMessage(htbRepeat);
                    }

                    break;
            }
        }

        /// <summary>
        /// Connected to btCancel in InitializeComponent. It resets the field without saving.
        /// </summary>
        private void btCancel_Click(object sender, EventArgs e)
        {
            this.ClearFields();
            this.HideMessage();
        }

        #endregion

        /* ==========================================[ INTERNAL FUNCTIONS ]========================================== */

        #region INTERNAL FUNCTIONS

        private void ClearFields()
        {
            htbRepeat.Text = string.Empty;
        }
        
        #endregion

    }
}
