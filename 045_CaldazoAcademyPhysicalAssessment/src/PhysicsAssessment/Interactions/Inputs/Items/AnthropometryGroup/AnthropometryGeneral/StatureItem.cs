/*
 * Shows stature from the shared ImcModel, adding a centimetre unit once filled. MassItem reads the
 * same model type for mass, and each item checks only its own field for emptiness.
 */
#region namespaces

using System;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction.Models;

#endregion

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnthropometryGroup.AnthropometryGeneral
{
    [ItemCategory("Massa e Estatura", 1)]
    public class StatureItem : EnumItemBase<ImcModel>
    {
        public StatureItem(ImcModel model) : base(model)
        {
            // Empty when the model is new or Stature is zero or negative. A saved model with
            // Stature 0 therefore keeps the prompt.
            IsEmpty = model.ModelState == ModelStates.New || model.Stature <= 0;
        }

        public StatureItem()
            : this(new ImcModel())
        {
        }

        protected override string OnMakeFilledText(ImcModel model)
        {
            // For a Stature of 175 this returns "175 cm".
            return Convert.ToString(model.Stature) + " cm";
        }

        protected override string FilledTitleText
        {
            get { return "Estatura"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastrar Estatura"; }
        }
    }
}
