/*
 * Supplies a location on request as a System.Drawing.Point value.
 */
using System.Drawing;

namespace Caldazo.Interaction.Lib.DrawModelLib.Positioning
{
    public interface IPositionHandler
    {
        Point GetLocation();
    }
}
