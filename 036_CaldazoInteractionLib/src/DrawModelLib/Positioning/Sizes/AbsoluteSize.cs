/*
 * A size handler that returns the size given at construction, unchanged, on every call.
 */
using System.Drawing;

namespace Caldazo.Interaction.Lib.DrawModelLib.Positioning.Sizes
{
    public class AbsoluteSize : ISizeHandler
    {
        private readonly Size _size;

        public AbsoluteSize(Size size)
        {
            this._size = size;
        }

        public Size GetSize()
        {
            return _size;
        }
    }
}
