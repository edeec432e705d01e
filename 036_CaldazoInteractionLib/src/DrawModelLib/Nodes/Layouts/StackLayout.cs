/*
 * Lays children out one after another, down or across, inside the given rectangle during Measure,
 * then fixes each child's position and size as absolute values from that pass. Horizontal stacks
 * wrap a child that would cross the right edge onto a new row below everything placed so far.
 * Optional margins come from a child's LayoutInfo dictionary. Painting uses whatever positions the
 * last Measure assigned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes.Base;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Positions;
using Caldazo.Interaction.Lib.Extensions;

namespace Caldazo.Interaction.Lib.DrawModelLib.Nodes.Layouts
{
    public class StackLayout : SizedDrawNode
    {
        public enum Orientations
        {
            Vertical = 0,
            Horizontal = 1
        }

        public StackLayout()
            : base(null)
        {

        }

        public override void OnPaint(System.Drawing.Graphics g)
        {
            foreach (var childNode in this)
            {
                childNode.OnPaint(g);
            }
        }

        /// <summary>
        /// lastSize is the cursor for the next child. It starts as a zero-height strip at the top
        /// spanning the full width, while contentSize starts as an empty rectangle at the top-left
        /// corner and grows to the union of every placed child.
        /// </summary>
        public override RectangleF Measure(RectangleF rectF, NodeContext context)
        {
            //Calculate the total size for the children:
            //For this layout, the sum of the children Width|Height must be the same as the current Width
            var lastSize = RectangleF.FromLTRB(rectF.Left, rectF.Top, rectF.Right, rectF.Top);
            var contentSize = RectangleF.FromLTRB(rectF.Left, rectF.Top, rectF.Left, rectF.Top);

            foreach (var childNode in this)
            {
                //Apply the Left|Top margins to the drawfront
                var margins = childNode.LayoutInfo as IDictionary<String,Object>;
                // A missing margin key reads as the dictionary default through Get. The left and
                // top margins shift the slot inward and shrink it by the same amounts.
                var slot = lastSize;

                if (margins != null)
                {
                    var marginLeft = margins.Get("MarginLeft").To<int>();
                    var marginTop = margins.Get("MarginTop").To<int>();

                    slot.Offset(marginLeft, marginTop);

                    slot.Width -= marginLeft;
                    slot.Height -= marginTop;
                }


                //if the node is positioned or sized override the values
                var positionedNode = childNode as PositionedDrawNode;
                var sizedNode = childNode as SizedDrawNode;

                var actualRectF = childNode.Measure(slot, context);
                var measuredSize = actualRectF.Size;

                if (margins != null)
                {
                    var marginRight = margins.Get("MarginRight").To<int>();
                    var marginBottom = margins.Get("MarginBottom").To<int>();

                    // The right and bottom margins are added only to the measured result, so they
                    // enlarge the space the child occupies and push the next child further along.
                    actualRectF.Width += marginRight;
                    actualRectF.Height += marginBottom;
                }

                // E.g. a stack 100 wide at x 0 already holds a child 60 wide, and a second child
                // 50 wide would end at 110. Its slot moves back to x 0 at the bottom of the
                // content so far, and it is measured again with the margin sizes carried over.
                if (Orientation == Orientations.Horizontal && actualRectF.Right > rectF.Right)
                {
                    //Excess of bounds
                    slot.Offset(rectF.X - lastSize.X, rectF.Y + contentSize.Height - lastSize.Y);
                    lastSize.Location = new PointF(rectF.X, rectF.Y + contentSize.Height);
                    var marginSize = actualRectF.Size - measuredSize;

                    actualRectF = childNode.Measure(slot, context);
                    actualRectF.Size += marginSize;
                }

                if (positionedNode != null)
                {
                    positionedNode.SetPosition(new AbsolutePosition(ConvertRectangleF(actualRectF.Location)));
                }
                if (sizedNode != null)
                {
                    sizedNode.SetSize(new Positioning.Sizes.AbsoluteSize(ConvertSizeF(actualRectF.Size)));
                }

                contentSize = SumRectangleF(contentSize, actualRectF);

                var offsetPoint = PointF.Empty;
                switch (Orientation)
                {
                    case Orientations.Vertical:
                        // The gap between slot and cursor is the leading margin, so the cursor
                        // advances by margin plus occupied extent; e.g. a top margin of 5 and an
                        // occupied height of 30 move it down 35.
                        offsetPoint.Y += actualRectF.Height + (slot.Y - lastSize.Y);
                        break;
                    case Orientations.Horizontal:
                        offsetPoint.X += actualRectF.Width + (slot.X - lastSize.X);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();

                }
                lastSize.Offset(offsetPoint);
            }

            // The layout adopts the union of its children as its own absolute bounds, truncated to
            // whole pixels like each child's.
            this.SetPosition(new AbsolutePosition(ConvertRectangleF(contentSize.Location)));
            this.SetSize(new Positioning.Sizes.AbsoluteSize(ConvertSizeF(contentSize.Size)));

            return contentSize;
        }

        private RectangleF SumRectangleF(RectangleF? recta, RectangleF rectb)
        {
            if (!recta.HasValue)
                return rectb;

            var rectaVal = recta.Value;

            return RectangleF.FromLTRB(Math.Min(rectaVal.Left, rectb.Left),
                                               Math.Min(rectaVal.Top, rectb.Top),
                                               Math.Max(rectaVal.Right, rectb.Right),
                                               Math.Max(rectaVal.Bottom, rectb.Bottom));
        }

        private Size ConvertSizeF(SizeF size)
        {
            return new Size((int)size.Width, (int)size.Height);
        }

        private Point ConvertRectangleF(PointF location)
        {
            return new Point((int)location.X, (int)location.Y);
        }

        /// <summary>
        /// Defaults to Vertical, the enum's zero value.
        /// </summary>
        public Orientations Orientation { get; set; }
    }
}
