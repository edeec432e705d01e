/*
 * Supplies the habitual physical exercise entry of the coronary index group. It shows the model's
 * Description under a fixed title once filled, and a prompt to register it while empty.
 */
#region namespaces

using System;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup.IndexCoronary;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction.Models;

#endregion

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnamnesisGroup.IndexCoronary
{
    /// <summary>
    /// The second attribute argument is 16 here, against 10, 13 and 17 on the other coronary index
    /// items.
    /// </summary>
    [ItemCategory("Índice Coronariano", 16)]
    public class ExerciseAndUsualItem : EnumItemBase<ExerciseAndUsualModel>
    {
        public ExerciseAndUsualItem(ExerciseAndUsualModel model) : base(model)
        {
            // Emptiness depends only on the model being new, not on whether Description has any
            // content.
            IsEmpty = model.ModelState == ModelStates.New;
        }

        public ExerciseAndUsualItem()
            : this(new ExerciseAndUsualModel())
        {
        }

        protected override string OnMakeFilledText(ExerciseAndUsualModel model)
        {
            return Convert.ToString(model.Description);
        }

        protected override string FilledTitleText
        {
            get { return "Exercício Físico Habitual"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastrar Exercício Físico Habitual"; }
        }
    }
}
