/*
 * Adds a helper that appends a fixed-width column cell to any LayerNode, counted from its right
 * edge, with a vertical rule along the cell's left side.
 */
#region

using System.Drawing;

using Caldazo.Interaction.Lib.DrawModelLib.Nodes;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes.Base;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Positions;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Sizes;
using Caldazo.Interaction.Lib.Interaction.Queues;

#endregion

namespace Caldazo.Interaction.Lib.Interaction.Draw.Nodes.Extensions
{
    public static class LayerNodeExtensions
    {
        /// <summary>
        /// With rightIndex 1 the cell is offset -147 from the right anchor, with 2 it is offset
        /// -294, and so on; since cells are 147 wide, consecutive indexes sit side by side. The
        /// height lambda reads layerNode's size each time, so the cell follows the parent's height.
        /// The returned cell is already appended, so callers only need to add content to it.
        /// </summary>
        public static LayerNode CreateCellNode ( this LayerNode layerNode , int rightIndex )
        {
            var cellNode = new LayerNode()
                .SetPosition(
                    new AnchoredPosition( layerNode ).Anchor( AnchorPoints.Right , -147 * rightIndex )
                        .Anchor( AnchorPoints.Top ) )
                .SetSize( new GenericAdapterSize( () => new Size( 147 , layerNode.GetSize().Height ) ) )
                .AppendTo( layerNode );

            new LineNode()
                .Apply( x =>
                {
                    x.PositionHandlerA = new AnchoredPosition( cellNode ).Anchor( AnchorPoints.Top ).Anchor( AnchorPoints.Left );
                    x.PositionHandlerB = new AnchoredPosition( cellNode ).Anchor( AnchorPoints.Bottom ).Anchor( AnchorPoints.Left );
                    x.Color = PaperInteractionQueue.DEFAULT_LINE_COLOR;
                } )
                .AppendTo( cellNode );

            return cellNode;
        }
    }
}
