using Caldazo.Interaction.Lib.DrawModelLib.Positioning;
using System.Drawing;

namespace Caldazo.Interaction.Lib.DrawModelLib.Nodes.Base
{
    /// <summary>
    /// Basic draw node with dimensions
    /// </summary>
    public abstract class SizedDrawNode : PositionedDrawNode
    {
        protected SizedDrawNode(DrawNode parentNode) : base(parentNode)
        {

        }
        /// <summary>
        /// Size now comes from the SizeHandler, so GetRectangle works for sized nodes once both
        /// handlers are set.
        /// </summary>
        public override Size GetSize()
        {
            return SizeHandler.GetSize();
        }

        /// <summary>
        /// Handler that determines size of node.
        /// </summary>
        public virtual ISizeHandler SizeHandler { get; set; }

        /// <summary>
        /// The incoming parent rectangle is ignored; location and size come only from this node's
        /// handlers.
        /// </summary>
        public override RectangleF Measure(RectangleF rectF, NodeContext context)
        {
            // Both handlers must be set before measuring, since neither is checked for null here.
            var location = PositionHandler.GetLocation();
            var size = SizeHandler.GetSize();
            return new RectangleF(location, size);
        }
    }
    /// <summary>
    /// Helper extension methods for <see cref="SizedDrawNode"/>.
    /// </summary>
    public static class SizedDrawNodeExtensions
    {
        /// <summary>
        /// Sets size handler to use in this node.
        /// </summary>
        /// <typeparam name="TSizedDrawNode">Type of draw node derived from <see cref="SizedDrawNode"/>.</typeparam>
        /// <param name="node">Node on which this method should be applied.</param>
        /// <param name="sizeHandler">Specific size handler which provides node sizing.</param>
        public static TSizedDrawNode SetSize<TSizedDrawNode>(this TSizedDrawNode node, ISizeHandler sizeHandler) where TSizedDrawNode : SizedDrawNode
        {
            node.SizeHandler = sizeHandler;
            return node;
        }

        /// <summary>
        /// Sets size and position handler to use in this node.
        /// </summary>
        /// <typeparam name="TSizedDrawNode">Type of draw node derived from <see cref="SizedDrawNode"/>.</typeparam>
        /// <param name="node">Node on which this method should be applied.</param>
        /// <param name="positionHandler">Specific position handler which provides node positioning.</param>
        /// <param name="sizeHandler">Specific size handler which provides node sizing.</param>
        public static TSizedDrawNode SetMixedHandlers<TSizedDrawNode>(this TSizedDrawNode node, IPositionHandler positionHandler, ISizeHandler sizeHandler) where TSizedDrawNode : SizedDrawNode
        {
            // Assigns both handlers in one step; either may be null, which would then fail later
            // in Measure or GetRectangle.
            node.PositionHandler = positionHandler;
            node.SizeHandler = sizeHandler;
            return node;
        }

        /// <summary>
        /// Sets size and position handler to use in this node.
        /// </summary>
        /// <typeparam name="TSizedDrawNode">Type of draw node derived from <see cref="SizedDrawNode"/>.</typeparam>
        /// <param name="node">Node on which this method should be applied.</param>
        /// <param name="sizeHandler">Specific mixed size and position handler which provides node sizing and positioning.</param>
        public static TSizedDrawNode SetMixedHandlers<TSizedDrawNode>(this TSizedDrawNode node, IMixedSizeHandler sizeHandler) where TSizedDrawNode : SizedDrawNode
        {
            // One object serves as both position and size handler, so its location and size are
            // read from the same place.
            node.PositionHandler = sizeHandler;
            node.SizeHandler = sizeHandler;
            return node;
        }
    }
}
