/*
 * Queue item for one osteo-articular aspect, wrapping an OsteoArticularModel. It is flagged empty
 * when the model starts in the New state, and the queue accepts several of them.
 */
using System;
using Caldazo.Interaction.Lib.Interaction.Items;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup.Anamnesis;
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnamnesisGroup.Anamnesis
{
    [ItemCategory("Anamnese", 1)]
    public class OsteoArticularItem : EnumItemBase<OsteoArticularModel>
    {
        public OsteoArticularItem(OsteoArticularModel model) : base(model)
        {
            this.IsEmpty = model.ModelState == ModelStates.New;
            IsMultiItem = true;
        }

        public OsteoArticularItem() : this(new OsteoArticularModel())
        {
        }

        public override bool CanDelete
        {
            get
            {
                // Empty entries stay undeletable, so the blank placeholder for a new aspect stays
                // in place.
                return !this.IsEmpty;
            }
        }
        

        protected override string OnMakeFilledText(OsteoArticularModel model)
        {
            // The separator appears only when an observation exists: D and "joelho" give "D,
            // joelho", and D alone stays "D".
            return model.OsteoArticular.GetDescription() +
                (model.Observation != string.Empty ? ", " : string.Empty) +
                model.Observation
                ;

        }
        protected override string FilledTitleText
        {
            get { return "Aspecto Ósteo-Articular"; }
        }

        protected override string EmptyText
        {
            get { return "Novo Aspecto Ósteo-Articular"; }
        }
    }
}
