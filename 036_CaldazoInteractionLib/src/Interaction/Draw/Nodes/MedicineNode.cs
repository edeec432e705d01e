/*
 * Declares a GroupNode subtype that adds no members of its own.
 */
#region

using Caldazo.Interaction.Lib.DrawModelLib.Nodes;

#endregion

namespace Caldazo.Interaction.Lib.Interaction.Draw.Nodes
{
    public class MedicineNode : GroupNode
    {
    }
}
