/*
 * Final wizard page that exports the contact list gathered in SendMailConfigData in one of four
 * ways, chosen with radio buttons. On load it registers itself with the shared config and leaves
 * only the Finish button enabled. Finish flushes the config and then dispatches to one exporter.
 * The exporters open a send-mail dialog with one EmailData per contact, write a plain text file
 * with the chosen email and name columns, create a Locaweb list and upload the contacts, or write
 * a CSV in Google Contacts column layout. The text-file options group follows the text-file radio
 * button.
 */
using System;
using System.Windows.Forms;

using Caldazo.Wizard;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System.IO;
using Caldazo.Academy.Lib.Dialogs;
using Caldazo.Academy.Lib.Dialogs.Locaweb;
using System.Linq;
using Caldazo.Academy.Lib.Util;

namespace CustomerRelationshipPlugin.SendMailWizard
{
    public class SuccessPage : ModelPage
    {
        #region Componentes Visuais

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdSendMail;
        private System.Windows.Forms.RadioButton rdLocaweb;
        private System.Windows.Forms.RadioButton rdTxtFile;
        private System.Windows.Forms.GroupBox gbText;
        private System.Windows.Forms.Label lbSeparator;
        private System.Windows.Forms.ComboBox cmbSeparator;
        private System.Windows.Forms.CheckBox chkName;
        private System.Windows.Forms.CheckBox chkEmail;
        private System.Windows.Forms.RadioButton rdGoogle; 
        #endregion

        public SuccessPage() 
            : base()
        {
            InitializeComponent();
            // Selects "," (the first of "," and ";") so cmbSeparator.Text is not empty when
            // MakeTxt joins columns.
            this.cmbSeparator.SelectedIndex = 0;
        }

        #region Worker
        public override void Cancel()
        {
        }

        public override void Prior()
        {
        }

        /// <summary>
        /// The four radio buttons share groupBox1, so at most one is checked. rdSendMail starts
        /// checked. If none were checked, Finish would write nothing.
        /// </summary>
        public override void Finish()
        {
            this.SendMailConfigData.FlushInformation();

            if (rdSendMail.Checked)
                WriteMail();

            else if (rdTxtFile.Checked)
                MakeTxt();

            else if (rdLocaweb.Checked)
                MakeLocawebList();
            else if (rdGoogle.Checked)
                MakeGoogleContactsList();
        }

