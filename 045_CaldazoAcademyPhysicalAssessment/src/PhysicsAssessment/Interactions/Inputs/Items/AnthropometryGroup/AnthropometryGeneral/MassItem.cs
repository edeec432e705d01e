/*
 * Shows body mass from the shared ImcModel, adding a kilogram unit once filled. StatureItem reads
 * the same model type for stature, so each item checks only its own field.
 */
#region namespaces

using System;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction.Models;

#endregion

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnthropometryGroup.AnthropometryGeneral
{
    [ItemCategory("Massa e Estatura", 0)]
    public class MassItem : EnumItemBase<ImcModel>
    {
        public MassItem(ImcModel model) : base(model)
        {
            // Empty when the model is new or Mass is zero or negative. A saved model with Mass 0
            // still shows the prompt.
            IsEmpty = model.ModelState == ModelStates.New || model.Mass <= 0;
        }

        public MassItem()
            : this(new ImcModel())
        {
        }

        protected override string OnMakeFilledText(ImcModel model)
        {
            // For a Mass of 72 this returns "72 Kg".
            return Convert.ToString(model.Mass) + " Kg";
        }

        protected override string FilledTitleText
        {
            get { return "Massa"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastrar Massa"; }
        }
    }
}
