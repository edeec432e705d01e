using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Util;

namespace Caldazo.Academy.Lib.Security
{
    /// <summary>
    /// Shown when the vendor's support user (intelliuser) logs in: the access profiles it gets in
    /// this installation are checked here, and OK gives them to it (EmployeeUtil.UpdateIntelliuser).
    /// </summary>
    public class DlgIntelliuserPermissions : Form
    {
        private Label lblMessage;
        private ListView lstAccessProfile;
        private ColumnHeader colDescription;
        private Button btOK;
        private Button btCancel;

        public DlgIntelliuserPermissions()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The list is cleared first, so loading again does not duplicate the profiles.
            lstAccessProfile.Items.Clear();
            foreach (AccessProfile profile in AccessProfile.SelectAll())
                lstAccessProfile.Items.Add(new ListViewItem(profile.Description) { Tag = profile.Id });
            // The first profile in SelectAll order starts checked.
            if (lstAccessProfile.Items.Count > 0)
                lstAccessProfile.Items[0].Checked = true;
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            // Tag holds the boxed profile Id. The unboxing cast works only while Id is a long.
            List<long> profiles = lstAccessProfile.Items.Cast<ListViewItem>()
                                                  .Where(item => item.Checked)
                                                  .Select(item => (long)item.Tag)
                                                  .ToList();
            // If nothing is checked, an empty list is passed on.
            EmployeeUtil.UpdateIntelliuser(profiles);
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblMessage = new Label();
            this.lstAccessProfile = new ListView();
            this.colDescription = new ColumnHeader();
            this.btOK = new Button();
            this.btCancel = new Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new Point(12, 9);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(300, 20);
            this.lblMessage.Text = "Perfis de acesso do Intelliuser:";
            // 
            // colDescription
            // 
            this.colDescription.Text = "Perfil";
            this.colDescription.Width = 270;
            // 
            // lstAccessProfile
            // 
            this.lstAccessProfile.CheckBoxes = true;
            this.lstAccessProfile.Columns.AddRange(new ColumnHeader[] { this.colDescription });
            this.lstAccessProfile.HeaderStyle = ColumnHeaderStyle.None;
            this.lstAccessProfile.Location = new Point(12, 32);
            this.lstAccessProfile.Name = "lstAccessProfile";
            this.lstAccessProfile.Size = new Size(300, 180);
            this.lstAccessProfile.TabIndex = 0;
            this.lstAccessProfile.View = View.Details;
            // 
            // btOK
            // 
            this.btOK.Location = new Point(156, 220);
            this.btOK.Name = "btOK";
            this.btOK.Size = new Size(75, 23);
            this.btOK.TabIndex = 1;
            this.btOK.Text = "OK";
            this.btOK.Click += new EventHandler(this.OnOkClick);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = DialogResult.Cancel;
            this.btCancel.Location = new Point(237, 220);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new Size(75, 23);
            this.btCancel.TabIndex = 2;
            this.btCancel.Text = "Cancelar";
            // 
            // DlgIntelliuserPermissions
            // 
            this.AcceptButton = this.btOK;
            this.CancelButton = this.btCancel;
            this.ClientSize = new Size(324, 255);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lstAccessProfile);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgIntelliuserPermissions";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Intelliuser - Permissões";
            this.ResumeLayout(false);
        }
    }
}
