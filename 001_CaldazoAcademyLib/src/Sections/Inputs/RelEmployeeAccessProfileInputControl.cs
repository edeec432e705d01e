/*
 * Edits one link between an employee and an access profile, in the same way as the use-case link
 * control. The profile is picked in a query-backed dropdown over access_profile, which PrefixWord
 * can optionally narrow, and the employee ID is supplied by the caller. Insert creates a link from
 * both IDs; Edit replaces only the profile of the link loaded in LoadFields.
 */
using System;
using System.Data;
using Caldazo.Academy.Lib.DataObjects;

namespace Caldazo.Academy.Lib.Sections.Inputs
{
    public partial class RelEmployeeAccessProfileInputControl : InputControl
    {
        private RelEmployeeAccessProfile mobjRelEmployeeAccessProfile;
        private string _prefixWord;

        public long EmployeeId
        {
            get { return mlngEmployeeId; }
            set { mlngEmployeeId = value; }
        }
        /// <summary>
        /// Stays -1 until the caller sets EmployeeId; Insert uses it as it stands.
        /// </summary>
        private long mlngEmployeeId = -1;

        public RelEmployeeAccessProfileInputControl()
        {
            InitializeComponent();
            // This default query lists every access profile until PrefixWord narrows it.
            htbUseCase.QuerySQL = "select * from access_profile";
        }

        protected override void OnConfirmClicked()
        {
            if (ValidateFields())
            {
                switch (InputRole)
                {
                    case InputControl.InputRoles.Insert:
                        new RelEmployeeAccessProfile()
                        {
                            AccessProfileId = Convert.ToInt64(htbUseCase.SelectedValue),
                            EmployeeId = mlngEmployeeId
                        }.Insert();
                        break;
                    case InputControl.InputRoles.Edit:
                        mobjRelEmployeeAccessProfile.AccessProfileId = Convert.ToInt64(htbUseCase.SelectedValue);
                        mobjRelEmployeeAccessProfile.Update();
                        break;
                }
            }
        }

        private bool ValidateFields()
        {
            HideMessage();
            // Only emptiness of the text is checked; the ID saved on confirm comes from
            // SelectedValue.
            if (ErrorOnTextEmpty(htbUseCase, true, true, "É necessário preencher o campo Perfil de Acesso."))
            {
                return false;
            }

            return true;
        }

        protected override void OnCancelClicked()
        {
           htbUseCase.Clear();
            this.Parent.Dispose();
        }

        protected override void LoadFields()
        {
            base.LoadFields();

            mobjRelEmployeeAccessProfile = new RelEmployeeAccessProfile(Convert.ToInt64(this.InputDataRow["ID"]));
            // This Select supplies the ACCESS_PROFILE_DESCRIPTION column used as display text; the
            // object built above is the one Edit updates.
            Bridevan.Biblioteca.DatabaseLib.DataObject.DataObjectRow objRelEmployeeAccessProfile = RelEmployeeAccessProfile.Select(Convert.ToInt64(this.InputDataRow["ID"]));
            htbUseCase.Text = objRelEmployeeAccessProfile["ACCESS_PROFILE_DESCRIPTION"].ToString();
        }

        public string PrefixWord
        {
            get { return _prefixWord; }
            set
            {
                _prefixWord = value;

                // Only an exact empty string restores the unfiltered query. Any other value, null
                // included, filters on prefix_word with that value as the single parameter; for
                // example "ADM" is bound to the ? placeholder. The parameters are cleared in both
                // branches so an earlier value never lingers.
                if (_prefixWord != string.Empty)
                {
                    htbUseCase.QuerySQL = "select * from access_profile where prefix_word=?";
                    htbUseCase.QueryParams.Clear();
                    htbUseCase.QueryParams.Add(_prefixWord);
                }
                else
                {
                    htbUseCase.QuerySQL = "select * from access_profile";
                    htbUseCase.QueryParams.Clear();
                }
            }
        }
    }
}
