/*
 * Shows the current physical activity level as an enum-backed item in the general data category.
 * When filled it shows the description of the selected enum value, and while the model is still
 * new it shows a registration prompt.
 */
using System;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.GeneralData;
using Caldazo.Interaction.Lib.Interaction.Attributes;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.GeneralData
{
    [ItemCategory("Dados Gerais", 0)]
    public class ActivitiesStatusItem : EnumItemBase<ActivitiesStatusModel>
    {
        public ActivitiesStatusItem(ActivitiesStatusModel model)
            : base(model)
        {
            // A model still in the New state has not been registered yet, so the item starts empty
            // and shows EmptyText instead of the filled text.
            IsEmpty = model.ModelState == Interaction.Lib.Interaction.Models.ModelStates.New;
        }

        public ActivitiesStatusItem()
            : this(new ActivitiesStatusModel())
        {
        }

        #region implementation

        protected override string OnMakeFilledText(ActivitiesStatusModel model)
        {
            return model.ActivitiesStatus.GetDescription();
        }

        #endregion

        #region constants

        protected override string FilledTitleText => "Nível Atual de Atividades Físicas";
        protected override string EmptyText => "Cadastrar o Nível Atual de Atividades Físicas";

        #endregion
    }
}
