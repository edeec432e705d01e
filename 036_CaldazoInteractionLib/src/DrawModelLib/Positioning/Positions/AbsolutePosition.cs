/*
 * Returns the same fixed point on every call; GetLocation is virtual, so a subclass can compute it
 * differently.
 */
using System.Drawing;

namespace Caldazo.Interaction.Lib.DrawModelLib.Positioning.Positions
{
    public class AbsolutePosition : IPositionHandler
    {
        private readonly Point _point;

        public AbsolutePosition(Point point)
        {
            this._point = point;
        }

        public virtual Point GetLocation()
        {
            return _point;
        }
    }
}
