/*
 * Draws one product row: a name with a grey extra-info line under it at the left, and three
 * fixed-width cells at the right holding a chemistry count, a pharmaco count and a manufacture
 * group. Each cell has a dividing line on its left edge. The constructor builds the whole node
 * tree once, and the string properties afterwards only change the text of those labels. A separate
 * placeholder layer, never appended to this node, holds a prompt label and top and bottom rules.
 * When IsEmpty is set, OnPaint draws that placeholder in the row's place instead of the normal
 * content.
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
    public class ChemistrySellProductNode : LayerNode
    {

        /// <summary>
        /// These label fields are assigned only in CreateDrawNodes and are what the public
        /// properties read and write, so they stay null until the constructor has run.
        /// </summary>
        private LabelNode _chemistryCountLabel;
        private LabelNode _extraInfoLabel;
        private LabelNode _manufactureGroupNumberLabel;
        private LabelNode _nameLabel;
        private LabelNode _pharmacoCountLabel;
        /// <summary>
        /// Created by its initializer and filled by CreateEmptyDrawNodes. It is not a child of this
        /// node, so it is only drawn through the IsEmpty branch of OnPaint.
        /// </summary>
        private readonly LayerNode _emptyLayerNode = new LayerNode();

        public ChemistrySellProductNode ()
        {
            // Building the tree here lets every property accessor rely on the label fields being
            // set.
            CreateDrawNodes();
        }

        #region Nodes

        private void CreateDrawNodes ()
        {
            CreateEmptyDrawNodes();

            _nameLabel = new LabelNode()
                .SetPosition( new RelativePosition( this, new Point( 12 , 10) ) )
                .SetFont(ProductFonts.LABEL)
                .AppendTo( this );

            // Anchored to the name label's bottom-left, so the info line sits directly under the
            // name and follows it if the name moves.
            _extraInfoLabel = new LabelNode()
                .SetPosition( new AnchoredPosition( _nameLabel )
                                  .Anchor( AnchorPoints.Bottom )
                                  .Anchor( AnchorPoints.Left ) )
                .SetFont(ProductFonts.PRODUCT_EXTRA)
                .SetColor(ColorTranslator.FromHtml("#666666"))
                .AppendTo( this );

            // Cell indexes count from the right edge: 1 is the rightmost cell, so from left to
            // right the columns read manufacture group, pharmaco count, chemistry count.
            var chemistryCellNode = CreateCellNode( 1 );

            // Each value label is inset 13 px from its cell's left and 17 px from its top, and is
            // appended to the cell rather than to the row.
            _chemistryCountLabel = new LabelNode()
                .SetPosition( new AnchoredPosition( chemistryCellNode )
                                  .Anchor( AnchorPoints.Left , 13 )
                                  .Anchor( AnchorPoints.Top , 17 ) )
                .SetFont(ProductFonts.LABEL)
                .AppendTo( chemistryCellNode );

            var pharmacoCellNode = CreateCellNode( 2 );

            _pharmacoCountLabel = new LabelNode()
                .SetPosition( new AnchoredPosition( pharmacoCellNode ).Anchor( AnchorPoints.Left , 13 )
                                  .Anchor( AnchorPoints.Top , 17 ) )
                .SetFont(ProductFonts.LABEL)
                .AppendTo( pharmacoCellNode );

            var manufactureCellNode = CreateCellNode( 3 );

            _manufactureGroupNumberLabel = new LabelNode()
                .SetPosition( new AnchoredPosition( manufactureCellNode ).Anchor( AnchorPoints.Left , 13 )
                                  .Anchor( AnchorPoints.Top , 17 ) )
                .SetFont(ProductFonts.LABEL)
                .AppendTo( manufactureCellNode );

        }

        /// <summary>
        /// Cells are 147 wide and offset by -147 × rightIndex from this node's right edge: 1 gives
        /// -147, 2 gives -294 and 3 gives -441. Consecutive indexes therefore give adjacent cells.
        /// </summary>
        private LayerNode CreateCellNode ( int rightIndex )
        {
            // The height comes from a lambda calling GetSize(), so the cell follows the row's
            // current height each time its size is asked for, rather than copying it once.
            var cellNode = new LayerNode()
                .SetPosition(
                    new AnchoredPosition( this ).Anchor( AnchorPoints.Right , -147 * rightIndex )
                        .Anchor( AnchorPoints.Top ) )
                .SetSize( new GenericAdapterSize( () => new Size( 147 , GetSize().Height ) ) )
                .AppendTo( this );

            // The separator runs from the cell's top-left to its bottom-left corner, forming the
            // border between this cell and whatever lies to its left.
            new LineNode()
                .Apply( x =>
                        {
                            x.PositionHandlerA = new AnchoredPosition(
                                cellNode ).Anchor( AnchorPoints.Top )
                                .Anchor( AnchorPoints.Left );
                            x.PositionHandlerB = new AnchoredPosition(
                                cellNode ).Anchor( AnchorPoints.Bottom )
                                .Anchor( AnchorPoints.Left );
                            x.Color = PaperInteractionQueue.DEFAULT_LINE_COLOR;
                        } )
                .AppendTo( cellNode );
            return cellNode;
        }
        #endregion

        /// <summary>
        /// Only switches what OnPaint draws; the label texts are kept while it is true.
        /// </summary>
        public bool IsEmpty { get; set; }

        /// <summary>
        /// These properties pass straight through to the label text, with no formatting or
        /// validation.
        /// </summary>
        public string ChemistryName
        {
            get { return _nameLabel.Text; }
            set { _nameLabel.Text = value; }
        }

        public string ChemistryInfo
        {
            get { return _extraInfoLabel.Text; }
            set { _extraInfoLabel.Text = value; }
        }

        public string ManufactureGroup
        {
            get { return _manufactureGroupNumberLabel.Text; }
            set { _manufactureGroupNumberLabel.Text = value; }
        }
        

        public string ChemistryCount
        {
            get { return _chemistryCountLabel.Text; }
            set { _chemistryCountLabel.Text = value; }
        }

        public string PharmacoCount
        {
            get { return _pharmacoCountLabel.Text; }
            set { _pharmacoCountLabel.Text = value; }
        }

        private void CreateEmptyDrawNodes()
        {
           // The placeholder prompt sits 12 by 16 px from the placeholder layer's origin, in the
           // same grey as the extra-info line.
           new LabelNode().Apply( x =>
           {
               x.Text = "(Inserir Medicamento)";
               x.PositionHandler = new RelativePosition(_emptyLayerNode, new Point(12, 16));
               x.Color = ColorTranslator.FromHtml("#666666");
               x.Font = ProductFonts.LABEL;
           }).AppendTo(_emptyLayerNode);


            // The top and bottom rules are anchored to the placeholder's corners, so they span
            // whatever width it is given.
            new LineNode().Apply( x =>
            {
                x.Color = PaperInteractionQueue.DEFAULT_LINE_COLOR;
                x.PositionHandlerA = new AnchoredPosition(_emptyLayerNode).Anchor(AnchorPoints.Left).Anchor(AnchorPoints.Top);
                x.PositionHandlerB = new AnchoredPosition(_emptyLayerNode).Anchor(AnchorPoints.Right).Anchor(AnchorPoints.Top);
            }).AppendTo(_emptyLayerNode);

            new LineNode().Apply( x =>
            {
                x.Color = PaperInteractionQueue.DEFAULT_LINE_COLOR;
                x.PositionHandlerA = new AnchoredPosition(_emptyLayerNode).Anchor(AnchorPoints.Left).Anchor(AnchorPoints.Bottom);
                x.PositionHandlerB = new AnchoredPosition(_emptyLayerNode).Anchor(AnchorPoints.Right).Anchor(AnchorPoints.Bottom);
            }).AppendTo(_emptyLayerNode);
        }

        public override void OnPaint(Graphics g)
        {
            if (IsEmpty)
            {
                // The placeholder borrows this row's position and size handlers just before
                // painting, so it lines up with the row even if those handlers changed after
                // construction. Returning skips base.OnPaint, so none of the normal labels or
                // cells appear.
                _emptyLayerNode.PositionHandler = PositionHandler;
                _emptyLayerNode.SizeHandler = SizeHandler;
                _emptyLayerNode.Paint(g);
                return;
            }

            base.OnPaint( g );
        }
    }
}
