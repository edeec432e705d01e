namespace Caldazo.Interaction.Lib.Interaction.Models
{
    /// <summary>
    /// Whether a model is newly created or being edited.
    /// </summary>
    public enum ModelStates
    {
        New,
        Edit,

        // Other names callers give the same two states: a new, still empty model, and one that
        // holds data being edited.
        Empty = New, EMPTY = New, Detached = New, UnInitialized = New, Unfilled = New, None = New,
        INSERT = New, Created = New, Blank = New, Meta = New,
        Unchanged = Edit, Added = Edit, Inserted = Edit,

        // The mark an editor sets on a model whose data it changed; ModelBase keeps such a model
        // as Edit with IsChanged set.
        Modified, Dirty = Modified
    }
}
