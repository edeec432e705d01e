namespace Caldazo.Interaction.Lib.Interaction.Models
{
    /// <summary>
    /// Whether a model is newly created or being edited.
    /// </summary>
    public enum ModelStates
    {
        New,
        Edit
    }
}
