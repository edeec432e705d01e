/*
 * Shows one product movement entry as an interaction item with two states: an empty "new entry"
 * placeholder and a filled row. The constructor sets IsEmpty from the model's state, and that flag
 * decides deletability and the reported size. The filled state has a one-line text from
 * OnMakeFilledText and a node tree built in InitializeFilledNode, whose value labels take their
 * text from the item's Model.
 */
using Caldazo.Academy.BoutiquePlugin.Models;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes.Base;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Positions;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Sizes;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction.Items;
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.BoutiquePlugin.Interactions.Items
{
    [ItemCategory("Movimentação de Produtos", 1)]
    public class ProductMovimentationItem : EnumItemBase<ProductMovimentationModel>
    {
        /// <summary>
        /// Row height shared by OriginalSize, the filled node's size and the yellow strip's height,
        /// so changing it resizes all three together.
        /// </summary>
        const int HEIGTH = 100;

        public ProductMovimentationItem(ProductMovimentationModel model)
            : base(model)
        {
            // A model still in the New state makes the item the empty placeholder; any other state
            // shows the filled layout.
            IsEmpty = (model.ModelState == ModelStates.New);
            IsMultiItem = true;
        }

        public ProductMovimentationItem()
            : this(new ProductMovimentationModel())
        {
        }

        public override bool CanDelete
        {
            // Only filled items can be deleted; the empty placeholder cannot.
            get { return !IsEmpty; }
        }

        protected override string OnMakeFilledText(ProductMovimentationModel model)
        {
            // A null description becomes empty and is padded to 50 characters before the quantity.
            // For example, "Saia" with 2 gives "Saia", then 46 spaces, then "2". PadRight never
            // truncates, so a longer description runs straight into the quantity.
            return string.Format("{0}{1}", (model.ProductDescription ?? string.Empty).PadRight(50), model.Quantity);
        }

        protected override string FilledTitleText { get { return "Produto                                Quantidade"; } }

        protected override string EmptyText { get { return "Novo lançamento de Produto"; } }

        public override System.Drawing.Size OriginalSize
        {
            get { return IsEmpty ? EMPTY_SIZE : new System.Drawing.Size(100, HEIGTH); }
        }

        protected override void InitializeFilledNode()
        {
            // The filled node follows the main layer's position but keeps a fixed 100 by HEIGTH
            // size.
            _filledNode.SetMixedHandlers(MainLayerNode.PositionHandler,  new AbsoluteSize(new System.Drawing.Size(100, HEIGTH)));

            // A 40-wide yellow strip sits at the filled node's origin; the captions start at left
            // offset 48, clear of it.
            var bg = new RectangleNode().Apply(node => node.Color = YELLOW_BACKGROUND_COLOR)
                .SetPosition(new RelativePosition(_filledNode))
                .SetSize(new AbsoluteSize(new System.Drawing.Size(40, HEIGTH)))
                .AppendTo(_filledNode);

            // The silver line spans the main layer's whole bottom edge, and the yellow line after
            // it spans only the strip's bottom.
            new LineNode().SetColor(SILVER_LINE_COLOR)
                .SetPosition1(new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Left).Anchor(AnchorPoints.Bottom))
                .SetPosition2(new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Right).Anchor(AnchorPoints.Bottom))
                .AppendTo(_filledNode);

            new LineNode().SetColor(YELLOW_LINE_COLOR)
                .SetPosition1(new AnchoredPosition(bg).Anchor(AnchorPoints.Left).Anchor(AnchorPoints.Bottom))
                .SetPosition2(new AnchoredPosition(bg).Anchor(AnchorPoints.Right).Anchor(AnchorPoints.Bottom))
                .AppendTo(_filledNode);

            var productNode = new ShadowLabelNode().Apply(x =>
            {
                x.Font = new System.Drawing.Font("Tahoma", 9, System.Drawing.GraphicsUnit.Pixel);
                x.Text = "Produto:";
                x.PositionHandler = new AnchoredPosition(MainLayerNode)
                .Anchor(AnchorPoints.Left, 48)
                .Anchor(AnchorPoints.Top, 4);
            })
           .AppendTo(_filledNode);

            // The value label sits just below the caption, aligned to its left edge. Its text
            // comes from the item's Model through Link rather than being set once.
            new ShadowLabelNode().Apply(x =>
            {
                x.Font = new System.Drawing.Font("Tahoma", 18, System.Drawing.GraphicsUnit.Pixel);
            })
            .SetPosition(new AnchoredPosition(productNode)
                .Anchor(AnchorPoints.Left, 0)
                .Anchor(AnchorPoints.Bottom, 1))
            .Link(this, (node, model) => node.Text = Model.ProductDescription)
            .AppendTo(_filledNode);


            var quantityNode = new ShadowLabelNode().Apply(x =>
            {
                x.Font = new System.Drawing.Font("Tahoma", 9, System.Drawing.GraphicsUnit.Pixel);
                x.Text = "Quantidade:";
                x.PositionHandler = new AnchoredPosition(MainLayerNode)
                .Anchor(AnchorPoints.Left, 348)
                .Anchor(AnchorPoints.Top, 4);
            })
           .AppendTo(_filledNode);

            // Quantity is shown with decimal.ToString, so it follows the current culture's number
            // format.
            new ShadowLabelNode().Apply(x =>
            {
                x.Font = new System.Drawing.Font("Tahoma", 18, System.Drawing.GraphicsUnit.Pixel);
            })
            .SetPosition(new AnchoredPosition(quantityNode)
                .Anchor(AnchorPoints.Left, 0)
                .Anchor(AnchorPoints.Bottom, 1))
            .Link(this, (node, model) => node.Text = Model.Quantity.ToString())
            .AppendTo(_filledNode);
        }
    }
}
