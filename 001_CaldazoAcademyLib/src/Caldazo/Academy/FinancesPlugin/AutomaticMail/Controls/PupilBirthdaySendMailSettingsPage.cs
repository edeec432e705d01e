/*
 * Edits the automatic birthday e-mail to pupils: whether it is sent, its subject, its HTML body
 * and who receives it. InitialLoad, run by the constructor, reads these from the AppRegistry
 * singleton into the controls, and FlushInformation writes the control values back to the same
 * properties. Designer-wired handlers for the checkbox and the recipient combo toggle which inputs
 * are enabled, and they fire during InitialLoad too, so the order of assignments there sets the
 * starting state.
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
    /// Representa o controle de usuário para manipular as configurações de envio de e-mail automático de alunos aniversariantes.
    /// </summary>
    [AutomaticMailSettingsPage("Alunos Aniversariantes", "Configurar e-mail", 2)]
    public partial class PupilBirthdaySendMailSettingsPage : AutomaticMailSettingsPageUserControl
    {
        /// <summary>
        /// Maps each stored setting number back to its combo item; LoadCombo swaps in the populated
        /// list.
        /// </summary>
        private List<TalnoZa.HyperTextItem> _comboItems = new List<TalnoZa.HyperTextItem>();

        /// <summary>
        /// Construtor padrão.
        /// </summary>
        public PupilBirthdaySendMailSettingsPage()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the controls exist and their change handlers are
            // attached.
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
            // Accepts any state of the controls without checking them.
            return true;
        }

        /// <summary>
        /// Grava informações na instancia de registro.
        /// </summary>
        public override void FlushInformation()
        {
            SingletonPattern<AppRegistry>.Instance.SendPupilBirthdayEmails = chbActivateAutomaticEmails.Checked;
            SingletonPattern<AppRegistry>.Instance.MessageToSendToPupilBirthday = htmlEditorControl.DocumentHtml;
            SingletonPattern<AppRegistry>.Instance.PupilBirthdayMailSubject = htbMailSubject.Text;

            // The Tag carries the MailSettingsEnum value as an int.
            var value = Convert.ToInt32(((TalnoZa.HyperTextItem)cmbSettings.SelectedItem).Tag);
            SingletonPattern<AppRegistry>.Instance.PupilBirhtdayMailSetting = value;
            // For example, with Default selected the address box text is ignored and an empty
            // string is saved.
            SingletonPattern<AppRegistry>.Instance.PupilBirthdayOtherAddress = value != (int)MailSettingsEnum.Default ? htbOtherAddress.Text : string.Empty;
        }

        /// <summary>
        /// Caregar os campos.
        /// </summary>
        protected void InitialLoad()
        {
            LoadCombo();

            // Raises CheckedChanged only if the value differs from the designer's unchecked
            // default; true thus enables the subject, address and editor, while false leaves the
            // designer's disabled subject and address untouched.
            chbActivateAutomaticEmails.Checked = SingletonPattern<AppRegistry>.Instance.SendPupilBirthdayEmails;
            // messagem para o aluno aniversariante.
            if (SingletonPattern<AppRegistry>.Instance.MessageToSendToPupilBirthday != string.Empty)
            {
                var html = FileStoreUtil.LoadHtmlImages(SingletonPattern<AppRegistry>.Instance.MessageToSendToPupilBirthday);
                this.htmlEditorControl.InnerHtml = html;
            }
            else
            {
                // Used only when no message is stored; the $...$ tokens are kept as literal text.
                htmlEditorControl.InnerHtml = @"<html>Olá $NOME_DO_ALUNO$, 
                        <br>
                        Hoje é um dia para refletir sobre o ano que passou.
                        Foram muitos erros e acertos mas sempre a certeza de viver intensamente cada dia, aproveitando cada momento para aprender e evoluir. Pois, cada dia é mais um passo na longa caminhada da vida! 
                        <br>
                        Feliz Aniversário. 
                        <br>
                        Abraços.
                        <br>
                        $NOME_DA_ACADEMIA$<html>";
            }

            htbOtherAddress.Text = SingletonPattern<AppRegistry>.Instance.PupilBirthdayOtherAddress;
            if (SingletonPattern<AppRegistry>.Instance.PupilBirthdayMailSubject != string.Empty)
            {
                htbMailSubject.Text = SingletonPattern<AppRegistry>.Instance.PupilBirthdayMailSubject;
            }
            
            // Must stay last: the SelectedIndexChanged it raises sets the address box from the
            // option alone, so Default disables it even after the checkbox enabled it. If the
            // stored number matches no tag, Find yields null and nothing is selected.
            cmbSettings.SelectedItem = _comboItems.Find(x => Convert.ToInt32(x.Tag) == SingletonPattern<AppRegistry>.Instance.PupilBirhtdayMailSetting);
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

            // Appends without clearing the combo, so repeated calls would duplicate the options.
            _comboItems.ForEach(x => cmbSettings.Items.Add(x));
        }

        private void CmbSettingsSelectedIndexChanged(object sender, EventArgs e)
        {
            var isDefault = Convert.ToInt32(((TalnoZa.HyperTextItem)cmbSettings.SelectedItem).Tag) == (int)MailSettingsEnum.Default;
            // Any option other than Default enables the address box, whatever the checkbox state.
            htbOtherAddress.Enabled = !isDefault;
        }

        private void ChbActivateAutomaticEmailsCheckedChanged(object sender, EventArgs e)
        {
            htbOtherAddress.Enabled = htbMailSubject.Enabled = htmlEditorControl.Enabled = chbActivateAutomaticEmails.Checked;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            ImageFileStoreSelect imageFile = new ImageFileStoreSelect();
            if (imageFile.ShowDialog() == DialogResult.OK)
            {
                // A cancelled dialog changes nothing; on OK the path from
                // FileStoreUtil.GetLocalPath is inserted and focus returns to the editor.
                string fileNameToWeb = FileStoreUtil.GetLocalPath(imageFile.FileName);
                htmlEditorControl.InsertImage(fileNameToWeb);
                htmlEditorControl.Focus();
            }
        }
    }
}
