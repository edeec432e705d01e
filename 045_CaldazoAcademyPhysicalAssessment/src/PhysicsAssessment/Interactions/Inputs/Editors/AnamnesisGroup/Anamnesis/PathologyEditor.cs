/*
 * Edits one pathology entry of the anamnesis. A drop-down picks a value of the Pathologies enum,
 * and a free text box holds the observation. The constructor builds the controls, fills the
 * drop-down, then binds both boxes to a PathologyModel through the base class's binder, whose
 * load, save and validation steps move data between model and boxes. The duplicate check reads the
 * sibling entries of the parent interaction queue.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Interaction.Lib.Interaction.Editors;
using Caldazo.Interaction.Lib.Interaction.Editors.Bind;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup.Anamnesis;
using TalnoZa.KurupiText;
using Caldazo.Interaction.Lib.Interaction.Items;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.Shared;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.AnamnesisGroup.Anamnesis
{
    public partial class PathologyEditor : GeneralPhysicalEditor
    {
        public PathologyEditor()
        {
            InitializeComponent();
            // Runs before the binder is set up, so the drop-down already holds the enum entries
            // when a load selects one by its description text.
            InitialLoad();
            InitializeBinder();
        }

        
        private void InitializeBinder()
        {
            var binder = CreateBinder<PathologyModel>();

            binder.Bind(ktbPathology)
            .OnLoad((box, model) =>
            {
                box.SelectItemByText(model.Pathology.GetDescription());
            })
            .OnSave((box, model) =>
            {
                // Each drop-down item carries its enum value in Tag, so save casts that back
                // instead of parsing the shown text.
                model.Pathology = (Pathologies)box.SelectedItem.Tag;
            })
            .Validate(box => box.SelectedItem != null, "Selecione uma Patologia!")
            .Validate((box, model) =>
            {
                var item = (Pathologies)box.SelectedItem.Tag;
                return !HasSameValue(item, model);
            }, "Patologia já cadastrada");

            binder.Bind(ktbObs)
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
        /// True when another live, non-empty entry in the parent queue already holds this
        /// pathology. "Outros" never counts as a duplicate, so it may repeat. Deleted and empty
        /// entries are skipped.
        /// </summary>
        private bool HasSameValue(Pathologies pathology, PathologyModel model)
        {
            // Example: a live, filled entry already holds some pathology, and the user picks that
            // same one in a new entry; Any returns true and the second validation fails.
            return this.ParentInteractionQueue.Items.Where(x => !x.IsDeleted).Any(x =>
            {
                if (!x.IsEmpty)
                {
                    var itemModel = x.GetModel() as PathologyModel;
                    var ret = false;
                    if (itemModel != null)
                    {
                        // The model comparison is by reference, so the entry being edited never
                        // matches itself.
                        ret = itemModel.Pathology == pathology && itemModel != model && itemModel.Pathology != Pathologies.Others;
                    }
                    return ret;
                }

                return false;
            });
        }


        protected override void OnCleanup()
        {
            this.ktbPathology.ClearSelection();
            this.ktbObs.Clear();
        }

        protected void InitialLoad()
        {
            ktbPathology.FillWithEnum<Pathologies>();
        }
    }
}
