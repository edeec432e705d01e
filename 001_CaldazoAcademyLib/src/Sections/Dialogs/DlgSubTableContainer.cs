using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Caldazo.Academy.Lib.Sections.Dialogs
{
    /// <summary>
    /// Shows a sub-table in a dialog. As a selector it offers OK and Cancel, and the caller reads
    /// the chosen row from the sub-table after OK; in edit mode the sub-table does its own work and
    /// the dialog only offers Fechar.
    /// </summary>
    public class DlgSubTableContainer : Form
    {
        public enum EnumMode
        {
            Selector,
            Edit
        }

        private Control _innerControl;

        private IContainer components = null;
        private Panel pnlContainer;
        private Panel pnlButtons;
        private Button btOK;
        private Button btCancel;

        public DlgSubTableContainer()
        {
            InitializeComponent();
            // Selector is the default until the caller switches mode.
            SetMode(EnumMode.Selector);
        }

        /// <summary>
        /// Selector: OK and Cancel. Edit: a single Fechar button.
        /// </summary>
        public void SetMode(EnumMode mode)
        {
            if (mode == EnumMode.Selector)
            {
                btOK.Visible = true;
                btCancel.Text = "&Cancelar";
                // OK is the accept button only when it is visible.
                AcceptButton = btOK;
            }
            else
            {
                btOK.Visible = false;
                btCancel.Text = "&Fechar";
                // With no accept button, Enter stays with the sub-table and does not close the
                // dialog.
                AcceptButton = null;
            }
            // Set in both modes, so Esc always closes with DialogResult.Cancel, and so does Fechar
            // in edit mode.
            CancelButton = btCancel;
        }

        /// <summary>
        /// Sub-table shown in the dialog; the dialog takes its size.
        /// </summary>
        public Control InnerControl
        {
            get { return _innerControl; }
            set
            {
                // The previous control is detached but not disposed; the caller keeps ownership of
                // it.
                if (_innerControl != null)
                    pnlContainer.Controls.Remove(_innerControl);

                _innerControl = value;

                if (_innerControl != null)
                {
                    // The width is at least 300 and the height adds the button strip, e.g. a
                    // 250x400 control gives a 300x440 client area.
                    ClientSize = new Size(Math.Max(_innerControl.Width, 300), _innerControl.Height + pnlButtons.Height);
                    _innerControl.Dock = DockStyle.Fill;
                    pnlContainer.Controls.Add(_innerControl);
                }
            }
        }

        private void pnlButtons_Paint(object sender, PaintEventArgs e)
        {
            // An etched line on the top edge separates the buttons from the sub-table.
            ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, 0, pnlButtons.Width, pnlButtons.Height), Border3DStyle.Etched, Border3DSide.Top);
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
            this.pnlContainer = new System.Windows.Forms.Panel();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContainer
            // 
            this.pnlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContainer.Location = new System.Drawing.Point(0, 0);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(584, 321);
            this.pnlContainer.TabIndex = 0;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btOK);
            this.pnlButtons.Controls.Add(this.btCancel);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 321);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(584, 40);
            this.pnlButtons.TabIndex = 1;
            this.pnlButtons.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlButtons_Paint);
            // 
            // btOK
            // 
            this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(416, 9);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 0;
            this.btOK.Text = "&OK";
            this.btOK.UseVisualStyleBackColor = true;
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(497, 9);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "&Cancelar";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // DlgSubTableContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 361);
            this.Controls.Add(this.pnlContainer);
            this.Controls.Add(this.pnlButtons);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimizeBox = false;
            this.Name = "DlgSubTableContainer";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
