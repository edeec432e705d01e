/*
 * Derives a location and a size from either a WinForms Control or a sized draw node, adjusted by
 * four per-edge offsets and an optional fixed reduction. The constructor chosen sets the mode
 * once. The offsets start at zero, Anchor calls change them, and they are read on every
 * GetLocation and GetSize, so a change takes effect at the next query.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes.Base;

namespace Caldazo.Interaction.Lib.DrawModelLib.Positioning.Mixed
{
    public class AnchoredSize : IMixedSizeHandler
    {
        private enum ParentModes
        {
            Control,
            DrawNode
        }
        readonly Control _control;
        readonly ParentModes _mode;
        readonly SizedDrawNode _sizedDrawNode;
        readonly Dictionary<AnchorPoints, Int32> _anchors = new Dictionary<AnchorPoints, Int32>();
        Size _discountSize;

        public AnchoredSize(Control control)
        {
            _discountSize = new Size();
            this._control = control;
            this._mode = ParentModes.Control;

            InitializeAnchors();
        }

        public AnchoredSize(SizedDrawNode sizedDrawNode, Size discountSize)
        {
            _discountSize = discountSize;
            this._sizedDrawNode = sizedDrawNode;
            this._mode = ParentModes.DrawNode;

            InitializeAnchors();
        }

        public AnchoredSize(SizedDrawNode sizedDrawNode)
        {
            _discountSize = new Size();
            this._sizedDrawNode = sizedDrawNode;
            this._mode = ParentModes.DrawNode;

            InitializeAnchors();
        }



        /// <summary>
        /// In Control mode the location is just the Left and Top offsets from the origin, without
        /// the control's own position. In DrawNode mode those offsets are added to the node's
        /// current location.
        /// </summary>
        public Point GetLocation()
        {
            var point = new Point();
            switch (_mode)
            {
                case ParentModes.Control:
                    point.Offset(_anchors[AnchorPoints.Left], _anchors[AnchorPoints.Top]);
                    break;
                case ParentModes.DrawNode:
                    point = _sizedDrawNode.PositionHandler.GetLocation();
                    point.Offset(_anchors[AnchorPoints.Left], _anchors[AnchorPoints.Top]);
                    break;
            }

            return point;
        }

        /// <summary>
        /// Starts from the control's or node's current size, subtracts the Left offset and adds the
        /// Right one, then does the same with Top and Bottom, and finally removes the discount.
        /// E.g. a 200x100 node with Left 10, Right -10 and a discount of 0x20 yields 180x80.
        /// </summary>
        public Size GetSize()
        {
            GetLocation();
            var size = new Size();
            switch (_mode)
            {
                case ParentModes.Control:
                    size = _control.Size;
                    break;
                case ParentModes.DrawNode:
                    size = _sizedDrawNode.SizeHandler.GetSize();
                    break;
            }

            size.Width -= _anchors[AnchorPoints.Left];
            size.Width += _anchors[AnchorPoints.Right];

            size.Height -= _anchors[AnchorPoints.Top];
            size.Height += _anchors[AnchorPoints.Bottom];

            if (_discountSize.Width > 0 || _discountSize.Height > 0)
            {
                size.Height -= _discountSize.Height;
                size.Width -= _discountSize.Width;
            }

            return size;
        }

        void InitializeAnchors()
        {
            _anchors[AnchorPoints.Bottom] = 0;
            _anchors[AnchorPoints.Left] = 0;
            _anchors[AnchorPoints.Right] = 0;
            _anchors[AnchorPoints.Top] = 0;
        }


        /// <summary>
        /// Overwrites any earlier offset for that edge; omitting the offset resets it to zero.
        /// </summary>
        public AnchoredSize Anchor(AnchorPoints anchorPoint, int offset = 0)
        {
            _anchors[anchorPoint] = offset;
            return this;
        }
    }
}
