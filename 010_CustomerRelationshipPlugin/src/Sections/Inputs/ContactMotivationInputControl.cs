/*
 * A WinForms input panel for a contact motivation record made of a description and a status chosen
 * from EnumPersonContactFinalResult. LoadFields reads the record by the input row's "id" and fills
 * both controls. On confirm, ValidateFields requires a description and, for inserts only, rejects
 * a description/status pair that is already stored. The insert or update then runs through
 * PermissionManager.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Sections.Inputs;
using TalnoZa;
using TalnoZa.KurupiText;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace CustomerRelationshipPlugin.Sections.Inputs
{
	public class ContactMotivationInputControl : InputControl
	{
		private ContactMotivation mobjContactMotivation;

		public ContactMotivationInputControl()
		{
			InitializeComponent();
			// The enum is loaded here so that SelectItemByText in LoadFields can match the status
			// description text.
			ktbAssociatedStatus.FillWithEnum<EnumPersonContactFinalResult>();
		}

		protected override void LoadFields()
		{
			base.LoadFields();
			// This instance is kept because UpdateContactMotivation changes and saves this same
			// object.
			mobjContactMotivation = new ContactMotivation(System.Convert.ToInt64(InputDataRow["id"]));
			htbName.Text = mobjContactMotivation.Description;
			ktbAssociatedStatus.SelectItemByText(((EnumPersonContactFinalResult)mobjContactMotivation.Status).GetDescription());
		}

		bool ValidateFields()
		{
			HideMessage();
			if (ErrorOnTextEmpty(htbName, true, true, "É necessário preencher o campo descrição."))
			{
				return false;
			}

			// The match ignores case and reads an unparsable status as 0, so an existing "Visita"
			// with status 2 blocks "visita" with status 2. Enumerable.All stops at the first
			// record for which ErrorOnCondition returns true. Edits skip this check.
			bool isRepeated = InputRole == InputRoles.Insert ? ContactMotivation.SelectAll().All(cMot => !ErrorOnCondition((cMot.Description.ToLower() == htbName.Text.ToLower() && cMot.Status == DataConvert.ToInt32(ktbAssociatedStatus.SelectedValue, 0)), this, true, "Motivo já cadastrado.")) : true;

			return isRepeated;
		}

		protected override void OnConfirmClicked()
		{
			if (!ValidateFields())
			{
				return;
			}

			switch (InputRole)
			{
				case InputRoles.Insert:
					PermissionManager.Instance.Evaluate(() => InsertContactMotivation());
					break;
				case InputRoles.Edit:
					PermissionManager.Instance.Evaluate(() => UpdateContactMotivation());
					break;
			}
		}

		[PermissionRequired(@"Relacionamento com Clientes\Motivos de Mudança de Situação\Inserir")]
		public void InsertContactMotivation()
		{
			new ContactMotivation
			{
				Description = htbName.Text,
				Status = System.Convert.ToInt32(ktbAssociatedStatus.SelectedValue)
			}.Insert();

			RefreshTable();
			// Only the description is cleared, so the chosen status stays for the next entry.
			ClearFields();
			HideMessage();
			htbName.Focus();
		}

		[PermissionRequired(@"Relacionamento com Clientes\Motivos de Mudança de Situação\Alterar")]
		public void UpdateContactMotivation()
		{
			mobjContactMotivation.Description = htbName.Text;
			mobjContactMotivation.Status = System.Convert.ToInt32(ktbAssociatedStatus.SelectedValue);
			mobjContactMotivation.Update();

			// After an edit only the edited row is refreshed, while an insert refreshes the whole
			// table.
			RefreshRow(InputDataRow);
			HideMessage();
			htbName.Focus();
		}

		void ClearFields()
		{
			htbName.Text = string.Empty;
		}

		/// <summary> Clean up any resources being used. </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> Required method for Designer support - do not modify the contents of this method with the code editor. </summary>
		private void InitializeComponent()
		{
			this.htbName = new TalnoZa.HyperTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.ktbAssociatedStatus = new TalnoZa.KurupiText.KurupiTextBox();
			this.pnlUserArea.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			this.plnMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlUserArea
			// 
			this.pnlUserArea.Controls.Add(this.ktbAssociatedStatus);
			this.pnlUserArea.Controls.Add(this.label2);
			this.pnlUserArea.Controls.Add(this.htbName);
			this.pnlUserArea.Controls.Add(this.label1);
			this.pnlUserArea.Size = new System.Drawing.Size(620, 69);
			// 
			// pnlButtons
			// 
			this.pnlButtons.Location = new System.Drawing.Point(0, 69);
			// 
			// msgCtrl
			// 
			this.msgCtrl.Location = new System.Drawing.Point(0, 98);
			// 
			// plnMain
			// 
			this.plnMain.Size = new System.Drawing.Size(620, 126);
			// 
			// htbName
			// 
			this.htbName.Blocked = false;
			this.htbName.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
			this.htbName.DontProcessValidating = false;
			this.htbName.DontValidate = false;
			this.htbName.IsDigits = false;
			this.htbName.IsDropDown = false;
			this.htbName.Location = new System.Drawing.Point(15, 27);
			this.htbName.MaxTextLength = 2147483647;
			this.htbName.Name = "htbName";
			this.htbName.SelectedItem = null;
			this.htbName.ShowPopDown = false;
			this.htbName.Size = new System.Drawing.Size(468, 20);
			this.htbName.TabIndex = 42;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 11);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(55, 13);
			this.label1.TabIndex = 43;
			this.label1.Text = "Descrição";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(486, 12);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(89, 13);
			this.label2.TabIndex = 44;
			this.label2.Text = "Status Associado";
			// 
			// ktbAssociatedStatus
			// 
			this.ktbAssociatedStatus.Blocked = true;
			this.ktbAssociatedStatus.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
			this.ktbAssociatedStatus.DontProcessValidating = false;
			this.ktbAssociatedStatus.DontValidate = false;
			this.ktbAssociatedStatus.EnableAsyncSearch = false;
			this.ktbAssociatedStatus.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
			this.ktbAssociatedStatus.IsDigits = false;
			this.ktbAssociatedStatus.IsDropDown = true;
			this.ktbAssociatedStatus.IsFloat = false;
			this.ktbAssociatedStatus.Location = new System.Drawing.Point(489, 27);
			this.ktbAssociatedStatus.MaxTextLength = 2147483647;
			this.ktbAssociatedStatus.Name = "ktbAssociatedStatus";
			this.ktbAssociatedStatus.PopupTimeout = 1000;
			this.ktbAssociatedStatus.SelectedItem = null;
			this.ktbAssociatedStatus.ShowPopDown = true;
			this.ktbAssociatedStatus.ShowPopupOnEnter = true;
			this.ktbAssociatedStatus.Size = new System.Drawing.Size(120, 20);
			this.ktbAssociatedStatus.TabIndex = 126;
			this.ktbAssociatedStatus.UseItemsAsHeader = false;
			// 
			// ContactMotivationInputControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ContactMotivationInputControl";
			this.ShowCancel = true;
			this.Size = new System.Drawing.Size(620, 126);
			this.pnlUserArea.ResumeLayout(false);
			this.pnlUserArea.PerformLayout();
			this.pnlButtons.ResumeLayout(false);
			this.plnMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private IContainer components;
		private HyperTextBox htbName;
		private Label label1;
		private Label label2;
		private KurupiTextBox ktbAssociatedStatus;
	}
}
