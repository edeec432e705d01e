/*
 * Data-entry panel for recording a personal trainer's lesson with a pupil. Setting
 * PersonalTrainerId shows the trainer's name and rebuilds the pupil lookup query, which the "own
 * pupils only" checkbox also rebuilds. Confirm validates the pupil, then inserts a new lesson or
 * updates the one loaded by LoadFields, running each call through the permission manager. Choosing
 * a pupil, by list or by biometric lookup, shows their photo scaled to the picture box.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.DataObjects;
using TalnoZa.KurupiText;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Patterns;

using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.Properties;
using System.Linq.Expressions;


namespace PersonalTrainerPlugin.Sections.Inputs
{
    public partial class PersonalLessonInputControl : InputControl
    {
        private PersonalLesson _objPersonalLesson;
        /// <summary>
        /// Holds 0 until PersonalTrainerId is set, and Insert and the filtered pupil query both
        /// read it.
        /// </summary>
        private long _pesonalTrainerId;

        public long PersonalTrainerId
        {
            get { return _pesonalTrainerId; }
            // Besides storing the id, the setter fetches the trainer's Person for the read-only
            // name box and rebuilds the pupil query for the new trainer.
            set { _pesonalTrainerId = value;
                Person objPerson = Person.GetFromPersonalTrainerId(PersonalTrainerId);
                queryKurupiTextBox1.Text = objPerson.Name;
                UpdatePupilList();
            }
        }

        public PersonalLessonInputControl()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the date box exists; the format fills the
            // "00/00/0000 00:00" mask.
            ktbLessonDate.Text = DateTime.Now.ToString("dd/MM/yyyy HH:mm");
        }


        private void UpdatePupilList()
        {
            // The checkbox starts checked, so the list is filtered by default. For trainer id 7
            // the inner join ends "rptp.personal_trainer_id= 7 )", keeping only pupils linked to
            // that trainer.
            if (chkOnlyOwnerPupils.Checked)
                ktbPupil.QuerySQL = "select id,xname from (  Select p.name || '  (' || p.code || ') ' as xname ,pup.id from pupil pup inner join person p on p.id=pup.person_id inner join rel_personal_trainer_pupil rptp on rptp.pupil_id=pup.id and rptp.personal_trainer_id= " + PersonalTrainerId + " )";
            else
                ktbPupil.QuerySQL = "select id,xname from ( " +
                  "Select p.name || '  (' || p.code || ') ' as xname ,pup.id from pupil pup inner join person p on p.id=pup.person_id " +
                  ")";
        }

        #region Funções de botões da tela

        protected override void OnConfirmClicked()
        {
            if (!ValidateFields())
                return;

            // Roles other than Insert and Edit do nothing after validation.
            switch (InputRole)
            {
                case InputRoles.Insert:
                    SingletonPattern<PermissionManager>.Instance.Evaluate(() => this.Insert());
                    break;
                case InputRoles.Edit:
                    SingletonPattern<PermissionManager>.Instance.Evaluate(() => this.Update());
                    break;
            }
        }

        [PermissionRequired("Personal Trainer\\Personal Trainers\\Aulas\\Alterar")]
        public void Update()
        {
            // _objPersonalLesson is assigned only in LoadFields, so an edit needs LoadFields to
            // have run first.
            _objPersonalLesson.PupilId = Convert.ToInt64(ktbPupil.SelectedValue);
            _objPersonalLesson.LessonDate = DataConvert.ToDateTime(ktbLessonDate.Text);
            _objPersonalLesson.Update();
            HideMessage();
        }

        [PermissionRequired("Personal Trainer\\Personal Trainers\\Aulas\\Inserir")]
        public void Insert()
        {

            PersonalLesson objPersonalLesson = new PersonalLesson();
            objPersonalLesson.PupilId = Convert.ToInt64(ktbPupil.SelectedValue);  
            // The trainer comes from the property, not from any input on the panel.
            objPersonalLesson.PersonalTrainerId = _pesonalTrainerId;
            objPersonalLesson.LessonDate = DataConvert.ToDateTime(ktbLessonDate.Text);
            objPersonalLesson.Insert();
            HideMessage();
        }

        private Boolean ValidateFields()
        {
            // Only the pupil is checked here; the lesson date is not checked in this method.
            if (ErrorOnTextEmpty(ktbPupil, true, true, "É necessário selecionar o aluno."))
                return false;
            return true;
        }

        protected override void OnCancelClicked()
        {
            ktbPupil.Clear();
        }

        protected override void LoadFields()
        {
            base.LoadFields();

            // One object is kept for a later Update, while a separate Select row supplies the
            // pupil's display name and the date.
            _objPersonalLesson = new PersonalLesson(Convert.ToInt64(this.InputDataRow["ID"]));
            DataObjectRow objDR = PersonalLesson.Select(Convert.ToInt64(this.InputDataRow["ID"]));
            ktbPupil.SetSelectedItem(objDR["PUPIL_NAME"].ToString(), objDR["PUPIL_id"]);
            // Reformats the stored date to the mask's layout so it can be parsed back on confirm.
            ktbLessonDate.Text = DataConvert.ToDateTime(objDR["lesson_date"]).ToString("dd/MM/yyyy HH:mm");
        }

        #endregion

        private void ktbPupil_SelectionChanged(object sender, EventArgs e)
        {
            // A missing or non-numeric selection becomes 0, which leaves the current picture
            // unchanged.
            long pupilId = DataConvert.ToInt64(ktbPupil.SelectedValue, 0);
            if (pupilId > 0)
            {
                Person objPerson = Person.GetFromPupilId(pupilId);
                Picture = PersonPicture.SelectByPerson(objPerson.Id).Picture;
            }
        }

        protected virtual void ShowPersonPicture(Image img)
        {
            // Draws into a new bitmap the size of the box, so any source image is stretched to
            // fit, and a null image is replaced by the default avatar.
            Bitmap bmp = new Bitmap(this.pbPicture.Width, this.pbPicture.Height);
            Graphics g = Graphics.FromImage(bmp);
            if (img != null)
            {
                g.DrawImage(img, 0, 0, this.pbPicture.Width, this.pbPicture.Height);
            }
            else
            {
                g.DrawImage(Caldazo.Academy.Lib.Properties.Resources.avatar, 0, 0, this.pbPicture.Width, this.pbPicture.Height);
            }

            pbPicture.Image = bmp;
        }

        private void chkOnlyOwnerPupils_CheckedChanged(object sender, EventArgs e)
        {
            UpdatePupilList();
        }

        public Image Picture
        {
            // Returns the scaled bitmap shown in the box, not the image that was assigned.
            get { return pbPicture.Image; }
            set
            {
                this.ShowPersonPicture(value);
            }
        }

        private void btnGetFingerPrint_Click(object sender, EventArgs e)
        {
            long idPessoa = 0;
            // A result of 0 or less means no person was identified, so the selection stays
            // unchanged.
            if ((idPessoa = SingletonPattern<Devices>.Instance.Manager.GetPersonByBiometrics(this, "")) > 0)
            {
                Person objPerson = new Person(idPessoa);
                Pupil objPupil = Pupil.GetByPersonId(objPerson.Id);
                // Selects the pupil by id, using text built from the person's name and code.
                ktbPupil.SetSelectedItem(objPerson.Name + " (" + objPerson.Code + ") "
                    , objPupil.Id);
            }
        }
    }
}
