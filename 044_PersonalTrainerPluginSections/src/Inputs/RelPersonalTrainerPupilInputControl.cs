/*
 * Links a pupil to a personal trainer: the user picks a pupil in the query-backed text box and, on
 * confirm, the choice is validated and then inserted as a new link or written onto the loaded one,
 * depending on the input role, each through the permission manager. Set PersonalTrainerId before
 * an insert; an edit needs LoadFields to have run first.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Inputs;
using TalnoZa.KurupiText.Data.TextBox;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Caldazo.Academy.Lib.AccessProfilePermissions;

namespace PersonalTrainerPlugin.Sections.Inputs
{
    public partial class RelPersonalTrainerPupilInputControl : InputControl
    {
        #region Fields

        private RelPersonalTrainerPupil _objRelPersonalTrainerPupil;
        /// <summary>
        /// Read only by Insert; an edit keeps the trainer already stored on the record.
        /// </summary>
        private Int64 _pesonalTrainerId;
        #endregion //Fields

        public Int64 PersonalTrainerId
        {
            get { return _pesonalTrainerId; }
            set { _pesonalTrainerId = value; }
        }

        #region Constructor

        public RelPersonalTrainerPupilInputControl()
        {
            InitializeComponent();
        }

        #endregion //Constructor

        #region Buttons

        protected override void OnConfirmClicked()
        {
            if (!ValidateFields())
            {
                return;
            }

            // Any role other than Insert or Edit does nothing after validation.
            switch (InputRole)
            {
                case InputRoles.Insert:

                    SingletonPattern<PermissionManager>.Instance.Evaluate(() => Insert());

                    break;
                case InputRoles.Edit:

                    SingletonPattern<PermissionManager>.Instance.Evaluate(() => UpdatePupilExamination());

                    break;

            }
        }

        [Caldazo.Academy.Lib.AccessProfilePermissions.PermissionRequiredAttribute("Personal Trainer\\Alunos\\Alterar")]
        public void UpdatePupilExamination()
        {
            // SelectedValue comes from the pup.ID column set as the box's value field, so only the
            // pupil of the loaded link changes.
            _objRelPersonalTrainerPupil.PupilId = Convert.ToInt64(ktbPupil.SelectedValue);
            _objRelPersonalTrainerPupil.Update();

            HideMessage();
        }

        [Caldazo.Academy.Lib.AccessProfilePermissions.PermissionRequiredAttribute("Personal Trainer\\Alunos\\Inserir")]
        public void Insert()
        {
            RelPersonalTrainerPupil objRelPersonalTrainerPupil = new RelPersonalTrainerPupil();
            objRelPersonalTrainerPupil.PupilId = Convert.ToInt64(ktbPupil.SelectedValue);
            objRelPersonalTrainerPupil.PersonalTrainerId = _pesonalTrainerId;
            objRelPersonalTrainerPupil.Insert();

            HideMessage();
        }

        private bool ValidateFields()
        {
            // Blocks the confirm when ErrorOnTextEmpty reports the pupil box as empty.
            if (ErrorOnTextEmpty(this.ktbPupil, true, true, "É necessário selecionar o aluno."))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        protected override void OnCancelClicked()
        {
            this.ktbPupil.Clear();

        }

        #endregion //Buttons

        protected override void LoadFields()
        {
            base.LoadFields();
            // Both lookups use the same ID: the object is kept for UpdatePupilExamination, and the
            // selected row supplies the name and id that preselect the pupil.
            _objRelPersonalTrainerPupil = new RelPersonalTrainerPupil(Convert.ToInt64(InputDataRow["ID"]));
            DataObjectRow _objeto = RelPersonalTrainerPupil.Select(Convert.ToInt64(InputDataRow["ID"]));
            ktbPupil.SetSelectedItem(_objeto["PUPIL_NAME"].ToString(), _objeto["PUPIL_id"]);
        }

    }
}
