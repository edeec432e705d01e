/*
 * Queue item for one cardiorespiratory aspect, wrapping an AspectCardiorespiratoryModel. Because
 * it is a multi-item, the queue can hold several of these entries. Each entry is empty while its
 * model's state is New.
 */
using System;
using Caldazo.Interaction.Lib.Interaction.Items;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup.Anamnesis;
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnamnesisGroup.Anamnesis
{
    [ItemCategory("Anamnese", 1)]
    public class AspectCardiorespiratoryItem : EnumItemBase<AspectCardiorespiratoryModel>
    {
        public AspectCardiorespiratoryItem(AspectCardiorespiratoryModel model) : base(model)
        {
            this.IsEmpty = model.ModelState == ModelStates.New;
            IsMultiItem = true;
        }

        public AspectCardiorespiratoryItem() : this(new AspectCardiorespiratoryModel())
        {
        }

        public override bool CanDelete
        {
            get
            {
                // A New (empty) entry cannot be deleted; once its model is no longer New it can
                // be.
                return !this.IsEmpty;
            }
        }
        

        protected override string OnMakeFilledText(AspectCardiorespiratoryModel model)
        {
            // The enum's description comes first, and ", " plus the observation is added only when
            // the observation is not the empty string.
            return model.Cardiorespiratory.GetDescription() +
                (model.Observation != string.Empty ? ", " : string.Empty) +
                model.Observation
                ;

        }
        protected override string FilledTitleText
        {
            get { return "Aspecto Cardiorrespiratório"; }
        }

        protected override string EmptyText
        {
            get { return "Novo Aspecto Cardiorrespiratório"; }
        }
    }
}
