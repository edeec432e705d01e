using System;
using System.Collections.Generic;
using System.Drawing;

namespace Caldazo.FileServer.Client.Backup.Lib.Drawing
{
    /// <summary>
    /// A layout box: its location is relative to its parent's, each part static or computed by a
    /// function as its flags say; an auto-sized frame takes the bounds of its items.
    /// ComputeLayout fixes the rectangles that GetRectangle returns.
    /// </summary>
    internal class FrameNode
    {
        private readonly FrameFlags _flags;
        private readonly List<FrameNode> _items = new List<FrameNode>();
        private Rectangle _rectangle;

        public FrameNode(FrameFlags flags)
        {
            _flags = flags;
        }

        public bool IsAutoSize { get; set; }
        public Point StaticLocation { get; set; }
        public Size StaticSize { get; set; }
        public Func<Point> DynamicLocation { get; set; }
        public Func<Size> DynamicSize { get; set; }

        public List<FrameNode> Items
        {
            get { return _items; }
        }

        public Point GetLocation()
        {
            if ((_flags & FrameFlags.DynamicLocation) != 0 && DynamicLocation != null)
                return DynamicLocation();
            return StaticLocation;
        }

        public Size GetSize()
        {
            if (IsAutoSize)
            {
                var width = 0;
                var height = 0;
                foreach (var item in _items)
                {
                    var location = item.GetLocation();
                    var size = item.GetSize();
                    width = Math.Max(width, location.X + size.Width);
                    height = Math.Max(height, location.Y + size.Height);
                }
                return new Size(width, height);
            }
            if ((_flags & FrameFlags.DynamicSize) != 0 && DynamicSize != null)
                return DynamicSize();
            return StaticSize;
        }

        public void ComputeLayout(bool recursive)
        {
            ComputeLayout(Point.Empty, recursive);
        }

        private void ComputeLayout(Point origin, bool recursive)
        {
            var location = GetLocation();
            location.Offset(origin);
            _rectangle = new Rectangle(location, GetSize());

            if (recursive)
                foreach (var item in _items)
                    item.ComputeLayout(location, true);
        }

        /// <summary>
        /// The rectangle in the coordinates of the hosting control, as of the last ComputeLayout.
        /// </summary>
        public Rectangle GetRectangle()
        {
            return _rectangle;
        }
    }
}
