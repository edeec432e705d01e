/*
 * Draws an item in one of two looks, an empty placeholder or a filled box that shows text taken
 * from the model, and picks between them by IsEmpty each time it paints or reports its size. The
 * constructor builds both node trees once, and subclasses supply the empty text, the title text
 * and the function that turns the model into the filled text. Nodes are placed by anchoring them
 * to MainLayerNode or to sibling nodes, so both trees follow the main layer's position. Paint
 * measures the chosen tree against the main layer's current bounds and then draws it.
 */
#region

using System.Drawing;
using Caldazo.Academy.Lib.Interactions.DrawNodes;
using Caldazo.Interaction.Lib.DrawModelLib;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes.Base;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Mixed;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Positions;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Sizes;
using Caldazo.Interaction.Lib.Interaction.Items;

#endregion

namespace Caldazo.Academy.Lib.Interactions.Items
{
    /// <summary>
    /// Both trees are built from the base constructor, so a subclass's EmptyText and
    /// FilledTitleText are read before the subclass constructor body runs and must not depend on
    /// fields that body sets.
    /// </summary>
    public abstract class EnumItemBase<TModel> : ModelInteractionItem<TModel>
        where TModel : class, new()
    {
        protected static readonly Size EMPTY_SIZE = new Size(100, 30);
        protected static readonly Size FILLED_SIZE = new Size(100, 40);

        /// <summary>
        /// Each tree is built once and kept, so painting switches between the two trees instead of
        /// rebuilding one.
        /// </summary>
        protected LayerNode _emptyNode = new LayerNode();
        protected LayerNode _filledNode = new LayerNode();

        protected static Color YELLOW_BACKGROUND_COLOR = ColorTranslator.FromHtml("#fac31e");
        protected static Color YELLOW_LINE_COLOR = ColorTranslator.FromHtml("#ffd760");
        protected static Color SILVER_LINE_COLOR = ColorTranslator.FromHtml("#eaeaea");

        protected static Color TITLE_COLOR = ColorTranslator.FromHtml("#654f0c");
        protected static Color TITLE_SHADOW_COLOR = ColorTranslator.FromHtml("#fae299");

        protected EnumItemBase(TModel model)
            : base(model)
        {
            InitializeDrawNodes();
        }

        /// <summary>
        /// This is registered through Link on the filled value label, which receives the model and
        /// sets the label text from the string returned here.
        /// </summary>
        protected abstract string OnMakeFilledText(TModel model);

        protected abstract string FilledTitleText { get; }

        protected abstract string EmptyText { get; }

        public override Size OriginalSize
        {
            // This follows the same flag as Paint, so the reported size matches the tree that is
            // drawn: 100x30 when empty and 100x40 when filled.
            get { return IsEmpty ? EMPTY_SIZE : FILLED_SIZE; }
        }

        protected void InitializeDrawNodes()
        {
            InitializeEmptyNode();
            InitializeFilledNode();
        }

        protected virtual void InitializeFilledNode()
        {
            // The tree shares the main layer's position handler but has the fixed FILLED_SIZE, so
            // it moves with the layer and keeps its height of 40.
            _filledNode
                .SetMixedHandlers(
                    MainLayerNode.PositionHandler,
                    new AbsoluteSize(FILLED_SIZE));

            // The 40x40 square sits at the tree's origin, and its height equals FILLED_SIZE's
            // height.
            var backgroundNode = new RectangleNode()
                .Apply(node => node.Color = YELLOW_BACKGROUND_COLOR)
                .SetPosition(new RelativePosition(_filledNode, new Point(0, 0)))
                .SetSize(new AbsoluteSize(new Size(40, 40)))
                .AppendTo(_filledNode);

            // The two lines run along the bottom edge of the whole main layer and along the bottom
            // edge of the square.
            new LineNode()
                .SetColor(SILVER_LINE_COLOR)
                .SetPosition1(
                    new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Left)
                        .Anchor(AnchorPoints.Bottom))
                .SetPosition2(
                    new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Right)
                        .Anchor(AnchorPoints.Bottom))
                .AppendTo(_filledNode);

