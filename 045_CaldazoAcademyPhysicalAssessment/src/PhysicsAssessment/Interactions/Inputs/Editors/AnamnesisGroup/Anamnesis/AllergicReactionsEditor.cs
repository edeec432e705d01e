/*
 * Edits one allergic-reaction entry of the anamnesis. It offers a drop-down of AllergicReactions
 * values and a free-text observation. The constructor builds the controls, fills the drop-down and
 * then registers the binder. The binder's load callbacks copy the model into the controls, and its
 * save callbacks write the controls back. Saving requires a chosen reaction that no other live
 * entry in the parent queue already holds, unless that reaction is Others.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Caldazo.Academy.Lib.Models.PhysicalAssessment;
using Caldazo.Interaction.Lib.Interaction.Editors;

using TalnoZa.KurupiText;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.Shared;
using Caldazo.Interaction.Lib.Interaction.Models;
using Caldazo.Interaction.Lib.Interaction.Items;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup.Anamnesis;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.AnamnesisGroup.Anamnesis
{
    /// <summary>
    /// Editor
    /// </summary>
    public class AllergicReactionsEditor : GeneralPhysicalEditor
    {
        #region Fields
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private KurupiTextBox ktbObs;
        private KurupiTextBox ktbAllergicReaction;
        private Label label2;
        #endregion
        #region Contructors
        public AllergicReactionsEditor()
        {
            // The order matters: the drop-down must exist before InitialLoad fills it, and it must
            // hold its items before the binder's load step selects one by text.
            this.InitializeComponent();
            this.InitialLoad();
            this.InitializeBinder();
        }
        #endregion

        #region Validation/Binder

        /// <summary>
        /// Sets up all controls and items that must be synchronized with the datamodel.
        /// </summary>
        private void InitializeBinder()
        {
            var helper = this.CreateBinder<AllergicReactionsModel>();

            helper.Bind(this.ktbAllergicReaction)
                .OnLoad((box, model) =>
                {
                    // Matching is by display text, so the model value is found only if a filled
                    // item's text equals the enum's description.
                    box.SelectItemByText(model.AllergicReaction.GetDescription());
                })
                .OnSave((box, model) =>
                {
                    // The save step reads the enum value back from the selected item's Tag, not
                    // from its text.
                    model.AllergicReaction = (AllergicReactions)box.SelectedItem.Tag;
                })
                .Validate(box => box.SelectedItem != null, "Selecione uma Reação Alérgica!")
                .Validate((box, model) =>
                {
                    // Example: if another live entry already holds the same reaction, HasSameValue
                    // returns true and this check fails with the duplicate message. Re-saving the
                    // entry itself passes, because its own model is skipped.
                    var pDate = (AllergicReactions)box.SelectedItem.Tag;
                    return !HasSameValue(pDate, model);
                }, "Reação Alérgica já cadastrada");

            helper.Bind(this.ktbObs)
                .OnLoad((box, model) =>
                {
                    box.Text = model.Observation;
                })
                .OnSave((box, model) =>
                {
                    model.Observation = box.Text;
                });

        }

        /// <summary>
        /// True when another entry holds this reaction. Deleted entries, empty entries, entries of
        /// other model types and the model being edited (compared by reference) are skipped.
        /// "Outros" never counts as a duplicate, so several entries may stay "Outros".
        /// </summary>
        private bool HasSameValue(AllergicReactions allergicReactions, AllergicReactionsModel model)
        {
            // Deleted entries are filtered out first, so a removed entry never blocks picking its
            // value again.
            var nonDeleteds = ParentInteractionQueue.Items.Where(x => !x.IsDeleted);

            return nonDeleteds.Any(x =>
                {
                    if (!x.IsEmpty)
                    {
                        var m = (x.GetModel() as AllergicReactionsModel);

                        return m != null && m.AllergicReaction == allergicReactions && m != model && m.AllergicReaction != AllergicReactions.Others;
                    }

                    return false;
                });
        }

        /// <summary>
        /// Resets both inputs: the drop-down loses its selection and the observation text is
        /// cleared.
        /// </summary>
        protected override void OnCleanup()
        {
            this.ktbAllergicReaction.ClearSelection();
            this.ktbObs.Clear();
        }

        protected void InitialLoad()
        {
            ktbAllergicReaction.FillWithEnum<AllergicReactions>();
        }
        #endregion

        #region Component Members

        /// <summary>
        /// Two-column grid at 25% and 75%. Labels sit in the auto-sized first row and the inputs in
        /// the filling second row. Validation is off for the observation box.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.ktbAllergicReaction = new KurupiTextBox();
            this.label1 = new Label();
            this.ktbObs = new KurupiTextBox();
            this.label2 = new Label();
            this.pnlInternalContent.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlInternalContent
            // 
            this.pnlInternalContent.Controls.Add(this.tableLayoutPanel1);
            this.pnlInternalContent.Size = new Size(902, 48);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 75F));
            this.tableLayoutPanel1.Controls.Add(this.ktbAllergicReaction, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ktbObs, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new Padding(9, 4, 4, 4);
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(902, 48);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // ktbAllergicReaction
            // 
            this.ktbAllergicReaction.Blocked = false;
            this.ktbAllergicReaction.CollectionBehavior = default(KurupiTextBox.CollectionFillingBehavior);
            this.ktbAllergicReaction.Dock = DockStyle.Fill;
            this.ktbAllergicReaction.DontProcessValidating = false;
            this.ktbAllergicReaction.DontValidate = false;
            this.ktbAllergicReaction.InputType = default(KurupiTextBox.InputTypes);
            this.ktbAllergicReaction.IsDigits = false;
            this.ktbAllergicReaction.IsDropDown = true;
            this.ktbAllergicReaction.IsFloat = false;
            this.ktbAllergicReaction.Location = new Point(12, 20);
            this.ktbAllergicReaction.MaxTextLength = int.MaxValue;
            this.ktbAllergicReaction.Name = "ktbAllergicReaction";
            this.ktbAllergicReaction.PopupTimeout = 1000;
            this.ktbAllergicReaction.SelectedItem = null;
            this.ktbAllergicReaction.ShowPopDown = true;
            this.ktbAllergicReaction.ShowPopupOnEnter = true;
            this.ktbAllergicReaction.Size = new Size(216, 21);
            this.ktbAllergicReaction.TabIndex = 1;
            this.ktbAllergicReaction.UseItemsAsHeader = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 4);
            this.label1.Name = "label1";
            this.label1.Size = new Size(155, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Possui alguma reação alérgica?";
            // 
            // ktbObs
            // 
            this.ktbObs.Blocked = false;
            this.ktbObs.CollectionBehavior = default(KurupiTextBox.CollectionFillingBehavior);
            this.ktbObs.Dock = DockStyle.Fill;
            this.ktbObs.DontProcessValidating = true;
            this.ktbObs.DontValidate = true;
            this.ktbObs.InputType = default(KurupiTextBox.InputTypes);
            this.ktbObs.IsDigits = false;
            this.ktbObs.IsDropDown = false;
            this.ktbObs.IsFloat = false;
            this.ktbObs.Location = new Point(234, 20);
            this.ktbObs.MaxTextLength = int.MaxValue;
            this.ktbObs.Name = "ktbObs";
            this.ktbObs.PopupTimeout = 1000;
            this.ktbObs.SelectedItem = null;
            this.ktbObs.ShowPopDown = false;
            this.ktbObs.ShowPopupOnEnter = false;
            this.ktbObs.Size = new Size(661, 21);
            this.ktbObs.TabIndex = 3;
            this.ktbObs.UseItemsAsHeader = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(234, 4);
            this.label2.Name = "label2";
            this.label2.Size = new Size(74, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Observações:";
            // 
            // AllergicReactionsEditor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Name = "AllergicReactionsEditor";
            this.Size = new Size(904, 115);
            this.pnlInternalContent.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            // The components container is released only on explicit disposal, and then the base
            // class disposes the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
