/*
 * A form for one activity record with a single required name field, built on the shared
 * InputControl base. AsyncLoadData fetches the activity by id. LoadFields copies its NAME into the
 * text box. On confirm, the input role picks between updating the existing record and inserting a
 * new one. Both paths run ValidateFields first and then show a success message.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Inputs;
using TalnoZa;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{
	public class ActivityInputControl : InputControl
	{
		private System.ComponentModel.IContainer components = null;
		private HyperTextBox htbName;
		private System.Windows.Forms.Label label1;

		#region Constructors
		public ActivityInputControl()
		{
			InitializeComponent();
		}

		#endregion

		#region Base Methods
		protected override void LoadFields(Bridevan.Biblioteca.DatabaseLib.DataObject.DataObjectRow row)
		{
			HideMessage();

			// Only the NAME column is read from the row.
			this.htbName.Text				= row["NAME"].ToString();

			
			// Enabling here makes the control usable only once a row has been loaded.
			Enabled = true;
		}

		protected override object AsyncLoadData(object id)
		{
			// The id arrives as an object and must convert to a 64-bit integer.
			return Activity.Select(Convert.ToInt64(id));
		}


		bool ValidateFields()
		{

			HideMessage();

			// A true result means the name was empty and an error message was shown, so validation
			// fails.
			if (ErrorOnTextEmpty(htbName, true, true, "É necessário preencher o campo Nome."))
				return false;

			return true;
		}

		protected override void OnConfirmClicked()
		{

			// Roles other than Edit and Insert do nothing on confirm.
			switch (this.InputRole)
			{

				#region Edit
				case InputRoles.Edit:

					if (ValidateFields())
					{

						// The edited record is identified by the ID column of the row that was
						// loaded.
						Activity activity = new Activity(Convert.ToInt64(this.InputDataRow["ID"]));

						activity.Name					= this.htbName.Text;

						activity.Update();

						// After an edit only the edited row is refreshed. After an insert the
						// whole table is reloaded and the fields are cleared for the next entry.
						RefreshRow(this.InputDataRow);

						HideMessage();

						ShowEditionSuccessfulMessage(htbName);
					}
					break;
				#endregion

				#region New
				case InputRoles.Insert:

					if (ValidateFields())
					{
						Activity activity = new Activity();


						activity.Name					= this.htbName.Text;

						activity.Insert();

						RefreshTable();
						ClearFields();

						HideMessage();
						ShowRegisterSuccessfulMessage(htbName);
					}

					break;
				#endregion
			}
		}
		#endregion

		#region Events

		private void btCancel_Click(object sender, System.EventArgs e)
		{
			// Cancel only clears the field and hides the message; no record is changed.
			ClearFields();
			HideMessage();
		}
		#endregion

		#region Methods

		void ClearFields()
		{
			this.htbName.Text			= string.Empty;

		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.htbName = new TalnoZa.HyperTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.pnlUserArea.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// btCancel
			// 
			this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
			// 
			// pnlUserArea
			// 
			this.pnlUserArea.Controls.Add(this.htbName);
			this.pnlUserArea.Controls.Add(this.label1);
			this.pnlUserArea.Controls.SetChildIndex(this.label1, 0);
			this.pnlUserArea.Controls.SetChildIndex(this.htbName, 0);
			this.pnlUserArea.Size = new System.Drawing.Size(625, 152);
			this.pnlUserArea.TabIndex = 0;
			// 
			// pnlButtons
			// 
			this.pnlButtons.Location = new System.Drawing.Point(0, 95);
			this.pnlButtons.Size = new System.Drawing.Size(625, 57);
			// 
			// msgCtrl
			// 
			this.msgCtrl.Location = new System.Drawing.Point(0, 124);
			this.msgCtrl.Size = new System.Drawing.Size(625, 28);
			// 
			// htbName
			// 
			this.htbName.Blocked = false;
			this.htbName.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
			this.htbName.DontProcessValidating = false;
			this.htbName.IsDigits = false;
			this.htbName.IsDropDown = false;
			this.htbName.Location = new System.Drawing.Point(20, 26);
			this.htbName.MaxTextLength = 2147483647;
			this.htbName.Name = "htbName";
			this.htbName.SelectedItem = null;
			this.htbName.ShowPopDown = false;
			this.htbName.Size = new System.Drawing.Size(600, 20);
			this.htbName.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(17, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(39, 13);
			this.label1.TabIndex = 41;
			this.label1.Text = "Nome";
			// 
			// ActivityInputControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "ActivityInputControl";
			this.ShowCancel = true;
			this.Size = new System.Drawing.Size(625, 152);
			this.pnlUserArea.ResumeLayout(false);
			this.pnlUserArea.PerformLayout();
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
