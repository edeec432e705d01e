using System;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.GeneralData;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnamnesisGroup.Anamnesis
{
    [ItemCategory("Anamnese", 1)]
    public class SurgicalAspectItem : EnumItemBase<SurgicalAspectModel>
    {
        public SurgicalAspectItem(SurgicalAspectModel model) : base(model)
        {
            IsEmpty = model.ModelState == ModelStates.New;
            IsMultiItem = true;
        }

        public SurgicalAspectItem()
            : this(new SurgicalAspectModel())
        {
        }

        /// <summary>
        /// Deletion applies only to recorded surgeries, not to the empty placeholder.
        /// </summary>
        public override bool CanDelete
        {
            get { return !IsEmpty; }
        }

        protected override string OnMakeFilledText(SurgicalAspectModel model)
        {
            return model.SurgicalAspect + (string.IsNullOrEmpty(model.Observation) ? string.Empty : ", " + model.Observation);
        }

        protected override string FilledTitleText
        {
            get { return "Aspecto Cirúrgico"; }
        }

        protected override string EmptyText
        {
            get { return "Novo Aspecto Cirúrgico"; }
        }
    }
}
