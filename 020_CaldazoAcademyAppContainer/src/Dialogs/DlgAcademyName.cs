using System;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using TalnoZa.Extensions;

namespace Caldazo.Academy.AppContainer.Dialogs
{
    /// <summary>
    /// Asks for the name of the academy (the first ACADEMY_INFO row), shown while it is still empty.
    /// OK saves the name; an empty name is refused.
    /// </summary>
    public class DlgAcademyName : Form
    {
        private System.ComponentModel.IContainer components;
        private Panel pnlInfo;
        private Caldazo.Academy.Lib.Sections.HeaderControl hdHeader;
        private Panel pnlControlArea;
        private Label lblName;
        private TextBox txtName;
        private Panel pnlButtons;
        private Button btOK;
        private Button btCancel;

        private readonly AcademyInfo _academyInfo;

        public DlgAcademyName()
        {
            InitializeComponent();
            hdHeader.ControlBorderEx(Border3DSide.Bottom, Border3DStyle.Etched);

            // As for its caller, the academy row exists (the first one is the academy).
            _academyInfo = AcademyInfo.SelectAll()[0];
            // The row is kept so that OK updates this same row.
            txtName.Text = _academyInfo.Name;
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // Trimmed so that a name of spaces only counts as empty, and the saved name has no
            // outer spaces.
            string name = txtName.Text.Trim();
            if (name == string.Empty)
            {
                MessageBox.Show("Informe o nome do estúdio.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // DialogResult stays unset and focus goes back to the box, so the dialog stays
                // open.
                txtName.Select();
                return;
            }

            _academyInfo.Name = name;
            _academyInfo.Update();
            // Set only after Update returns; if Update throws, the dialog does not close with OK.
            DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.hdHeader = new Caldazo.Academy.Lib.Sections.HeaderControl();
            this.pnlControlArea = new System.Windows.Forms.Panel();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.pnlInfo.SuspendLayout();
            this.pnlControlArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlInfo
            // 
            this.pnlInfo.BackColor = System.Drawing.Color.White;
            this.pnlInfo.Controls.Add(this.hdHeader);
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(420, 71);
            this.pnlInfo.TabIndex = 2;
            // 
            // hdHeader
            // 
            this.hdHeader.BackColor = System.Drawing.Color.Transparent;
            this.hdHeader.Description = "Informe o nome do estúdio, que aparece no título do programa e nos relatórios.";
            this.hdHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hdHeader.GifAnimated = null;
            this.hdHeader.GifAnimatedX = null;
            this.hdHeader.GifAnimatedY = null;
            this.hdHeader.Image = Properties.Resources.office_32;
            this.hdHeader.Location = new System.Drawing.Point(0, 0);
            this.hdHeader.Name = "hdHeader";
            this.hdHeader.Size = new System.Drawing.Size(420, 71);
            this.hdHeader.TabIndex = 0;
            this.hdHeader.Title = "Informações do estúdio";
            // 
            // pnlControlArea
            // 
            this.pnlControlArea.Controls.Add(this.lblName);
            this.pnlControlArea.Controls.Add(this.txtName);
            this.pnlControlArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlControlArea.Location = new System.Drawing.Point(0, 71);
            this.pnlControlArea.Name = "pnlControlArea";
            this.pnlControlArea.Size = new System.Drawing.Size(420, 70);
            this.pnlControlArea.TabIndex = 0;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(12, 16);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(95, 13);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Nome do estúdio:";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(15, 34);
            this.txtName.MaxLength = 250;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(390, 21);
            this.txtName.TabIndex = 1;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btOK);
            this.pnlButtons.Controls.Add(this.btCancel);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 141);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(420, 38);
            this.pnlButtons.TabIndex = 1;
            // 
            // btOK
            // 
            this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btOK.Location = new System.Drawing.Point(252, 8);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 0;
            this.btOK.Text = "&OK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(333, 8);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "&Cancelar";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // DlgAcademyName
            // 
            this.AcceptButton = this.btOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(420, 179);
            this.Controls.Add(this.pnlControlArea);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.pnlInfo);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgAcademyName";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Informações do estúdio";
            this.pnlInfo.ResumeLayout(false);
            this.pnlControlArea.ResumeLayout(false);
            this.pnlControlArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
