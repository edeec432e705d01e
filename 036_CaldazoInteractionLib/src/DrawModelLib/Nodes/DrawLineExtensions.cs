/*
 * Fluent setters for a LineNode or any subclass: each assigns one property and returns the same
 * instance typed as the caller's own subtype, so calls can be chained without casting back.
 */
using System.Drawing;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning;

namespace Caldazo.Interaction.Lib.DrawModelLib.Nodes
{
    public static class DrawLineExtensions
    {
        /// <summary>
        /// The width is handed to the Pen that LineNode creates each time it paints.
        /// </summary>
        public static TDrawLine SetLineWidth<TDrawLine>(this TDrawLine drawLine, float lineWidth)
            where TDrawLine : LineNode
        {
            drawLine.LineWidth = lineWidth;
            return drawLine;
        }

        public static TDrawLine SetColor<TDrawLine>(this TDrawLine drawLine, Color color) where TDrawLine : LineNode
        {
            drawLine.Color = color;
            return drawLine;
        }

        /// <summary>
        /// Sets the first endpoint, stored in PositionHandlerA; SetPosition2 sets PositionHandlerB
        /// in the same way.
        /// </summary>
        public static TDrawLine SetPosition1<TDrawLine>(this TDrawLine drawLine, IPositionHandler positionHandler) 
            where TDrawLine : LineNode
        {
            drawLine.PositionHandlerA = positionHandler;
            return drawLine;
        }

        public static TDrawLine SetPosition2<TDrawLine>(this TDrawLine drawLine, IPositionHandler positionHandler) 
            where TDrawLine : LineNode
        {
            drawLine.PositionHandlerB = positionHandler;
            return drawLine;
        }
    }
}
