/*
 * Draws one medicine product entry in one of two modes, chosen by IsEmpty. The constructor builds
 * both modes. The first is a detached layer holding placeholder text between two horizontal lines.
 * The second is the normal content: a name label with an info line under it, plus two cells from
 * the base class, one holding the count and one the manufacture group. The four string properties
 * pass straight through to those labels, and OnPaint picks the mode on every paint, so changing
 * IsEmpty takes effect on the next repaint without rebuilding any nodes.
 */
using System.Drawing;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes.Base;
using Caldazo.Interaction.Lib.Interaction.Queues;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Positions;

namespace Caldazo.Interaction.Lib.Interaction.Draw.Nodes
{
    public class MedicineProductNode : ProductNodeBase
    {
        #region Private members

        private LabelNode _manufactureGroupNumberLabel;
        private LabelNode _productCountLabel;
        private LabelNode _productExtraInfoLabel;
        private LabelNode _productNameLabel;
        /// <summary>
        /// This layer is never appended to this node, so it is drawn only by the explicit call in
        /// OnPaint. The field initializer runs before the constructor body, so the layer already
        /// exists when CreateEmptyDrawNodes fills it.
        /// </summary>
        private readonly LayerNode _emptyLayerNode = new LayerNode();

        #endregion


        public MedicineProductNode()
        {
            CreateDrawNodes();
        }

        private void CreateDrawNodes()
        {
            CreateEmptyDrawNodes();
            
            _productNameLabel = new LabelNode()
                .SetPosition(new RelativePosition(this, new Point(12,10)))
                .SetFont(ProductFonts.LABEL)
                .AppendTo(this);

            _productExtraInfoLabel = new LabelNode()
                .SetFont(ProductFonts.PRODUCT_EXTRA)
                .SetColor(ColorTranslator.FromHtml("#666666"))
                .SetPosition(
                    new AnchoredPosition(_productNameLabel).Anchor(AnchorPoints.Bottom).Anchor(AnchorPoints.Left))
                .AppendTo(this);


            var cell1 = CreateCellNode(1);

            // The count label is appended to the cell rather than to this node, offset 13 and 17
            // from the cell's left and top anchors. The group label below uses the same offsets in
            // the second cell.
            _productCountLabel = new LabelNode()
                .SetFont(ProductFonts.LABEL)
                .SetPosition(
                    new AnchoredPosition(cell1).Anchor(AnchorPoints.Left, 13).Anchor(AnchorPoints.Top, 17))
                .AppendTo(cell1);

            var cell2 = CreateCellNode(2);

            _manufactureGroupNumberLabel = new LabelNode()
                .SetFont(ProductFonts.LABEL)
                .SetPosition(
                    new AnchoredPosition(cell2).Anchor(AnchorPoints.Left, 13).Anchor(AnchorPoints.Top, 17))
                .AppendTo(cell2);
        }

        private void CreateEmptyDrawNodes()
        {
            new LabelNode()
                .Apply(x =>
                    {
                        x.Text = "(Inserir Medicamento)";
                        x.PositionHandler = new RelativePosition(_emptyLayerNode, new Point(12, 16));
                        // This uses the same color as the info label under the product name.
                        x.Color = ColorTranslator.FromHtml("#666666");
                        x.Font = ProductFonts.LABEL;
                    })
                .AppendTo(_emptyLayerNode);

            new LineNode()
                .Apply(x =>
                    {
                        x.Color = PaperInteractionQueue.DEFAULT_LINE_COLOR;
                        // The two lines use the layer's top corners here and its bottom corners
                        // below, framing the placeholder text.
                        x.PositionHandlerA = new AnchoredPosition(_emptyLayerNode).Anchor(AnchorPoints.Left).Anchor(AnchorPoints.Top);
                        x.PositionHandlerB = new AnchoredPosition(_emptyLayerNode).Anchor(AnchorPoints.Right).Anchor(AnchorPoints.Top);
                    })
                .AppendTo(_emptyLayerNode);

            new LineNode()
                .Apply(x =>
                    {
                        x.Color = PaperInteractionQueue.DEFAULT_LINE_COLOR;
                        x.PositionHandlerA = new AnchoredPosition(_emptyLayerNode).Anchor(AnchorPoints.Left).Anchor(AnchorPoints.Bottom);
                        x.PositionHandlerB = new AnchoredPosition(_emptyLayerNode).Anchor(AnchorPoints.Right).Anchor(AnchorPoints.Bottom);
                    })
                .AppendTo(_emptyLayerNode);
        }


        #region Public Properties

        /// <summary>
        /// IsEmpty defaults to false, so a new node paints its labels and cells until a caller sets
        /// it.
        /// </summary>
        public bool IsEmpty { get; set; }

        public string ProductName
        {
            get { return _productNameLabel.Text; }
            set { _productNameLabel.Text = value; }
        }

        public string ProductInfo
        {
            get { return _productExtraInfoLabel.Text; }
            set { _productExtraInfoLabel.Text = value; }
        }

        public string ManufactureGroup
        {
            get { return _manufactureGroupNumberLabel.Text; }
            set { _manufactureGroupNumberLabel.Text = value; }
        }

        public string ProductCount
        {
            get { return _productCountLabel.Text; }
            set { _productCountLabel.Text = value; }
        }

        #endregion

        public override void OnPaint(Graphics g)
        {
            // When the node is empty, base.OnPaint is skipped entirely, so this call does not
            // paint the labels and cells built in CreateDrawNodes.
            if (IsEmpty)
            {
                // The layer has no position or size of its own, so it borrows this node's handlers
                // right before painting. This keeps it in step with any move or resize since the
                // last paint.
                _emptyLayerNode.PositionHandler = PositionHandler;
                _emptyLayerNode.SizeHandler = SizeHandler;
                _emptyLayerNode.Paint(g);
            }
            else
                base.OnPaint(g);
        }
    }
}
