/*
 * Wraps a DirectionEmicorpoModel as a postural input item whose summary is the description of its
 * DirectionEmicorpo value. The constructor sets IsEmpty from ModelState, and CanDelete mirrors it.
 */
using System;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup.HumanAnatomyDrawing;
using Caldazo.Interaction.Lib.Interaction.Attributes;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.PosturalAssessmentNew.HumanAnatomyDrawing
{
    [ItemCategory("Visão Anterior;Visão Posterior;Visão Lateral", 1)]
    public class DirectionEmicorpoItem : EnumItemPosturalBase<DirectionEmicorpoModel>
    {
        public DirectionEmicorpoItem(DirectionEmicorpoModel model)
            : base(model)
        {
            // A ModelState of zero leaves the item empty, and any other value marks it filled.
            IsEmpty = (model.ModelState == 0);

        }

        public DirectionEmicorpoItem() : this(new DirectionEmicorpoModel()) { }

        public override bool CanDelete
        {
            // Deletion is allowed only while IsEmpty is false, which is its exact inverse.
            get { return !IsEmpty; }
        }

        protected override string OnMakeFilledText(DirectionEmicorpoModel model)
        {
            return (model.DirectionEmicorpo.GetDescription());
        }

        protected override string FilledTitleText
        {
            get { return "Direção do Emicorpo"; }
        }

        protected override string EmptyText
        {
            get { return "Nova Direção do Emicorpo"; }
        }
    }
}
