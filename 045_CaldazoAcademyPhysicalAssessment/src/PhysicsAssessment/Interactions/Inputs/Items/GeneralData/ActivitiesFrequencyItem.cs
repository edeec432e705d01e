/*
 * Wraps an ActivitiesFrequencyModel as an input item. The constructor derives IsEmpty from the
 * model's ModelState, and the overrides supply the summary text, the title and the prompt shown
 * when empty. The parameterless constructor chains to the model constructor with a freshly created
 * model.
 */
using System;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.GeneralData;
using Caldazo.Interaction.Lib.Interaction.Attributes;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.GeneralData
{
    [ItemCategory("Dados Gerais", 0)]
    public class ActivitiesFrequencyItem : EnumItemBase<ActivitiesFrequencyModel>
    {
        public ActivitiesFrequencyItem(ActivitiesFrequencyModel model)
            : base(model)
        {
            // The base constructor runs first, so IsEmpty is set only after it. A ModelState of
            // zero marks the item empty, and any other value counts as filled.
            IsEmpty = (model.ModelState == 0);

        }

        public ActivitiesFrequencyItem() : this(new ActivitiesFrequencyModel()) { }

        protected override string OnMakeFilledText(ActivitiesFrequencyModel model)
        {
            // Joins the descriptions of the Weekly, Daily and TimePerSession values into one line,
            // each behind its own Portuguese label.
            return string.Format("Semanal:{0}   Diária:{1}  Tempo por sessão:{2}", model.Weekly.GetDescription(),
                model.Daily.GetDescription(), model.TimePerSession.GetDescription());
        }

        protected override string FilledTitleText
        {
            get { return "Frequência das Atividades Físicas"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastrar Frequência das Atividades Físicas"; }
        }
    }
}
