using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Sections.Inputs;

namespace Caldazo.Academy.Lib.Sections.Dialogs
{
    /// <summary>
    /// Shows one input control in a dialog under a title (the window text) and a description.
    /// The dialog is the input's section owner: when the input reports a saved row (RefreshTable,
    /// RefreshRow, AddNewRow) or a successful confirmation, the dialog closes with OK; the input's
    /// cancel button closes it with Cancel. Unless the caller sets AcceptButton or CancelButton
    /// itself, Enter and Esc press the input's confirm and cancel buttons.
    /// </summary>
    public class DlgFastInputControlContainer : Form, ITableSection
    {
        private InputControl _innerControl;
        private bool _acceptButtonSet;
        private bool _cancelButtonSet;

        private IContainer components = null;
        private Panel pnlTitle;
        private Label lblTitle;
        private Label lblDescription;
        private Panel pnlContainer;

        public DlgFastInputControlContainer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Texto exibido abaixo do título.
        /// </summary>
        public string Description
        {
            get { return lblDescription.Text; }
            set { lblDescription.Text = value; }
        }

        /// <summary>
        /// Controle de entrada exibido no diálogo; o diálogo assume o tamanho dele.
        /// </summary>
        public InputControl InnerControl
        {
            get { return _innerControl; }
            set
            {
                // Reassigning the same control does nothing, so its handlers are never attached
                // twice.
                if (_innerControl == value)
                    return;

                // The old control is unhooked before it is removed, so it can no longer close this
                // dialog.
                if (_innerControl != null)
                {
                    _innerControl.OnSuccessConfirmed -= OnInnerSuccessConfirmed;
                    _innerControl.CancelButton.Click -= OnInnerCancelClick;
                    pnlContainer.Controls.Remove(_innerControl);
                }

                _innerControl = value;

                if (_innerControl != null)
                {
                    // Size is read before Dock is set to Fill, because Fill would resize the
                    // control to the container.
                    var size = _innerControl.Size;
                    _innerControl.SectionOwner = this;
                    _innerControl.OnSuccessConfirmed += OnInnerSuccessConfirmed;
                    // Added after the input's own handler, so the input finishes its cancel first.
                    _innerControl.CancelButton.Click += OnInnerCancelClick;

                    // Width has a floor of 300, and height adds the title panel, e.g. a 250x180
                    // input with the 53-pixel title gives a 300x233 client area.
                    ClientSize = new Size(Math.Max(size.Width, 300), pnlTitle.Height + size.Height);
                    _innerControl.Dock = DockStyle.Fill;
                    pnlContainer.Controls.Add(_innerControl);

                    // Only buttons the caller has not set are replaced, so the caller's buttons
                    // survive a later change of InnerControl.
                    if (!_acceptButtonSet)
                        base.AcceptButton = _innerControl.ConfirmButton;
                    if (!_cancelButtonSet)
                        base.CancelButton = _innerControl.CancelButton;
                }
            }
        }

        /// <summary>
        /// Set by the caller, it is kept when the input control is given.
        /// </summary>
        public new IButtonControl AcceptButton
        {
            get { return base.AcceptButton; }
            set
            {
                // The flag stays set even for null, so assigning null also blocks the input's
                // default button.
                _acceptButtonSet = true;
                base.AcceptButton = value;
            }
        }

        /// <summary>
        /// Set by the caller, it is kept when the input control is given.
        /// </summary>
        public new IButtonControl CancelButton
        {
            get { return base.CancelButton; }
            set
            {
                _cancelButtonSet = true;
                base.CancelButton = value;
            }
        }

        /// <summary>
        /// Setting the result ends the modal loop; before the dialog is shown it does nothing.
        /// </summary>
        private void CloseWith(DialogResult result)
        {
            DialogResult = result;
        }

        private void OnInnerSuccessConfirmed(object sender, EventArgs e)
        {
            CloseWith(DialogResult.OK);
        }

        private void OnInnerCancelClick(object sender, EventArgs e)
        {
            CloseWith(DialogResult.Cancel);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Keeps the bold title label equal to the window text.
            lblTitle.Text = Text;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Focus moves to the input only once the dialog is visible.
            if (_innerControl != null)
                _innerControl.Select();
        }

        #region ITableSection

        /// <summary>
        /// Each ITableSection call from the input means a row was saved, so each one closes the
        /// dialog with OK.
        /// </summary>
        public void RefreshTable()
        {
            CloseWith(DialogResult.OK);
        }

        public void RefreshRow(DataRow objDataRow)
        {
            CloseWith(DialogResult.OK);
        }

        public void AddNewRow(DataRow row)
        {
            CloseWith(DialogResult.OK);
        }

        public void AddNewRow(long id)
        {
            CloseWith(DialogResult.OK);
        }

        public void RefreshSubSections()
        {
        }

        #endregion

        private void pnlTitle_Paint(object sender, PaintEventArgs e)
        {
            // Draws a 2-pixel etched line along the bottom edge of the title panel.
            ControlPaint.DrawBorder3D(e.Graphics, 0, pnlTitle.Height - 2, pnlTitle.Width, 2, Border3DStyle.Etched, Border3DSide.Top);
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
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlContainer = new System.Windows.Forms.Panel();
            this.pnlTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.Color.White;
            this.pnlTitle.Controls.Add(this.lblDescription);
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(484, 53);
            this.pnlTitle.TabIndex = 0;
            this.pnlTitle.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlTitle_Paint);
            // 
            // lblDescription
            // 
            this.lblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription.Location = new System.Drawing.Point(6, 22);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(475, 28);
            this.lblDescription.TabIndex = 1;
            this.lblDescription.Text = "Preencha os dados abaixo.";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(5, 6);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(0, 13);
            this.lblTitle.TabIndex = 0;
            // 
            // pnlContainer
            // 
            this.pnlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContainer.Location = new System.Drawing.Point(0, 53);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(484, 208);
            this.pnlContainer.TabIndex = 1;
            // 
            // DlgFastInputControlContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 261);
            this.Controls.Add(this.pnlContainer);
            this.Controls.Add(this.pnlTitle);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgFastInputControlContainer";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
