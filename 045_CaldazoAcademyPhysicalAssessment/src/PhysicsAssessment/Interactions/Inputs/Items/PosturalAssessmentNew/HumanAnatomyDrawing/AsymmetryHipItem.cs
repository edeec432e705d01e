/*
 * Wraps an AsymmetryHipModel as a postural input item whose summary is the description of its
 * AsymmetryHip value. IsEmpty is derived in the constructor from ModelState, and CanDelete is
 * derived from IsEmpty.
 */
using System;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup.HumanAnatomyDrawing;
using Caldazo.Interaction.Lib.Interaction.Attributes;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.PosturalAssessmentNew.HumanAnatomyDrawing
{
    [ItemCategory("Visão Anterior;Visão Posterior", 8)]
    public class AsymmetryHipItem : EnumItemPosturalBase<AsymmetryHipModel>
    {
        public AsymmetryHipItem(AsymmetryHipModel model)
            : base(model)
        {
            // Zero ModelState means no asymmetry has been recorded yet.
            IsEmpty = (model.ModelState == 0);

        }

        public AsymmetryHipItem() : this(new AsymmetryHipModel()) { }

        public override bool CanDelete
        {
            // CanDelete is the inverse of IsEmpty, so an empty item reports false and a filled one
            // reports true.
            get { return !IsEmpty; }
        }

        protected override string OnMakeFilledText(AsymmetryHipModel model)
        {
            return (model.AsymmetryHip.GetDescription());
        }

        protected override string FilledTitleText
        {
            get { return "Assimetria de Quadril"; }
        }

        protected override string EmptyText
        {
            get { return "Nova Assimetria de Quadril"; }
        }
    }
}
