using System;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Util;

namespace Caldazo.Academy.Lib.Sections.Dialogs
{
	/// <summary>
	/// Detalhes de um pagamento (Deal). Somente leitura por padrão; com ReadOnly falso a descrição,
	/// o valor, o vencimento e as observações podem ser alterados e são gravados no OK.
	/// </summary>
	public class DlgDealDetails : Form
	{
		#region GetSet
		public Deal Deal
		{
			get { return _deal; }
			set
			{
				_deal = value;
				LoadFields();
			}
		}

		public bool ReadOnly
		{
			get { return _readOnly; }
			set
			{
				_readOnly = value;
				this.txtDescription.ReadOnly = value;
				this.txtAmount.ReadOnly = value;
				this.dtpDealDate.Enabled = !value;
				this.txtComments.ReadOnly = value;
				this.btnCancelar.Visible = !value;
				this.btOK.Text = value ? "&Fechar" : "&Salvar";
			}
		}
		#endregion
		#region private members
		private Deal _deal;
		private bool _readOnly;
		#endregion
		#region constructor
		public DlgDealDetails()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			// Starts read-only, with Cancel hidden and OK labelled "Fechar"; callers must clear
			// ReadOnly to allow edits.
			ReadOnly = true;
		}
		#endregion
		#region Methods
		private void LoadFields()
		{
			if (_deal == null)
			{
				return;
			}

			this.txtDescription.Text = _deal.Description;
			// Uses the current culture's separators, e.g. 1234.5 shows as "1.234,50" under pt-BR;
			// BtOkClick parses it back with the same culture.
			this.txtAmount.Text = _deal.Amount.ToString("N2", CultureInfo.CurrentCulture);
			this.txtDiscount.Text = _deal.Discount.ToString("N2", CultureInfo.CurrentCulture);
			// Assigning a date outside the picker's range throws, so such a date leaves the picker
			// on its previous value, and OK in edit mode writes that value.
			if (_deal.DealDate >= this.dtpDealDate.MinDate && _deal.DealDate <= this.dtpDealDate.MaxDate)
			{
				this.dtpDealDate.Value = _deal.DealDate;
			}
			this.txtParcel.Text = _deal.ParcelNumber;
			// An id of zero or less means no payment method and shows empty.
			this.txtPaymentMethod.Text = _deal.PaymentMethodId > 0 ? new PaymentMethod(_deal.PaymentMethodId).Name : string.Empty;
			this.txtSituation.Text = GetSituation();
			this.txtComments.Text = _deal.Comments;
		}

