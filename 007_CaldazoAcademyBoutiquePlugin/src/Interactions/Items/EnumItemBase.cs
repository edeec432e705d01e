/*
 * Draws an interaction item in one of two looks, chosen by the inherited IsEmpty flag. The
 * constructor builds both node trees once: an empty layer with a prompt, and a filled layer with a
 * title and a value. The value is rendered from the model through OnMakeFilledText. OriginalSize
 * and Paint both read IsEmpty, so the reported size and the drawn layer always switch together.
 * Subclasses supply the three text members.
 */
using Caldazo.Academy.BoutiquePlugin.Interactions.res;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes.Base;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Mixed;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Positions;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Sizes;
using Caldazo.Interaction.Lib.Interaction.Items;
using System.Drawing;
using System.Drawing.Text;

namespace Caldazo.Academy.BoutiquePlugin.Interactions.Items
{
    public abstract class EnumItemBase<TModel> : ModelInteractionItem<TModel> where TModel : class, new()
    {
        /// <summary>
        /// Both sizes are 100 wide, so switching state changes only the height: 30 when empty, 40
        /// when filled.
        /// </summary>
        protected static readonly Size EMPTY_SIZE = new Size(100, 30);
        protected static readonly Size FILLED_SIZE = new Size(100, 40);

        protected static Color YELLOW_BACKGROUND_COLOR = ColorTranslator.FromHtml("#fac31e");
        protected static Color YELLOW_LINE_COLOR = ColorTranslator.FromHtml("#ffd760");
        protected static Color SILVER_LINE_COLOR = ColorTranslator.FromHtml("#eaeaea");

        protected static Color TITLE_COLOR = ColorTranslator.FromHtml("#654f0c");
        protected static Color TITLE_SHADOW_COLOR = ColorTranslator.FromHtml("#fae299");

        /// <summary>
        /// Produces the large value text of the filled layer from the model that the Link callback
        /// receives.
        /// </summary>
        protected abstract string OnMakeFilledText(TModel model);

        /// <summary>
        /// Read once, while the base constructor builds the nodes, and before a derived constructor
        /// body runs. An override must therefore not depend on state that the derived constructor
        /// sets.
        /// </summary>
        protected abstract string FilledTitleText { get; }
        protected abstract string EmptyText { get; }

        /// <summary>
        /// Both layers exist for the item's whole life; Paint draws exactly one of them per call.
        /// </summary>
        protected LayerNode _emptyNode = new LayerNode();
        protected LayerNode _filledNode = new LayerNode();

        protected EnumItemBase(TModel model) : base(model)
        {
            InitializeDrawNodes();
        }

        /// <summary>
        /// Reports the size of whichever layer Paint will draw, for example 100x40 while IsEmpty is
        /// false.
        /// </summary>
        public override Size OriginalSize
        {
            get
            {
                if (!IsEmpty)
                    return FILLED_SIZE;
                else
                    return EMPTY_SIZE;
            }
        }
        
        /// <summary>
        /// Runs from the constructor, so overrides of the two initializers also run during base
        /// construction.
        /// </summary>
        protected void InitializeDrawNodes()
        {
            InitializeEmptyNode();
            InitializeFilledNode();
        }

        /// <summary>
        /// Builds the filled layout: a 40x40 yellow square at the layer origin, then a silver
        /// bottom rule and a yellow bottom rule.
        /// </summary>
        protected virtual void InitializeFilledNode()
        {
            // Shares MainLayerNode's position handler, so the layer moves with the item; its size
            // stays fixed at FILLED_SIZE.
            _filledNode.SetMixedHandlers(MainLayerNode.PositionHandler, new AbsoluteSize(FILLED_SIZE));

            var colorRectangleNode = new RectangleNode()
                .Apply(node =>
                {
                    node.Color = YELLOW_BACKGROUND_COLOR;
                })
                .SetPosition(new RelativePosition(_filledNode, new Point(0, 0)))
                .SetSize(new AbsoluteSize(new Size(40, 40)))
                .AppendTo(_filledNode);

            // Spans the full bottom edge of MainLayerNode.
            new LineNode()
                .SetColor(SILVER_LINE_COLOR)
                .SetPosition1(new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Left).Anchor(AnchorPoints.Bottom))
                .SetPosition2(new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Right).Anchor(AnchorPoints.Bottom))
                .AppendTo(_filledNode);

