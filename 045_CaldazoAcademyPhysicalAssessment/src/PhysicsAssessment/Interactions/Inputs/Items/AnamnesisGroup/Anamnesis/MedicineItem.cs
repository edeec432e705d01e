/*
 * Queue item for one medicine in use, wrapping a MedicineModel. It is marked empty when the model
 * state is New, and multiple entries are allowed.
 */
using System;
using Caldazo.Interaction.Lib.Interaction.Items;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup.Anamnesis;
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnamnesisGroup.Anamnesis
{
    [ItemCategory("Anamnese", 1)]
    public class MedicineItem : EnumItemBase<MedicineModel>
    {
        public MedicineItem(MedicineModel model) : base(model)
        {
            this.IsEmpty = model.ModelState == ModelStates.New;
            IsMultiItem = true;
        }

        public MedicineItem() : this(new MedicineModel())
        {
        }

        public override bool CanDelete
        {
            get
            {
                // Only an entry that is no longer empty may be deleted.
                return !this.IsEmpty;
            }
        }
        

        protected override string OnMakeFilledText(MedicineModel model)
        {
            // Example: description D with an empty observation gives "D"; with observation "2x ao
            // dia" it gives "D, 2x ao dia".
            return model.Medicine.GetDescription() +
                (model.Observation != string.Empty ? ", " : string.Empty) +
                model.Observation
                ;

        }
        protected override string FilledTitleText
        {
            get { return "Medicamento"; }
        }

        protected override string EmptyText
        {
            get { return "Novo uso de Medicamento"; }
        }
    }
}
