/*
 * Edits or creates a schedule configuration, of which only the description is entered. In the Edit
 * role, LoadFields loads the ScheduleConfig whose id is in InputDataRow and keeps it in _category,
 * and UpdateScheduleConfig later changes and saves it. In the Insert role a new object is built
 * from the text box. Both paths are validated first and run through the shared PermissionManager.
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
    using TalnoZa.Patterns;

    public class ScheduleConfigInputControl : InputControl
    {
        private Container components = null;
        private HyperTextBox htbName;
        private Label label1;
        /// <summary>
        /// This is set only in LoadFields, so the Edit path depends on LoadFields having run for
        /// the current row.
        /// </summary>
        private ScheduleConfig _category;

        public ScheduleConfigInputControl()
        {
            InitializeComponent();
        }

        protected override void LoadFields()
        {
            base.LoadFields();
            // This expects InputDataRow to have an "id" column that converts to a long.
            _category = new ScheduleConfig(Convert.ToInt64(this.InputDataRow["id"]));
            this.htbName.Text = _category.Description;
        }

        private bool ValidateFields()
        {
            this.HideMessage();

            if (ErrorOnTextEmpty(htbName, true, true, "É necessário preencher o campo Nome."))
            {
                return false;
            }
            return true;
        }

        protected override void OnConfirmClicked()
        {
            // When the name is empty, ErrorOnTextEmpty shows the message, and the confirm stops
            // here.
            if (!ValidateFields()) { return; }

            // Roles other than Edit and Insert do nothing.
            switch (InputRole)
            {
                case InputRoles.Edit:
                    SingletonPattern<PermissionManager>.Instance.Evaluate(() => UpdateScheduleConfig());
                    break;
                case InputRoles.Insert:
                    SingletonPattern<PermissionManager>.Instance.Evaluate(() => InsertScheduleConfig());
                    break;
            }
        }

        [PermissionRequired(@"Área Comum\Configuração de Agendas\Inserir")]
        public void InsertScheduleConfig()
        {
            //cria objeto, carrega dados e grava no banco de dados
            ScheduleConfig schedule = new ScheduleConfig()
            {
                Description = htbName.Text,
            };
            // After saving, the whole table is refreshed so the new record appears, then the box
            // is cleared and focused for the next entry.
            schedule.Insert();
            RefreshTable();
            ClearFields();
            HideMessage();
            htbName.Focus();
        }

        [PermissionRequired(@"Área Comum\Configuração de Agendas\Alterar")]
        public void UpdateScheduleConfig()
        {
            _category.Description = htbName.Text;
            _category.Update();
            // Only the edited row is refreshed; the text stays in the box, unlike after an insert.
            RefreshRow(this.InputDataRow);
            HideMessage();
            htbName.Focus();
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
        /// This is a plain single-line box with no drop-down or pop-down list, so the description
        /// is typed freely.
        /// </summary>
        private void InitializeComponent()
        {
            this.htbName = new TalnoZa.HyperTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.htbName);
            this.pnlUserArea.Controls.Add(this.label1);
            this.pnlUserArea.Size = new System.Drawing.Size(625, 152);
            this.pnlUserArea.TabIndex = 0;
            this.pnlUserArea.Controls.SetChildIndex(this.label1, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.htbName, 0);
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
            this.label1.Location = new System.Drawing.Point(17, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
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
    }
}
