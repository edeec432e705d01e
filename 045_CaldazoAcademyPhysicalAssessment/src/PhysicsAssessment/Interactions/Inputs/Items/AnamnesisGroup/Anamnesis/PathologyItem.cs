/*
 * Queue item for one pathology, wrapping a PathologyModel; the PathologyEditor edits its content.
 * It is empty while the model is New, and several can coexist.
 */
using System;
using Caldazo.Interaction.Lib.Interaction.Items;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup.Anamnesis;
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnamnesisGroup.Anamnesis
{
    [ItemCategory("Anamnese", 1)]
    public class PathologyItem : EnumItemBase<PathologyModel>
    {
        public PathologyItem(PathologyModel model) : base(model)
        {
            this.IsEmpty = model.ModelState == ModelStates.New;
            IsMultiItem = true;
        }

        public PathologyItem() : this(new PathologyModel())
        {
        }

        public override bool CanDelete
        {
            get
            {
                // The empty placeholder entry can never be deleted.
                return !this.IsEmpty;
            }
        }
        

        protected override string OnMakeFilledText(PathologyModel model)
        {
            // The description leads, and ", " plus the observation follows only when the
            // observation is not the empty string.
            return model.Pathology.GetDescription() +
                (model.Observation != string.Empty ? ", " : string.Empty) +
                model.Observation
                ;

        }
        protected override string FilledTitleText
        {
            get { return "Patologia"; }
        }

        protected override string EmptyText
        {
            get { return "Nova Patologia"; }
        }
    }
}
