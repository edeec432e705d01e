/*
 * Lets the user edit a product's price in a modal dialog. The product name is shown read-only, and
 * the price is shown as a current-culture currency string. Pressing OK parses the text back into a
 * decimal and stores it in ProductValue, which the caller reads after the dialog closes with OK.
 * If the parse fails, the dialog stays open.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Globalization;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Singleton;

namespace Caldazo.Academy.Lib.Sections.Dialogs
{
	public class DlgAlterProduct : Form
	{
		#region GetSet
		public TableSectionControl SectionOnwer {get; set;}
		
		/// <summary>
		/// Set only by BtOkClick after a successful parse; the constructor's value is only
		/// displayed, so this stays 0 unless OK succeeds.
		/// </summary>
		public decimal ProductValue
		{
			get
			{
				return _productValue;
			}
			set
			{
				this._productValue = value;
			}
		}
		#endregion
		#region private members
		private decimal _productValue;
		#endregion
		#region constructor
		public DlgAlterProduct()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			SectionOnwer = null;
			InitializeComponent();

		}
		public DlgAlterProduct(string product, decimal value)
		{
			SectionOnwer = null;
			InitializeComponent();
			this.txtProduct.Text = product;
			this.txtProductValue.Text = string.Format("{0:C}", value);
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
		#region control events
		void BtOkClick(object sender, EventArgs e)
		{
			decimal parsedValue;
			// Removes "R$" before parsing; NumberStyles.Currency accepts the current culture's
			// symbol, grouping and decimal separators, so under pt-BR "R$ 1.234,50" becomes
			// 1234.50.
			if (!decimal.TryParse(this.txtProductValue.Text.Replace("R$", ""), NumberStyles.Currency, CultureInfo.CurrentCulture, out parsedValue))
			{
				// Overriding the OK button's DialogResult keeps the form open so the user can
				// correct the text.
				this.DialogResult = DialogResult.None;
				return;
			}
			this.ProductValue = parsedValue;
		}
		void TxtProductValueValidating(object sender, CancelEventArgs e)
		{
			txtProductValue.Text = string.Format("{0:C}", this.txtProductValue.Text);
		}
		#endregion
		#region Windows Forms Designer generated code
		private IContainer components;
		private Panel pnlTitle;
		private Panel pnlActionButtons;
		private Button btOK;
		private Label lblDescription;
		private Label lblTitle;
		private TextBox txtProductValue;
		private TextBox txtProduct;
		private Label label1;
		private Label label2;
		private Button btnCancelar;

		private void InitializeComponent()
		{
			this.pnlTitle = new Panel();
			this.lblDescription = new Label();
			this.lblTitle = new Label();
			this.pnlActionButtons = new Panel();
			this.btnCancelar = new Button();
			this.btOK = new Button();
			this.txtProductValue = new TextBox();
			this.txtProduct = new TextBox();
			this.label1 = new Label();
			this.label2 = new Label();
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
			this.pnlTitle.Size = new Size(348, 53);
			this.pnlTitle.TabIndex = 0;
			//
			// lblDescription
			//
			this.lblDescription.AutoSize = true;
			this.lblDescription.Location = new Point(12, 31);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new Size(299, 13);
			this.lblDescription.TabIndex = 0;
			this.lblDescription.Text = "Nesta tela você pode alterar o valor do produto selecionado.";
			//
			// lblTitle
			//
			this.lblTitle.AutoSize = true;
			this.lblTitle.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle.Location = new Point(12, 9);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new Size(144, 13);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "Alterar Valor de Produto";
			//
			// pnlActionButtons
			//
			this.pnlActionButtons.Controls.Add(this.btnCancelar);
			this.pnlActionButtons.Controls.Add(this.btOK);
			this.pnlActionButtons.Dock = DockStyle.Bottom;
			this.pnlActionButtons.Location = new Point(0, 105);
			this.pnlActionButtons.Name = "pnlActionButtons";
			this.pnlActionButtons.Size = new Size(348, 50);
			this.pnlActionButtons.TabIndex = 0;
			//
			// btnCancelar
			//
			this.btnCancelar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnCancelar.DialogResult = DialogResult.Cancel;
			this.btnCancelar.Location = new Point(261, 15);
			this.btnCancelar.Name = "btnCancelar";
			this.btnCancelar.Size = new Size(75, 23);
			this.btnCancelar.TabIndex = 3;
			this.btnCancelar.Text = "&Cancelar";
			this.btnCancelar.UseVisualStyleBackColor = true;
			//
			// btOK
			//
			this.btOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btOK.DialogResult = DialogResult.OK;
			this.btOK.Location = new Point(163, 15);
			this.btOK.Name = "btOK";
			this.btOK.Size = new Size(75, 23);
			this.btOK.TabIndex = 2;
			this.btOK.Text = "&OK";
			this.btOK.UseVisualStyleBackColor = true;
			this.btOK.Click += new EventHandler(this.BtOkClick);
			//
			// txtProductValue
			//
			this.txtProductValue.Location = new Point(233, 72);
			this.txtProductValue.Name = "txtProductValue";
			this.txtProductValue.Size = new Size(100, 21);
			this.txtProductValue.TabIndex = 1;
			this.txtProductValue.Validating += new CancelEventHandler(this.TxtProductValueValidating);
			//
			// txtProduct
			//
			this.txtProduct.Enabled = false;
			this.txtProduct.Location = new Point(15, 72);
			this.txtProduct.Name = "txtProduct";
			this.txtProduct.Size = new Size(212, 21);
			this.txtProduct.TabIndex = 2;
			//
			// label1
			//
			this.label1.AutoSize = true;
			this.label1.Location = new Point(12, 56);
			this.label1.Name = "label1";
			this.label1.Size = new Size(45, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "Produto";
			//
			// label2
			//
			this.label2.AutoSize = true;
			this.label2.Location = new Point(230, 56);
			this.label2.Name = "label2";
			this.label2.Size = new Size(31, 13);
			this.label2.TabIndex = 4;
			this.label2.Text = "Valor";
			//
			// DlgAlterProduct
			//
			this.AcceptButton = this.btOK;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(348, 155);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtProduct);
			this.Controls.Add(this.txtProductValue);
			this.Controls.Add(this.pnlTitle);
			this.Controls.Add(this.pnlActionButtons);
			this.Font = new Font("Tahoma", 8.25F);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgAlterProduct";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Alterar Valor de Produto";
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
