using Caldazo.Interaction.Lib.DrawModelLib.Positioning;
using System.Drawing;

namespace Caldazo.Interaction.Lib.DrawModelLib.Nodes.Base
{
    /// <summary>
    /// Basic draw node with own position, but without dimension rectangle, i.e. it's just a point.
    /// </summary>
    public abstract class PositionedDrawNode : DrawNode
    {
        /// <summary>
        /// The node has no PositionHandler yet; set it through SetPosition before calling
        /// GetRectangle.
        /// </summary>
        protected PositionedDrawNode(DrawNode parentNode) : base(parentNode)
        {
            
        }
        /// <summary>
        /// Handler that determines position of node.
        /// </summary>
        public IPositionHandler PositionHandler { get; set; }

        /// <summary>
        /// Returns size of the node content only
        /// </summary>
        public virtual Size GetSize()
        {
            // Plain positioned nodes are points and have no size, so calling this without an
            // override always throws.
            throw new System.InvalidOperationException();
        }

        /// <summary>
        /// Returns coordinates of rectangle where node occupies space.
        /// </summary>
        public virtual Rectangle GetRectangle()
        {
            // Needs a PositionHandler to be set, and also depends on GetSize, which throws unless
            // a derived class overrides it.
            return new Rectangle(PositionHandler.GetLocation(), GetSize());
        }
    }
    /// <summary>
    /// Custom extensions for Positioned Draw Node.
    /// </summary>
    public static class PositionedDrawNodeExtensions
    {
        /// <summary>
        /// Sets position handler to use in this node.
        /// </summary>
        /// <typeparam name="TPositionedDrawNode">Type of draw node derived from <see cref="PositionedDrawNode"/>.</typeparam>
        /// <param name="node">Node on which this method should be applied.</param>
        /// <param name="positionHandler">Specific position handler which provides node positioning.</param>
        /// <returns></returns>
        public static TPositionedDrawNode SetPosition<TPositionedDrawNode>(this TPositionedDrawNode node, IPositionHandler positionHandler) where TPositionedDrawNode : PositionedDrawNode
        {
            // Returns the same node so that setup calls can be chained.
            node.PositionHandler = positionHandler;
            return node;
        }
    }
}
