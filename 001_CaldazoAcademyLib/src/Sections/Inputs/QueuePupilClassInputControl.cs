/*
 * Adds a pupil to a class's waiting list. Each time the control becomes visible it rebuilds the
 * pupil lookup query so that pupils already queued for PupilClassId are left out, so PupilClassId
 * must be set before the control is shown. On confirm, the chosen pupil is validated, and in the
 * Insert role Insert is run through the shared PermissionManager. Insert saves a PupilQueue row
 * stamped with the current time.
 */
namespace Caldazo.Academy.Lib.Sections.Inputs
{
    using Caldazo.Academy.Lib.AccessProfilePermissions;
    using Caldazo.Academy.Lib.DataObjects;
    using TalnoZa;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using TalnoZa.Data.TextBox;
    using TalnoZa.Patterns;

    public class QueuePupilClassInputControl : InputControl
    {
        private Container components = null;
        private Label lblName;
        private QueryHyperTextBox htbName;

        public QueuePupilClassInputControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The query is rebuilt only when the control turns visible, so changing PupilClassId while
        /// it is already shown has no effect on the lookup until it is shown again.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (this.Visible)
            {
                UpdateQueries();
            }
        }

        private void UpdateQueries()
        {
            // For example, with PupilClassId = 7, any pupil with a PUPIL_QUEUE row whose
            // PUPIL_CLASS_ID is 7 is left out; if the property was never set, it filters on class
            // 0.
            this.htbName.QuerySQL = string.Format(@"SELECT p.*, per.* FROM PUPIL p INNER JOIN PERSON per ON (per.ID=p.PERSON_ID)
                                                WHERE p.ID NOT IN (SELECT pqe.PUPIL_ID FROM PUPIL_QUEUE pqe where pqe.PUPIL_CLASS_ID = {0})", this.PupilClassId);
        }

        /// <summary>
        /// Two checks in order: an empty box gives the "must be filled" message; typed text with no
        /// list item picked leaves SelectedValue null and gives the "no pupil selected" message.
        /// </summary>
        private bool ValidateFields()
        {
            HideMessage();

            //verifica preenchimento dos dados.
            if (string.IsNullOrEmpty(this.htbName.Text))
            {
                ShowMessage(MessageTypes.Error, "O campo Aluno deve ser Preenchido.");
                return false;
            }
            else if (this.htbName.SelectedValue == null)
            {
                ShowMessage(MessageTypes.Error, "Nenhum aluno selecionado!");
                return false;
            }
            return true;
        }

        protected override void OnConfirmClicked()
        {
            if (!ValidateFields()) { return; }
            // Only the Insert role is handled; any other role does nothing after validation
            // passes.
            switch (base.InputRole)
            {
                case InputRoles.Insert:
                    // Insert is handed to the PermissionManager as a delegate instead of being
                    // called directly; Insert carries the permission path in its attribute.
                    SingletonPattern<PermissionManager>.Instance.Evaluate(() => Insert());
                    break;
            }
        }

        /// <summary>
        /// PupilId comes from SelectedValue, which holds p.ID as set by DataFieldValue in
        /// InitializeComponent.
        /// </summary>
        [PermissionRequired(@"Secretaria\Turmas\Lista de Espera\Inserir Alunos")]
        public void Insert()
        {
            //cria objeto, carrega dados e grava no banco de dados
            var pupilqueue = new PupilQueue()
            {
                PupilClassId = PupilClassId,
                PupilId = Convert.ToInt64(htbName.SelectedValue),
                DateInclusion = DateTime.Now
            };
            //insere no banco de dados
            pupilqueue.Insert();
        }

        public long PupilClassId { get; set; }

        protected override void OnCancelClicked()
        {
            ClearFields();
        }

        private void ClearFields()
        {
            htbName.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Until UpdateQueries first runs, the starting QuerySQL lists every pupil; the box shows
        /// per.NAME, uses p.ID as its value and returns at most 20 entries.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblName = new System.Windows.Forms.Label();
            htbName = new QueryHyperTextBox();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(htbName);
            this.pnlUserArea.Controls.Add(lblName);
            this.pnlUserArea.Size = new System.Drawing.Size(488, 133);
            this.pnlUserArea.TabIndex = 0;
            this.pnlUserArea.Controls.SetChildIndex(this.lblName, 0);
            this.pnlUserArea.Controls.SetChildIndex(htbName, 0);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(0, 76);
            this.pnlButtons.Size = new System.Drawing.Size(488, 57);
            // 
            // btCancel
            // 
            this.btCancel.Location = new System.Drawing.Point(372, 3);
            // 
            // btConfirm
            // 
            this.btConfirm.Location = new System.Drawing.Point(266, 3);
            // 
            // msgCtrl
            // 
            this.msgCtrl.Location = new System.Drawing.Point(0, 105);
            this.msgCtrl.Size = new System.Drawing.Size(488, 28);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(17, 10);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(34, 13);
            this.lblName.TabIndex = 41;
            this.lblName.Text = "Aluno";
            // 
            // htbName
            //            
            this.htbName.Blocked = false;
            this.htbName.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Complex;
            this.htbName.DataFieldOrderBy = "";
            this.htbName.DataFieldText = "per.NAME";
            this.htbName.DataFieldValue = "p.ID";
            this.htbName.DontProcessValidating = false;
            this.htbName.IsDigits = false;
            this.htbName.IsDropDown = true;
            this.htbName.Limit = 20;
            this.htbName.Location = new System.Drawing.Point(20, 26);
            this.htbName.MaxTextLength = 2147483647;
            this.htbName.Name = "htbName";
            this.htbName.QuerySQL = @"SELECT p.*, per.* FROM PUPIL p INNER JOIN PERSON per ON (per.ID=p.PERSON_ID)";
            this.htbName.SelectedItem = null;
            this.htbName.ShowPopDown = true;
            this.htbName.Size = new System.Drawing.Size(452, 20);
            this.htbName.TabIndex = 43;
            // 
            // QueuePupilClassInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "QueuePupilClassInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(488, 133);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
