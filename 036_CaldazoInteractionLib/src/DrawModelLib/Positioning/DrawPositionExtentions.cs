/*
 * Installs a position handler on a node but returns the handler, typed as its concrete class, so
 * calls such as AnchoredPosition.Anchor can follow in the same chain.
 */
using Caldazo.Interaction.Lib.DrawModelLib.Nodes.Base;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Positions;

namespace Caldazo.Interaction.Lib.DrawModelLib.Positioning
{
    public static class DrawPositionExtentions
    {
        public static TDrawPosition AttachTo<TDrawPosition>(this TDrawPosition drawPosition,
            PositionedDrawNode positionedDrawNode) where TDrawPosition : IPositionHandler
        {
            positionedDrawNode.SetPosition(drawPosition);
            return drawPosition;
        }
    }
}
