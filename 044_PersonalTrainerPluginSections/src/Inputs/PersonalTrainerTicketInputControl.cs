/*
 * Records a personal trainer session ticket: the trainer is picked from a query-backed lookup box
 * or by biometric identification, and the start date and time go into a masked text box. On
 * confirm the fields are checked, then Insert or Update runs, depending on InputRole, inside the
 * permission manager's Evaluate call. LoadFields must run before an edit is confirmed, because it
 * creates the ticket object that Update changes. Picking a trainer looks up that person's picture
 * and shows it in the preview box.
 */
using System;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Sections.Inputs;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Patterns;
using System.Drawing;
using TalnoZa.KurupiText.Data.TextBox;
using TalnoZa.KurupiText;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.AccessProfilePermissions;

namespace PersonalTrainerPlugin.Sections.Inputs
{
    public partial class PersonalTrainerTicketInputControl : InputControl
    {
        /// <summary>
        /// Set only in LoadFields and used only by Update, so it holds the ticket being edited.
        /// </summary>
        private PersonalTrainerTicket _personalTrainerTicket;

        /// <summary>
        /// Imagem personalizada da pessoa.
        /// </summary>
        public System.Drawing.Image Picture
        {
            get
            {
                // Returns the bitmap built by ShowPersonPicture, not the image that was assigned.
                return pbPicture.Image;
            }
            set
            {
                // Going through ShowPersonPicture means a null value shows the default avatar
                // instead of an empty box.
                ShowPersonPicture(value);
            }
        }

        public PersonalTrainerTicketInputControl()
        {
            InitializeComponent();
            // The format gives the same layout as the designer mask "00/00/0000 00:00", so the
            // default text fills the mask exactly.
            ktbStartDate.Text=DateTime.Now.ToString("dd/MM/yyyy HH:mm");
        }

        protected override void OnConfirmClicked()
        {
            //Valida campos//
            if (!ValidateFields())
                return;

            // Any role other than Insert or Edit does nothing after validation.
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

        [Caldazo.Academy.Lib.AccessProfilePermissions.PermissionRequired(@"Personal Trainer\Gerenciador de Atendimento\Registrar")]
        public void Update()
        {
            //Atualiza//
            _personalTrainerTicket.PersonalTrainerId = Convert.ToInt64(ktbPersonalTrainer.SelectedValue);
            // The date comes from the masked text, so it keeps the minute precision of the mask.
            _personalTrainerTicket.StartDate = DataConvert.ToDateTime(ktbStartDate.Text);
            _personalTrainerTicket.Update();
            HideMessage();
        }

        [Caldazo.Academy.Lib.AccessProfilePermissions.PermissionRequired(@"Personal Trainer\Gerenciador de Atendimento\Registrar")]
        public void Insert()
        {
            //Insere//
            PersonalTrainerTicket personalTrainerTicket = new PersonalTrainerTicket(null) {
                                                PersonalTrainerId = Convert.ToInt64(ktbPersonalTrainer.SelectedValue),
                                                StartDate = DataConvert.ToDateTime(ktbStartDate.Text) };
            personalTrainerTicket.Insert();
            HideMessage();
        }

        private bool ValidateFields()
        {
            // Only the trainer selection is checked here; the start date is not.
            if (ErrorOnTextEmpty(ktbPersonalTrainer, true, true, "É necessário selecionar o personal trainer."))
                return false;
            return true;
        }

        protected override void OnCancelClicked()
        {
            // Only the trainer selection is cleared; the date and the picture stay as they are.
            ktbPersonalTrainer.Clear();
        }

        protected override void LoadFields()
        {
            base.LoadFields();
            _personalTrainerTicket = new PersonalTrainerTicket(Convert.ToInt64(InputDataRow["ID"]), null);

            DataObjectRow hashReturn = PersonalTrainerTicket.Select(Convert.ToInt64(InputDataRow["ID"]));

            ktbPersonalTrainer.SetSelectedItem(hashReturn["NAME"].ToString(), hashReturn["personal_trainer_id"]);
            // The stored lesson_date is written back in the mask's layout so the masked box can
            // show it.
            ktbStartDate.Text=DataConvert.ToDateTime(hashReturn["lesson_date"]).ToString("dd/MM/yyyy HH:mm");
        }

        private void ktbPersonalTrainer_SelectionChanged(object sender, EventArgs e)
        {
            // The second argument is the fallback, so an empty selection becomes 0 and the picture
            // lookup is skipped.
            Int64 value=DataConvert.ToInt64(ktbPersonalTrainer.SelectedValue,0);

            if (value > 0)
            {
                Person person = Person.GetFromPersonalTrainerId(value);

                Picture = PersonPicture.SelectByPerson(person.Id).Picture;
            }
        }

        #region Imagem
        /// <summary>
        /// Mostra foto da pessoa
        /// </summary>
        protected virtual void ShowPersonPicture(Image img)
        {
            // The new bitmap has the picture box's size, so every image is stretched to 160x120 no
            // matter its own proportions.
            Bitmap bmp = new Bitmap(pbPicture.Width, pbPicture.Height);
            Graphics graph = Graphics.FromImage(bmp);

            if (img != null)
            {
                graph.DrawImage(img, 0, 0, pbPicture.Width, pbPicture.Height);
            }
            else
            {
                graph.DrawImage(Caldazo.Academy.Lib.Properties.Resources.avatar, 0, 0, pbPicture.Width, pbPicture.Height);
            }
            pbPicture.Image = bmp;
        }
        #endregion

        private void btnGetFingerPrint_Click(object sender, EventArgs e)
        {
            //Manager//
            Int64 personCod = 0;

            // The result is assigned inside the condition; only a positive person id counts as a
            // biometric match.
            if ((personCod = SingletonPattern<Devices>.Instance.Manager.GetPersonByBiometrics(this, "")) > 0)
            {

                Person person = new Person(personCod);
                // The trainer record's Id is used as the selected value, matching the lookup box's
                // DataFieldValue of pup.ID.
                PersonalTrainer pupilasPupilPayment = PersonalTrainer.GetByPersonId(person.Id);

                ktbPersonalTrainer.SetSelectedItem(person.Name, pupilasPupilPayment.Id);
            }
        }
    }
}
