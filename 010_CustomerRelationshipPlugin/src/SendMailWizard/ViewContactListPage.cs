using System;
using System.Linq;
using System.Windows.Forms;

namespace CustomerRelationshipPlugin.SendMailWizard
{
    /// <summary>
    /// Step two of the send-mail wizard: the people the filters chose (only those with a valid
    /// e-mail), before the final step decides what to do with them.
    /// </summary>
    public class ViewContactListPage : ModelPage
    {
        private System.ComponentModel.IContainer components = null;
        private ListView lvContacts;
        private ColumnHeader chName;
        private ColumnHeader chMail;
        private Label lblCount;

        public ViewContactListPage()
        {
            InitializeComponent();
        }

        /// <summary>Lists SendMailConfigData.ContactList.</summary>
        public void LoadFields()
        {
            // BeginUpdate/EndUpdate repaint once for the whole list instead of once per row.
            lvContacts.BeginUpdate();
            // Clearing first lets LoadFields run again, as when coming back to this step, without
            // doubling the rows.
            lvContacts.Items.Clear();
            foreach (var contact in SendMailConfigData.ContactList)
            {
                lvContacts.Items.Add(new ListViewItem(new[] { contact.Name, contact.Mail }));
            }
            lvContacts.EndUpdate();
            // For three people this reads "3 pessoa(s) selecionada(s)."
            lblCount.Text = string.Format("{0} pessoa(s) selecionada(s).", SendMailConfigData.ContactList.Count());
        }

        public override void UpdateData(bool isPrior)
        {
            // Finish is never offered here. The mails are only dealt with on the final page.
            Context.HasCancel = true;
            Context.HasPrior = true;
            // With nobody chosen there is nothing to go on with.
            Context.HasForward = SendMailConfigData.ContactList.Any();
            Context.HasFinish = false;
        }

        public override void Cancel()
        {
        }

        public override void Prior()
        {
            // The welcome page is the first step, so Prior is turned off there.
            Context.ShowPage(SendMailConfigData.WelcomePage, true);
            Context.HasCancel = true;
            Context.HasPrior = false;
            Context.HasForward = true;
            Context.HasFinish = false;
        }

        public override void Forward()
        {
            // This reuses the final page kept in SendMailConfigData when there is one. A newly
            // built page is not stored back there. Either way it gets the current config data.
            var successPage = SendMailConfigData.SuccessPage ?? new SuccessPage();
            successPage.SendMailConfigData = SendMailConfigData;
            Context.ShowPage(successPage, false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lvContacts = new System.Windows.Forms.ListView();
            this.chName = new System.Windows.Forms.ColumnHeader();
            this.chMail = new System.Windows.Forms.ColumnHeader();
            this.lblCount = new System.Windows.Forms.Label();
            this.pnlUserArea.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.lvContacts);
            this.pnlUserArea.Controls.Add(this.lblCount);
            this.pnlUserArea.Size = new System.Drawing.Size(661, 316);
            // 
            // pnlHeader
            // 
            this.pnlHeader.Size = new System.Drawing.Size(661, 63);
            // 
            // lblTitle
            // 
            this.lblTitle.Text = "Passo 2";
            // 
            // lblDescription
            // 
            this.lblDescription.Size = new System.Drawing.Size(600, 30);
            this.lblDescription.Text = "Confira as pessoas que irão receber o email. Clique em Avançar para continuar.";
            // 
            // lvContacts
            // 
            this.lvContacts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvContacts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.chName, this.chMail });
            this.lvContacts.FullRowSelect = true;
            this.lvContacts.Location = new System.Drawing.Point(15, 12);
            this.lvContacts.Name = "lvContacts";
            this.lvContacts.Size = new System.Drawing.Size(631, 265);
            this.lvContacts.TabIndex = 0;
            this.lvContacts.View = System.Windows.Forms.View.Details;
            // 
            // chName
            // 
            this.chName.Text = "Nome";
            this.chName.Width = 300;
            // 
            // chMail
            // 
            this.chMail.Text = "Email";
            this.chMail.Width = 300;
            // 
            // lblCount
            // 
            this.lblCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(12, 287);
            this.lblCount.Name = "lblCount";
            this.lblCount.TabIndex = 1;
            // 
            // ViewContactListPage
            // 
            this.Name = "ViewContactListPage";
            this.Size = new System.Drawing.Size(661, 379);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
