/*
 * Lets the logged-in user change their password. The OK button's DialogResult closes the form, so
 * all checking happens in the FormClosing handler. It loads the user's passport record by
 * CurrentUser's PersonId, checks that the old password matches, and checks that the two
 * new-password boxes agree. Only then does it save. Any failed check clears the fields involved
 * and cancels the close.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Singleton;

namespace Caldazo.Academy.Lib.Sections.Dialogs
{
	/// <summary>
	/// Description of DlgAlterPassword.
	/// </summary>
	public class DlgAlterPassword : Form
	{
		#region constructor
		public DlgAlterPassword()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}
		#endregion
		#region PaintEvents
		/// <summary>
		/// Draws an etched line along the top edge of the data panel, below the header.
		/// </summary>
		void OnPnlDataPaint(object sender, PaintEventArgs e)
		{
			Panel field = (Panel)sender;
			ControlPaint.DrawBorder3D(e.Graphics,
			                          new Rectangle(0, 0, field.Width, field.Height),
			                          Border3DStyle.Etched,
			                          Border3DSide.Top);
		}
		#endregion
		#region Forms Events
		/// <summary>
		/// Puts the cursor in the old-password box when the dialog opens.
		/// </summary>
		void OnLoad(object sender, EventArgs e)
		{
			htbPassword.Select();
			htbPassword.Focus();
		}
		void BtOkClick(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// Runs on every close, but only an OK result is checked. Cancel or the title-bar close
		/// skip straight through.
		/// </summary>
		void DlgAlterPasswordFormClosing(object sender, FormClosingEventArgs e)
		{
			if (this.DialogResult == DialogResult.OK)
			{
				var user = CurrentUser.Instance;
				var up = UserPassport.SelectByPersonId(Convert.ToInt64(user.PersonId));
				// A mismatch cancels the close, so the dialog stays open for another try.
				if (up.Password != htbPassword.Text)
				{
					MessageBox.Show("Senha antiga inválida!", "Atenção!",
					                MessageBoxButtons.OK, MessageBoxIcon.Warning);
					htbPassword.Text = "";
					htbPassword.Select();
					htbPassword.Focus();
					e.Cancel = true;
					return;
				}
				// For example, "abc" against "abd" clears both boxes and refocuses the first one.
				if (this.htbNewPassword.Text != this.htbConfirmNewPassword.Text)
				{
					MessageBox.Show("Digite a mesma senha nos dois campos!", "Atenção!",
					                MessageBoxButtons.OK, MessageBoxIcon.Warning);
					htbNewPassword.Text = "";
					htbConfirmNewPassword.Text = "";
					htbNewPassword.Select();
					htbNewPassword.Focus();
					e.Cancel = true;
					return;
				}
				// Both boxes are equal at this point, so either one holds the new value.
				up.Password = htbConfirmNewPassword.Text;
				up.Update();
				MessageBox.Show("Senha alterada com sucesso!", "Atenção!",
				                MessageBoxButtons.OK, MessageBoxIcon.Warning);
				e.Cancel = false;
				
			}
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
		private Panel pnlHeader;
		private Label label2;
		private Label label1;
		private Panel pnlData;
		private Panel pnlButtons;
		private Button btCancel;
		private Button btOK;
		private TalnoZa.HyperTextBox htbConfirmNewPassword;
		private TalnoZa.HyperTextBox htbNewPassword;
		private TalnoZa.HyperTextBox htbPassword;
		private Label label4;
		private Label label3;
		private Label labelPassword;

		/// <summary>
		/// The password boxes mask their input and accept at most 10 characters.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(DlgAlterPassword));
			this.pnlHeader = new Panel();
			this.label2 = new Label();
			this.label1 = new Label();
			this.pnlData = new Panel();
			this.pnlButtons = new Panel();
			this.btCancel = new Button();
			this.btOK = new Button();
			this.labelPassword = new Label();
			this.label3 = new Label();
			this.label4 = new Label();
			this.htbPassword = new TalnoZa.HyperTextBox();
			this.htbNewPassword = new TalnoZa.HyperTextBox();
			this.htbConfirmNewPassword = new TalnoZa.HyperTextBox();
			this.pnlHeader.SuspendLayout();
			this.pnlData.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			//
			// pnlHeader
			//
			this.pnlHeader.BackColor = Color.White;
			this.pnlHeader.Controls.Add(this.label2);
			this.pnlHeader.Controls.Add(this.label1);
			this.pnlHeader.Dock = DockStyle.Top;
			this.pnlHeader.Location = new Point(0, 0);
			this.pnlHeader.Name = "pnlHeader";
			this.pnlHeader.Size = new Size(398, 50);
			this.pnlHeader.TabIndex = 2;
			//
			// label2
			//
			this.label2.Location = new Point(12, 23);
			this.label2.Name = "label2";
			this.label2.Size = new Size(380, 18);
			this.label2.TabIndex = 1;
			this.label2.Text = "Nesta janela  você pode alterar a senha de quem está logado no sistema.";
			//
			// label1
			//
			this.label1.AutoSize = true;
			this.label1.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new Size(85, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Alterar Senha";
			//
			// pnlData
			//
			this.pnlData.Controls.Add(this.htbConfirmNewPassword);
			this.pnlData.Controls.Add(this.htbNewPassword);
			this.pnlData.Controls.Add(this.htbPassword);
			this.pnlData.Controls.Add(this.pnlButtons);
			this.pnlData.Controls.Add(this.label4);
			this.pnlData.Controls.Add(this.label3);
			this.pnlData.Controls.Add(this.labelPassword);
			this.pnlData.Dock = DockStyle.Fill;
			this.pnlData.Location = new Point(0, 50);
			this.pnlData.Name = "pnlData";
			this.pnlData.Size = new Size(398, 172);
			this.pnlData.TabIndex = 3;
			this.pnlData.Paint += new PaintEventHandler(this.OnPnlDataPaint);
			//
			// pnlButtons
			//
			this.pnlButtons.Controls.Add(this.btCancel);
			this.pnlButtons.Controls.Add(this.btOK);
			this.pnlButtons.Dock = DockStyle.Bottom;
			this.pnlButtons.Location = new Point(0, 134);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new Size(398, 38);
			this.pnlButtons.TabIndex = 0;
			//
			// btCancel
			//
			this.btCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btCancel.DialogResult = DialogResult.Cancel;
			this.btCancel.Location = new Point(318, 6);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new Size(75, 23);
			this.btCancel.TabIndex = 5;
			this.btCancel.Text = "&Cancelar";
			this.btCancel.UseVisualStyleBackColor = true;
			//
			// btOK
			//
			this.btOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btOK.DialogResult = DialogResult.OK;
			this.btOK.Location = new Point(237, 6);
			this.btOK.Name = "btOK";
			this.btOK.Size = new Size(75, 23);
			this.btOK.TabIndex = 4;
			this.btOK.Text = "&OK";
			this.btOK.UseVisualStyleBackColor = true;
			this.btOK.Click += new EventHandler(this.BtOkClick);
			//
			// labelPassword
			//
			this.labelPassword.AutoSize = true;
			this.labelPassword.Location = new Point(45, 27);
			this.labelPassword.Name = "labelPassword";
			this.labelPassword.Size = new Size(70, 13);
			this.labelPassword.TabIndex = 4;
			this.labelPassword.Text = "Senha antiga";
			//
			// label3
			//
			this.label3.AutoSize = true;
			this.label3.Location = new Point(45, 54);
			this.label3.Name = "label3";
			this.label3.Size = new Size(65, 13);
			this.label3.TabIndex = 6;
			this.label3.Text = "Nova Senha";
			//
			// label4
			//
			this.label4.AutoSize = true;
			this.label4.Location = new Point(45, 81);
			this.label4.Name = "label4";
			this.label4.Size = new Size(87, 13);
			this.label4.TabIndex = 8;
			this.label4.Text = "Confirmar Senha";
			//
			// htbPassword
			//
			this.htbPassword.Blocked = false;
			this.htbPassword.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
			this.htbPassword.DontProcessValidating = false;
			this.htbPassword.DontValidate = false;
			this.htbPassword.IsDigits = false;
			this.htbPassword.IsDropDown = false;
			this.htbPassword.Location = new Point(138, 24);
			this.htbPassword.MaxTextLength = 10;
			this.htbPassword.Name = "htbPassword";
			this.htbPassword.SelectedItem = null;
			this.htbPassword.ShowPopDown = false;
			this.htbPassword.Size = new Size(222, 21);
			this.htbPassword.TabIndex = 1;
			this.htbPassword.UseSystemPasswordChar = true;
			//
			// htbNewPassword
			//
			this.htbNewPassword.Blocked = false;
			this.htbNewPassword.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
			this.htbNewPassword.DontProcessValidating = false;
			this.htbNewPassword.DontValidate = false;
			this.htbNewPassword.IsDigits = false;
			this.htbNewPassword.IsDropDown = false;
			this.htbNewPassword.Location = new Point(138, 51);
			this.htbNewPassword.MaxTextLength = 10;
			this.htbNewPassword.Name = "htbNewPassword";
			this.htbNewPassword.SelectedItem = null;
			this.htbNewPassword.ShowPopDown = false;
			this.htbNewPassword.Size = new Size(222, 21);
			this.htbNewPassword.TabIndex = 2;
			this.htbNewPassword.UseSystemPasswordChar = true;
			//
			// htbConfirmNewPassword
			//
			this.htbConfirmNewPassword.Blocked = false;
			this.htbConfirmNewPassword.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
			this.htbConfirmNewPassword.DontProcessValidating = false;
			this.htbConfirmNewPassword.DontValidate = false;
			this.htbConfirmNewPassword.IsDigits = false;
			this.htbConfirmNewPassword.IsDropDown = false;
			this.htbConfirmNewPassword.Location = new Point(138, 78);
			this.htbConfirmNewPassword.MaxTextLength = 10;
			this.htbConfirmNewPassword.Name = "htbConfirmNewPassword";
			this.htbConfirmNewPassword.SelectedItem = null;
			this.htbConfirmNewPassword.ShowPopDown = false;
			this.htbConfirmNewPassword.Size = new Size(222, 21);
			this.htbConfirmNewPassword.TabIndex = 3;
			this.htbConfirmNewPassword.UseSystemPasswordChar = true;
			//
			// DlgAlterPassword
			//
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(398, 222);
			this.Controls.Add(this.pnlData);
			this.Controls.Add(this.pnlHeader);
			this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgAlterPassword";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Alterar Senha";
			this.FormClosing += new FormClosingEventHandler(this.DlgAlterPasswordFormClosing);
			this.Load += new EventHandler(this.OnLoad);
			this.pnlHeader.ResumeLayout(false);
			this.pnlHeader.PerformLayout();
			this.pnlData.ResumeLayout(false);
			this.pnlData.PerformLayout();
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		#region NotUsed
		#endregion
	}
}
