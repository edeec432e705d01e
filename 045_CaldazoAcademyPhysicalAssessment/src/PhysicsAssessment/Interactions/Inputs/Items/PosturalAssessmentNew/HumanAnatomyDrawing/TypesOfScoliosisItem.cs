/*
 * Wraps a TypesOfScoliosisModel as a postural input item whose summary is the description of its
 * TypesOfScoliosis value. IsEmpty is derived from ModelState, and CanDelete returns its inverse.
 */
using System;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup.HumanAnatomyDrawing;
using Caldazo.Interaction.Lib.Interaction.Attributes;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.PosturalAssessmentNew.HumanAnatomyDrawing
{
    [ItemCategory("Visão Anterior;Visão Posterior;Visão Lateral", 10)]
    public class TypesOfScoliosisItem : EnumItemPosturalBase<TypesOfScoliosisModel>
    {
        public TypesOfScoliosisItem(TypesOfScoliosisModel model)
            : base(model)
        {
            // A ModelState of zero leaves the item empty, and no other field is consulted.
            IsEmpty = (model.ModelState == 0);
        }

        public TypesOfScoliosisItem() : this(new TypesOfScoliosisModel()) { }

        public override bool CanDelete
        {
            // Deletion is offered only for a filled item.
            get { return !IsEmpty; }
        }

        protected override string OnMakeFilledText(TypesOfScoliosisModel model)
        {
            // The summary is the single description of the TypesOfScoliosis value.
            return (model.TypesOfScoliosis.GetDescription());
        }

        protected override string FilledTitleText
        {
            get { return "Tipo de Escolióse"; }
        }

        protected override string EmptyText
        {
            get { return "Novo Tipo de Escolióse"; }
        }
    }
}
