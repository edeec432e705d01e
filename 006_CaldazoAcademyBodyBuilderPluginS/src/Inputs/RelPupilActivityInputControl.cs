using System;
using System.ComponentModel;
using System.Windows.Forms;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Inputs;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{
    /// <summary>
    /// An activity the pupil practises (REL_PUPIL_ACTIVITY), with its frequency: inserted for the
    /// pupil in PupilId, or changed on the row in InputDataRow.
    /// </summary>
    public class RelPupilActivityInputControl : InputControl
    {
        private RelPupilActivity _relPupilActivity;

        public RelPupilActivityInputControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Defaults to -1 until a caller assigns it.
        /// </summary>
        public long PupilId { get; set; } = -1;

        private bool ValidateFields()
        {
            HideMessage();

            if (ErrorOnTextEmpty(htbActivity, true, true, "É necessário selecionar alguma opção para o campo Atividade."))
                return false;

            return true;
        }

        protected override void OnCancelClicked()
        {
            htbActivity.Clear();
            htbFrequency.Clear();
        }

        protected override void LoadFields()
        {
            base.LoadFields();
            _relPupilActivity = new RelPupilActivity(Convert.ToInt64(InputDataRow["id"]));

            DataObjectRow row = RelPupilActivity.Select(Convert.ToInt64(InputDataRow["id"]));
            htbActivity.SetSelectedItem(row["activity_name"].ToString(), Convert.ToInt64(row["activity_id"]));
            htbFrequency.Text = row["frequency"].ToString();
        }

        protected override void OnConfirmClicked()
        {
            if (!ValidateFields())
                return;

            switch (InputRole)
            {
                case InputRoles.Insert:
                    new RelPupilActivity
                    {
                        PupilId = PupilId,
                        ActivityId = Convert.ToInt64(htbActivity.SelectedValue),
                        Frequency = htbFrequency.Text
                    }.Insert();
                    CallOnSuccessConfirmed(EventArgs.Empty);
                    break;
                case InputRoles.Edit:
                    _relPupilActivity.ActivityId = Convert.ToInt64(htbActivity.SelectedValue);
                    _relPupilActivity.Frequency = htbFrequency.Text;
                    _relPupilActivity.Update();
                    CallOnSuccessConfirmed(EventArgs.Empty);
                    break;
            }
        }

        #region Component Designer generated code

        private IContainer components = null;
        private TalnoZa.Data.TextBox.DataHyperTextBox htbActivity;
        private TalnoZa.HyperTextBox htbFrequency;
        private Label label1;
        private Label label2;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.htbActivity = new TalnoZa.Data.TextBox.DataHyperTextBox();
            this.htbFrequency = new TalnoZa.HyperTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.label1);
            this.pnlUserArea.Controls.Add(this.htbActivity);
            this.pnlUserArea.Controls.Add(this.label2);
            this.pnlUserArea.Controls.Add(this.htbFrequency);
            this.pnlUserArea.Size = new System.Drawing.Size(620, 189);
            this.pnlUserArea.TabIndex = 0;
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
            this.htbActivity.MaxTextLength = 2147483647;
            this.htbActivity.Name = "htbActivity";
            this.htbActivity.SelectedItem = null;
            this.htbActivity.ShowPopDown = true;
            this.htbActivity.Size = new System.Drawing.Size(400, 20);
            this.htbActivity.TabIndex = 0;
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
            // htbFrequency
            // 
            this.htbFrequency.Location = new System.Drawing.Point(430, 26);
            this.htbFrequency.MaxTextLength = 2147483647;
            this.htbFrequency.Name = "htbFrequency";
            this.htbFrequency.Size = new System.Drawing.Size(174, 20);
            this.htbFrequency.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(427, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Frequência";
            // 
            // RelPupilActivityInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "RelPupilActivityInputControl";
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
