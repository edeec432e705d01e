/*
 * Wraps a SideViewModel as a postural input item marked as a multi-item. The summary pairs the
 * side-view description with the postural assessment description in parentheses, and deletion is
 * allowed only when the item is filled.
 */
using System;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup.HumanAnatomyDrawing;
using Caldazo.Interaction.Lib.Interaction.Attributes;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.PosturalAssessmentNew.HumanAnatomyDrawing
{
    [ItemCategory("Visão Lateral", 1)]
    public class SideViewItem : EnumItemPosturalBase<SideViewModel>
    {
        public SideViewItem(SideViewModel model)
            : base(model)
        {
            IsEmpty = (model.ModelState == 0);
            // Both constructors reach this line, so every SideViewItem is flagged as a multi-item.
            IsMultiItem = true;
        }

        public SideViewItem() : this(new SideViewModel()) { }

        public override bool CanDelete
        {
            // CanDelete is true exactly when IsEmpty is false.
            get { return !IsEmpty; }
        }

        protected override string OnMakeFilledText(SideViewModel model)
        {
            // Produces the format "<side view>   (<assessment>)", joined with three spaces.
            return (model.SideView.GetDescription() + "   (" + model.PosturalAssessment.GetDescription() + ")");
        }

        protected override string FilledTitleText
        {
            get { return "Visão Lateral"; }
        }

        protected override string EmptyText
        {
            get { return "Nova Visão Lateral"; }
        }
    }
}
