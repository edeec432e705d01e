using Caldazo.Interaction.Lib.Interaction.Editors;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.Shared
{
    /// <summary>
    /// Base of the physical assessment editors: the interaction editor with its content panel,
    /// message label and binder.
    /// </summary>
    public class GeneralPhysicalEditor : DynamicInteractionEditor
    {
        /// <summary>
        /// Método chamado pelo Interation Engine quando a interação é fechada.
        /// Nada a limpar aqui; as classes filhas sobrescrevem.
        /// </summary>
        protected override void OnCleanup()
        {
        }
    }
}
