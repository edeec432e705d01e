/*
 * Wraps a delegate as a position handler and calls it on every GetLocation, so the point always
 * reflects the delegate's current result; a null delegate is refused at construction.
 */
using System;
using System.Drawing;

namespace Caldazo.Interaction.Lib.DrawModelLib.Positioning.Positions
{
    public class GenericAdapterPosition : IPositionHandler
    {
        private readonly Func<Point> _locationFunc;

        public GenericAdapterPosition(Func<Point> locationFunc)
        {
            if (locationFunc == null) throw new ArgumentNullException("locationFunc");
            _locationFunc = locationFunc; 
        }

        public System.Drawing.Point GetLocation()
        {
            return _locationFunc.Invoke();
        }
    }
}
