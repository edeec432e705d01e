/*
 * Inserts or edits the link between a pupil and an exam, holding the exam and its two dates. In
 * edit mode, LoadFields loads the existing record into _objRelPupilExamination, and
 * UpdatePupilExamination later writes to that record. Insert instead builds a new record tied to
 * PupilId, which the caller sets. On confirm, the fields are validated and the matching action is
 * run through the PermissionManager. Each action carries the permission path it needs.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using TalnoZa;
using TalnoZa.Patterns;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs
{
    public partial class RelPupilExaminationInputControl : InputControl
    {
        #region "Class global variables"

        /// <summary>
        /// This field is set only by LoadFields. UpdatePupilExamination depends on it, so edit mode
        /// needs LoadFields to have run first.
        /// </summary>
        private RelPupilExamination _objRelPupilExamination;
        /// <summary>
        /// This value is written to a new record by InsertPupilExamination.
        /// </summary>
        private long _pupilId;

        #endregion

        #region "Properties"

        public long PupilId
        {
            get { return _pupilId; }
            set { _pupilId = value; }
        }

        #endregion

        #region "Class constructors"

        public RelPupilExaminationInputControl()
        {
            InitializeComponent();
            // These items are suggestions in dd/MM/yyyy, matching the 00/00/0000 mask. Expiration
            // offers one, two and three months ahead. AddMonths clamps the day when the target
            // month is shorter, so the 31st becomes the 30th in a 30-day month.
            htbExaminationDate.Items.Add(new HyperTextItem(DateTime.Today.ToString("dd/MM/yyyy")));
            htbExpirationDate.Items.Add(new HyperTextItem(DateTime.Today.AddMonths(1).ToString("dd/MM/yyyy")));
            htbExpirationDate.Items.Add(new HyperTextItem(DateTime.Today.AddMonths(2).ToString("dd/MM/yyyy")));
            htbExpirationDate.Items.Add(new HyperTextItem(DateTime.Today.AddMonths(3).ToString("dd/MM/yyyy")));
        }

        #endregion

        #region "Class behaivors"

        protected override void OnConfirmClicked()
        {
            // When validation fails it has already shown its message, so nothing is saved.
            if (!ValidateFields())
                return;

            // Roles other than Insert and Edit do nothing.
            switch (InputRole)
            {
                case InputRoles.Insert:
                    // Running the action through Evaluate applies the permission check tied to the
                    // method's PermissionRequired attribute.
                    SingletonPattern<PermissionManager>.Instance.Evaluate(() => InsertPupilExamination());
                    break;
                case InputRoles.Edit:
                    SingletonPattern<PermissionManager>.Instance.Evaluate(() => UpdatePupilExamination());
                    break;
            }
        }

        [PermissionRequired("Secretaria\\Alunos\\Exames\\Alterar")]
        public void UpdatePupilExamination()
        {
            _objRelPupilExamination.ExaminationId = Convert.ToInt64(htbExamination.SelectedValue);
            _objRelPupilExamination.ExaminationDate = Convert.ToDateTime(htbExaminationDate.Text);
            _objRelPupilExamination.ExpirationDate = Convert.ToDateTime(htbExpirationDate.Text);
            _objRelPupilExamination.Update();
            // Clears any error message left from an earlier failed validation.
            HideMessage();
        }

        [PermissionRequired("Secretaria\\Alunos\\Exames\\Inserir")]
        public void InsertPupilExamination()
        {
            RelPupilExamination objRelPupilExamination = new RelPupilExamination();
            objRelPupilExamination.ExaminationId = Convert.ToInt64(htbExamination.SelectedValue);
            objRelPupilExamination.ExaminationDate = Convert.ToDateTime(htbExaminationDate.Text);
            objRelPupilExamination.ExpirationDate = Convert.ToDateTime(htbExpirationDate.Text);
            objRelPupilExamination.PupilId = _pupilId;
            objRelPupilExamination.Insert();
            HideMessage();
        }

        private bool ValidateFields()
        {
            // The checks run in field order, and the first failure shows its message and stops the
            // check.
            if (ErrorOnTextEmpty(htbExamination, true, true, "É necessário preencher o campo Exame."))
            {
                return false;
            }
            if (!CaldazoUtils.IsDate(htbExaminationDate.Text))
            {
                ShowMessage(MessageTypes.Error, "É necessario preencher o campo Data do Exame.");
                return false;
            }
            if (!CaldazoUtils.IsDate(htbExpirationDate.Text))
            {
                ShowMessage(MessageTypes.Error, "É necessario preencher o campo Validade.");
                return false;
            }

            return true;
        }

        protected override void OnCancelClicked()
        {
            htbExamination.Clear();
            // Only the exam and exam date fields are cleared here.
            htbExaminationDate.Clear();
        }

        protected override void LoadFields()
        {
            base.LoadFields();
            // The record is loaded by the row's ID so that a later update changes that same
            // record.
            _objRelPupilExamination = new RelPupilExamination(Convert.ToInt64(InputDataRow["ID"]));

            // The joined row supplies EXAMINATION_NAME for display, which the record itself does
            // not hold.
            DataObjectRow dataObjectRow = RelPupilExamination.Select(Convert.ToInt64(InputDataRow["ID"]));
            htbExamination.Text = dataObjectRow["EXAMINATION_NAME"].ToString();
            htbExaminationDate.Text = dataObjectRow["EXAMINATION_DATE"].ToString();
            // The expiration date comes from the record's DateTime property, while the exam date
            // text comes from the row.
            htbExpirationDate.Text = _objRelPupilExamination.ExpirationDate.ToString();
        }

        #endregion
    }
}
