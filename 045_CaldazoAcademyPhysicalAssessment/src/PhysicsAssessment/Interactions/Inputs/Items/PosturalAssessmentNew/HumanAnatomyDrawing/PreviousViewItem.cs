/*
 * Wraps a PreviousViewModel as a postural input item flagged as a multi-item. Its summary combines
 * the view value with the related postural assessment, and CanDelete follows IsEmpty, which comes
 * from ModelState.
 */
using System;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup.HumanAnatomyDrawing;
using Caldazo.Interaction.Lib.Interaction.Attributes;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.PosturalAssessmentNew.HumanAnatomyDrawing
{
    [ItemCategory("Visão Anterior", 1)]
    public class PreviousViewItem : EnumItemPosturalBase<PreviousViewModel>
    {
        public PreviousViewItem(PreviousViewModel model)
            : base(model)
        {
            IsEmpty = (model.ModelState == 0);
            // The parameterless constructor chains here, so every instance is marked as a
            // multi-item.
            IsMultiItem = true;
        }

        public PreviousViewItem() : this(new PreviousViewModel()) { }

        public override bool CanDelete
        {
            // Deletion is allowed only for a filled item, as the inverse of IsEmpty.
            get { return !IsEmpty; }
        }

        protected override string OnMakeFilledText(PreviousViewModel model)
        {
            // Produces "<view description>   (<assessment description>)", with three spaces before
            // the parenthesis.
            return (model.PreviousView.GetDescription() + "   (" + model.PosturalAssessment.GetDescription() + ")");
        }

        protected override string FilledTitleText
        {
            get { return "Visão Anterior"; }
        }

        protected override string EmptyText
        {
            get { return "Nova Visão Anterior"; }
        }
    }
}