        private void MakeLocawebList()
        {
            // Contacts are projected and materialized before the dialog opens. A missing birthdate
            // becomes DateTime.MinValue.
            var contacts = SendMailConfigData.ContactList.Select(item => new LocawebUtil.LocawebContact { Email = item.Mail, Name = item.Name, Birthday = item.Birthdate ?? DateTime.MinValue, City = item.City }).ToList();

            using (var dlg = new CreateEmailList())
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    var listId = LocawebUtil.CreateMailList(dlg.ListName, dlg.Description, dlg.CountId, dlg.Token, dlg.UrlAddress);

                    // An empty list id from CreateMailList means no list exists, so the upload is
                    // skipped. Cancelling the dialog skips both steps.
                    if (listId != string.Empty)
                        LocawebUtil.SendEmails(contacts, listId, dlg.CountId, dlg.Token, dlg.UrlAddress);
                }
            }
        }

        private void MakeTxt()
        {
            using (var save = new SaveFileDialog())
            {
                save.Filter = "Arquivo de Texto (*.txt)|*.txt";

                if (save.ShowDialog() == DialogResult.OK)
                {
                    using (var txt = File.CreateText(save.FileName))
                    {
                        foreach (var item in SendMailConfigData.ContactList)
                        {
                            var line = string.Empty;

                            if (chkEmail.Checked)
                                line = item.Mail;

                            if (chkName.Checked)
                            {
                                // The separator goes only between two columns, so it is added only
                                // when the line already holds text.
                                if (line.Length > 0)
                                    line += cmbSeparator.Text;

                                line += item.Name;
                            }

                            txt.WriteLine(line);
                        }
                    }
                }
            }
        }

        private void MakeGoogleContactsList()
        {
            using (var save = new SaveFileDialog())
            {
                save.Filter = "Arquivo de Texto (*.txt)|*.txt";

                if (save.ShowDialog() == DialogResult.OK)
                {
                    using (var txt = File.CreateText(save.FileName))
                    {
                        // Header row in Google Contacts column order. Each data line below fills
                        // these columns by position, so its commas must line up with this header.
                        var defaultValue = "Name,Given Name,Additional Name,Family Name,Yomi Name,Given Name Yomi,Additional Name Yomi,Family Name Yomi,Name Prefix,Name Suffix,Initials,Nickname,Short Name,Maiden Name,Birthday,Gender,Location,Billing Information,Directory Server,Mileage,Occupation,Hobby,Sensitivity,Priority,Subject,Notes,Group Membership,E-mail 1 - Type,E-mail 1 - Value,Phone 1 - Type,Phone 1 - Value,Phone 2 - Type,Phone 2 - Value,Address 1 - Type,Address 1 - Formatted,Address 1 - Street,Address 1 - City,Address 1 - PO Box,Address 1 - Region,Address 1 - Postal Code,Address 1 - Country,Address 1 - Extended Address";

                        txt.WriteLine(defaultValue);

                        foreach (var item in SendMailConfigData.ContactList)
                        {                         
                            var given_name = "";
                            var family_name = "";

                            // Splits on single spaces. The first word becomes the given name and
                            // the last word the family name, so "Ana Maria Silva" gives "Ana" and
                            // "Silva", and a one-word name fills both columns.
                            var nameArray = item.Name.Split(' ');
                            if (nameArray.Length != 0)
                            {
                                given_name = nameArray[0];
                                family_name = nameArray[nameArray.Length - 1];
                            }

                            // A missing birthdate is left blank.
                            var birthday = item.Birthdate?.ToString("yyyy-MM-dd") ?? "";

                            // Text fields are wrapped in quotes, with inner quotes doubled, so that
                            // commas, quotes and line breaks inside them do not shift columns. Phone
                            // numbers keep only their digits.
                            var line = $"{Csv(item.Name)},{Csv(given_name)},,{Csv(family_name)},,,,,,,,,,,{birthday},,,,,,,,,,,{Csv(item.Comments)},* My Contacts,* Home,{Csv(item.Mail)},Mobile,{StringUtil.GetOnlyNumbers(item.Cellphone)},Home,{StringUtil.GetOnlyNumbers(item.Phone)},Home,{Csv(item.Address)},{Csv(item.Address)},,,,,,";

                            txt.WriteLine(line);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Quotes a value for CSV. Convert.ToString turns null into "", so null becomes "" in
        /// quotes, and inner quotes are doubled, so He said "hi" becomes "He said ""hi""".
        /// </summary>
        private static string Csv(object value)
        {
            return "\"" + Convert.ToString(value).Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Builds one EmailData per contact, carrying email, person id and name, and opens
        /// DlgSendMail modally. Its result is not used.
        /// </summary>
        private void WriteMail()
        {
            new DlgSendMail
            {
                Mail = this.SendMailConfigData.ContactList.Select(item => new EmailData { Email = DataConvert.ToString(item.Mail, ""), PersonId = DataConvert.ToInt64(item.PersonId, 0L), PersonName = item.Name }).ToArray()
            }.ShowDialog();
        }
        #endregion

        private void SuccessPage_Load(object sender, EventArgs e)
        {
            // Registers this page on the shared config, so SendMailConfigData.SuccessPage is only
            // set once this page has loaded.
            this.SendMailConfigData.SuccessPage = this;

            // Leaves only Finish enabled, so from here the wizard can only end through Finish.
            this.Context.HasCancel = false;
            this.Context.HasPrior = false;
            this.Context.HasForward = false;
            this.Context.HasFinish = true;
        }

        private void rdTxtFile_CheckedChanged(object sender, EventArgs e)
        {
            // Enables the separator and column options only while the text-file export is chosen.
            gbText.Enabled = rdTxtFile.Checked;
        }

        #region Dispose
        /// <summary>
        /// Disposes the designer component container, if one was created, before the base page
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// Builds the controls and places groupBox1 inside pnlUserArea, a panel from ModelPage.
        /// Layout is suspended while controls are added and resumed at the end, so the page lays
        /// out once.
        /// </summary>
        private void InitializeComponent()
        {
	    this.label1 = new System.Windows.Forms.Label();
	    this.groupBox1 = new System.Windows.Forms.GroupBox();
	    this.rdSendMail = new System.Windows.Forms.RadioButton();
	    this.rdLocaweb = new System.Windows.Forms.RadioButton();
	    this.rdTxtFile = new System.Windows.Forms.RadioButton();
	    this.gbText = new System.Windows.Forms.GroupBox();
	    this.lbSeparator = new System.Windows.Forms.Label();
	    this.cmbSeparator = new System.Windows.Forms.ComboBox();
	    this.chkName = new System.Windows.Forms.CheckBox();
	    this.chkEmail = new System.Windows.Forms.CheckBox();
	    this.rdGoogle = new System.Windows.Forms.RadioButton();
	    this.pnlUserArea.SuspendLayout();
	    this.pnlHeader.SuspendLayout();
	    this.groupBox1.SuspendLayout();
	    this.gbText.SuspendLayout();
	    this.SuspendLayout();
	    this.pnlUserArea.Controls.Add(this.groupBox1);
	    this.pnlUserArea.Size = new System.Drawing.Size(661, 316);
	    this.pnlHeader.Size = new System.Drawing.Size(661, 63);
	    this.lblDescription.Text = "Selecione  a opção relacionada com a finalidade da lista de pessoas gerada";
	    this.lblTitle.Size = new System.Drawing.Size(69, 13);
	    this.lblTitle.Text = "Passo Final";
	    this.label1.AutoSize = true;
	    this.label1.Location = new System.Drawing.Point(195, 107);
	    this.label1.Name = "label1";
	    this.label1.Size = new System.Drawing.Size(173, 13);
	    this.label1.TabIndex = 0;
	    this.label1.Text = "Teclado configurado com sucesso!";
	    this.groupBox1.Controls.Add(this.rdGoogle);
	    this.groupBox1.Controls.Add(this.rdSendMail);
	    this.groupBox1.Controls.Add(this.rdLocaweb);
	    this.groupBox1.Controls.Add(this.rdTxtFile);
	    this.groupBox1.Controls.Add(this.gbText);
	    this.groupBox1.Location = new System.Drawing.Point(30, 20);
	    this.groupBox1.Name = "groupBox1";
	    this.groupBox1.Size = new System.Drawing.Size(591, 268);
	    this.groupBox1.TabIndex = 5;
	    this.groupBox1.TabStop = false;
	    this.groupBox1.Text = "Escolha uma opção";
	    this.rdSendMail.AutoSize = true;
	    this.rdSendMail.Checked = true;
	    this.rdSendMail.Location = new System.Drawing.Point(48, 37);
	    this.rdSendMail.Name = "rdSendMail";
	    this.rdSendMail.Size = new System.Drawing.Size(390, 17);
	    this.rdSendMail.TabIndex = 1;
	    this.rdSendMail.TabStop = true;
	    this.rdSendMail.Text = "Escrever um email para ser enviado pelo Intellibody  as pessoas selecionadas";
	    this.rdSendMail.UseVisualStyleBackColor = true;
	    this.rdLocaweb.AutoSize = true;
	    this.rdLocaweb.Location = new System.Drawing.Point(48, 212);
	    this.rdLocaweb.Name = "rdLocaweb";
	    this.rdLocaweb.Size = new System.Drawing.Size(348, 17);
	    this.rdLocaweb.TabIndex = 3;
	    this.rdLocaweb.Text = "Criar uma lista na Locaweb com os emails das pessoas selecionadas";
	    this.rdLocaweb.UseVisualStyleBackColor = true;
	    this.rdTxtFile.AutoSize = true;
	    this.rdTxtFile.Location = new System.Drawing.Point(48, 73);
	    this.rdTxtFile.Name = "rdTxtFile";
	    this.rdTxtFile.Size = new System.Drawing.Size(303, 17);
	    this.rdTxtFile.TabIndex = 2;
	    this.rdTxtFile.Text = "Gerar uma lista em arquivo texto das pessoas selecionadas";
	    this.rdTxtFile.UseVisualStyleBackColor = true;
	    this.rdTxtFile.CheckedChanged += new System.EventHandler(this.rdTxtFile_CheckedChanged);
	    this.gbText.Controls.Add(this.lbSeparator);
	    this.gbText.Controls.Add(this.cmbSeparator);
	    this.gbText.Controls.Add(this.chkName);
	    this.gbText.Controls.Add(this.chkEmail);
	    this.gbText.Location = new System.Drawing.Point(53, 73);
	    this.gbText.Name = "gbText";
	    this.gbText.Size = new System.Drawing.Size(519, 128);
	    this.gbText.TabIndex = 4;
	    this.gbText.TabStop = false;
	    this.lbSeparator.AutoSize = true;
	    this.lbSeparator.Location = new System.Drawing.Point(18, 72);
	    this.lbSeparator.Name = "lbSeparator";
	    this.lbSeparator.Size = new System.Drawing.Size(56, 13);
	    this.lbSeparator.TabIndex = 3;
	    this.lbSeparator.Text = "Separador";
	    this.cmbSeparator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
	    this.cmbSeparator.FormattingEnabled = true;
	    this.cmbSeparator.Items.AddRange(new object[] {
            ",",
            ";"});
	    this.cmbSeparator.Location = new System.Drawing.Point(22, 88);
	    this.cmbSeparator.Name = "cmbSeparator";
	    this.cmbSeparator.Size = new System.Drawing.Size(46, 21);
	    this.cmbSeparator.TabIndex = 2;
	    this.chkName.AutoSize = true;
	    this.chkName.Checked = true;
	    this.chkName.CheckState = System.Windows.Forms.CheckState.Checked;
	    this.chkName.Location = new System.Drawing.Point(21, 52);
	    this.chkName.Name = "chkName";
	    this.chkName.Size = new System.Drawing.Size(54, 17);
	    this.chkName.TabIndex = 1;
	    this.chkName.Text = "Nome";
	    this.chkName.UseVisualStyleBackColor = true;
	    this.chkEmail.AutoSize = true;
	    this.chkEmail.Checked = true;
	    this.chkEmail.CheckState = System.Windows.Forms.CheckState.Checked;
	    this.chkEmail.Location = new System.Drawing.Point(21, 29);
	    this.chkEmail.Name = "chkEmail";
	    this.chkEmail.Size = new System.Drawing.Size(51, 17);
	    this.chkEmail.TabIndex = 0;
	    this.chkEmail.Text = "Email";
	    this.chkEmail.UseVisualStyleBackColor = true;
	    this.rdGoogle.AutoSize = true;
	    this.rdGoogle.Location = new System.Drawing.Point(48, 240);
	    this.rdGoogle.Name = "rdGoogle";
	    this.rdGoogle.Size = new System.Drawing.Size(304, 17);
	    this.rdGoogle.TabIndex = 5;
	    this.rdGoogle.Text = "Gerar uma lista de contatos para ser importada pelo Google";
	    this.rdGoogle.UseVisualStyleBackColor = true;
	    this.Controls.Add(this.label1);
	    this.Name = "SuccessPage";
	    this.Size = new System.Drawing.Size(661, 379);
	    this.Load += new System.EventHandler(this.SuccessPage_Load);
	    this.Controls.SetChildIndex(this.label1, 0);
	    this.Controls.SetChildIndex(this.pnlHeader, 0);
	    this.Controls.SetChildIndex(this.pnlUserArea, 0);
	    this.pnlUserArea.ResumeLayout(false);
	    this.pnlHeader.ResumeLayout(false);
	    this.pnlHeader.PerformLayout();
	    this.groupBox1.ResumeLayout(false);
	    this.groupBox1.PerformLayout();
	    this.gbText.ResumeLayout(false);
	    this.gbText.PerformLayout();
	    this.ResumeLayout(false);
	    this.PerformLayout();

        }
        #endregion
    }
}
