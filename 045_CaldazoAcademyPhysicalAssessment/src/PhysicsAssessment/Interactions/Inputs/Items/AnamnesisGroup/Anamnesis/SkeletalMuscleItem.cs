/*
 * Queue item for one skeletal-muscle aspect, wrapping a SkeletalMuscleModel. Its empty flag
 * follows the model's New state, and being a multi-item lets several aspects be recorded.
 */
using System;
using Caldazo.Interaction.Lib.Interaction.Items;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup.Anamnesis;
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnamnesisGroup.Anamnesis
{
    [ItemCategory("Anamnese", 1)]
    public class SkeletalMuscleItem : EnumItemBase<SkeletalMuscleModel>
    {
        public SkeletalMuscleItem(SkeletalMuscleModel model) : base(model)
        {
            this.IsEmpty = model.ModelState == ModelStates.New;
            IsMultiItem = true;
        }

        public SkeletalMuscleItem() : this(new SkeletalMuscleModel())
        {
        }

        public override bool CanDelete
        {
            get
            {
                // Deletion is refused while the entry is empty, which keeps the blank entry used
                // for adding.
                return !this.IsEmpty;
            }
        }
        

        protected override string OnMakeFilledText(SkeletalMuscleModel model)
        {
            // Example: description D and observation "ombro" render as "D, ombro"; without an
            // observation only D is shown.
            return model.SkeletalMuscle.GetDescription() +
                (model.Observation != string.Empty ? ", " : string.Empty) +
                model.Observation
                ;

        }
        protected override string FilledTitleText
        {
            get { return "Aspecto Músculo-Esquelético"; }
        }

        protected override string EmptyText
        {
            get { return "Novo Aspecto Músculo-Esquelético"; }
        }
    }
}