		private string GetSituation()
		{
			// DateTime.MinValue marks an unset date; a cancellation outranks any payment status.
			if (_deal.CancelDate != DateTime.MinValue)
			{
				return string.Format("Cancelado em {0:dd/MM/yyyy}", _deal.CancelDate);
			}
			if (_deal.Paid == Constants.PayStatus.NotPaid)
			{
				return "Em aberto";
			}
			string situation = _deal.Paid == Constants.PayStatus.PaidSchedule ? "Pré-datado" : "Pago";
			return _deal.PayDate != DateTime.MinValue ? string.Format("{0} em {1:dd/MM/yyyy}", situation, _deal.PayDate) : situation;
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
			// In read-only mode OK only closes the dialog and nothing is written.
			if (_readOnly || _deal == null)
			{
				return;
			}

			decimal amount;
			// "R$" is removed because NumberStyles.Number does not accept a currency symbol.
			if (!decimal.TryParse(this.txtAmount.Text.Replace("R$", "").Trim(), NumberStyles.Number, CultureInfo.CurrentCulture, out amount))
			{
				MessageBox.Show(this, "Informe um valor válido.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.txtAmount.Focus();
				// btOK carries DialogResult.OK, so the result is reset to None to keep the dialog
				// open after the warning.
				this.DialogResult = DialogResult.None;
				return;
			}

			// Changes go straight into the caller's Deal object before Update is called.
			_deal.Description = this.txtDescription.Text.Trim();
			_deal.Amount = amount;
			_deal.DealDate = this.dtpDealDate.Value.Date;
			_deal.Comments = this.txtComments.Text;
			_deal.Update();
		}
		#endregion
		#region Windows Forms Designer generated code
		private IContainer components;
		private Panel pnlTitle;
		private Panel pnlActionButtons;
		private Button btOK;
		private Label lblDescriptionTitle;
		private Label lblTitle;
		private Label lblDescription;
		private TextBox txtDescription;
		private Label lblAmount;
		private TextBox txtAmount;
		private Label lblDiscount;
		private TextBox txtDiscount;
		private Label lblDealDate;
		private DateTimePicker dtpDealDate;
		private Label lblParcel;
		private TextBox txtParcel;
		private Label lblPaymentMethod;
		private TextBox txtPaymentMethod;
		private Label lblSituation;
		private TextBox txtSituation;
		private Label lblComments;
		private TextBox txtComments;
		private Button btnCancelar;

		private void InitializeComponent()
		{
			this.pnlTitle = new Panel();
			this.lblDescriptionTitle = new Label();
			this.lblTitle = new Label();
			this.pnlActionButtons = new Panel();
			this.btnCancelar = new Button();
			this.btOK = new Button();
			this.lblDescription = new Label();
			this.txtDescription = new TextBox();
			this.lblAmount = new Label();
			this.txtAmount = new TextBox();
			this.lblDiscount = new Label();
			this.txtDiscount = new TextBox();
			this.lblDealDate = new Label();
			this.dtpDealDate = new DateTimePicker();
			this.lblParcel = new Label();
			this.txtParcel = new TextBox();
			this.lblPaymentMethod = new Label();
			this.txtPaymentMethod = new TextBox();
			this.lblSituation = new Label();
			this.txtSituation = new TextBox();
			this.lblComments = new Label();
			this.txtComments = new TextBox();
			this.pnlTitle.SuspendLayout();
			this.pnlActionButtons.SuspendLayout();
			this.SuspendLayout();
			//
			// pnlTitle
			//
			this.pnlTitle.BackColor = Color.White;
			this.pnlTitle.Controls.Add(this.lblDescriptionTitle);
			this.pnlTitle.Controls.Add(this.lblTitle);
			this.pnlTitle.Dock = DockStyle.Top;
			this.pnlTitle.Location = new Point(0, 0);
			this.pnlTitle.Name = "pnlTitle";
			this.pnlTitle.Size = new Size(424, 53);
			this.pnlTitle.TabIndex = 0;
			//
			// lblDescriptionTitle
			//
			this.lblDescriptionTitle.AutoSize = true;
			this.lblDescriptionTitle.Location = new Point(12, 31);
			this.lblDescriptionTitle.Name = "lblDescriptionTitle";
			this.lblDescriptionTitle.Size = new Size(250, 13);
			this.lblDescriptionTitle.TabIndex = 0;
			this.lblDescriptionTitle.Text = "Nesta tela você vê os detalhes do pagamento.";
			//
			// lblTitle
			//
			this.lblTitle.AutoSize = true;
			this.lblTitle.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle.Location = new Point(12, 9);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new Size(130, 13);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "Detalhes do Pagamento";
			//
			// lblDescription
			//
			this.lblDescription.AutoSize = true;
			this.lblDescription.Location = new Point(12, 62);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new Size(55, 13);
			this.lblDescription.Text = "Descrição";
			//
			// txtDescription
			//
			this.txtDescription.Location = new Point(15, 78);
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new Size(397, 21);
			this.txtDescription.TabIndex = 1;
			//
			// lblAmount
			//
			this.lblAmount.AutoSize = true;
			this.lblAmount.Location = new Point(12, 106);
			this.lblAmount.Name = "lblAmount";
			this.lblAmount.Size = new Size(31, 13);
			this.lblAmount.Text = "Valor";
			//
			// txtAmount
			//
			this.txtAmount.Location = new Point(15, 122);
			this.txtAmount.Name = "txtAmount";
			this.txtAmount.Size = new Size(120, 21);
			this.txtAmount.TabIndex = 2;
			this.txtAmount.TextAlign = HorizontalAlignment.Right;
			//
			// lblDiscount
			//
			this.lblDiscount.AutoSize = true;
			this.lblDiscount.Location = new Point(150, 106);
			this.lblDiscount.Name = "lblDiscount";
			this.lblDiscount.Size = new Size(52, 13);
			this.lblDiscount.Text = "Desconto";
			//
			// txtDiscount
			//
			this.txtDiscount.Location = new Point(153, 122);
			this.txtDiscount.Name = "txtDiscount";
			this.txtDiscount.ReadOnly = true;
			this.txtDiscount.Size = new Size(120, 21);
			this.txtDiscount.TabStop = false;
			this.txtDiscount.TextAlign = HorizontalAlignment.Right;
			//
			// lblDealDate
			//
			this.lblDealDate.AutoSize = true;
			this.lblDealDate.Location = new Point(288, 106);
			this.lblDealDate.Name = "lblDealDate";
			this.lblDealDate.Size = new Size(63, 13);
			this.lblDealDate.Text = "Vencimento";
			//
			// dtpDealDate
			//
			this.dtpDealDate.Format = DateTimePickerFormat.Short;
			this.dtpDealDate.Location = new Point(291, 122);
			this.dtpDealDate.Name = "dtpDealDate";
			this.dtpDealDate.Size = new Size(121, 21);
			this.dtpDealDate.TabIndex = 3;
			//
			// lblParcel
			//
			this.lblParcel.AutoSize = true;
			this.lblParcel.Location = new Point(12, 150);
			this.lblParcel.Name = "lblParcel";
			this.lblParcel.Size = new Size(43, 13);
			this.lblParcel.Text = "Parcela";
			//
			// txtParcel
			//
			this.txtParcel.Location = new Point(15, 166);
			this.txtParcel.Name = "txtParcel";
			this.txtParcel.ReadOnly = true;
			this.txtParcel.Size = new Size(120, 21);
			this.txtParcel.TabStop = false;
			//
			// lblPaymentMethod
			//
			this.lblPaymentMethod.AutoSize = true;
			this.lblPaymentMethod.Location = new Point(150, 150);
			this.lblPaymentMethod.Name = "lblPaymentMethod";
			this.lblPaymentMethod.Size = new Size(107, 13);
			this.lblPaymentMethod.Text = "Forma de Pagamento";
			//
			// txtPaymentMethod
			//
			this.txtPaymentMethod.Location = new Point(153, 166);
			this.txtPaymentMethod.Name = "txtPaymentMethod";
			this.txtPaymentMethod.ReadOnly = true;
			this.txtPaymentMethod.Size = new Size(120, 21);
			this.txtPaymentMethod.TabStop = false;
			//
			// lblSituation
			//
			this.lblSituation.AutoSize = true;
			this.lblSituation.Location = new Point(288, 150);
			this.lblSituation.Name = "lblSituation";
			this.lblSituation.Size = new Size(49, 13);
			this.lblSituation.Text = "Situação";
			//
			// txtSituation
			//
			this.txtSituation.Location = new Point(291, 166);
			this.txtSituation.Name = "txtSituation";
			this.txtSituation.ReadOnly = true;
			this.txtSituation.Size = new Size(121, 21);
			this.txtSituation.TabStop = false;
			//
			// lblComments
			//
			this.lblComments.AutoSize = true;
			this.lblComments.Location = new Point(12, 194);
			this.lblComments.Name = "lblComments";
			this.lblComments.Size = new Size(70, 13);
			this.lblComments.Text = "Observações";
			//
			// txtComments
			//
			this.txtComments.Location = new Point(15, 210);
			this.txtComments.Multiline = true;
			this.txtComments.Name = "txtComments";
			this.txtComments.ScrollBars = ScrollBars.Vertical;
			this.txtComments.Size = new Size(397, 60);
			this.txtComments.TabIndex = 4;
			//
			// pnlActionButtons
			//
			this.pnlActionButtons.Controls.Add(this.btnCancelar);
			this.pnlActionButtons.Controls.Add(this.btOK);
			this.pnlActionButtons.Dock = DockStyle.Bottom;
			this.pnlActionButtons.Location = new Point(0, 282);
			this.pnlActionButtons.Name = "pnlActionButtons";
			this.pnlActionButtons.Size = new Size(424, 50);
			this.pnlActionButtons.TabIndex = 0;
			//
			// btnCancelar
			//
			this.btnCancelar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnCancelar.DialogResult = DialogResult.Cancel;
			this.btnCancelar.Location = new Point(337, 15);
			this.btnCancelar.Name = "btnCancelar";
			this.btnCancelar.Size = new Size(75, 23);
			this.btnCancelar.TabIndex = 6;
			this.btnCancelar.Text = "&Cancelar";
			this.btnCancelar.UseVisualStyleBackColor = true;
			//
			// btOK
			//
			this.btOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btOK.DialogResult = DialogResult.OK;
			this.btOK.Location = new Point(256, 15);
			this.btOK.Name = "btOK";
			this.btOK.Size = new Size(75, 23);
			this.btOK.TabIndex = 5;
			this.btOK.Text = "&OK";
			this.btOK.UseVisualStyleBackColor = true;
			this.btOK.Click += new EventHandler(this.BtOkClick);
			//
			// DlgDealDetails
			//
			this.AcceptButton = this.btOK;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(424, 332);
			this.Controls.Add(this.txtComments);
			this.Controls.Add(this.lblComments);
			this.Controls.Add(this.txtSituation);
			this.Controls.Add(this.lblSituation);
			this.Controls.Add(this.txtPaymentMethod);
			this.Controls.Add(this.lblPaymentMethod);
			this.Controls.Add(this.txtParcel);
			this.Controls.Add(this.lblParcel);
			this.Controls.Add(this.dtpDealDate);
			this.Controls.Add(this.lblDealDate);
			this.Controls.Add(this.txtDiscount);
			this.Controls.Add(this.lblDiscount);
			this.Controls.Add(this.txtAmount);
			this.Controls.Add(this.lblAmount);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.pnlTitle);
			this.Controls.Add(this.pnlActionButtons);
			this.Font = new Font("Tahoma", 8.25F);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgDealDetails";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Detalhes do Pagamento";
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
