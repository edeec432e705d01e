/*
 * Wraps a RearViewModel as a postural input item marked as a multi-item. It shows the rear-view
 * description followed by the postural assessment description in parentheses, and it allows
 * deletion only when filled.
 */
using System;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup.HumanAnatomyDrawing;
using Caldazo.Interaction.Lib.Interaction.Attributes;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.PosturalAssessmentNew.HumanAnatomyDrawing
{
    [ItemCategory("Visão Posterior", 1)]
    public class RearViewItem : EnumItemPosturalBase<RearViewModel>
    {
        public RearViewItem(RearViewModel model)
            : base(model)
        {
            IsEmpty = (model.ModelState == 0);
            // Set in the constructor that both constructors reach, so every instance is flagged.
            IsMultiItem = true;
        }

        public RearViewItem() : this(new RearViewModel()) { }

        public override bool CanDelete
        {
            // CanDelete returns the inverse of IsEmpty.
            get { return !IsEmpty; }
        }

        protected override string OnMakeFilledText(RearViewModel model)
        {
            // Produces the format "<rear view>   (<assessment>)" from the two descriptions.
            return (model.RearView.GetDescription() + "   (" + model.PosturalAssessment.GetDescription() + ")");
        }

        protected override string FilledTitleText
        {
            get { return "Visão Posterior"; }
        }

        protected override string EmptyText
        {
            get { return "Nova Visão Posterior"; }
        }
    }
}
