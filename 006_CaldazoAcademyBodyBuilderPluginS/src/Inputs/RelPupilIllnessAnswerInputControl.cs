/*
 * Form section that records a pupil's answer to one illness question. Setting IllnessID shows that
 * illness's question and points the answer box's query at that illness's answers. LoadFields sets
 * IllnessID and PupilID from InputDataRow, so the box is ready before any saved answer is shown.
 * In edit mode, confirming first inserts typed text that matches no selection as a new
 * IllnessAnswer. The pupil link row is then inserted when the row's ID is null, or updated
 * otherwise.
 */
using System;
using System.Windows.Forms;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using TalnoZa.Data.TextBox;
using TalnoZa;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.DataObjects;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{
    public partial class RelPupilIllnessAnswerInputControl : InputControl
    {
        /// <summary>
        /// All three ids hold -1 until they are loaded or set.
        /// </summary>
        private long _mlngIllnessId = -1;
        private long _mlngPupilId = -1;
        private long _mlngIllnessAnswerId = -1;

        public RelPupilIllnessAnswerInputControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting this property also reloads the question label and the answer query, so assign it
        /// before filling htbAnswer.
        /// </summary>
        public long IllnessID
        {
            get
            {
                return _mlngIllnessId;
            }
            set
            {
                _mlngIllnessId = value;
                LoadIllnessQuestion();
            }
        }

        public long PupilID
        {
            get
            {
                return _mlngPupilId;
            }
            set
            {
                _mlngPupilId = value;
            }
        }

        /// <summary>
        /// Builds the query from the numeric illness id, so the popup lists only answers with that
        /// illness_id; the designer's query for illness_id=0 applies until this runs.
        /// </summary>
        private void LoadIllnessQuestion()
        {
            Illness illness = new Illness(_mlngIllnessId);
            this.lbQuestion.Text = illness.Question;

            htbAnswer.ShowPopDown = true;
            htbAnswer.QuerySQL = string.Format("select * from illness_answer where illness_id={0}", _mlngIllnessId);
            htbAnswer.Focus();
        }

        /// <summary>
        /// Only the answer text is required here; whether it matches an existing answer is handled
        /// in OnConfirmClicked.
        /// </summary>
        private bool ValidateFields()
        {
            if (base.ErrorOnTextEmpty(htbAnswer, true, true, "É necessário preencher o campo Resposta."))
                return false;
            

            return true;
        }

        protected override void LoadFields()
        {
            this.IllnessID = Convert.ToInt64(base.InputDataRow["ILLNESS_ID"]);
            this.PupilID = Convert.ToInt64(base.InputDataRow["PUPIL_ID"]);

            // A null ID means no answer is saved yet for this pupil and illness, so the box stays
            // empty; an ID of 0 or less is handled the same way.
            if (base.InputDataRow["ID"] != DBNull.Value)
            {
                long lgId = Convert.ToInt64(base.InputDataRow["ID"]);
                
                if (lgId > 0)
                {
                    // Follows the link row to its answer, so the answer text is shown and that
                    // answer's id is kept.
                    RelPupilIllnessAnswer obj = new RelPupilIllnessAnswer(lgId);
                    IllnessAnswer loAnswer = new IllnessAnswer(obj.IllnessAnswerID);

                    htbAnswer.Text = loAnswer.Answer;
                    _mlngIllnessAnswerId = loAnswer.Id;
                }
            }

            htbAnswer.Focus();
        }

        protected override void OnConfirmClicked()
        {
            if (this.ValidateFields())
            {
                switch (base.InputRole)
                {
                    case InputRoles.Insert:
                        break;
                    case InputRoles.Edit:
                        // Convert.ToInt64 gives 0 for a null SelectedValue. In that case the typed
                        // text is inserted below as a new answer of this illness, and its new id
                        // is used instead.
                        long lngIllAnswerId = Convert.ToInt64(htbAnswer.SelectedValue);
                        if (htbAnswer.SelectedValue == null)
                        {
                            IllnessAnswer obj = new IllnessAnswer();
                            obj.Answer = htbAnswer.Text;
                            obj.IllnessID = _mlngIllnessId;
                            obj.Insert();
                            lngIllAnswerId = obj.Id;
                        }

                        RelPupilIllnessAnswer relObj = null;
                        // The link row is created when the loaded row had no ID; otherwise the
                        // existing link is pointed at the chosen answer. In both cases the pupil
                        // id set in LoadFields is written.
                        if (base.InputDataRow["ID"] == DBNull.Value)
                        {
                            relObj = new RelPupilIllnessAnswer();

                            relObj.IllnessAnswerID = lngIllAnswerId;
                            relObj.PupilID = _mlngPupilId;
                            relObj.Insert();
                        }
                        else
                        {
                            relObj = new RelPupilIllnessAnswer(Convert.ToInt64(base.InputDataRow["ID"]));
                            relObj.IllnessAnswerID = Convert.ToInt64(lngIllAnswerId);
                            relObj.PupilID = _mlngPupilId;

                            relObj.Update();
                        }
                        base.HideMessage();                                                

                        break;
                    default:
                        break;
                }
            }
        }

        protected override void OnCancelClicked()
        {
            // Cancel empties the answer box through its Clear method.
            htbAnswer.Clear();
        }
    }
}
