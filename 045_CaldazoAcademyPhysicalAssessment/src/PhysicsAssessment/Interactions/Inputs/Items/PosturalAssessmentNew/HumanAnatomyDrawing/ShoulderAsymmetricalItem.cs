/*
 * Wraps a ShoulderAsymmetricalModel as a postural input item whose summary is the description of
 * its ShoulderAsymmetrical value. The constructor derives IsEmpty from ModelState, and CanDelete
 * is the inverse of that flag.
 */
using System;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup.HumanAnatomyDrawing;
using Caldazo.Interaction.Lib.Interaction.Attributes;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.PosturalAssessmentNew.HumanAnatomyDrawing
{
    [ItemCategory("Visão Anterior;Visão Posterior", 1)]
    public class ShoulderAsymmetricalItem : EnumItemPosturalBase<ShoulderAsymmetricalModel>
    {
        public ShoulderAsymmetricalItem(ShoulderAsymmetricalModel model)
            : base(model)
        {
            // Zero ModelState means empty. The base constructor has already run by this point.
            IsEmpty = (model.ModelState == 0);

        }

        public ShoulderAsymmetricalItem() : this(new ShoulderAsymmetricalModel()) { }

        public override bool CanDelete
        {
            // An empty item cannot be deleted, and a filled one can.
            get { return !IsEmpty; }
        }

        protected override string OnMakeFilledText(ShoulderAsymmetricalModel model)
        {
            // Only the ShoulderAsymmetrical value's description appears in the summary.
            return (model.ShoulderAsymmetrical.GetDescription());
        }

        protected override string FilledTitleText
        {
            get { return "Ombros Assimétricos"; }
        }

        protected override string EmptyText
        {
            get { return "Novo Ombros Assimétricos"; }
        }
    }
}
