using System;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib.RegistryData;
using Bridevan.Biblioteca.DatabaseLib.Util;
using TalnoZa.Patterns;

namespace Caldazo.Academy.Lib.Dialogs.Locaweb
{
    /// <summary>
    /// Asks for the name and description of a new Locaweb e-mail list and for the account it is
    /// created in (account id, token and API address, kept in the settings LocawebCountId,
    /// LocawebToken and LocawebUrlAddress for the next time).
    /// </summary>
    public class CreateEmailList : Form
    {
        private Label lblListName;
        private TextBox txtListName;
        private Label lblDescription;
        private TextBox txtDescription;
        private Label lblCountId;
        private TextBox txtCountId;
        private Label lblToken;
        private TextBox txtToken;
        private Label lblUrlAddress;
        private TextBox txtUrlAddress;
        private Button btnOk;
        private Button btnCancel;

        public CreateEmailList()
        {
            InitializeComponent();
            // The account fields start with the values saved after the last accepted dialog.
            var registry = SingletonPattern<AppRegistry>.Instance;
            txtCountId.Text = registry.LocawebCountId;
            txtToken.Text = registry.LocawebToken;
            txtUrlAddress.Text = registry.LocawebUrlAddress;
        }

        public string ListName
        {
            get { return txtListName.Text.Trim(); }
        }

        public string Description
        {
            get { return txtDescription.Text.Trim(); }
        }

        public long CountId
        {
            // Zero counts as having no account, and OnOkClick rejects any value that is not above
            // zero.
            get { return DataConvert.ToInt64(txtCountId.Text.Trim(), 0L); }
        }

        public string Token
        {
            get { return txtToken.Text.Trim(); }
        }

        /// <summary>The API address without the trailing slash, as LocawebUtil builds its paths on it.</summary>
        public string UrlAddress
        {
            get { return txtUrlAddress.Text.Trim().TrimEnd('/'); }
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            // The check runs before anything is saved, so rejected input never overwrites the
            // stored account. The description may be left empty.
            if (ListName.Length == 0 || CountId <= 0 || Token.Length == 0 || UrlAddress.Length == 0)
            {
                MessageBox.Show(this, "Preencha o nome da lista, a conta, o token e o endereço da Locaweb.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Returning without setting DialogResult keeps the modal dialog open for
                // correction.
                return;
            }
            var registry = SingletonPattern<AppRegistry>.Instance;
            // The id is saved as parsed, not as typed. For example, " 0123 " is stored as "123".
            registry.LocawebCountId = CountId.ToString();
            registry.LocawebToken = Token;
            registry.LocawebUrlAddress = UrlAddress;
            // Setting DialogResult on a modal form closes it, and the caller reads the properties
            // afterwards.
            DialogResult = DialogResult.OK;
        }

        private static Label NewLabel(string text, int top)
        {
            return new Label { Text = text, Location = new Point(12, top), Size = new Size(360, 15) };
        }

        private static TextBox NewTextBox(int top)
        {
            // Each box sits 16 px under its label's top. Labels are 15 px high and boxes 20 px, so
            // a pair spans 36 px, and rows 42 px apart leave a 6 px gap: a box ends at 9 + 16 + 20
            // = 45 and the next label starts at 51.
            return new TextBox { Location = new Point(12, top + 16), Size = new Size(360, 20) };
        }

        private void InitializeComponent()
        {
            this.lblListName = NewLabel("Nome da lista", 9);
            this.txtListName = NewTextBox(9);
            this.lblDescription = NewLabel("Descrição", 51);
            this.txtDescription = NewTextBox(51);
            this.lblCountId = NewLabel("Conta (id)", 93);
            this.txtCountId = NewTextBox(93);
            this.lblToken = NewLabel("Token", 135);
            this.txtToken = NewTextBox(135);
            this.lblUrlAddress = NewLabel("Endereço da API", 177);
            this.txtUrlAddress = NewTextBox(177);
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new Point(216, 226);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.Text = "&OK";
            this.btnOk.Click += new EventHandler(this.OnOkClick);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(297, 226);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "&Cancelar";
            // 
            // CreateEmailList
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(384, 261);
            this.Controls.AddRange(new Control[] { this.lblListName, this.txtListName, this.lblDescription, this.txtDescription,
                this.lblCountId, this.txtCountId, this.lblToken, this.txtToken, this.lblUrlAddress, this.txtUrlAddress,
                this.btnOk, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateEmailList";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Criar lista de emails na Locaweb";
            this.ResumeLayout(false);
        }
    }
}
