using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Academy.Lib.Models.PhysicalAssessment;

using Caldazo.Interaction.Lib.Interaction.Models;
using Caldazo.Interaction.Lib.Interaction.Items;
using Caldazo.Interaction.Lib.Interaction.Editors;
using TalnoZa;


namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.NeuroMuscular
{
    /// <summary>
    /// Item de flexibilidade abdominal
    /// </summary>
    [ItemCategory("Neuro Musculares", order: 5)]
    public class FlexibilityAbdominalItem : EnumItemBase<PhysicalAssessmentModel>
    {
        public FlexibilityAbdominalItem(Caldazo.Academy.Lib.Models.PhysicalAssessment.PhysicalAssessmentModel model)
            : base(model)
        {
            // An item counts as empty only when the model state is New and Flexibility is 0. A
            // loaded or changed model, or any nonzero value, shows the filled text instead.
            base.IsEmpty = model.NeuroMuscularGroup.Flexibilities.AbdominalFlexibility.ModelState == ModelStates.New && model.NeuroMuscularGroup.Flexibilities.AbdominalFlexibility.Flexibility == 0;
        }

        /// <summary>
        /// Starts from a new PhysicalAssessmentModel, so an item made this way shows the "Nova ..."
        /// empty text until a result is entered.
        /// </summary>
        public FlexibilityAbdominalItem()
            : this(new PhysicalAssessmentModel())
        {
        }

        protected override string OnMakeFilledText(PhysicalAssessmentModel model)
        {
            // The filled entry's text is the model's own Description, so the list shows whatever
            // the model formats.
            return model.NeuroMuscularGroup.Flexibilities.AbdominalFlexibility.Description;
        }

        protected override string FilledTitleText
        {
            get
            {
                return "Flexibilidade no Teste abdominal (1 min)";
            }
        }

        protected override string EmptyText
        {
            get
            {
                return "Nova Flexibilidade no Teste abdominal (1 min)";
            }
        }
    }
}
