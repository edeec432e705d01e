/*
 * Queue item for one kind of pain, wrapping a PainsModel. Its emptiness follows the model's New
 * state, and it allows multiple entries.
 */
using System;
using Caldazo.Interaction.Lib.Interaction.Items;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup.Anamnesis;
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnamnesisGroup.Anamnesis
{
    [ItemCategory("Anamnese", 1)]
    public class PainsItem : EnumItemBase<PainsModel>
    {
        public PainsItem(PainsModel model) : base(model)
        {
            this.IsEmpty = model.ModelState == ModelStates.New;
            IsMultiItem = true;
        }

        public PainsItem() : this(new PainsModel())
        {
        }

        public override bool CanDelete
        {
            get
            {
                // Delete is available only after the entry holds data.
                return !this.IsEmpty;
            }
        }
        

        protected override string OnMakeFilledText(PainsModel model)
        {
            // A comma joins description and observation only for a non-empty observation, giving
            // e.g. "D, lombar".
            return model.Pain.GetDescription() +
                (model.Observation != string.Empty ? ", " : string.Empty) +
                model.Observation
                ;

        }
        protected override string FilledTitleText
        {
            get { return "Tipo de Dor"; }
        }

        protected override string EmptyText
        {
            get { return "Novo Tipo de Dor"; }
        }
    }
}