            new LineNode()
                .SetColor(YELLOW_LINE_COLOR)
                .SetPosition1(
                    new AnchoredPosition(backgroundNode).Anchor(AnchorPoints.Left)
                        .Anchor(AnchorPoints.Bottom))
                .SetPosition2(
                    new AnchoredPosition(backgroundNode).Anchor(AnchorPoints.Right)
                        .Anchor(AnchorPoints.Bottom))
                .AppendTo(_filledNode);

            // The left offset of 48 puts the title 8 px to the right of the 40 px wide square.
            var titleNode = new ShadowLabelNode()
                .Apply(x =>
                    {
                        x.Font = new Font("Tahoma", 9, GraphicsUnit.Pixel);
                        x.Text = FilledTitleText;
                        x.PositionHandler =
                            new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Left, 48).Anchor(AnchorPoints.Top, 4);
                    })
                .AppendTo(_filledNode);

            // The value label is anchored under the title at the same left edge, so moving the
            // title moves this label too.
            new ShadowLabelNode()
                .Apply(x =>
                    {
                        x.Font = new Font("Tahoma", 18, GraphicsUnit.Pixel);
                        x.PositionHandler =
                            new AnchoredPosition(titleNode).Anchor(AnchorPoints.Left, 0).Anchor(AnchorPoints.Bottom, 1);
                    })
                .Link(this, (node, model) => node.Text = (OnMakeFilledText(model)))
                .AppendTo(_filledNode);
        }

        protected virtual void InitializeEmptyNode()
        {
            // Unlike the filled tree's fixed square, this rectangle gets an AnchoredSize on
            // MainLayerNode, so its size follows the main layer.
            _emptyNode.SetMixedHandlers(MainLayerNode.PositionHandler, new AbsoluteSize(EMPTY_SIZE));

            var yellowRectNode = new RectangleNode()
                .Apply(node => node.Color = YELLOW_BACKGROUND_COLOR)
                .SetPosition(new RelativePosition(_emptyNode, new Point(0, 0)))
                .SetSize(new AnchoredSize(MainLayerNode))
                .AppendTo(_emptyNode);

            // The image is drawn at offset (14, 9) inside the empty tree.
            new ImageNode()
                .Apply(node => node.Image = Properties.Resources.add_sign)
                .SetPosition(new RelativePosition(_emptyNode, new Point(14, 9)))
                .AppendTo(_emptyNode);

            new LineNode()
                .SetColor(SILVER_LINE_COLOR)
                .SetPosition1(
                    new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Left)
                        .Anchor(AnchorPoints.Bottom))
                .SetPosition2(
                    new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Right)
                        .Anchor(AnchorPoints.Bottom))
                .AppendTo(_emptyNode);

            new LineNode()
                .SetColor(YELLOW_LINE_COLOR)
                .SetPosition1(
                    new AnchoredPosition(yellowRectNode).Anchor(AnchorPoints.Left).Anchor(AnchorPoints.Bottom))
                .SetPosition2(
                    new AnchoredPosition(yellowRectNode).Anchor(AnchorPoints.Right)
                        .Anchor(AnchorPoints.Bottom))
                .AppendTo(_emptyNode);

            // Only this label sets the title colors here, and its top offset of 9 matches the
            // image's vertical offset.
            new ShadowLabelNode()
                .Apply(x =>
                    {
                        x.Text = EmptyText;
                        x.Color = TITLE_COLOR;
                        x.ShadowColor = TITLE_SHADOW_COLOR;
                        x.PositionHandler =
                            new AnchoredPosition(yellowRectNode).Anchor(AnchorPoints.Left, 48).Anchor(AnchorPoints.Top, 9);
                    })
                .AppendTo(_emptyNode);
        }

        public override void Paint(Graphics g, Font font, ItemStates state, Point translateOffset)
        {
            // The tree is chosen at paint time, so a change in IsEmpty shows on the next paint
            // with no rebuild.
            DrawNode node = IsEmpty ? _emptyNode : _filledNode;

            Point workSpaceLocation = MainLayerNode.PositionHandler.GetLocation();
            Size workSpaceSize = MainLayerNode.GetSize();

            var workSpace = new RectangleF(workSpaceLocation, workSpaceSize);

            var nodeContext = new NodeContext(g);

            // Measure runs first with the main layer's current location and size, so positions
            // anchored to that layer are worked out before the tree is drawn.
            node.Measure(workSpace, nodeContext);
            node.Paint(g);
        }
    }
}
