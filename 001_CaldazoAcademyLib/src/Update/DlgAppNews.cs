using System;
using System.Drawing;
using System.Windows.Forms;

namespace Caldazo.Academy.Lib.Update
{
    /// <summary>
    /// Shows what the update service tells about the last version of AppNamespace (its version
    /// and extra information). OK ("Atualizar agora") accepts the update; Cancel leaves it for
    /// later.
    /// </summary>
    public class DlgAppNews : Form
    {
        private Label lblTitle;
        private TextBox txtNews;
        private Button btnOk;
        private Button btnCancel;

        public DlgAppNews()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be set before the window is shown, because OnLoad passes it to both service calls.
        /// </summary>
        public string AppNamespace { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                // One client serves both calls and is disposed right after them.
                using (var updater = new Updater.Updater())
                {
                    string infoKey = UpdateConfiguration.Instance.InfoKey;
                    lblTitle.Text = "Novidades da versão " + updater.GetLastVersion(AppNamespace, infoKey);
                    txtNews.Text = updater.GetExtraInfos(AppNamespace, infoKey);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one in the first call, leaves the title with its designer
                // text. Both buttons stay available.
                txtNews.Text = "Não foi possível obter as novidades: " + ex.Message;
            }
        }

        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.txtNews = new TextBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new Font("Tahoma", 9.75F, FontStyle.Bold);
            this.lblTitle.Location = new Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(460, 23);
            this.lblTitle.Text = "Novidades do Intellibody";
            // 
            // txtNews
            // 
            this.txtNews.Location = new Point(12, 35);
            this.txtNews.Multiline = true;
            this.txtNews.Name = "txtNews";
            this.txtNews.ReadOnly = true;
            this.txtNews.ScrollBars = ScrollBars.Vertical;
            this.txtNews.Size = new Size(460, 250);
            this.txtNews.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(272, 295);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(110, 25);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "Atualizar agora";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(388, 295);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(84, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Depois";
            // 
            // DlgAppNews
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(484, 332);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.txtNews);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgAppNews";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Intellibody - Novidades";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
