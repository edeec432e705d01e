/*
 * Queue item for one allergic reaction of the anamnesis, wrapping an AllergicReactionsModel. It
 * counts as empty only while its model is in the New state, and several such items may coexist.
 */
using System;
using Caldazo.Interaction.Lib.Interaction.Items;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup.Anamnesis;
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnamnesisGroup.Anamnesis
{
    [ItemCategory("Anamnese", 1)]
    public class AllergicReactionsItem : EnumItemBase<AllergicReactionsModel>
    {
        public AllergicReactionsItem(AllergicReactionsModel model) : base(model)
        {
            this.IsEmpty = model.ModelState == ModelStates.New;
            IsMultiItem = true;
        }

        public AllergicReactionsItem() : this(new AllergicReactionsModel())
        {
        }

        public override bool CanDelete
        {
            get
            {
                // Deletion is offered only for filled entries, not for the blank placeholder.
                return !this.IsEmpty;
            }
        }
        

        protected override string OnMakeFilledText(AllergicReactionsModel model)
        {
            // With description D and observation "leve" this yields "D, leve"; an empty
            // observation leaves just D.
            return model.AllergicReaction.GetDescription() +
                (model.Observation != string.Empty ? ", " : string.Empty) +
                model.Observation
                ;

        }
        protected override string FilledTitleText
        {
            get { return "Reação Alérgica"; }
        }

        protected override string EmptyText
        {
            get { return "Nova Reação Alérgica"; }
        }
    }
}
