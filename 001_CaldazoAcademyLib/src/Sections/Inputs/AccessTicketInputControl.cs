/*
 * Lets a user insert or edit an access ticket for one person through a single date-time picker.
 * LoadFields loads the ticket named by the ID column of InputDataRow and shows its date.
 * Confirming calls Evaluate on the PermissionManager singleton with a lambda for the insert or
 * update method, and each of those methods carries a PermissionRequired path. Insert builds a new
 * ticket and refreshes the whole table, while update writes to the loaded ticket and refreshes its
 * row. Both methods take the person from PersonId, so it must be set before confirming.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Forms;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using TalnoZa.Patterns;

namespace Caldazo.Academy.Lib.Sections.Inputs
{
    public class AccessTicketInputControl : InputControl
    {
        private AccessTicket _accessTicket;
        private long _personId;

        public long PersonId
        {
            get { return _personId; }
            set { _personId = value; }
        }

        public AccessTicketInputControl()
        {
            InitializeComponent();
        }

        protected override void LoadFields()
        {
            base.LoadFields();

            // The ticket is kept in _accessTicket so that UpdateAccessTicket later saves this same
            // object.
            _accessTicket = new AccessTicket(Convert.ToInt64(InputDataRow["ID"]));
            dtpAccessTicketDate.Value = _accessTicket.TicketDate;
        }

        /// <summary>
        /// Only clears any shown message and returns true, so confirming always goes on.
        /// </summary>
        private bool ValidateFields()
        {
            HideMessage();
            return true;
        }

        protected override void OnConfirmClicked()
        {
            if (!ValidateFields()) return;

            // Any role other than Insert or Edit matches no case, so nothing is saved.
            switch (InputRole)
            {
                case InputRoles.Insert:
                    SingletonPattern<PermissionManager>.Instance.Evaluate(
                        () => InsertAccessTicket());
                    break;

                case InputRoles.Edit:
                    SingletonPattern<PermissionManager>.Instance.Evaluate(
                        () => UpdateAccessTicket());
                    break;
            }
        }

        [PermissionRequired(@"Secretaria\Presenças\Inserir")]
        public void InsertAccessTicket()
        {
            AccessTicket accessTicket = new AccessTicket();
            accessTicket.PersonId = _personId;
            accessTicket.TicketDate = dtpAccessTicketDate.Value;
            // Every ticket saved here gets situation FollowingLesson and Transpassed 1, whatever
            // its earlier values.
            accessTicket.TicketSituation = AccessTicket.SituationType.FollowingLesson;
            accessTicket.Transpassed = 1;
            accessTicket.TurnstileProviderName = string.Empty;

            accessTicket.Insert();
            RefreshTable();
            HideMessage();
            dtpAccessTicketDate.Focus();
        }

        [PermissionRequired(@"Secretaria\Presenças\Alterar")]
        public void UpdateAccessTicket()
        {
            // Needs LoadFields to have run first, since _accessTicket is set only there, and
            // TurnstileProviderName keeps its loaded value.
            _accessTicket.PersonId = _personId;
            _accessTicket.TicketDate = dtpAccessTicketDate.Value;
            _accessTicket.TicketSituation = AccessTicket.SituationType.FollowingLesson;
            _accessTicket.Transpassed = 1;

            _accessTicket.Update();
            // Only the edited row is reloaded, not the whole table as after an insert.
            RefreshRow(InputDataRow);
            HideMessage();
            dtpAccessTicketDate.Focus();
        }

        #region Designer Code

        private System.ComponentModel.IContainer components = null;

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
            this.dtpAccessTicketDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.label1);
            this.pnlUserArea.Controls.Add(this.dtpAccessTicketDate);
            this.pnlUserArea.Size = new System.Drawing.Size(619, 115);
            this.pnlUserArea.TabIndex = 0;
            this.pnlUserArea.Controls.SetChildIndex(this.dtpAccessTicketDate, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label1, 0);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(0, 58);
            this.pnlButtons.Size = new System.Drawing.Size(619, 57);
            // 
            // btCancel
            // 
            this.btCancel.Location = new System.Drawing.Point(516, 3);
            // 
            // btConfirm
            // 
            this.btConfirm.Location = new System.Drawing.Point(410, 3);
            // 
            // msgCtrl
            // 
            this.msgCtrl.Location = new System.Drawing.Point(0, 87);
            this.msgCtrl.Size = new System.Drawing.Size(619, 28);
            // 
            // dtpAccessTicketDate
            // 
            this.dtpAccessTicketDate.CustomFormat = "dd/MM/yyyy HH:mm:ss";
            this.dtpAccessTicketDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpAccessTicketDate.Location = new System.Drawing.Point(20, 26);
            this.dtpAccessTicketDate.Name = "dtpAccessTicketDate";
            this.dtpAccessTicketDate.Size = new System.Drawing.Size(148, 20);
            this.dtpAccessTicketDate.TabIndex = 80;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(17, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(151, 13);
            this.label1.TabIndex = 81;
            this.label1.Text = "Data e Hora da Presença";
            // 
            // AccessTicketInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "AccessTicketInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(619, 115);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DateTimePicker dtpAccessTicketDate;
        private System.Windows.Forms.Label label1;

        #endregion
    }
}
