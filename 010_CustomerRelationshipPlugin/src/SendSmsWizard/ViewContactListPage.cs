using System;
using System.Linq;
using System.Windows.Forms;

namespace CustomerRelationshipPlugin.SendSmsWizard
{
    /// <summary>
    /// Step two of the send-SMS wizard: the people the filters chose (only those with a cellphone),
    /// before the last step writes the message.
    /// </summary>
    public class ViewContactListPage : ModelPage
    {
        private System.ComponentModel.IContainer components = null;
        private ListView lvContacts;
        private ColumnHeader chName;
        private ColumnHeader chCellphone;
        private Label lblCount;

        public ViewContactListPage()
        {
            InitializeComponent();
        }

        /// <summary>Lists SendSmsConfigData.ContactList.</summary>
        public void LoadFields()
        {
            // Redraw is held off while the rows are rebuilt. Clear comes first so that calling
            // LoadFields again does not add the same people twice.
            lvContacts.BeginUpdate();
            lvContacts.Items.Clear();
            foreach (var contact in SendSmsConfigData.ContactList)
            {
                lvContacts.Items.Add(new ListViewItem(new[] { contact.Name, contact.Cellphone }));
            }
            lvContacts.EndUpdate();
            // The count is taken from ContactList itself, so it matches the rows just added.
            lblCount.Text = string.Format("{0} pessoa(s) selecionada(s).", SendSmsConfigData.ContactList.Count());
        }

        public override void UpdateData(bool isPrior)
        {
            Context.HasCancel = true;
            Context.HasPrior = true;
            // With nobody chosen there is nothing to go on with.
            Context.HasForward = SendSmsConfigData.ContactList.Any();
            Context.HasFinish = false;
        }

        public override void Cancel()
        {
        }

        public override void Prior()
        {
            Context.ShowPage(SendSmsConfigData.WelcomePage, true);
        }

        public override void Forward()
        {
            // The success page kept in SendSmsConfigData is reused, so going back and forward
            // again does not build a second one. It is stored back so the next Forward finds it.
            var successPage = SendSmsConfigData.SuccessPage ?? new SuccessPage();
            successPage.SendSmsConfigData = SendSmsConfigData;
            SendSmsConfigData.SuccessPage = successPage;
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
            this.chCellphone = new System.Windows.Forms.ColumnHeader();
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
            this.lblDescription.Text = "Confira as pessoas que irão receber a mensagem. Clique em Avançar para continuar.";
            // 
            // lvContacts
            // 
            this.lvContacts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvContacts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.chName, this.chCellphone });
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
            this.chName.Width = 350;
            // 
            // chCellphone
            // 
            this.chCellphone.Text = "Celular";
            this.chCellphone.Width = 200;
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
