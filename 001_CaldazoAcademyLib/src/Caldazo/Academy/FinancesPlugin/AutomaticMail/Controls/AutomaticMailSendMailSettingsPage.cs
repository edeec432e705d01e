/*
 * Edits the settings for automatic e-mails sent to students who have been missing. On construction
 * the page copies the current values from the shared AppRegistry singleton into its controls.
 * FlushInformation later writes the edited values back to that same instance. The activation
 * checkbox controls whether the body, subject, day-count and address inputs can be edited, and the
 * combo choice controls whether the extra address box can be edited.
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
    [AutomaticMailSettingsPageAttribute("Alunos Faltantes", "Configurar e-mail", 1)]
    public partial class AutomaticMailSendMailSettingsPage : AutomaticMailSettingsPageUserControl
    {
        /// <summary>
        /// InitialLoad must run after InitializeComponent, because it writes into controls that
        /// InitializeComponent creates.
        /// </summary>
        public AutomaticMailSendMailSettingsPage()
        {
            InitializeComponent();
            InitialLoad();
        }

        /// <summary>
        /// Reports the page as valid whatever the controls hold, so FlushInformation receives
        /// unchecked input.
        /// </summary>
        public override bool ValidateFields()
        {
            return true;
        }

        public override void FlushInformation()
        {
            SingletonPattern<AppRegistry>.Instance.SendAutomaticEmails = chbActivateAutomaticEmails.Checked;

            // With the box checked, text such as "7" stores 7, and non-numeric text makes
            // Convert.ToInt32 throw FormatException. With the box unchecked, 0 is stored whatever
            // the text is.
            SingletonPattern<AppRegistry>.Instance.MissingDaysToSendEmail = chbActivateAutomaticEmails.Checked
                                                                                ? Convert.ToInt32(
                                                                                    txbMissingDaysToSendEmail.Text)
                                                                                : 0;

            SingletonPattern<AppRegistry>.Instance.MessageToSendToMissingPupils = htmlEditorControl.DocumentHtml;

            SingletonPattern<AppRegistry>.Instance.MissingMailSubject = htbMailSubject.Text;

            // The Tag is 0, 1 or 2, as built in LoadCombo. The cast and the Tag read need a
            // selected item, and InitialLoad sets one only when the stored setting matches one of
            // those tags.
            var selectedOption = Convert.ToInt32(((HyperTextItem)cmbSettings.SelectedItem).Tag);

            SingletonPattern<AppRegistry>.Instance.MissingPupilMailSetting = selectedOption;

            // Settings 1 and 2 keep the typed address, while setting 0 stores an empty string.
            SingletonPattern<AppRegistry>.Instance.MissingMailOtherAddress = selectedOption != 0
                                                                                 ? htbOtherAddress.Text
                                                                                 : string.Empty;
        }

        protected void InitialLoad()
        {
            LoadCombo();

            chbActivateAutomaticEmails.Checked = SingletonPattern<AppRegistry>.Instance.SendAutomaticEmails;

            txbMissingDaysToSendEmail.Text =
                SingletonPattern<AppRegistry>.Instance.MissingDaysToSendEmail.ToString(System.Globalization.CultureInfo.InvariantCulture);

            // A stored message is passed through FileStoreUtil.LoadHtmlImages before it is shown.
            // An empty one falls back to a default template whose $...$ placeholders are kept as
            // literal text.
            if (SingletonPattern<AppRegistry>.Instance.MessageToSendToMissingPupils != string.Empty)
            {
                var html = FileStoreUtil.LoadHtmlImages(SingletonPattern<AppRegistry>.Instance.MessageToSendToMissingPupils);

                htmlEditorControl.InnerHtml = html;
            }
            else
            {
                htmlEditorControl.InnerHtml = "<html>" +
                                                "Olá $NOME_DO_ALUNO$,\r\n" +
                                                        "                        <br>                       \r\n" +
                                                        "                        Foi verificado que você não comparece a academia há " + "$DIAS$ " + "dias.\r\n" +
                                                        "                        <br>  \r\n" +
                                                        "                        Estamos sentido sua falta!\r\n" +
                                                        "                        <br>  \r\n" +
                                                        "                        Gostariamos de estar a sua disposição para qualquer dúvida, esclarecimento e criticas." +
                                                        "Caso tenha ocorrido algum problema de atendimento ou não ter alcançado seu resultado como esperava, " +
                                                        "precisamos contar com seu retorno para que possamos melhorar e ajudar.\r\n" +
                                                        "                        <br>  \r\n" +
                                                "                        $NOME_DA_ACADEMIA$" +
                                                "<html>";
            }


            htbOtherAddress.Text = SingletonPattern<AppRegistry>.Instance.MissingMailOtherAddress;

            // An empty stored subject leaves the designer default text in place.
            if (SingletonPattern<AppRegistry>.Instance.MissingMailSubject != string.Empty)
            {
                htbMailSubject.Text = SingletonPattern<AppRegistry>.Instance.MissingMailSubject;
                
            }

           // Find returns null when no item's Tag equals the stored setting, and the combo then
           // has no selection.
           cmbSettings.SelectedItem = _comboItems.Find(x=>Convert.ToInt32(x.Tag) == SingletonPattern<AppRegistry>.Instance.MissingPupilMailSetting);
        }

        private void LoadCombo()
        {
            // Rebuilds the list and appends its items to cmbSettings.Items. The tags 0 to 2 are
            // the values that FlushInformation and InitialLoad compare against
            // MissingPupilMailSetting.
            _comboItems.Clear();
            _comboItems = new List<HyperTextItem>
                              {
                                  new HyperTextItem("somente para aluno", 0),
                                  new HyperTextItem("somente para", 1),
                                  new HyperTextItem("com cópia para", 2)
                              };

            _comboItems.ForEach(x=>cmbSettings.Items.Add(x));
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // One assignment chain enables or disables the address, subject, body and day-count
            // inputs together, following the checkbox state.
            htbOtherAddress.Enabled = htbMailSubject.Enabled = htmlEditorControl.Enabled = txbMissingDaysToSendEmail.Enabled =
                                                               chbActivateAutomaticEmails.Checked;
        }

        private void cmbSettings_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The extra address box can be edited only for settings 1 and 2.
            htbOtherAddress.Enabled = Convert.ToInt32(((HyperTextItem)cmbSettings.SelectedItem).Tag) != 0;
        }

        private void btnImage_Click(object sender, EventArgs e)
        {
            var openFile = new ImageFileStoreSelect();
            var dr = openFile.ShowDialog();

            if (dr == DialogResult.OK)
            {
                // The chosen file name is mapped through FileStoreUtil.GetLocalPath before it is
                // inserted into the editor. A cancelled dialog changes nothing.
                var targetFileName = FileStoreUtil.GetLocalPath(openFile.FileName);

                htmlEditorControl.InsertImage(targetFileName);
                htmlEditorControl.Focus();
            }
        }
    }
}
