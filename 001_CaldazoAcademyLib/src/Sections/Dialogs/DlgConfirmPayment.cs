using System;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Caldazo.Academy.Lib.RegistryData;
using TalnoZa.Patterns;

namespace Caldazo.Academy.Lib.Sections.Dialogs
{
	/// <summary>
	/// Confirmação de um recebimento: mostra o valor a receber, que pode ser alterado (a diferença
	/// vira crédito ou débito na conta do aluno), e quantas vias do recibo imprimir.
	/// O número de vias fica guardado em AppRegistry.PrintReceipts.
	/// </summary>
	public class DlgConfirmPayment : Form
	{
		#region GetSet
		public string PupilName
		{
			get { return _pupilName; }
			set
			{
				_pupilName = value;
				this.lblDescription.Text = string.Format("Confira o valor recebido de {0}.", value);
			}
		}

		/// <summary>
		/// Valor recebido. Depois do OK é o valor digitado.
		/// </summary>
		public decimal FinalValue
		{
			get { return _finalValue; }
			set
			{
				_finalValue = value;
				// Shown as N2 in the current culture, the same culture BtOkClick parses with, so
				// an untouched value reads back unchanged.
				this.txtFinalValue.Text = value.ToString("N2", CultureInfo.CurrentCulture);
			}
		}

		/// <summary>
		/// Quando verdadeiro o valor não é exibido nem pode ser alterado.
		/// </summary>
		public bool FinalValueAllwaysHide
		{
			get { return _finalValueAllwaysHide; }
			set
			{
				_finalValueAllwaysHide = value;
				// When hidden, BtOkClick skips parsing and FinalValue keeps the value the caller
				// set.
				this.lblFinalValue.Visible = !value;
				this.txtFinalValue.Visible = !value;
			}
		}

		/// <summary>
		/// Número de vias do recibo a imprimir (0 = não imprimir).
		/// </summary>
		public int PrintReceipt
		{
			// nudCopies holds whole numbers from 0 to 5, so the conversion always fits an int.
			get { return Convert.ToInt32(this.nudCopies.Value); }
		}
		#endregion
		#region private members
		private string _pupilName;
		private decimal _finalValue;
		private bool _finalValueAllwaysHide;
		#endregion
		#region constructor
		public DlgConfirmPayment()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
			{
				int copies = SingletonPattern<AppRegistry>.Instance.PrintReceipts;
				// NumericUpDown.Value throws outside Minimum..Maximum, so the stored count is
				// clamped into 0..5 first.
				this.nudCopies.Value = Math.Max(this.nudCopies.Minimum, Math.Min(this.nudCopies.Maximum, copies));
			}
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
			if (!this._finalValueAllwaysHide)
			{
				decimal value;
				// NumberStyles.Number does not accept a currency symbol, so a typed "R$" is
				// removed before parsing.
				string text = this.txtFinalValue.Text.Replace("R$", "").Trim();
				if (!decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out value) || value < 0)
				{
					MessageBox.Show(this, "Informe um valor recebido válido.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					this.txtFinalValue.Focus();
					// btOK carries DialogResult.OK and would close the dialog; resetting to None
					// keeps it open after the warning.
					this.DialogResult = DialogResult.None;
					return;
				}
				// The field is set directly, leaving the text box as typed instead of reformatting
				// it.
				this._finalValue = value;
			}

			// The copy count is remembered only on an accepted OK; Cancel and rejected values
			// leave the stored count as it was.
			SingletonPattern<AppRegistry>.Instance.PrintReceipts = this.PrintReceipt;
		}
		#endregion
		#region Windows Forms Designer generated code
		private IContainer components;
		private Panel pnlTitle;
		private Panel pnlActionButtons;
		private Button btOK;
		private Label lblDescription;
		private Label lblTitle;
		private TextBox txtFinalValue;
		private NumericUpDown nudCopies;
		private Label lblFinalValue;
		private Label lblCopies;
		private Button btnCancelar;

		private void InitializeComponent()
		{
			this.pnlTitle = new Panel();
			this.lblDescription = new Label();
			this.lblTitle = new Label();
			this.pnlActionButtons = new Panel();
			this.btnCancelar = new Button();
			this.btOK = new Button();
			this.txtFinalValue = new TextBox();
			this.nudCopies = new NumericUpDown();
			this.lblFinalValue = new Label();
			this.lblCopies = new Label();
			this.pnlTitle.SuspendLayout();
			this.pnlActionButtons.SuspendLayout();
			((ISupportInitialize)(this.nudCopies)).BeginInit();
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
			this.lblDescription.Size = new Size(172, 13);
			this.lblDescription.TabIndex = 0;
			this.lblDescription.Text = "Confira o valor recebido.";
			//
			// lblTitle
			//
			this.lblTitle.AutoSize = true;
			this.lblTitle.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle.Location = new Point(12, 9);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new Size(126, 13);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "Confirmar Pagamento";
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
			// lblFinalValue
			//
			this.lblFinalValue.AutoSize = true;
			this.lblFinalValue.Location = new Point(12, 56);
			this.lblFinalValue.Name = "lblFinalValue";
			this.lblFinalValue.Size = new Size(82, 13);
			this.lblFinalValue.TabIndex = 3;
			this.lblFinalValue.Text = "Valor recebido";
			//
			// txtFinalValue
			//
			this.txtFinalValue.Location = new Point(15, 72);
			this.txtFinalValue.Name = "txtFinalValue";
			this.txtFinalValue.Size = new Size(130, 21);
			this.txtFinalValue.TabIndex = 0;
			this.txtFinalValue.TextAlign = HorizontalAlignment.Right;
			//
			// lblCopies
			//
			this.lblCopies.AutoSize = true;
			this.lblCopies.Location = new Point(230, 56);
			this.lblCopies.Name = "lblCopies";
			this.lblCopies.Size = new Size(92, 13);
			this.lblCopies.TabIndex = 4;
			this.lblCopies.Text = "Vias do recibo";
			//
			// nudCopies
			//
			this.nudCopies.Location = new Point(233, 72);
			this.nudCopies.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
			this.nudCopies.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.nudCopies.Name = "nudCopies";
			this.nudCopies.Size = new Size(100, 21);
			this.nudCopies.TabIndex = 1;
			this.nudCopies.Value = new decimal(new int[] { 1, 0, 0, 0 });
			//
			// DlgConfirmPayment
			//
			this.AcceptButton = this.btOK;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnCancelar;
			this.ClientSize = new Size(348, 155);
			this.Controls.Add(this.lblCopies);
			this.Controls.Add(this.lblFinalValue);
			this.Controls.Add(this.nudCopies);
			this.Controls.Add(this.txtFinalValue);
			this.Controls.Add(this.pnlTitle);
			this.Controls.Add(this.pnlActionButtons);
			this.Font = new Font("Tahoma", 8.25F);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgConfirmPayment";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Confirmar Pagamento";
			this.Paint += new PaintEventHandler(this.OnPaint);
			this.pnlTitle.ResumeLayout(false);
			this.pnlTitle.PerformLayout();
			this.pnlActionButtons.ResumeLayout(false);
			((ISupportInitialize)(this.nudCopies)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
