/*
 * Loads the expiration-notice e-mail settings from AppRegistry into the page's controls and writes
 * them back. The constructor builds the controls, then InitialLoad fills the send-mode combo, the
 * activation flag, the day count, the HTML body, the extra address, the fidelity list and the
 * subject. FlushInformation copies the control values back into AppRegistry. The checkbox handler
 * switches the dependent fields on and off, and the combo handler enables the extra address only
 * for modes other than 0.
 */
using System;
using System.Collections.Generic;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Util;
using TalnoZa;
using TalnoZa.KurupiText;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.FinancesPlugin.AutomaticMail.Controls {
    [AutomaticMailSettingsPageAttribute("Planos para vencer", "Configurar e-mail", 4)]
    public partial class ExpirationNoticeSendMailSettingsPage : AutomaticMailSettingsPageUserControl {
        #region Private constants & fields
        /// <summary>
        /// Send-mode items whose Tag (0, 1, 2) is the stored NoticeExpirationMailSetting value;
        /// InitialLoad and FlushInformation both map between item and number through Tag.
        /// </summary>
        private List<HyperTextItem> _comboItems = new List<HyperTextItem>();
        #endregion

        #region Constructors

        public ExpirationNoticeSendMailSettingsPage() {
            InitializeComponent();
            // Must run after InitializeComponent because it writes into the controls created
            // there.
            InitialLoad();
        }
        #endregion

        #region Private methods

        protected void InitialLoad() {
            LoadCombo();
            
            // Setting Checked to true raises CheckedChanged, which enables the fields that the
            // designer creates disabled.
            chbActivateAutomaticEmails.Checked = AppRegistry.Instance.SendExpirationNoticeEmails;
            txbMissingDaysToSendEmail.Text = AppRegistry.Instance.MissingDaysExpirationNoticeToSendEmail.ToString(System.Globalization.CultureInfo.InvariantCulture); 

            if (AppRegistry.Instance.MessageToSendToExpiratioNotice != string.Empty)
            {
                var html = FileStoreUtil.LoadHtmlImages(AppRegistry.Instance.MessageToSendToExpiratioNotice);
                htmlEditorControl.InnerHtml = html;
            }
            else
            {
                // Default body used when no message is stored; the $...$ placeholders are kept as
                // literal text in the template.
                htmlEditorControl.InnerHtml = "<html>Olá $NOME_DO_ALUNO$,\r\n                        <br>\r\n                        Foi verificado que o seu plano irá vencer em $DIAS$ dias.\r\n                        <br>\r\n                        Atenciosamente,\r\n                        <br>\r\n                        $NOME_DA_ACADEMIA$<html>";   
            }
            
            htbOtherAddress.Text = AppRegistry.Instance.NoticeExpirationMailOtherAddress;

            var schemeFidelities = SchemeFidelity.SelectToNotificationMail();
            // Adds a first row with FIDELITY_TIME -1, so a stored minimum fidelity of -1 selects
            // this "all" entry.
            var row = schemeFidelities.Tables[0].NewRow(); //Add a option for all schemes
            row["ID"] = -1;
            row["FIDELITY_TIME"] = -1;
            row["descMod"] = "Todas as Fidelidades";
            schemeFidelities.Tables[0].Rows.InsertAt(row, 0);
            
            foreach (System.Data.DataRow r in schemeFidelities.Tables[0].Rows) {
                var fideliades = DataConvert.ToDecimal(r["FIDELITY_TIME"]);
                ktbSchemeFidelity.Items.Add(new KurupiTextItem(r["descMod"].ToString(), fideliades));
                // Selects the item whose fidelity time equals the stored minimum; if nothing
                // matches, no item is selected here.
                if (fideliades == AppRegistry.Instance.NoticeExpirationMailMinFidelity)
                {
                    ktbSchemeFidelity.SelectItemByText(r["descMod"].ToString());
                }                
            }

            // With an empty stored subject, the designer default "$NOME_DA_ACADEMIA$" stays.
            if (AppRegistry.Instance.ExpirationNoticeMailSubject != String.Empty) {
                htbMailSubject.Text = AppRegistry.Instance.ExpirationNoticeMailSubject;
            }

            // Find returns null when no Tag matches the stored setting, leaving the combo empty.
            // Otherwise SelectedIndexChanged fires after the checkbox step, so its enabling of
            // htbOtherAddress is the one that stands.
            cmbSettings.SelectedItem = _comboItems.Find(x => Convert.ToInt32(x.Tag) == AppRegistry.Instance.NoticeExpirationMailSetting);
        }

        private void LoadCombo()
        {
            _comboItems.Clear();
            _comboItems = new List<HyperTextItem>
                {
                    new HyperTextItem("somente para aluno", 0),
                    new HyperTextItem("somente para", 1),
                    new HyperTextItem("com cópia para", 2),
                };

            _comboItems.ForEach(x => cmbSettings.Items.Add(x));


        }

        #endregion
        
        #region Event Handlers
        #endregion
        /// <summary>
        /// Accepts every input; nothing is checked before FlushInformation.
        /// </summary>
        public override bool ValidateFields() {
            return true;
        }

        public override void FlushInformation() {
            AppRegistry.Instance.SendExpirationNoticeEmails = chbActivateAutomaticEmails.Checked;
            // Parses the day count only when sending is active and stores 0 otherwise;
            // Convert.ToInt32 throws FormatException on non-numeric text.
            AppRegistry.Instance.MissingDaysExpirationNoticeToSendEmail = chbActivateAutomaticEmails.Checked ? Convert.ToInt32(txbMissingDaysToSendEmail.Text) : 0;
            AppRegistry.Instance.MessageToSendToExpiratioNotice = htmlEditorControl.DocumentHtml;
            AppRegistry.Instance.ExpirationNoticeMailSubject = htbMailSubject.Text;

            // Casts the selected item, so an empty combo makes this line throw.
            var opcao = Convert.ToInt32(((HyperTextItem)cmbSettings.SelectedItem).Tag);
            // Mode 0 keeps no extra address, so any stored address is cleared.
            AppRegistry.Instance.NoticeExpirationMailOtherAddress = opcao != 0 ? htbOtherAddress.Text : string.Empty;
            AppRegistry.Instance.NoticeExpirationMailMinFidelity = DataConvert.ToDecimal(ktbSchemeFidelity.SelectedValue); 
            AppRegistry.Instance.NoticeExpirationMailSetting = opcao;

            
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // A single chained assignment gives all four fields the checkbox state.
            htbOtherAddress.Enabled = htbMailSubject.Enabled = htmlEditorControl.Enabled = txbMissingDaysToSendEmail.Enabled= chbActivateAutomaticEmails.Checked;
        }

        private void cmbSettings_SelectedIndexChanged(object sender, EventArgs e)
        {
            htbOtherAddress.Enabled = Convert.ToInt32(((HyperTextItem)cmbSettings.SelectedItem).Tag) != 0;
        }

        private void btnImage_Click(object sender, EventArgs e)
        {
            var dialog = new ImageFileStoreSelect();
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The editor receives the local path of the chosen stored file, not the file name
                // from the dialog.
                var urlImagem = FileStoreUtil.GetLocalPath(dialog.FileName);
                htmlEditorControl.InsertImage(urlImagem);
                htmlEditorControl.Focus();
            }
        }
    }
}
