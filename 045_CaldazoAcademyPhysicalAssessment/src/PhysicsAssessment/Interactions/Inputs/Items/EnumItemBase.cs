/*
 * Draws a model-bound interaction item in one of two prebuilt node trees: an empty card with an
 * add sign and prompt text, or a filled card with a title and a value line. The constructor builds
 * both trees once. OriginalSize and Paint then pick between them on IsEmpty, so the reported size
 * always matches the tree that is drawn. Subclasses supply the title, the prompt and the
 * formatting of the model value.
 */
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.DrawNodes;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.res;
using Caldazo.Interaction.Lib.DrawModelLib;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes.Base;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Positions;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Sizes;
using Caldazo.Interaction.Lib.Interaction;
using Caldazo.Interaction.Lib.Interaction.Items;
using System.Drawing;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Mixed;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items
{
    public abstract class EnumItemBase<TModel> : ModelInteractionItem<TModel> where TModel : class,new()
    {
        /// <summary>
        /// These sizes serve both as OriginalSize and as the fixed sizes of the two layer nodes, so
        /// a change here resizes the item and its drawing together.
        /// </summary>
        protected readonly static Size EMPTY_SIZE = new Size(100, 30);
        protected readonly static Size FILLED_SIZE = new Size(100, 40);

        protected static Color YELLOW_BACKGROUND_COLOR = ColorTranslator.FromHtml("#fac31e");
        protected static Color YELLOW_LINE_COLOR = ColorTranslator.FromHtml("#ffd760");
        protected static Color SILVER_LINE_COLOR = ColorTranslator.FromHtml("#eaeaea");
        protected static Color TITLE_COLOR = ColorTranslator.FromHtml("#654f0c");
        protected static Color TITLE_SHADOW_COLOR = ColorTranslator.FromHtml("#fae299");

        /// <summary>
        /// Both trees live for the item's lifetime, and each Paint call draws only one of them.
        /// </summary>
        protected LayerNode _emptyNode = new LayerNode();
        protected LayerNode _filledNode = new LayerNode();

        protected EnumItemBase(TModel model) : base(model)
        {
            // Runs inside the base constructor, so overrides of FilledTitleText, EmptyText and the
            // Initialize methods must not depend on fields that a subclass constructor sets.
            InitializeDrawNodes();

            this.MultiItemMaxItems = 1000;
        }

        /// <summary>
        /// Returns 100x30 while the item is empty and 100x40 once it holds a value, following the
        /// same IsEmpty test that Paint uses.
        /// </summary>
        public override Size OriginalSize
        {
            get
            {
                if (this.IsEmpty)
                {
                    return EMPTY_SIZE;
                }

                return FILLED_SIZE;
            }
        }

        protected void InitializeDrawNodes()
        {
            InitializeEmptyNode() ;
            InitializeFilledNode();
        }

        protected virtual void InitializeFilledNode()
        {
            // Shares the main layer's position handler, so both states are drawn at the same spot.
            _filledNode.SetMixedHandlers(base.MainLayerNode.PositionHandler,
                                         new AbsoluteSize(FILLED_SIZE));

            // Makes a 40x40 square at the card's origin; its height equals the 40 of FILLED_SIZE,
            // so the square fills the card vertically.
            var yellowRectNode = new RectangleNode().Apply(node =>
            {
                node.Color = YELLOW_BACKGROUND_COLOR;
            }).SetPosition(new RelativePosition(_filledNode, new Point()))
                .SetSize(new AbsoluteSize(new Size(40, 40)))
                .AppendTo(_filledNode);
            
            // A silver rule runs along the full bottom edge, and the yellow rule below it spans
            // only the square's width.
            new LineNode().SetColor(SILVER_LINE_COLOR)
                .SetPosition1(new AnchoredPosition(base.MainLayerNode).Anchor(AnchorPoints.Left).Anchor(AnchorPoints.Bottom))
                .SetPosition2(new AnchoredPosition(base.MainLayerNode).Anchor(AnchorPoints.Right).Anchor(AnchorPoints.Bottom))
                .AppendTo(_filledNode);

            new LineNode().SetColor(YELLOW_LINE_COLOR)
                .SetPosition1(new AnchoredPosition(yellowRectNode) .Anchor(AnchorPoints.Left).Anchor(AnchorPoints.Bottom))
                .SetPosition2(new AnchoredPosition(yellowRectNode).Anchor(AnchorPoints.Right).Anchor(AnchorPoints.Bottom))
                .AppendTo(_filledNode);


            // The 48-pixel left offset places the title 8 pixels to the right of the 40-pixel
            // square.
            var titleNode = new ShadowLabelNode().Apply(x =>
            {
                x.Font = new Font("Tahoma", 9, GraphicsUnit.Pixel);
                // Read once while the node is built, so later changes to FilledTitleText are not
                // shown.
                x.Text = this.FilledTitleText;
                x.PositionHandler = new AnchoredPosition(base.MainLayerNode).Anchor(AnchorPoints.Left, 48).Anchor(AnchorPoints.Top, 4);
            }).AppendTo(_filledNode);

            // The value label sits 1 pixel below the title; Link refreshes its text from the model
            // through OnMakeFilledText.
            new ShadowLabelNode().Apply(x =>
            {
                x.Font = new Font("Tahoma", 18, GraphicsUnit.Pixel);
                x.PositionHandler = new AnchoredPosition(titleNode).Anchor(AnchorPoints.Left).Anchor(AnchorPoints.Bottom, 1);

            }).Link(this, (node, model) => { node.Text = this.OnMakeFilledText(model); }).AppendTo(_filledNode);
       }

        protected abstract string OnMakeFilledText(TModel model);


        protected virtual void InitializeEmptyNode()
        {
            _emptyNode.SetMixedHandlers(base.MainLayerNode.PositionHandler,
                                       new AbsoluteSize(EMPTY_SIZE));


            // Unlike the filled state's fixed square, this rectangle takes the main layer's size
            // and so covers the whole card.
            var yellowRectNode = new RectangleNode().Apply(node =>
            {
                node.Color = YELLOW_BACKGROUND_COLOR;
            }).SetPosition(new RelativePosition(_emptyNode, new Point()))
                                                .SetSize(new AnchoredSize(base.MainLayerNode))
                                                .AppendTo(_emptyNode);

            // The add sign is placed 14 pixels from the left and 9 pixels from the top of the
            // empty card.
            new ImageNode().Apply(node =>
            {
                node.Image = InteractionRes.add_sign;
            }).SetPosition(new RelativePosition(_emptyNode, new Point(14, 9)))
                .AppendTo(_emptyNode);

            new LineNode().SetColor(SILVER_LINE_COLOR)
                .SetPosition1(new AnchoredPosition(base.MainLayerNode).Anchor(AnchorPoints.Left).Anchor(AnchorPoints.Bottom))
                .SetPosition2(new AnchoredPosition(base.MainLayerNode).Anchor(AnchorPoints.Right).Anchor(AnchorPoints.Bottom))
                .AppendTo(_emptyNode);

            new LineNode().SetColor(YELLOW_LINE_COLOR)
                .SetPosition1(new AnchoredPosition(yellowRectNode).Anchor(AnchorPoints.Left).Anchor(AnchorPoints.Bottom))
                .SetPosition2(new AnchoredPosition(yellowRectNode).Anchor(AnchorPoints.Right).Anchor(AnchorPoints.Bottom))
                .AppendTo(_emptyNode);

            new ShadowLabelNode().Apply(x =>
            {
                x.Text = this.EmptyText;

                x.Color = TITLE_COLOR;
                x.ShadowColor = TITLE_SHADOW_COLOR;
                // Uses the same 48-pixel left offset as the filled title, so the text lines up in
                // both states.
                x.PositionHandler = new AnchoredPosition(yellowRectNode).Anchor(AnchorPoints.Left, 48).Anchor(AnchorPoints.Top, 9);
}).AppendTo(_emptyNode);

        }

        public override void Paint(Graphics g, Font font, ItemStates state, Point translateOffset)
        {
            // The font, state and offset arguments are not used; only the chosen node tree is
            // painted.
            var node = base.IsEmpty ? _emptyNode : _filledNode;

            node.Paint(g);
        }

        protected abstract string FilledTitleText { get; }
        protected abstract string EmptyText { get;  }

    }
}
