/*
 * Provides the form that links an examination to an activity and sets how many days after expiry
 * access is blocked. The constructor fills the fixed day choices. In edit mode, LoadFields loads
 * the record and widens the examination query so the current examination stays listed.
 * OnConfirmClicked validates the input and then calls InsertActivityExamination or
 * UpdateActivityExamination, depending on InputRole; each call goes through PermissionManager and
 * carries its own PermissionRequired path. ActivityId must be set before an insert.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Forms;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Inputs;
using TalnoZa.KurupiText;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs
{
    public partial class RelActivityExaminationInputControl : InputControl
    {
        /// <summary>
        /// Created in LoadFields, and the edited record that UpdateActivityExamination writes.
        /// </summary>
        private RelActivityExamination _objRelActivityExamination;
        /// <summary>
        /// Copied into each new record by InsertActivityExamination.
        /// </summary>
        private long _activityId;

        public long ActivityId
        {
            get { return _activityId; }
            set { _activityId = value; }
        }

        public RelActivityExamination ObjRelActivityExamination
        {
            get { return _objRelActivityExamination; }
            set { _objRelActivityExamination = value; }
        }
	
        #region construtor

        public RelActivityExaminationInputControl()
        {
            InitializeComponent();
            // The item tags are the day counts saved as DaysToBlock; 9999 is the "Não bloquear."
            // choice and 0 is "Dia da expiração.".
            ktbDaysToBlock.Items.Add(new KurupiTextItem("Não bloquear.", 9999));
            ktbDaysToBlock.Items.Add(new KurupiTextItem("Dia da expiração.", 0));
            ktbDaysToBlock.Items.Add(new KurupiTextItem("15", 15));
            ktbDaysToBlock.Items.Add(new KurupiTextItem("30", 30));
            ktbDaysToBlock.Items.Add(new KurupiTextItem("45", 45));
            ktbDaysToBlock.Items.Add(new KurupiTextItem("60", 60));

            ktbDaysToBlock.SelectItemByText("Não bloquear.");
        }

        #endregion

        #region overrides

        protected override void OnConfirmClicked()
        {
            if (!ValidateFields())
            {
                return;
            }

            // Roles other than Insert and Edit do nothing after validation.
            switch (InputRole)
            {
                case InputRoles.Insert:
                    PermissionManager.Instance.Evaluate(() => InsertActivityExamination());
                    break;
                case InputRoles.Edit:
                    PermissionManager.Instance.Evaluate(() => UpdateActivityExamination());
                    break;
            }
        }

        [PermissionRequired("Secretaria\\Atividades\\Exames\\Alterar")]
        public void UpdateActivityExamination()
        {
            _objRelActivityExamination.ExaminationId = Convert.ToInt64(ktbExamination.SelectedValue);
            // The selected item's tag is stored, with 0 given as DataConvert's default.
            _objRelActivityExamination.DaysToBlock = DataConvert.ToInt16(ktbDaysToBlock.SelectedValue, 0);

            _objRelActivityExamination.Update();
            HideMessage();
        }

        [PermissionRequired("Secretaria\\Atividades\\Exames\\Inserir")]
        public void InsertActivityExamination()
        {
            RelActivityExamination objActivityExamination = new RelActivityExamination();
            objActivityExamination.ExaminationId = Convert.ToInt64(ktbExamination.SelectedValue);
            objActivityExamination.ActivityId = _activityId;
            objActivityExamination.DaysToBlock = DataConvert.ToInt16(ktbDaysToBlock.SelectedValue, 0);

            objActivityExamination.Insert();
            HideMessage();
        }

        private bool ValidateFields()
        {
            if (ErrorOnTextEmpty(ktbExamination, true, true, "É necessário preencher o campo Exame."))
            {
                return false;
            }

            return true;
        }

        protected override void OnCancelClicked()
        {
            // Only the examination box is cleared; the day choice stays as it was.
            ktbExamination.Clear();
        }

        protected override void LoadFields()
        {
            base.LoadFields();
            // The record ID comes from InputDataRow, which is read after base.LoadFields().
            _objRelActivityExamination = new RelActivityExamination(Convert.ToInt64(InputDataRow["ID"]));
            // The row is loaded separately to get EXAMINATION_NAME, which is the text the
            // examination box selects by.
            DataObjectRow objRow = RelActivityExamination.Select(Convert.ToInt64(InputDataRow["ID"]));

            // Unlike the designer query, this one also lists the examination already linked by
            // this record, so it can still be selected when editing.
            ktbExamination.QuerySQL = @"SELECT E.NAME, E.ID " +
                                      @" FROM (EXAMINATION E LEFT JOIN REL_ACTIVITY_EXAMINATION RPE ON (RPE.EXAMINATION_ID=E.ID)) " +
                                      @"WHERE (RPE.ID is null or RPE.ID = " + _objRelActivityExamination.Id + ")";

            ktbExamination.SelectItemByText(objRow["EXAMINATION_NAME"].ToString());
            // Maps the stored value back to item text: 0 gives "Dia da expiração.", 9999 gives
            // "Não bloquear.", and any other value is looked up by its digits, so 30 selects "30".
            short daysToBlock = DataConvert.ToInt16(_objRelActivityExamination.DaysToBlock, 0);

            if (daysToBlock == 0)
            {
                ktbDaysToBlock.SelectItemByText("Dia da expiração.");
            }
            else
            {
                if (daysToBlock == 9999)
                {
                    ktbDaysToBlock.SelectItemByText("Não bloquear.");
                }
                else
                {
                    ktbDaysToBlock.SelectItemByText(daysToBlock.ToString());
                }
            }
           
        }

        private void ktbDaysToBlock_MaskInputRejected(object sender, MaskInputRejectedEventArgs e)
        {
        }

        #endregion
    }
}
