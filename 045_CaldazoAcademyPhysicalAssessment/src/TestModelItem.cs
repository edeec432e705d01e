/*
 * Represents one test effort model in the cardiorespiratory item category. Once filled it shows
 * the model's description under a fixed title, and otherwise it shows a prompt for a new test
 * model.
 */
#region

using Caldazo.Academy.Lib.Models.PhysicalAssessment.CardiorespiratoryGroup.TestingEfforts;
using Caldazo.Interaction.Lib.Interaction.Attributes;

#endregion

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.
    TestingEfforts
{
    [ItemCategory("Cardiorrespiratório", 7)]
    public class TestModelItem : EnumItemBase<TestEffortsModel>
    {
        public TestModelItem(TestEffortsModel model) : base(model)
        {
            // The item counts as empty while its model's ModelState is zero. The parameterless
            // constructor passes in a freshly created model.
            IsEmpty = model.ModelState == 0;
        }

        public TestModelItem() : this(new TestEffortsModel())
        {
        }

        protected override string OnMakeFilledText(TestEffortsModel model)
        {
            return System.Convert.ToString(model.Description);
        }

        protected override string FilledTitleText
        {
            get { return "Modelo de Teste"; }
        }

        protected override string EmptyText
        {
            get { return "Nova Modelo de Teste"; }
        }
    }
}
