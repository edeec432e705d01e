/*
 * Edits or inserts one exercise observation text through a form control built on the shared
 * InputControl base. When the base loads fields, the current row's id is used to build an
 * ExerciseObs and to read its stored description into the text box. On confirm, the base's
 * InputRole decides whether that object is updated and its row refreshed, or a new object is
 * inserted and the whole table refreshed. Both paths first check that the text box is not empty.
 */
namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{
    using Caldazo.Academy.Lib.DataObjects;
    using Caldazo.Academy.Lib.Sections.Inputs;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class ExerciseObsInputControl : Caldazo.Academy.Lib.Sections.Inputs.InputControl
    {
        private IContainer components;
        /// <summary>
        /// Set only in LoadFields, so the Edit branch of confirm relies on fields having been
        /// loaded for the current row first.
        /// </summary>
        private Caldazo.Academy.Lib.DataObjects.ExerciseObs exerciseObs;

        private TalnoZa.HyperTextBox htbDescription;
        private Label label1;

        public ExerciseObsInputControl()
        {
            this.InitializeComponent();
        }
        protected override void LoadFields()
        {
            base.LoadFields();
            base.HideMessage();

            this.exerciseObs = new Caldazo.Academy.Lib.DataObjects.ExerciseObs(Convert.ToInt64(base.InputDataRow["id"]));
            // The id is read twice; the text shown comes from this selected row, not from the
            // object built above.
            Bridevan.Biblioteca.DatabaseLib.DataObject.DataObjectRow objectRow = Caldazo.Academy.Lib.DataObjects.ExerciseObs.Select(Convert.ToInt64(base.InputDataRow["id"]));

            this.htbDescription.Text = objectRow["description"].ToString();
           
        }
        private bool ValidateFields()
        {

            base.HideMessage();

            // A true result means the empty-text check failed, so confirm stops without saving.
            if (base.ErrorOnTextEmpty(this.htbDescription, true, true, "É necessário preencher o campo Observação."))
                return false;

            return true;
        }

        protected override void OnConfirmClicked()
        {
            switch (base.InputRole)
            {
                case InputRoles.Edit:
                    if (ValidateFields())
                    {
                        this.exerciseObs.Description = this.htbDescription.Text;
                        this.exerciseObs.Update();
                        // Edit refreshes just the edited row and keeps the text.
                        base.RefreshRow(base.InputDataRow);
                        base.HideMessage();
                    }
                    break;

                case InputRoles.Insert:
                    if (ValidateFields())
                    {

                        Caldazo.Academy.Lib.DataObjects.ExerciseObs newExerciseObs;
                        

                       newExerciseObs = new Caldazo.Academy.Lib.DataObjects.ExerciseObs();
                       
                        newExerciseObs.Description = this.htbDescription.Text;                        
                        newExerciseObs.Insert();

                        // Insert refreshes the whole table, then clears the box for another entry.
                        base.RefreshTable();
                        this.ClearFields();
                        base.HideMessage();
                    }
                    break;


                default:
                    break;
            }
        }

        /// <summary>
        /// Cancel only clears the text and message; it does not reload the stored value.
        /// </summary>
        private void btCancel_Click(object sender, EventArgs e)
        {
            this.ClearFields();
            base.HideMessage();
        }

        private void ClearFields()
        {
            this.htbDescription.Text = string.Empty;            
        }

        
        /// <summary>
        /// Reads and writes the text box directly, not exerciseObs.
        /// </summary>
        public string Description
        {
            get { return this.htbDescription.Text; }
            set { this.htbDescription.Text = value; }
        }
        
        

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.htbDescription = new TalnoZa.HyperTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.htbDescription);
            this.pnlUserArea.Controls.Add(this.label1);
            this.pnlUserArea.TabIndex = 0;
            this.pnlUserArea.Controls.SetChildIndex(this.label1, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.htbDescription, 0);
            // 
            // btCancel
            // 
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // htbDescription
            // 
            this.htbDescription.Blocked = false;
            this.htbDescription.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbDescription.DontProcessValidating = false;
            this.htbDescription.DontValidate = false;
            this.htbDescription.IsDigits = false;
            this.htbDescription.IsDropDown = false;
            this.htbDescription.Location = new System.Drawing.Point(12, 30);
            this.htbDescription.MaxTextLength = 2147483647;
            this.htbDescription.Name = "htbDescription";
            this.htbDescription.SelectedItem = null;
            this.htbDescription.ShowPopDown = false;
            this.htbDescription.Size = new System.Drawing.Size(605, 20);
            this.htbDescription.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(9, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 13);
            this.label1.TabIndex = 43;
            this.label1.Text = "Observação:";
            // 
            // ExerciseObsInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "ExerciseObsInputControl";            
            this.ShowCancel = true;
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }
}
