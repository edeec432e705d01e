using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Caldazo.Academy.Lib.Sections.Controls;

namespace Caldazo.Academy.Lib.Sections.Dialogs
{
	/// <summary>
	/// Recibos emitidos para uma pessoa, com a reimpressão do recibo selecionado (ReceiptCtrl).
	/// </summary>
	public class DlgReceipt : Form
	{
		#region constructor
		public DlgReceipt()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}

		/// <summary>
		/// The parameterless constructor leaves ReceiptCtrl.PersonId unset. This one passes the
		/// person on to the control.
		/// </summary>
		public DlgReceipt(long personId) : this()
		{
			this.receiptCtrl.PersonId = personId;
		}
		#endregion
		#region PaintEvents
		void OnPaint(object sender, PaintEventArgs e)
		{
			ControlPaint.DrawBorder3D(e.Graphics,
			                          new Rectangle(0, 0, this.pnlActionButtons.Width, this.pnlActionButtons.Height),
			                          Border3DStyle.Etched,
			                          Border3DSide.Top);
		}
		#endregion
		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
		#region Windows Forms Designer generated code
		private IContainer components;
		private Panel pnlTitle;
		private Panel pnlActionButtons;
		private Label lblDescription;
		private Label lblTitle;
		private ReceiptCtrl receiptCtrl;
		private Button btnClose;

		/// <summary>
		/// receiptCtrl is added before the docked panels. Docking runs from the last-added control,
		/// so the Fill control gets only the space the title and button panels leave.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlTitle = new Panel();
			this.lblDescription = new Label();
			this.lblTitle = new Label();
			this.pnlActionButtons = new Panel();
			this.btnClose = new Button();
			this.receiptCtrl = new ReceiptCtrl();
			this.pnlTitle.SuspendLayout();
			this.pnlActionButtons.SuspendLayout();
			this.SuspendLayout();
			//
			// pnlTitle
			//
			this.pnlTitle.BackColor = Color.White;
			this.pnlTitle.Controls.Add(this.lblDescription);
			this.pnlTitle.Controls.Add(this.lblTitle);
			this.pnlTitle.Dock = DockStyle.Top;
			this.pnlTitle.Location = new Point(0, 0);
			this.pnlTitle.Name = "pnlTitle";
			this.pnlTitle.Size = new Size(684, 53);
			this.pnlTitle.TabIndex = 0;
			//
			// lblDescription
			//
			this.lblDescription.AutoSize = true;
			this.lblDescription.Location = new Point(12, 31);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new Size(330, 13);
			this.lblDescription.TabIndex = 0;
			this.lblDescription.Text = "Nesta tela você pode consultar e reimprimir os recibos emitidos.";
			//
			// lblTitle
			//
			this.lblTitle.AutoSize = true;
			this.lblTitle.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle.Location = new Point(12, 9);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new Size(50, 13);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "Recibos";
			//
			// receiptCtrl
			//
			this.receiptCtrl.Dock = DockStyle.Fill;
			this.receiptCtrl.Location = new Point(0, 53);
			this.receiptCtrl.Name = "receiptCtrl";
			this.receiptCtrl.Size = new Size(684, 348);
			this.receiptCtrl.TabIndex = 1;
			//
			// pnlActionButtons
			//
			this.pnlActionButtons.Controls.Add(this.btnClose);
			this.pnlActionButtons.Dock = DockStyle.Bottom;
			this.pnlActionButtons.Location = new Point(0, 401);
			this.pnlActionButtons.Name = "pnlActionButtons";
			this.pnlActionButtons.Size = new Size(684, 50);
			this.pnlActionButtons.TabIndex = 2;
			//
			// btnClose
			//
			this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnClose.DialogResult = DialogResult.Cancel;
			this.btnClose.Location = new Point(597, 15);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new Size(75, 23);
			this.btnClose.TabIndex = 0;
			this.btnClose.Text = "&Fechar";
			this.btnClose.UseVisualStyleBackColor = true;
			//
			// DlgReceipt
			//
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new Size(684, 451);
			this.Controls.Add(this.receiptCtrl);
			this.Controls.Add(this.pnlTitle);
			this.Controls.Add(this.pnlActionButtons);
			this.Font = new Font("Tahoma", 8.25F);
			this.MinimizeBox = false;
			this.Name = "DlgReceipt";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Recibos";
			this.Paint += new PaintEventHandler(this.OnPaint);
			this.pnlTitle.ResumeLayout(false);
			this.pnlTitle.PerformLayout();
			this.pnlActionButtons.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
