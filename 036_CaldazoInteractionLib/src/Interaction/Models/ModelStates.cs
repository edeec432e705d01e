namespace Caldazo.Interaction.Lib.Interaction.Models
{
    /// <summary>
    /// Whether a model is newly created or being edited.
    /// </summary>
    public enum ModelStates
    {
        New,
        Edit,

        // The mark an editor sets on a model whose data it changed; ModelBase keeps such a model
        // as Edit with IsChanged set.
        Modified
    }
}
