/*
 * Edits the standard interaction texts, each record holding one description. LoadFields loads the
 * record named by the row's "id" into mobjTextInteraction. Confirming checks that the description
 * is filled, then routes by InputRole through the permission manager to InsertTextInteraction or
 * UpdateTextInteraction. Both scan every stored text and stop with a warning when one has exactly
 * the typed description.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SoftwareERP.Lib.Security;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using AccessProfilePermissions = Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.Sections.Inputs;

namespace CustomerRelationshipPlugin.Sections.Inputs
{
    public class TextInteractionInputControl : InputControl
    {
        /// <summary>
        /// Loaded by LoadFields and changed by UpdateTextInteraction; it stays null until
        /// LoadFields runs, which the update checks for.
        /// </summary>
        private TextInteraction mobjTextInteraction;

        

        public TextInteractionInputControl()
            :base()
        {
            this.InitializeComponent();
        }

        protected override void LoadFields()
        {
            base.LoadFields();
            this.mobjTextInteraction = new TextInteraction(Convert.ToInt64(this.InputDataRow["id"]));
            this.txtDescription.Text = DataConvert.ToString(this.mobjTextInteraction.Description);
        }



        /// <summary>
        /// Clears any earlier message, then fails when the description box is empty.
        /// </summary>
        private bool ValidateFields()
        {
            this.HideMessage();
            if (this.ErrorOnTextEmpty(this.txtDescription, true, true, "É necessário preencher o campo descrição."))
            {
                return false;
            }
         
            return true;
        }

        /// <summary>
        /// Roles other than Insert and Edit do nothing.
        /// </summary>
        protected override void OnConfirmClicked()
        {
            if (this.ValidateFields())
            {
                switch (this.InputRole)
                {
                    case InputRoles.Insert:
                        SingletonPattern<AccessProfilePermissions.PermissionManager>.Instance.Evaluate(() => this.InsertTextInteraction());
                        break;
                    case InputRoles.Edit:
                        SingletonPattern<AccessProfilePermissions.PermissionManager>.Instance.Evaluate(() => this.UpdateTextInteraction());
                        break;
                }
            }
        }

        [PermissionRequired(@"Relacionamento com Clientes\Interações Padrão\Inserir")]
        public void InsertTextInteraction()
        {
            
            // The match uses string ==, so case and spaces count: with "Hello" stored, "hello" or
            // "Hello " pass.
            foreach (var item in TextInteraction.SelectAll())
            {
                if (item.Description == this.txtDescription.Text)
                {
                    MessageBox.Show("Texto ja cadastrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            // The new record carries only the description.
            TextInteraction textInteraction = new TextInteraction
            {
                Description = this.txtDescription.Text,
                
            };

            textInteraction.Insert();

            // After saving, the table reloads, the box is emptied and focus returns to it so
            // another text can be typed at once.
            this.RefreshTable();
            this.ClearFields();
            this.HideMessage();
            this.txtDescription.Focus();
        }

        [PermissionRequired(@"Relacionamento com Clientes\Interações Padrão\Alterar")]
        public void UpdateTextInteraction()
        {
            foreach (var item in TextInteraction.SelectAll())
            {
                if (item.Description == this.txtDescription.Text)
                {
                    MessageBox.Show("Texto ja cadastrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            // The save is skipped when no record was loaded, but the row is still refreshed
            // afterwards.
            if (this.mobjTextInteraction != null)
            {
                this.mobjTextInteraction.Description = this.txtDescription.Text;
                this.mobjTextInteraction.Update();
            }
            this.RefreshRow(this.InputDataRow);
            this.HideMessage();
            this.txtDescription.Focus();
        }

       

        private void ClearFields()
        {
            this.txtDescription.Text = string.Empty;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds a label and a multiline description box to the inherited pnlUserArea.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.plnMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.txtDescription);
            this.pnlUserArea.Controls.Add(this.label1);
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
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(15, 27);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(602, 76);
            this.txtDescription.TabIndex = 44;
            // 
            // TextInteractionInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TextInteractionInputControl";
            this.ShowCancel = true;
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.plnMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtDescription;
    }
}
