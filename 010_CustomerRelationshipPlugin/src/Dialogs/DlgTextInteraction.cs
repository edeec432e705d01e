using System;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;

namespace CustomerRelationshipPlugin.Dialogs
{
    /// <summary>
    /// Picks one of the standard replies (Respostas Padronizadas) for the text of an interaction;
    /// TextInteractionSelected holds the chosen text after OK.
    /// </summary>
    public class DlgTextInteraction : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Panel pnlHeader;
        private Label lblTitle;
        private Label lblDescription;
        private ListBox lstTextInteraction;
        private Button btnOk;
        private Button btnCancel;

        public DlgTextInteraction()
        {
            InitializeComponent();
        }

        public string TextInteractionSelected { get; private set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Only the Description text goes into the list, so the text itself is the selection
            // and nothing else of the record is kept.
            foreach (var textInteraction in TextInteraction.SelectAll())
            {
                lstTextInteraction.Items.Add(textInteraction.Description);
            }
            // Preselecting the first row lets OK work without a click. With an empty list nothing
            // is selected, and OK only warns.
            if (lstTextInteraction.Items.Count > 0)
                lstTextInteraction.SelectedIndex = 0;
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            if (lstTextInteraction.SelectedItem == null)
            {
                MessageBox.Show(this, "Selecione uma interação padrão.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            TextInteractionSelected = (string)lstTextInteraction.SelectedItem;
            // Setting DialogResult closes the modal form. btnOk has no DialogResult of its own, so
            // the warning path above keeps the dialog open.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// A double-click on an empty part of the list still accepts the current selection.
        /// </summary>
        private void OnTextInteractionDoubleClick(object sender, EventArgs e)
        {
            OnOkClick(sender, e);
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
            this.pnlHeader = new Panel();
            this.lblTitle = new Label();
            this.lblDescription = new Label();
            this.lstTextInteraction = new ListBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = Color.White;
            this.pnlHeader.Controls.Add(this.lblDescription);
            this.pnlHeader.Controls.Add(this.lblTitle);
            this.pnlHeader.Dock = DockStyle.Top;
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new Size(484, 53);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.lblTitle.Location = new Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "Respostas Padronizadas";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new Point(12, 31);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Text = "Selecione o texto que será usado na interação.";
            // 
            // lstTextInteraction
            // 
            this.lstTextInteraction.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lstTextInteraction.HorizontalScrollbar = true;
            this.lstTextInteraction.Location = new Point(12, 62);
            this.lstTextInteraction.Name = "lstTextInteraction";
            this.lstTextInteraction.Size = new Size(460, 238);
            this.lstTextInteraction.TabIndex = 0;
            this.lstTextInteraction.DoubleClick += new EventHandler(this.OnTextInteractionDoubleClick);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOk.Location = new Point(316, 311);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "&OK";
            this.btnOk.Click += new EventHandler(this.OnOkClick);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(397, 311);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancelar";
            // 
            // DlgTextInteraction
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(484, 346);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lstTextInteraction);
            this.Controls.Add(this.pnlHeader);
            this.MinimizeBox = false;
            this.Name = "DlgTextInteraction";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Interações Padrão";
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
