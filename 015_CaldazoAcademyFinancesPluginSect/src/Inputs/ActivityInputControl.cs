/*
 * Form for inserting or editing one activity, holding its name and whether a physical assessment
 * is required for it. In edit mode LoadFields first loads the record by the row's id into
 * mobjActivity, and UpdateActivity later saves that same object back. On confirm the name must be
 * non-empty; then the insert or update is handed to the permission manager as a lambda, and each
 * of those methods carries its own PermissionRequired path. Inserting rewrites the name to
 * capitalised words and refuses a name that is already stored.
 */
using System;
using System.Collections.Generic;
using Caldazo.Academy.Lib;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Sections.Inputs;
using System.ComponentModel;
using Caldazo.Academy.Lib.DataObjects;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.AccessProfilePermissions;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs {
	public class ActivityInputControl : InputControl {
		#region CONSTRUTOR
		public ActivityInputControl() {
			InitializeComponent();
		}
		#endregion

        #region Declaração de variáveis
        /// <summary>
        /// Set by LoadFields, and UpdateActivity edits and saves this same instance, so an update
        /// depends on LoadFields having run first.
        /// </summary>
        private Activity mobjActivity;
        private IContainer components;
        private TalnoZa.HyperTextBox htbName;
        private Label label1;
        private CheckBox chkPhisycalAssessmentMandatory;
        #endregion

        #region DISPOSE
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        protected override void LoadFields() {
            base.LoadFields();

            // The row's id column must convert to a long, because Convert.ToInt64 throws if it
            // cannot.
            mobjActivity = new Activity(Convert.ToInt64(InputDataRow["id"]));
            chkPhisycalAssessmentMandatory.Checked = mobjActivity.PhisycalAssessmentMandatory;
            htbName.Text = mobjActivity.Name;
        }
        #region ValidateField()

        private bool ValidateFields() {
            HideMessage();

            if (ErrorOnTextEmpty(htbName, true, true, "É necessário preencher o campo Nome.")) {
                return false;
            }
            return true;
        }
        #endregion

        #region OnConfirmClicked()

        protected override void OnConfirmClicked() {

            if (ValidateFields()) {

                switch (this.InputRole) {

                    //Inserção
                    case InputRoles.Insert:
                        SingletonPattern<PermissionManager>.Instance.Evaluate(() => InsertActivity());

                        break;

                    //Atualização
                    case InputRoles.Edit:
                        SingletonPattern<PermissionManager>.Instance.Evaluate(() => UpdateActivity());
                        break;
                }
            }

        }
        #endregion

        /// <summary>
        /// Uppercases the first non-space character after each space and lowercases the rest, e.g.
        /// "  yOGA infantil" becomes "  Yoga Infantil". Spaces pass through unchanged, and each one
        /// makes the next character a capital again. An empty string gives "", and a null argument
        /// throws on Length.
        /// </summary>
        public static string PrimeiraMaiusculaTodasPalavras(string strString) {
            string valor = "";
            bool next = true;

            if (strString.Length > 0) {
                for (int i = 0; i <= strString.Length - 1; i++) {
                    if (next == true && !strString.Substring(i, 1).Equals(" ")) {
                        valor += (strString.Substring(i, 1)).ToUpper();
                        next = false;
                    } else {
                        valor += (strString.Substring(i, 1)).ToLower();
                        if (strString.Substring(i, 1).Equals(" ")) {
                            next = true;
                        }
                    }
                }
            }
            return valor;
        }
        #region InsertActivity()
        [PermissionRequired(@"Secretaria\Atividades\Inserir")]
        public void InsertActivity()
        {
           // Each stored name is compared to the capitalised text with exact, case-sensitive
           // equality. The first match shows a warning and returns without inserting anything.
           List<Activity> lstActivity = Activity.SelectAll();

            foreach (var activity in lstActivity)        
            {

                   htbName.Text = PrimeiraMaiusculaTodasPalavras(htbName.Text);
                if (activity.Name == htbName.Text)
                {
                    MessageBox.Show("Atividade já cadastrada!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }

            Activity objActivity = new Activity {
                Name = htbName.Text,
                PhisycalAssessmentMandatory = this.chkPhisycalAssessmentMandatory.Checked
            };
            // After saving, the table is reloaded and the box emptied so the next activity can be
            // typed straight away.
            objActivity.Insert();
            RefreshTable();
            ClearFields();
            HideMessage();

            htbName.Focus();
        }

        #region UpdateActivity()
        [PermissionRequired(@"Secretaria\Atividades\Alterar")]
        public void UpdateActivity() {
            mobjActivity.Name = htbName.Text;
            mobjActivity.PhisycalAssessmentMandatory = chkPhisycalAssessmentMandatory.Checked;
            mobjActivity.Update();
            // Only the edited row is reloaded, not the whole table.
            RefreshRow(InputDataRow);
            HideMessage();

            htbName.Focus();
        }
        #endregion

        #region ClearFields()

        /// <summary>
        /// Resets only the name; the physical-assessment checkbox keeps its last state for the next
        /// insert.
        /// </summary>
        private void ClearFields() {
            htbName.Text = string.Empty;
        }
        #endregion

        #endregion

        #region INITIALIZE COMPONENTS
        private void InitializeComponent() {
            this.htbName = new TalnoZa.HyperTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkPhisycalAssessmentMandatory = new System.Windows.Forms.CheckBox();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.plnMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.chkPhisycalAssessmentMandatory);
            this.pnlUserArea.Controls.Add(this.htbName);
            this.pnlUserArea.Controls.Add(this.label1);
            this.pnlUserArea.Size = new System.Drawing.Size(625, 95);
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
            // plnMain
            // 
            this.plnMain.Size = new System.Drawing.Size(625, 152);
            // 
            // htbName
            // 
            this.htbName.Blocked = false;
            this.htbName.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbName.DontProcessValidating = false;
            this.htbName.DontValidate = false;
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
            // chkPhisycalAssessmentMandatory
            // 
            this.chkPhisycalAssessmentMandatory.AutoSize = true;
            this.chkPhisycalAssessmentMandatory.BackColor = System.Drawing.Color.Transparent;
            this.chkPhisycalAssessmentMandatory.Location = new System.Drawing.Point(20, 53);
            this.chkPhisycalAssessmentMandatory.Name = "chkPhisycalAssessmentMandatory";
            this.chkPhisycalAssessmentMandatory.Size = new System.Drawing.Size(255, 17);
            this.chkPhisycalAssessmentMandatory.TabIndex = 42;
            this.chkPhisycalAssessmentMandatory.Text = "Avaliação Física obrigatória para essa atividade ";
            this.chkPhisycalAssessmentMandatory.UseVisualStyleBackColor = false;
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
            this.plnMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
	}
}
