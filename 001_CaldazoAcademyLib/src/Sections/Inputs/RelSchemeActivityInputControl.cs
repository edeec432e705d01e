/*
 * Provides the input form for adding or editing one link between a scheme and an activity, chosen
 * from a drop-down box. In edit mode, LoadFields fills the box with the stored row's activity
 * name. On confirm, the empty-box check runs first. The form then inserts a new link using the
 * host-supplied PupilId, or updates the existing row, depending on InputRole.
 */
using System;
using System.Windows.Forms;

namespace Caldazo.Academy.Lib.Sections.Inputs
{
	public class RelSchemeActivityInputControl : InputControl
	{
		#region Attributes
		
		/// <summary>
		/// Stays -1 until the host sets PupilId, and Insert writes whatever is here as SchemeId, so
		/// it must be set before a new link is confirmed.
		/// </summary>
		private long mlngPupilID = -1;
		private DataObjects.RelSchemeActivity _mobjRelSchemeActivity;
		private System.ComponentModel.IContainer components;
		private TalnoZa.Data.TextBox.DataHyperTextBox htbActivity;
		private System.Windows.Forms.Label label1;

	    #endregion

        //===========================================================================
		public long PupilId
		{
		    get { return mlngPupilID; }
		    set { mlngPupilID = value; }
		}
	    

		public RelSchemeActivityInputControl()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }
		//=======================================================================
		#region Validations
		
		private bool ValidateFields()
		{
			// Clears any message left by the Validating handler, so only the outcome of this check
			// is shown.
			HideMessage();
			if(ErrorOnTextEmpty(htbActivity, true, true, "É necessário selecionar alguma opção para o campo Atividade.") == true)
				return false;
			return true;
		}

        /// <summary>
        /// Método executado sempre ao clicar no botão cancelar.
        /// </summary>
        protected override void OnCancelClicked()
        {
            // limpa campos.
            htbActivity.Clear();
        }
        /// <summary>
        /// Carrega campos para edição.
        /// </summary>
        protected override void LoadFields()
        {
            base.LoadFields();

            // The row's "id" value drives both this object and the Select on the next line, whose
            // activity_name column becomes the box text.
            _mobjRelSchemeActivity = new DataObjects.RelSchemeActivity(Convert.ToInt64(InputDataRow["id"]));
            Bridevan.Biblioteca.DatabaseLib.DataObject.DataObjectRow vObjPupilActivityRow = DataObjects.RelSchemeActivity.Select(Convert.ToInt64(InputDataRow["id"]));
            htbActivity.Text = vObjPupilActivityRow["activity_name"].ToString();
        }
        /// <summary>
        /// Método executado sempre ao clicar no botão confirmar.
        /// </summary>
        protected override void OnConfirmClicked()
        {
            // Nothing is written while the base check reports the activity box empty.
            if (!ValidateFields()) return;

            // Roles other than Insert and Edit fall through without writing anything.
            switch (InputRole)
            {
                case InputRoles.Insert:

                    // A new link carries the owner the host set in PupilId and the activity id
                    // picked in the list; Convert.ToInt64 turns a null SelectedValue into 0.
                    DataObjects.RelSchemeActivity objRelSchemeActivity = new DataObjects.RelSchemeActivity { SchemeId = PupilId, ActivityId = Convert.ToInt64(htbActivity.SelectedValue) };
                    objRelSchemeActivity.Insert();
                    break;

                case InputRoles.Edit:
                    // Edit reloads the existing row by its ID column and changes only its
                    // ActivityId; SchemeId is not touched.
                    objRelSchemeActivity = new DataObjects.RelSchemeActivity(Convert.ToInt64(InputDataRow["ID"])) { ActivityId = Convert.ToInt64(htbActivity.SelectedValue) };
                    objRelSchemeActivity.Update();
                    break;
            }
        }
		
		# endregion
		
        #region Métodos

		private void htbActivity_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Runs when focus leaves the box; e.Cancel is never set, so focus can still move on
			// after the error is shown.
			if(htbActivity.Text == string.Empty)
			{
				this.ShowMessage(MessageTypes.Error, "É necessário selecionar alguma opção para o campo Atividade.");
				htbActivity.Focus();
			}
			else
				this.HideMessage();
		}
        #endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Binds htbActivity to the ACTIVITY table, showing NAME and returning ID as the
		/// SelectedValue that OnConfirmClicked reads.
		/// </summary>
		private void InitializeComponent()
		{
			this.htbActivity = new TalnoZa.Data.TextBox.DataHyperTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.pnlUserArea.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlUserArea
			// 
			this.pnlUserArea.Controls.Add(this.label1);
			this.pnlUserArea.Controls.Add(this.htbActivity);
			this.pnlUserArea.Size = new System.Drawing.Size(620, 189);
			this.pnlUserArea.TabIndex = 0;
			this.pnlUserArea.Controls.SetChildIndex(this.htbActivity, 0);
			this.pnlUserArea.Controls.SetChildIndex(this.label1, 0);
			// 
			// pnlButtons
			// 
			this.pnlButtons.Location = new System.Drawing.Point(0, 132);
			this.pnlButtons.TabIndex = 3;
			// 
			// msgCtrl
			// 
			this.msgCtrl.Location = new System.Drawing.Point(0, 161);
			// 
			// htbActivity
			// 
			this.htbActivity.Blocked = true;
			this.htbActivity.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Complex;
			this.htbActivity.DataFieldText = "NAME";
			this.htbActivity.DataFieldValue = "ID";
			this.htbActivity.DataTable = "ACTIVITY";
			this.htbActivity.DontProcessValidating = false;
			this.htbActivity.IsDigits = false;
			this.htbActivity.IsDropDown = true;
			this.htbActivity.Limit = 20;
			this.htbActivity.Location = new System.Drawing.Point(20, 26);
			this.htbActivity.MaxTextLength = int.MaxValue;
			this.htbActivity.Name = "htbActivity";
			this.htbActivity.SelectedItem = null;
			this.htbActivity.ShowPopDown = true;
			this.htbActivity.Size = new System.Drawing.Size(584, 20);
			this.htbActivity.TabIndex = 0;
			this.htbActivity.Validating += new System.ComponentModel.CancelEventHandler(this.htbActivity_Validating);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(17, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(51, 13);
			this.label1.TabIndex = 6;
			this.label1.Text = "Atividade";
			// 
			// RelSchemeActivityInputControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "RelSchemeActivityInputControl";
			this.ShowCancel = true;
			this.Size = new System.Drawing.Size(620, 189);
			this.pnlUserArea.ResumeLayout(false);
			this.pnlUserArea.PerformLayout();
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
