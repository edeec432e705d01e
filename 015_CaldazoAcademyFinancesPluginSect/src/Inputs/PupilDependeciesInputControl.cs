/*
 * Links a pupil, as holder, to another pupil as a dependent, or changes the dependent of an
 * existing link. Confirm checks that the name picker is filled, then chooses insert or edit from
 * the input role and runs the matching method through the permission manager. The picker yields a
 * person id, which each method turns into a pupil id with Pupil.GetByPersonId. Editing relies on
 * LoadFields having first loaded the existing link.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.Reports;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using TalnoZa.Patterns;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs
{
   public class PupilDependeciesInputControl : InputControl
    {
        /// <summary>
        /// Existing link built from the input row's ID in LoadFields; it is null until LoadFields
        /// runs, and UpdatePupilDependencies uses it.
        /// </summary>
        private PupilDependencies _objPupilDependencies;
        private System.ComponentModel.IContainer components;
         
        /// <summary>
        /// Holder pupil's id; the caller must set it before an insert, because it becomes
        /// PupilHolderId and is compared against the chosen dependent.
        /// </summary>
        public long PupilId { get; set; }
        
        public PupilDependeciesInputControl()
         {
             InitializeComponent();
         }

        /// <summary>
        /// Nothing is saved when validation fails; a role that is neither Insert nor Edit also
        /// saves nothing.
        /// </summary>
        protected override void OnConfirmClicked()
        {
            if (!ValidateFields())
            {
                return;
            }

            switch (base.InputRole)
            {
                case InputRoles.Insert:
                    // The call is a lambda so the permission manager can check the
                    // PermissionRequired attribute on the target method before deciding whether to
                    // run it.
                    SingletonPattern<PermissionManager>.Instance.Evaluate(() => InsertPupilDependencies());
                    break;
                case InputRoles.Edit:
                    SingletonPattern<PermissionManager>.Instance.Evaluate(() => UpdatePupilDependencies());
                    break;
            }
        }
        [PermissionRequired("Secretaria\\Alunos\\Dependentes\\Alterar")]
        public void UpdatePupilDependencies() 
        {
            // Only the dependent changes; the holder loaded from the stored row stays as it was.
            _objPupilDependencies.PupilDependentId = Pupil.GetByPersonId(Convert.ToInt64(htbParent.SelectedValue)).Id;
           
            _objPupilDependencies.Update();
            
            // The message is hidden only after a successful save.
            base.HideMessage();
        }

        [PermissionRequired("Secretaria\\Alunos\\Dependentes\\Inserir")]
        public void InsertPupilDependencies()
        {
            // If a pupil picks themself, for example PupilId 42 and the chosen person also maps to
            // pupil 42, the link is refused.
            if (PupilId == Pupil.GetByPersonId(Convert.ToInt64(htbParent.SelectedValue)).Id)
            {
                MessageBox.Show("Impossível cadastrar o próprio aluno como dependente!",
                    "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }
            PupilDependencies check = new PupilDependencies();

            // Blocks a second copy of the same holder-to-dependent link.
            if (check.HaveRelation(PupilId, Pupil.GetByPersonId(Convert.ToInt64(htbParent.SelectedValue)).Id))
            {
                MessageBox.Show("Aluno já cadastrado como dependente!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Each refusal returns early, so nothing is inserted and the message stays
                // visible.
                return;
            }
            // Arguments are reversed here, so the link is also refused when the chosen pupil is
            // already the holder over this pupil.
            if (check.HaveRelationHolder(Pupil.GetByPersonId(Convert.ToInt64(htbParent.SelectedValue)).Id, PupilId))
            {
                MessageBox.Show("Aluno já cadastrado como titular!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            PupilDependencies pupilDependencies = new PupilDependencies
            {
                PupilHolderId = PupilId,
                PupilDependentId = Pupil.GetByPersonId(Convert.ToInt64(htbParent.SelectedValue)).Id
            };
            
            pupilDependencies.Insert();

            base.HideMessage();
        }

        private bool ValidateFields()
        {
            if (ErrorOnTextEmpty(htbParent, true, true, "É necessário preencher o campo Nome."))
            {
                return false;
            }

            return true;
        }

        protected override void OnCancelClicked()
        {
            htbParent.Clear();
        }

        protected override void LoadFields()
        {
            base.LoadFields();

            // Reads the stored link's key from the row the input was opened with.
            _objPupilDependencies = new PupilDependencies(Convert.ToInt64(base.InputDataRow["ID"]));

            // Shows the current dependent's name in the picker so the user can see what an edit
            // would replace.
            DataObjectRow registry = Pupil.Select(_objPupilDependencies.PupilDependentId);
            
            htbParent.Text = registry["NAME"].ToString();

        }
        #region Código gerado pelo Visual Studio
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        /// 
        private void InitializeComponent()
        {
            this.htbParent = new TalnoZa.Data.TextBox.DataHyperTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.label1);
            this.pnlUserArea.Controls.Add(this.htbParent);
            this.pnlUserArea.Size = new System.Drawing.Size(620, 122);
            this.pnlUserArea.TabIndex = 0;
            this.pnlUserArea.Controls.SetChildIndex(this.htbParent, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label1, 0);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(0, 65);
            this.pnlButtons.TabIndex = 3;
            // 
            // msgCtrl
            // 
            this.msgCtrl.Location = new System.Drawing.Point(0, 94);
            this.msgCtrl.TabIndex = 1;
            // 
            // htbParent
            // 
            this.htbParent.Blocked = true;
            this.htbParent.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Complex;
            this.htbParent.DataFieldText = "NAME";
            this.htbParent.DataFieldValue = "ID";
            this.htbParent.DataTable = "PERSON";
            this.htbParent.DontProcessValidating = false;
            this.htbParent.DontValidate = false;
            this.htbParent.IsDigits = false;
            this.htbParent.IsDropDown = true;
            this.htbParent.Limit = ((short)(20));
            this.htbParent.Location = new System.Drawing.Point(20, 25);
            this.htbParent.MaxTextLength = 2147483647;
            this.htbParent.Name = "htbParent";
            this.htbParent.SelectedItem = null;
            this.htbParent.ShowPopDown = true;
            this.htbParent.Size = new System.Drawing.Size(597, 20);
            this.htbParent.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(17, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(39, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Nome";
            // 
            // PupilDependeciesInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "PupilDependeciesInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(620, 122);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Data-bound picker over the PERSON table that shows NAME and holds ID, so its
        /// SelectedValue is a person id, not a pupil id.
        /// </summary>
        private TalnoZa.Data.TextBox.DataHyperTextBox htbParent;
        private System.Windows.Forms.Label label1;
    }

}
