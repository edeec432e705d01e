/*
 * Lays out a product row as a tree of draw nodes. ProductNodeBase supplies fixed-width cells
 * anchored from the right edge, each with a vertical line on its left. ChemistryProductNode fills
 * the row with name, extra info, count and manufacture group labels. A separate placeholder layer,
 * never appended to the row, is painted instead of the row while IsEmpty is set.
 */
#region

using System.Drawing;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes.Base;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Positions;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Sizes;
using Caldazo.Interaction.Lib.Interaction.Queues;

#endregion

namespace Caldazo.Interaction.Lib.Interaction.Draw.Nodes
{
    public class ProductNodeBase : LayerNode
    {
        /// <summary>
        /// Cells are 147 wide, and their right-anchor offsets are -147 times rightIndex (-147 for
        /// index 1, -294 for index 2), so successive indices are one cell width apart. The height
        /// is read through a lambda that calls this node's GetSize.
        /// </summary>
        protected LayerNode CreateCellNode(int rightIndex)
        {
            LayerNode cellNode =
                new LayerNode()
                    .SetPosition(new AnchoredPosition(this)
                        .Anchor(AnchorPoints.Right, -147 * rightIndex)
                        .Anchor(AnchorPoints.Top))
                    .SetSize(new GenericAdapterSize(() => new Size(147, GetSize().Height)))
                    .AppendTo(this);


            // Vertical divider from the cell's top-left corner to its bottom-left corner.
            new LineNode()
                .Apply(x =>
                {
                    x.PositionHandlerA = new AnchoredPosition(cellNode).Anchor(AnchorPoints.Top).Anchor(AnchorPoints.Left);
                    x.PositionHandlerB = new AnchoredPosition(cellNode).Anchor(AnchorPoints.Bottom).Anchor(AnchorPoints.Left);
                    x.Color = PaperInteractionQueue.DEFAULT_LINE_COLOR;
                })
                .AppendTo(cellNode);

            return cellNode;
        }
    }
    public class ChemistryProductNode : ProductNodeBase
    {
        private LabelNode _manufactureGroupNumberLabel;
        private LabelNode _productCountLabel;

        private LabelNode _productExtraInfoLabel;
        private LabelNode _productNameLabel;

        /// <summary>
        /// Not a child of this node; it is painted only from OnPaint while IsEmpty is true.
        /// </summary>
        readonly LayerNode _emptyLayerNode = new LayerNode();

        public ChemistryProductNode()
        {
            CreateDrawNodes();
        }

        void CreateDrawNodes()
        {
            CreateEmptyDrawNodes();

            // Placed 12 right and 10 down from this node. The extra-info label is anchored to it,
            // so this label must be created first.
            _productNameLabel =
                new LabelNode()
                    .SetPosition(new RelativePosition(this, new Point(12, 10)))
                    .SetFont(ProductFonts.LABEL)
                    .AppendTo(this);

            // Sits under the name label with left edges aligned, in grey.
            _productExtraInfoLabel =
                new LabelNode()
                    .SetFont(ProductFonts.PRODUCT_EXTRA)
                    .SetColor(ColorTranslator.FromHtml("#666666"))
                    .SetPosition(new AnchoredPosition(_productNameLabel)
                        .Anchor(AnchorPoints.Bottom)
                        .Anchor(AnchorPoints.Left))
                    .AppendTo(this);

            // Cell index 1 holds the count label and cell index 2 the manufacture group label,
            // each inset 13 from the cell's left and 17 from its top.
            LayerNode middleCell = CreateCellNode(1);

            _productCountLabel =
                new LabelNode()
                    .SetFont(ProductFonts.LABEL)
                    .SetPosition(new AnchoredPosition(middleCell)
                        .Anchor(AnchorPoints.Left,13)
                        .Anchor(AnchorPoints.Top,17))
                    .AppendTo(middleCell);

            LayerNode rightCell = CreateCellNode(2);

            _manufactureGroupNumberLabel =
                new LabelNode()
                    .SetFont(ProductFonts.LABEL)
                    .SetPosition(new AnchoredPosition(rightCell)
                        .Anchor(AnchorPoints.Left, 13)
                        .Anchor(AnchorPoints.Top, 17))
                    .AppendTo(rightCell);
        }

        void CreateEmptyDrawNodes()
        {
            // Placeholder text at 12, 16 inside the empty layer, in the same grey as the extra
            // info.
            new LabelNode()
                .Apply(x =>
                {
                    x.Text = "(Inserir Medicamento)";
                    x.PositionHandler = new RelativePosition(_emptyLayerNode, new Point(12, 16));
                    x.Color = ColorTranslator.FromHtml("#666666");
                    x.Font = ProductFonts.LABEL;
                })
                .AppendTo(_emptyLayerNode);

            // This line and the next mark the top and bottom edges of the empty layer.
            new LineNode()
                .Apply(x =>
                {
                    x.Color = PaperInteractionQueue.DEFAULT_LINE_COLOR;
                    x.PositionHandlerA = new AnchoredPosition(_emptyLayerNode)
                        .Anchor(AnchorPoints.Left).Anchor(AnchorPoints.Top);
                    x.PositionHandlerB = new AnchoredPosition(_emptyLayerNode)
                        .Anchor(AnchorPoints.Right).Anchor(AnchorPoints.Top);
                })
                .AppendTo(_emptyLayerNode);

            new LineNode()
                .Apply(x =>
                {
                    x.Color = PaperInteractionQueue.DEFAULT_LINE_COLOR;
                    x.PositionHandlerA = new AnchoredPosition(_emptyLayerNode)
                        .Anchor(AnchorPoints.Left).Anchor(AnchorPoints.Bottom);
                    x.PositionHandlerB = new AnchoredPosition(_emptyLayerNode)
                        .Anchor(AnchorPoints.Right).Anchor(AnchorPoints.Bottom);
                })
                .AppendTo(_emptyLayerNode);
        }

        /// <summary>
        /// Defaults to false, so a new row paints its labels and cells until this is set.
        /// </summary>
        public bool IsEmpty { get; set; }

        /// <summary>
        /// This property and the three after it pass straight through to label texts; the labels
        /// are created in the constructor, so they can be used at once.
        /// </summary>
        public string ProductName
        {
            get
            {
                return _productNameLabel.Text;
            }

            set
            {
                _productNameLabel.Text = value;
            }
        }

        public string ProductInfo
        {
            get
            {
                return _productExtraInfoLabel.Text;
            }

            set
            {
                _productExtraInfoLabel.Text = value;
            }
        }

        public string ManufactureGroup
        {
            get
            {
                return _manufactureGroupNumberLabel.Text;
            }

            set
            {
                _manufactureGroupNumberLabel.Text = value;
            }
        }

        public string ProductCount
        {
            get
            {
                return _productCountLabel.Text;
            }

            set
            {
                _productCountLabel.Text = value;
            }
        }

        /// <summary>
        /// The empty layer gets this node's position and size handlers on every paint, so it
        /// follows any later change to them. Returning early skips base.OnPaint.
        /// </summary>
        public override void OnPaint(Graphics g)
        {
            if(IsEmpty)
            {
                _emptyLayerNode.PositionHandler = PositionHandler;
                _emptyLayerNode.SizeHandler = SizeHandler;
                _emptyLayerNode.Paint(g);
                return;
            }

            base.OnPaint(g);
        }
    }
}
