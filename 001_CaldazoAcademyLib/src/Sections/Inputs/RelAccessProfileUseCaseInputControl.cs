/*
 * Edits one link between an access profile and a use case. The use case is picked in a data-bound
 * dropdown over USE_CASE, and the profile ID comes from the caller through AccessProfileId. On
 * confirm, Insert creates a new link from both IDs, while Edit changes only the use case of the
 * link loaded in LoadFields.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using TalnoZa;
using TalnoZa.Data.TextBox;
using Caldazo.Academy.Lib.DataObjects;

namespace Caldazo.Academy.Lib.Sections.Inputs
{
    public partial class RelAccessProfileUseCaseInputControl : InputControl
    {
        private RelAccessProfileUseCase mobjRelAccessProfileUseCase;

        public long AccessProfileId
        {
            get { return mlngAccessProfile; }
            set { mlngAccessProfile = value; }
        }
        /// <summary>
        /// Stays -1 until the caller sets AccessProfileId; Insert writes whatever value it holds.
        /// </summary>
        private long mlngAccessProfile = -1;

        public RelAccessProfileUseCaseInputControl()
        {
            InitializeComponent();
        }

        protected override void OnConfirmClicked()
        {
            if (ValidateFields())
            {
                switch (InputRole)
                {
                    case InputControl.InputRoles.Insert:
                        new RelAccessProfileUseCase()
                        {
                            UseCaseId = Convert.ToInt64(htbUseCase.SelectedValue),
                            AccessProfileId = mlngAccessProfile
                        }.Insert();
                        break;
                    case InputControl.InputRoles.Edit:
                        mobjRelAccessProfileUseCase.UseCaseId = Convert.ToInt64(htbUseCase.SelectedValue);
                        mobjRelAccessProfileUseCase.Update();
                        break;
                }
            }
        }

        private bool ValidateFields()
        {
            HideMessage();
            // Only emptiness of the text is checked; the ID saved on confirm comes from
            // SelectedValue.
            if (ErrorOnTextEmpty(htbUseCase, true, true, "É necessário preencher o campo Caso de Uso."))
            {
                return false;
            }

            return true;
        }

        protected override void OnCancelClicked()
        {
            this.htbUseCase.Clear();
            // Cancel clears the field and disposes the parent control that hosts this one.
            this.Parent.Dispose();
        }

        protected override void LoadFields()
        {
            base.LoadFields();

            mobjRelAccessProfileUseCase = new RelAccessProfileUseCase(Convert.ToInt64(this.InputDataRow["ID"]));
            // The object built above is kept for Edit, while this separate Select supplies the
            // USE_CASE_DESCRIPTION column shown as the field's text.
            Bridevan.Biblioteca.DatabaseLib.DataObject.DataObjectRow objRelAccessProfileUseCase = RelAccessProfileUseCase.Select(Convert.ToInt64(this.InputDataRow["ID"]));
            htbUseCase.Text = objRelAccessProfileUseCase["USE_CASE_DESCRIPTION"].ToString();
        }
    }
}
