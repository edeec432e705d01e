/*
 * Edits the automatic e-mail sent to new pupils: an on/off checkbox, a subject, an HTML body, a
 * recipient option and an extra address. The constructor runs InitialLoad to copy the AppRegistry
 * singleton's values into the controls, and FlushInformation copies the control values back into
 * the same properties. The checkbox and combo handlers wired in the designer part decide which
 * inputs are enabled, and they already fire while InitialLoad assigns values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Util;
using TalnoZa;
using TalnoZa.Patterns;

namespace Caldazo.Academy.FinancesPlugin.AutomaticMail.Controls
{
    /// <summary>
    /// Representa o controle de usuário para manipular as configurações de envio de e-mail automático de alunos novos.
    /// </summary>
    [AutomaticMailSettingsPage("Alunos Novos", "Configurar e-mail", 3)]
    public partial class NewPupilSendMailSettingsPage : AutomaticMailSettingsPageUserControl
    {
        private List<TalnoZa.HyperTextItem> _comboItems = new List<TalnoZa.HyperTextItem>();

        /// <summary>
        /// Construtor padrão.
        /// </summary>
        public NewPupilSendMailSettingsPage()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it assigns to the designer controls and
            // relies on their change handlers already being attached.
            this.InitialLoad();
        }

        /// <summary>
        /// Método para validar campos neste controle de usuário.
        /// </summary>
        /// <returns>
        /// true se campos são validos; caso contrário false.
        /// </returns>
        public override bool ValidateFields()
        {
            return true;
        }

        /// <summary>
        /// Grava informações na instancia de registro.
        /// </summary>
        public override void FlushInformation()
        {
            SingletonPattern<AppRegistry>.Instance.SendNewPupilEmails = chbActivateAutomaticEmails.Checked;
            SingletonPattern<AppRegistry>.Instance.MessageToSendToNewPupil = htmlEditorControl.DocumentHtml;
            SingletonPattern<AppRegistry>.Instance.NewPupilMailSubject = htbMailSubject.Text;

            // The combo item's Tag holds the enum value as an int, e.g. picking the third option
            // stores (int)MailSettingsEnum.WithOtherAccount.
            var value = Convert.ToInt32(((TalnoZa.HyperTextItem)cmbSettings.SelectedItem).Tag);
            SingletonPattern<AppRegistry>.Instance.NewPupilMailSetting = value;
            // With the Default option any typed address is dropped and an empty string is stored
            // instead.
            SingletonPattern<AppRegistry>.Instance.NewPupilOtherAddress = value != (int)MailSettingsEnum.Default ? htbOtherAddress.Text : string.Empty;
        }

        /// <summary>
        /// Caregar os campos.
        /// </summary>
        protected void InitialLoad()
        {
            LoadCombo();

            // Raises CheckedChanged only when the value differs from the designer's unchecked
            // state, so a stored true enables the subject, address and editor, while false leaves
            // the designer's disabled subject and address as they are.
            chbActivateAutomaticEmails.Checked = SingletonPattern<AppRegistry>.Instance.SendNewPupilEmails;
            // messagem para o aluno novo.
            if (SingletonPattern<AppRegistry>.Instance.MessageToSendToNewPupil != string.Empty)
            {
                var html = FileStoreUtil.LoadHtmlImages(SingletonPattern<AppRegistry>.Instance.MessageToSendToNewPupil);
                this.htmlEditorControl.InnerHtml = html;
            }
            else
            {
                // Fallback body used when nothing is stored; the $...$ tokens stay as literal text
                // in the HTML.
                htmlEditorControl.InnerHtml = @"<html>Olá $NOME_DO_ALUNO$,
                        <br>
                        Obrigado por nos escolher. Esperamos superar todas as suas expectativas, oferecendo sempre o melhor serviço e atendimento que você merece. Qualquer dúvida ou sugestão estamos a  disposição. Seja bem vindo (a)
                        <br>
                        Atenciosamente.
                        <br>
                        $NOME_DA_ACADEMIA$<html>";
            }

            htbOtherAddress.Text = SingletonPattern<AppRegistry>.Instance.NewPupilOtherAddress;

            if (SingletonPattern<AppRegistry>.Instance.NewPupilMailSubject != string.Empty)
            {
                htbMailSubject.Text = SingletonPattern<AppRegistry>.Instance.NewPupilMailSubject;
            }

            // Comes last because the SelectedIndexChanged it raises rewrites the address box's
            // Enabled flag, so a stored Default disables it even after the checkbox step enabled
            // it. A number matching none of the three tags makes Find return null and leaves no
            // option selected.
            cmbSettings.SelectedItem = _comboItems.Find(x => Convert.ToInt32(x.Tag) == SingletonPattern<AppRegistry>.Instance.NewPupilMailSetting);
        }

        private void LoadCombo()
        {
            _comboItems.Clear();
            _comboItems = new List<HyperTextItem>
                              {
                                  new HyperTextItem("somente para aluno", (int) MailSettingsEnum.Default),
                                  new HyperTextItem("somente para", (int) MailSettingsEnum.OnlyPupil),
                                  new HyperTextItem("com cópia para", (int) MailSettingsEnum.WithOtherAccount),
                              };

            // Items are appended without clearing the combo, so this is meant to run once, from
            // InitialLoad.
            _comboItems.ForEach(x => cmbSettings.Items.Add(x));
        }

        private void CmbSettingsSelectedIndexChanged(object sender, EventArgs e)
        {
            var isDefault = Convert.ToInt32(((TalnoZa.HyperTextItem)cmbSettings.SelectedItem).Tag) == (int)MailSettingsEnum.Default;
            htbOtherAddress.Enabled = !isDefault;
        }

        private void ChbActivateAutomaticEmailsCheckedChanged(object sender, EventArgs e)
        {
            // One chained assignment gives all three inputs the checkbox state, which can
            // re-enable the address box while Default is selected until the combo changes again.
            htbOtherAddress.Enabled = htbMailSubject.Enabled = htmlEditorControl.Enabled = chbActivateAutomaticEmails.Checked;
        }

        private void btnImage_Click(object sender, EventArgs e)
        {
            ImageFileStoreSelect imageFile = new ImageFileStoreSelect();
            if (imageFile.ShowDialog() == DialogResult.OK)
            {
                // A cancelled dialog changes nothing; on OK the path returned by
                // FileStoreUtil.GetLocalPath is inserted as an image.
                string fileNameToWeb = FileStoreUtil.GetLocalPath(imageFile.FileName);
                htmlEditorControl.InsertImage(fileNameToWeb);
                htmlEditorControl.Focus();
            }
        }

        private void NewPupilSendMailSettingsPage_Load(object sender, EventArgs e)
        {

        }
    }
}
