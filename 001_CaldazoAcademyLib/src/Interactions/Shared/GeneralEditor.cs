using Caldazo.Interaction.Lib.Interaction.Editors;

namespace Caldazo.Academy.Lib.Interactions.Shared
{
    /// <summary>
    /// Base of the academy's interaction editors (loyalty operation, expense, customer contact):
    /// an editor of the interaction queue, with its binder, message line and commit.
    /// </summary>
    public class GeneralEditor : DynamicInteractionEditor
    {
    }
}
