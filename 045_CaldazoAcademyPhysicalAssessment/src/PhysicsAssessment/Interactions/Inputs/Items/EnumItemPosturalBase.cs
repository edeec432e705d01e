/*
 * Provides a two-state card for assessment entries. The constructor builds an empty prompt tree
 * and a filled title-and-value tree once, and Paint draws whichever one IsEmpty selects.
 * Subclasses supply the title, the prompt text and the way the value text is made from the model,
 * and they set IsEmpty in their own constructors. The node trees are built inside the base
 * constructor, so those overrides run before the subclass constructor body and must not depend on
 * state it sets. OriginalSize reads the same IsEmpty flag to give the card its size in each state.
 */
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.DrawNodes;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.res;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes.Base;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Mixed;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Positions;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Sizes;
using Caldazo.Interaction.Lib.Interaction.Items;
using System.Drawing;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items
{
    public abstract class EnumItemPosturalBase<TModel> : ModelInteractionItem<TModel> where TModel : class, new()
    {
        protected abstract string OnMakeFilledText(TModel model);

        protected abstract string FilledTitleText { get; }

        protected abstract string EmptyText { get; }

        /// <summary>
        /// Both trees are built once and kept. Switching state only changes which one Paint and
        /// OriginalSize pick, and subclasses that override the Initialize methods can add nodes to
        /// these fields.
        /// </summary>
        protected LayerNode _emptyNode = new LayerNode();
        protected LayerNode _filledNode = new LayerNode();

        /// <summary>
        /// Both states are 100 wide and differ only in height: 30 when empty against 40 when
        /// filled.
        /// </summary>
        protected static readonly Size EMPTY_SIZE = new Size(100, 30);
        protected static readonly Size FILLED_SIZE = new Size(100, 40);
        protected static Color YELLOW_BACKGROUND_COLOR = ColorTranslator.FromHtml("#fac31e");
        protected static Color YELLOW_LINE_COLOR = ColorTranslator.FromHtml("#ffd760");
        protected static Color SILVER_LINE_COLOR = ColorTranslator.FromHtml("#eaeaea");
        protected static Color TITLE_COLOR = ColorTranslator.FromHtml("#654f0c");
        protected static Color TITLE_SHADOW_COLOR = ColorTranslator.FromHtml("#fae299");


        protected EnumItemPosturalBase(TModel model) : base(model)
        {
            InitializeDrawNodes();
        }

        /// <summary>
        /// Gets item original size (uncolapsed)
        /// </summary>
        public override Size OriginalSize
        {
            get
            {
                return !IsEmpty ? FILLED_SIZE : EMPTY_SIZE;
            }
        }


        protected void InitializeDrawNodes()
        {
            InitializeEmptyNode();
            InitializeFilledNode();
        }

        protected virtual void InitializeFilledNode()
        {
            // The tree is attached to MainLayerNode with a zero point and a zero size, so it
            // follows the main layer's position and size.
            _filledNode.SetMixedHandlers(new RelativePosition(MainLayerNode, new Point(0, 0)),
                new AnchoredSize(MainLayerNode, new Size(0, 0)));

            // A 40 x 40 yellow square at the top-left, the same as the filled height of 40.
            var rectNode = new RectangleNode()
                .Apply((node) =>
                {
                    node.Color = YELLOW_BACKGROUND_COLOR;
                })
                .SetPosition(new RelativePosition(_filledNode))
                .SetSize(new AbsoluteSize(new Size(40, 40)))
                .AppendTo(_filledNode);

            // A silver rule runs along the full bottom edge, and the next line draws a yellow
            // segment under the square only.
            new LineNode().SetColor(SILVER_LINE_COLOR).SetPosition1(new AnchoredPosition(_filledNode).Anchor(AnchorPoints.Left).Anchor(AnchorPoints.Bottom))
                .SetPosition2(new AnchoredPosition(_filledNode).Anchor(AnchorPoints.Right).Anchor(AnchorPoints.Bottom))
                .AppendTo(_filledNode);

            new LineNode().SetColor(YELLOW_LINE_COLOR).SetPosition1(new AnchoredPosition(rectNode).Anchor(AnchorPoints.Left).Anchor(AnchorPoints.Bottom))
                .SetPosition2(new AnchoredPosition(rectNode).Anchor(AnchorPoints.Right).Anchor(AnchorPoints.Bottom))
                .AppendTo(_filledNode);

            // The title sits 48 px from the left: the 40 px square plus an 8 px gap.
            var titleNode = new ShadowLabelNode().Apply(x =>
            {
                x.Font = new Font("Tahoma", 9, GraphicsUnit.Pixel);
                x.Text = FilledTitleText;
                x.PositionHandler = new AnchoredPosition(_filledNode).Anchor(AnchorPoints.Left, 48).Anchor(AnchorPoints.Top, 4);              
            }).AppendTo(_filledNode);

            // The value label is positioned from the title label, so moving the title moves it
            // too. Its text is not fixed here; the Link callback sets it from OnMakeFilledText
            // using the model it is given.
            new ShadowLabelNode().Apply(x =>
            {
                x.Font = new Font("Tahoma", 18, GraphicsUnit.Pixel);
                x.PositionHandler = new AnchoredPosition(titleNode).Anchor(AnchorPoints.Left, 0).Anchor(AnchorPoints.Bottom, 1);
            })
            .Link(this, (node, model) =>
            {
                node.Text = OnMakeFilledText(model);
            })
            .AppendTo(_filledNode);     
        }

        protected virtual void InitializeEmptyNode()
        {
            _emptyNode.SetMixedHandlers(new RelativePosition(MainLayerNode, new Point(0, 0)),
                new AnchoredSize(MainLayerNode, new Size(0, 0)));

            // Unlike the filled tree, this yellow rectangle uses the tree's own size handler, so
            // it covers the whole 100 x 30 card rather than a square.
            var yellowRectNode = new RectangleNode()
                .Apply((node) =>
                {
                    node.Color = YELLOW_BACKGROUND_COLOR;
                })
                .SetPosition(new RelativePosition(_emptyNode))
                .SetSize(_emptyNode.SizeHandler)
                .AppendTo(_emptyNode);

            // The plus-sign image is drawn 14 px in and 9 px down inside the yellow area.
            new ImageNode()
                .Apply(node => node.Image = InteractionRes.add_sign)
                .SetPosition(new RelativePosition(_emptyNode, new Point(14, 9)))
                .AppendTo(_emptyNode);

            new LineNode().SetColor(SILVER_LINE_COLOR).SetPosition1(new AnchoredPosition(_filledNode).Anchor(AnchorPoints.Left).Anchor(AnchorPoints.Bottom))
               .SetPosition2(new AnchoredPosition(_filledNode).Anchor(AnchorPoints.Right).Anchor(AnchorPoints.Bottom))
               .AppendTo(_emptyNode);

            new LineNode().SetColor(YELLOW_LINE_COLOR).SetPosition1(new AnchoredPosition(yellowRectNode).Anchor(AnchorPoints.Left).Anchor(AnchorPoints.Bottom))
                .SetPosition2(new AnchoredPosition(yellowRectNode).Anchor(AnchorPoints.Right).Anchor(AnchorPoints.Bottom))
                .AppendTo(_emptyNode);

            // The prompt uses the darker title colour with a light shadow. It has the same 48 px
            // indent as the filled title and sits 9 px from the top.
            new ShadowLabelNode().Apply(x =>
            {
                x.Text = EmptyText;
                x.Color = TITLE_COLOR;
                x.ShadowColor = TITLE_SHADOW_COLOR;
                x.PositionHandler = new AnchoredPosition(yellowRectNode).Anchor(AnchorPoints.Left, 48).Anchor(AnchorPoints.Top, 9);
            }).AppendTo(_emptyNode);
        }

        /// <summary>
        /// Paint this item in the specified rectangle 
        /// </summary>
        /// <param name="g">The graphic to paint on</param>
        /// <param name="font">item's font</param>
        /// <param name="state">Items's state</param>
        /// <param name="translateOffset">Optional position translation (like delta of scroll)</param>
        public override void Paint(Graphics g, Font font, ItemStates state, Point translateOffset)
        {
            // IsEmpty is read on every paint, so a change made after construction switches the
            // drawn tree without a rebuild.
            var node = IsEmpty ? _emptyNode : _filledNode;
            node.Paint(g);
        }
    }
}
