/*
 * Form section for entering the answer options of one illness question. New answers are saved
 * under mlngIllnessID, which stays -1 until GroupId is set. In edit mode LoadFields reads the
 * answer by the ID column of InputDataRow, and confirming writes the edited text back with Update.
 */
using System;
using System.Windows.Forms;

using Bridevan.Biblioteca.DatabaseLib.DataObject;
using TalnoZa;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.DataObjects;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{
    public partial class IllnessAnswerInputControl : InputControl
    {
        /// <summary>
        /// Reads and writes mlngIllnessID, the illness that inserted answers are attached to.
        /// </summary>
        public long GroupId
        {
            get
            {
                return mlngIllnessID;
            }
            set
            {
                mlngIllnessID = value;
            }
        }

        long mlngIllnessID = -1;

        public IllnessAnswerInputControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads the answer text from the database by the row's ID rather than taking it from the
        /// row's own columns.
        /// </summary>
        protected override void LoadFields()
        {
            long lgId = Convert.ToInt64(base.InputDataRow["ID"]);
            IllnessAnswer oIaObj = new IllnessAnswer(lgId);

            this.htbAnswer.Text = oIaObj.Answer;
        }

        

        /// <summary>
        /// Insert clears the message before checking the field; in both modes an empty Resposta
        /// stops the save. Neither mode refreshes the table or empties the field after saving.
        /// </summary>
        protected override void OnConfirmClicked()
        {            
            switch (base.InputRole)
            {
                case InputRoles.Insert:
                    base.HideMessage();

                    
                    if (base.ErrorOnTextEmpty(htbAnswer, true, true, "É necessário preencher o campo Resposta."))
                        return;
                    
                    IllnessAnswer oIaObj = new IllnessAnswer();
                    oIaObj.IllnessID = mlngIllnessID;
                    oIaObj.Answer = htbAnswer.Text;                    
                    oIaObj.Insert();
                    break;

                case InputRoles.Edit:
                    long lgId = Convert.ToInt64(base.InputDataRow["ID"]);

                    if (base.ErrorOnTextEmpty(htbAnswer, true, true, "É necessário preencher o campo Resposta."))
                        return;
                    
                    IllnessAnswer oIaUObj = new IllnessAnswer(lgId);
                    oIaUObj.Answer = htbAnswer.Text;
                    oIaUObj.Update();
                    break;
                default:
                    break;
            }
        }

        protected override void OnCancelClicked()
        {
            // Cancel only empties the answer text.
            htbAnswer.Text = string.Empty;
        }
    }
}
