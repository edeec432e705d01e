/*
 * Loads the examination-expiry notice email settings from the AppRegistry singleton into the
 * page's controls when the page is constructed, and writes them back in FlushInformation.
 * InitialLoad fills the combo first so that the saved setting can be matched to one of its items.
 * The checkbox and combo handlers switch which inputs can be edited. The image button places a
 * local file path into the HTML editor.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Util;
using TalnoZa;
using TalnoZa.Patterns;
using MSDN.Html.Editor;

namespace Caldazo.Academy.FinancesPlugin.AutomaticMail.Controls
{
    [AutomaticMailSettingsPage("Exames para vencer", "Configurar e-mail", 5)]
    public partial class ExaminationNoticeSendMailSettingsPage : AutomaticMailSettingsPageUserControl
    {
        /// <summary>
        /// Replaced by LoadCombo and searched by InitialLoad to restore the saved send option by
        /// its Tag.
        /// </summary>
        private List<HyperTextItem> _comboItems = new List<HyperTextItem>();
        public ExaminationNoticeSendMailSettingsPage()
        {
            // Must run before InitialLoad, which reads and sets the controls this creates.
            InitializeComponent();
            InitialLoad();
        }
        public override bool ValidateFields()
        {
            return true;
        }

        public override void FlushInformation()
        {
            SingletonPattern<AppRegistry>.Instance.SendExaminationCloseToMaturityEmails = chbActivateAutomaticEmails.Checked;
            // When the checkbox is off, 0 is stored whatever the textbox holds. When it is on,
            // Convert.ToInt32 throws on non-numeric text.
            SingletonPattern<AppRegistry>.Instance.MissingDaysExaminationCloseToMaturity = chbActivateAutomaticEmails.Checked ? Convert.ToInt32(txbMissingDaysToSendEmail.Text) : 0;
            SingletonPattern<AppRegistry>.Instance.MessageToSendToExaminationNotice = htmlEditorControl.DocumentHtml;
            SingletonPattern<AppRegistry>.Instance.ExaminationNoticeMailSubject = htbMailSubject.Text;

            // Tag 0 means the student only, so the other address is stored empty. Tags 1 and 2
            // keep the typed address.
            int setting = Convert.ToInt32(((HyperTextItem)cmbSettings.SelectedItem).Tag);
            SingletonPattern<AppRegistry>.Instance.NoticeExaminationMailOtherAddress = setting != 0 ? htbOtherAddress.Text : string.Empty;
            SingletonPattern<AppRegistry>.Instance.NoticeExaminationMailSetting = setting;
        }


        protected void InitialLoad()
        {
            LoadCombo();
            chbActivateAutomaticEmails.Checked = SingletonPattern<AppRegistry>.Instance.SendExaminationCloseToMaturityEmails;
            txbMissingDaysToSendEmail.Text = SingletonPattern<AppRegistry>.Instance.MissingDaysExaminationCloseToMaturity.ToString(System.Globalization.CultureInfo.InvariantCulture);
            // An empty stored message falls back to a default template with $NOME_DO_ALUNO$,
            // $DIAS$ and $NOME_DA_ACADEMIA$ placeholders.
            if (SingletonPattern<AppRegistry>.Instance.MessageToSendToExaminationNotice != string.Empty)
            {
                // The stored HTML goes through FileStoreUtil.LoadHtmlImages before it reaches the
                // editor.
                string conteudo = FileStoreUtil.LoadHtmlImages(SingletonPattern<AppRegistry>.Instance.MessageToSendToExaminationNotice);
                htmlEditorControl.InnerHtml = conteudo;
            }
            else
            {
                htmlEditorControl.InnerHtml = @"<html>Olá $NOME_DO_ALUNO$,
                        <br>
                        Foi verificado que o seu exame irá vencer em $DIAS$ dias.
                        <br>
                        Atenciosamente,
                        <br>
                        $NOME_DA_ACADEMIA$<html>";
            }
            htbOtherAddress.Text = SingletonPattern<AppRegistry>.Instance.NoticeExaminationMailOtherAddress;
            // An empty stored subject leaves the designer default "$NOME_DA_ACADEMIA$" in place.
            if (SingletonPattern<AppRegistry>.Instance.ExaminationNoticeMailSubject != string.Empty)
            {
                htbMailSubject.Text = SingletonPattern<AppRegistry>.Instance.ExaminationNoticeMailSubject;
            }

            // Find returns null when no item's Tag matches the saved setting, which leaves the
            // combo without a selection.
            cmbSettings.SelectedItem = _comboItems.Find(x => Convert.ToInt32(x.Tag) == SingletonPattern<AppRegistry>.Instance.NoticeExaminationMailSetting);
        }

        private void LoadCombo()
        {
            _comboItems.Clear();
            _comboItems = new List<HyperTextItem>{
                new HyperTextItem("somente para aluno", 0),
                new HyperTextItem("somente para", 1),
                new HyperTextItem("com cópia para", 2)
            };
            _comboItems.ForEach(x => cmbSettings.Items.Add(x));
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // This enables htbOtherAddress even when the combo holds Tag 0, overriding
            // cmbSettings_SelectedIndexChanged until the selection changes again.
            htbOtherAddress.Enabled = htbMailSubject.Enabled = htmlEditorControl.Enabled = txbMissingDaysToSendEmail.Enabled = chbActivateAutomaticEmails.Checked;
        }

        private void cmbSettings_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The other address is editable only for Tags 1 and 2.
            htbOtherAddress.Enabled = Convert.ToInt32(((HyperTextItem)cmbSettings.SelectedItem).Tag) != 0;
        }

        private void btnImage_Click(object sender, EventArgs e)
        {
            ImageFileStoreSelect image = new ImageFileStoreSelect();
            if (image.ShowDialog() == DialogResult.OK)
            {
                // The editor receives the local path that FileStoreUtil.GetLocalPath returns, not
                // the dialog's file name.
                string file = FileStoreUtil.GetLocalPath(image.FileName);
                htmlEditorControl.InsertImage(file);
                htmlEditorControl.Focus();
            }
        }
    }
}