            // Spans only the square's width, from x 0 to 40, along the same bottom line.
            new LineNode()
                .SetColor(YELLOW_LINE_COLOR)
                .SetPosition1(new AnchoredPosition(colorRectangleNode).Anchor(AnchorPoints.Left).Anchor(AnchorPoints.Bottom))
                .SetPosition2(new AnchoredPosition(colorRectangleNode).Anchor(AnchorPoints.Right).Anchor(AnchorPoints.Bottom))
                .AppendTo(_filledNode);

            var titleNode = new ShadowLabelNode()
                .Apply(x =>
                {
                    x.Font = new Font("Tahoma", 9, GraphicsUnit.Pixel);
                    x.Text = FilledTitleText;

                    // The 48 px left offset puts the text 8 px right of the 40 px square.
                    x.PositionHandler = new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Left, 48).Anchor(AnchorPoints.Bottom, 4);
                })
                .AppendTo(_filledNode);

            new ShadowLabelNode()
                .Apply(x =>
                {
                    x.Font = new Font("Tahoma", 18, GraphicsUnit.Pixel);
                    // Anchored to the title rather than to the layer, so it tracks the title's
                    // left edge and sits 1 px from the title's bottom anchor.
                    x.PositionHandler = new AnchoredPosition(titleNode).Anchor(AnchorPoints.Left, 0).Anchor(AnchorPoints.Bottom, 1);
                })
                .Link(this, (node, model) =>
                {
                    node.Text = OnMakeFilledText(model);
                })
                .AppendTo(_filledNode);
        }

        /// <summary>
        /// Builds the empty layout: a yellow rectangle sized from MainLayerNode, an add icon, the
        /// same two bottom rules, and a prompt label.
        /// </summary>
        protected virtual void InitializeEmptyNode()
        {
            _emptyNode.SetMixedHandlers(MainLayerNode.PositionHandler, new AbsoluteSize(EMPTY_SIZE));

            var yellowRectitangleNode = new RectangleNode()
                .Apply(node =>
                {
                    node.Color = YELLOW_BACKGROUND_COLOR;
                })
                .SetPosition(new RelativePosition(_emptyNode, new Point(0, 0)))
                .SetSize(new AnchoredSize(MainLayerNode))
                .AppendTo(_emptyNode);

            new ImageNode()
                .Apply(node =>
                {
                    node.Image = InteractionRes.add_sign;
                })
                .SetPosition(new RelativePosition(_emptyNode, new Point(14, 9)))
                .AppendTo(_emptyNode);

            new LineNode()
                .SetColor(SILVER_LINE_COLOR)
                .SetPosition1(new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Left).Anchor(AnchorPoints.Bottom))
                .SetPosition2(new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Right).Anchor(AnchorPoints.Bottom))
                .AppendTo(_emptyNode);

            new LineNode()
                .SetColor(YELLOW_LINE_COLOR)
                .SetPosition1(new AnchoredPosition(yellowRectitangleNode).Anchor(AnchorPoints.Left).Anchor(AnchorPoints.Bottom))
                .SetPosition2(new AnchoredPosition(yellowRectitangleNode).Anchor(AnchorPoints.Right).Anchor(AnchorPoints.Bottom))
                .AppendTo(_emptyNode);

            new ShadowLabelNode()
                .Apply(x =>
                {
                    x.Text = EmptyText;

                    x.Color = TITLE_COLOR;
                    x.ShadowColor = TITLE_SHADOW_COLOR;

                    // Uses the same 48 px left offset as the filled title, so both states line up
                    // their text.
                    x.PositionHandler = new AnchoredPosition(yellowRectitangleNode).Anchor(AnchorPoints.Left, 48).Anchor(AnchorPoints.Bottom, 9);
                })
                .AppendTo(_emptyNode);
        }

        #region ModelInteractionItem<TModel> Member

        public override void Paint(Graphics g, Font font, ItemStates state, Point translateOffset)
        {
            // Picks the same layer that OriginalSize sized.
            var node = IsEmpty ? _emptyNode : _filledNode;
            node.Paint(g);
        }

        #endregion
    }
}
