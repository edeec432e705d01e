/*
 * Modal settings dialog with a single checkbox, checked by default, for starting the turnstiles
 * automatically, placed above an OK and Cancel pair. When the form is shown with ShowDialog, each
 * button closes it by setting DialogResult, and Enter and Esc map to them through AcceptButton and
 * CancelButton.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Caldazo.Academy.Lib.Sections.Dialogs
{
    /// <summary>
    /// The header is docked to the top, the buttons to the bottom, and the control area fills the
    /// space between them.
    /// </summary>
    public class DlgAccessControlConfig : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public DlgAccessControlConfig()
        {
            InitializeComponent();
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Draws an etched line along the panel's top edge to separate the settings from the white
        /// header, sized from the panel's current width so it follows resizing.
        /// </summary>
        private void OnPnlControlAreaPaint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder3D(
                e.Graphics,
                new Rectangle(0, 0, pnlControlArea.Width, pnlControlArea.Height),
                Border3DStyle.Etched,
                Border3DSide.Top);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlControlArea = new System.Windows.Forms.Panel();
            this.cbAutomaticTurnstileStart = new System.Windows.Forms.CheckBox();
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.headerControl1 = new HeaderControl();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.pnlControlArea.SuspendLayout();
            this.pnlInfo.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // pnlControlArea
            this.pnlControlArea.Controls.Add(this.cbAutomaticTurnstileStart);
            this.pnlControlArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlControlArea.Location = new System.Drawing.Point(0, 71);
            this.pnlControlArea.Name = "pnlControlArea";
            this.pnlControlArea.Size = new System.Drawing.Size(331, 77);
            this.pnlControlArea.TabIndex = 4;
            this.pnlControlArea.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPnlControlAreaPaint);
            // cbAutomaticTurnstileStart
            this.cbAutomaticTurnstileStart.AutoSize = true;
            this.cbAutomaticTurnstileStart.Checked = true;
            this.cbAutomaticTurnstileStart.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAutomaticTurnstileStart.Location = new System.Drawing.Point(4, 7);
            this.cbAutomaticTurnstileStart.Name = "cbAutomaticTurnstileStart";
            this.cbAutomaticTurnstileStart.Size = new System.Drawing.Size(182, 17);
            this.cbAutomaticTurnstileStart.TabIndex = 1;
            this.cbAutomaticTurnstileStart.Text = "Iniciar catracas automaticamente";
            this.cbAutomaticTurnstileStart.UseVisualStyleBackColor = true;
            // pnlInfo
            this.pnlInfo.BackColor = System.Drawing.Color.White;
            this.pnlInfo.Controls.Add(this.headerControl1);
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(331, 71);
            this.pnlInfo.TabIndex = 3;
            // headerControl1
            this.headerControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) |
            System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.headerControl1.BackColor = System.Drawing.Color.Transparent;
            this.headerControl1.Description = "Configure seu controle de acesso";
            this.headerControl1.Image = global::Caldazo.Academy.Lib.Properties.Resources.equipment_48;
            this.headerControl1.Location = new System.Drawing.Point(0, 0);
            this.headerControl1.Name = "headerControl1";
            this.headerControl1.Size = new System.Drawing.Size(331, 71);
            this.headerControl1.TabIndex = 0;
            this.headerControl1.Title = "Configurações";
            // btOK
            this.btOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(170, 6);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 0;
            this.btOK.Text = "&OK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.OnOkClick);
            // btCancel
            this.btCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(251, 6);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "&Cancelar";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.OnCancelClick);
            // pnlButtons
            this.pnlButtons.Controls.Add(this.btCancel);
            this.pnlButtons.Controls.Add(this.btOK);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 148);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(331, 38);
            this.pnlButtons.TabIndex = 5;
            // DlgAccessControlConfig
            this.AcceptButton = this.btOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(331, 186);
            this.Controls.Add(this.pnlControlArea);
            this.Controls.Add(this.pnlInfo);
            this.Controls.Add(this.pnlButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgAccessControlConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Controle de Acesso";
            this.pnlControlArea.ResumeLayout(false);
            this.pnlControlArea.PerformLayout();
            this.pnlInfo.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlControlArea;
        private System.Windows.Forms.Panel pnlInfo;
        private HeaderControl headerControl1;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.CheckBox cbAutomaticTurnstileStart;
    }
}
