/*
 * Installs a size handler on a node and returns the handler with its concrete type, so further
 * configuration of that handler can be chained.
 */
using Caldazo.Interaction.Lib.DrawModelLib.Nodes.Base;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Sizes;

namespace Caldazo.Interaction.Lib.DrawModelLib.Positioning
{
    public static class DrawSizeExtensions
    {
        public static TDrawSize AttachTo<TDrawSize>(this TDrawSize drawSize, SizedDrawNode sizedDrawNode)
            where TDrawSize : ISizeHandler
        {
            sizedDrawNode.SetSize(drawSize);
            return drawSize;
        }
    }
}
