/*
 * A Windows Forms input control that views, edits and registers Goal records through a single name
 * field. LoadFields reads the record's ID from InputDataRow, builds mobjGoal from it and shows the
 * stored name. OnConfirmClicked validates that the name is not empty, then either updates mobjGoal
 * and refreshes its row in edit mode, or inserts a new Goal and refreshes the whole table in
 * insert mode. mobjGoal is only assigned in LoadFields, so the edit path depends on LoadFields
 * having run first.
 */
#region Using Directives
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TalnoZa;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.DataObjects;
#endregion

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{
    /// <summary>
    /// Objetivo de Ensino
    /// </summary>
    public class GoalInputControl : InputControl
    {
        #region Atributos
        /// <summary>
        /// Goal being edited; set by LoadFields and written back by the Edit branch of
        /// OnConfirmClicked.
        /// </summary>
        private Goal mobjGoal;
        private System.ComponentModel.IContainer components;
        private HyperTextBox htbName;
        private Label label1;
        #endregion

        #region Construtores
        ///<summary>
        /// Construtor
        ///</summary>
        public GoalInputControl()
        {
            InitializeComponent();
        }
        #endregion

        #region Métodos Sobrescritos
        /// <summary>
        /// Carrega os campos em modo edição/visualização.
        /// </summary>
        protected override void LoadFields()
        {
            base.LoadFields();
            HideMessage();
            
            // The "ID" column of the current row identifies both the object kept for updating and
            // the row read below.
            mobjGoal = new Goal(Convert.ToInt64(this.InputDataRow["ID"]));

            // The displayed name comes from this freshly selected row, not from mobjGoal.
            Bridevan.Biblioteca.DatabaseLib.DataObject.DataObjectRow selRow = Goal.Select(Convert.ToInt64(this.InputDataRow["ID"]));

            htbName.Text = selRow["NAME"].ToString();
        }
        #endregion

        #region Métodos Privados
        /// <summary>
        /// Validando os campos.
        /// </summary>
        /// <returns>True se a validação for bem sucedida, false caso contrário.</returns>
        private bool ValidateFields()
        {
            HideMessage();

            // A non-empty result from the name box is the only rule checked; an empty box shows
            // the message and stops the save.
            if (this.ErrorOnTextEmpty(this.htbName, true, true, "É necessário preencher o campo Nome."))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Tratador do evento de click do botão Confirmar.
        /// </summary>
        protected override void OnConfirmClicked()
        {
            switch (this.InputRole)
            {
                case InputRoles.Edit:
                    if (ValidateFields())
                    {
                        // Only the name is copied onto the loaded Goal before Update; RefreshRow
                        // then reloads the same InputDataRow.
                        mobjGoal.Name = this.htbName.Text;
                        mobjGoal.Update();
                        RefreshRow(this.InputDataRow);
                        HideMessage();
                        ShowEditionSuccessfulMessage(this.htbName);
                    }
                    break;

                case InputRoles.Insert:
                    if (ValidateFields())
                    {
                        // A fresh Goal is used for inserting, so mobjGoal is left untouched by
                        // this branch.
                        Goal objGoal = new Goal();

                        objGoal.Name = this.htbName.Text;

                        objGoal.Insert();

                        // The table is refreshed rather than a single row because the inserted
                        // record has no row yet.
                        this.RefreshTable();

                        // Clearing the box leaves the form ready for the next entry after a
                        // successful insert.
                        ClearFields();
                        HideMessage();
                        ShowRegisterSuccessfulMessage(this.htbName);
                    }
                    break;

                // Roles other than Edit and Insert make Confirm do nothing.
                default:
                    break;
            }
        }
        #endregion

        #region Métodos de Eventos
        /// <summary>
        /// Tratador do evento de click do botão Limpar.
        /// </summary>
        /// <param name="sender">Objeto origem do evento.</param>
        /// <param name="e">Argumentos do evento.</param>
        private void btCancel_Click(object sender, EventArgs e)
        {
            // This only empties the box; in edit mode it does not restore the loaded name.
            ClearFields();
            HideMessage();
        }
        #endregion

        #region Outros Métodos
        /// <summary>
        /// Limpar os campos de input.
        /// </summary>
        private void ClearFields()
        {
            this.htbName.Text = string.Empty;
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Rotina de Liberação de Memória
        /// </summary>
        /// <param name="disposing">Liberar?</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, before the base class
            // cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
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
            // btCancel
            // 
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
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
            this.htbName.TabIndex = 0;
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
            // GoalInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "GoalInputControl";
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
