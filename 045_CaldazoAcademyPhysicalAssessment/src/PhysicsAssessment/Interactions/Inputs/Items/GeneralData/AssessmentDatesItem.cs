/*
 * Shows an assessment's evaluation and reassessment dates as one item in the "Dados Gerais"
 * category. It shows the empty text until its model leaves the New state.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.GeneralData;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.GeneralData {
    [ItemCategory("Dados Gerais", 0)]
    public class AssessmentDatesItem : EnumItemBase<AssessmentDatesModel> {
        public AssessmentDatesItem(AssessmentDatesModel model) : base(model) {
            IsEmpty = model.ModelState == ModelStates.New;
        }
        /// <summary>
        /// Starts from a fresh model, which is New, so the item begins empty.
        /// </summary>
        public AssessmentDatesItem() : this(new AssessmentDatesModel()) { }

        protected override string OnMakeFilledText(AssessmentDatesModel model) {
            // Both dates in long format, separated by spaces so each sits roughly under its
            // heading in FilledTitleText.
            return model.AssessmentDate.ToLongDateString() + "       " + model.NextAssessmentDate.ToLongDateString();
        }
        protected override string FilledTitleText {
            get { return "Avaliação                                              Reavaliação"; }
        }
        protected override string EmptyText {
            get { return "Cadastro das Datas de Avaliação"; }
        }
    }
}
