/*
 * Shows one expense record as a drawn card: an empty placeholder when the model is new, otherwise
 * a yellow strip beside the amount, the due date and the description. InitializeFilledNode builds
 * the filled node tree once, and its linked labels copy the model's values into text. Before
 * painting, PrepareForPaint measures whichever node is active, stores the result in `_width` and
 * `_heigth`, and calls ResetSize. OriginalSize and ResetSize then turn that stored measure into
 * the item's bounds.
 */
using System.Drawing;
using Caldazo.Academy.Lib.Interactions.Items;
using Caldazo.Interaction.Lib.DrawModelLib;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes.Base;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes.Layouts;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Positions;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Sizes;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction.Items;
using Caldazo.Academy.Lib.Interactions.DrawNodes;
using Caldazo.Academy.Lib.Models.Finances;
using System.Diagnostics;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace FinancesPlugin.Interactions.Items
{
    [ItemCategory("Operação Fidelidade", 1)]
    public class ExpenseMainItem : EnumItemBase<ExpenseMainModel>
    {
        /// <summary>
        /// Outer stack that holds all the text rows, placed at the main layer's position rather
        /// than inside the yellow strip.
        /// </summary>
        private StackLayout _rootLayout;
        /// <summary>
        /// Filled height and width used by OriginalSize; they keep these starting values until
        /// PrepareForPaint first stores a measured size.
        /// </summary>
        private int _heigth = 150;
        private int _width = 100;
        /// <summary>
        /// Off-screen 10x10 surface, used only to give Measure a drawing context when no real paint
        /// surface is at hand.
        /// </summary>
        private Graphics _dummyGraphics = Graphics.FromImage(new Bitmap(10, 10));
        public ExpenseMainItem(ExpenseMainModel model)
            : base(model)
        {
            // A model still in the New state is shown as the empty placeholder, and that choice is
            // fixed here for the item's life.
            IsEmpty = model.ModelState == Caldazo.Interaction.Lib.Interaction.Models.ModelStates.New;
            IsMultiItem = true;
        }
        public ExpenseMainItem()
            : this(new ExpenseMainModel())
        {
        }

        public override bool CanDelete
        {
            // Only a filled item, one that wraps an existing record, offers deletion.
            get { return !IsEmpty; }
        }

        protected override string OnMakeFilledText(ExpenseMainModel model)
        {
            // Returns an empty string, because the filled card draws its own labels through the
            // node tree.
            return "";
        }

        protected override string FilledTitleText
        {
            get { return "Despesa"; }
        }

        protected override string EmptyText
        {
            get { return "Registrar nova despesa clonada   ..."; }
        }

        public override Size OriginalSize
        {
            // The stored size applies only when filled. Before any measure it is 100 wide by 150
            // high.
            get { return IsEmpty ? EMPTY_SIZE : new Size(_width, _heigth); }
        }

        public override void ToSize(Size newSize)
        {
            base.ToSize(newSize);
        }

        /// <summary>
        /// Draws only the active node onto `g`. The font, state and offset arguments are not used.
        /// </summary>
        public override void Paint(Graphics g, Font font, Caldazo.Interaction.Lib.Interaction.Items.ItemStates state, Point translateOffset)
        {
            LayerNode mainLayerNode = IsEmpty ? _emptyNode : _filledNode;
            mainLayerNode.Paint(g);
        }

        public override void PrepareForPaint()
        {
            // Chooses the same node that Paint will draw, so the size stored below matches what
            // appears on screen.
            LayerNode mainLayerNode = IsEmpty ? _emptyNode : _filledNode;
            var p = MainLayerNode.PositionHandler.GetLocation();
            var s = MainLayerNode.GetSize();
            Trace.WriteLine(string.Format("MainLayerNode.PositionHandler.GetLocation() = {0}", MainLayerNode.PositionHandler.GetLocation()));
            var rect = new RectangleF(p, s);
            var context = new NodeContext(_dummyGraphics);
            // Measure starts from the main layer's current location and size. The float result is
            // truncated when stored, so a measure of 212.7 x 98.4 becomes 212 x 98.
            var mesureRect = mainLayerNode.Measure(rect, context);
            _width = (int)mesureRect.Width;
            _heigth = (int)mesureRect.Height;
            // Must run after `_width` and `_heigth` are set, so the bounds pick up the new measure
            // at once.
            ResetSize();
        }

        public override void ResetSize()
        {
            _currentSize = OriginalSize;
            Rectangle bounds = Bounds;

            // Keeps the current location and width and takes only the height from OriginalSize.
            // With bounds (10, 20, 300, 50) and a measured height of 98, the result is (10, 20,
            // 300, 98).
            Rectangle res = new Rectangle(bounds.Location, new Size(Bounds.Width, _currentSize.Height));
            SetBounds(res);
        }

        public override Size Size
        {
            get
            {
                return base.Size;
            }
        }

        protected override void InitializeFilledNode()
        {
            // Follows the main layer's position and starts with a 100x100 size. IsAutoSize on the
            // next line lets the children decide the final extent.
            _filledNode
                .SetMixedHandlers(MainLayerNode.PositionHandler, new AbsoluteSize(new Size(100, 100)));

            _filledNode.IsAutoSize = true;

            // Yellow strip 40 wide and 100 high, anchored relative to the filled node's left edge.
            new RectangleNode().Apply(node => node.Color = YELLOW_BACKGROUND_COLOR)
                .SetPosition(new RelativePosition(_filledNode))
                .SetSize(new AbsoluteSize(new Size(40, 100)))
                .AppendTo(_filledNode);

            _rootLayout = new StackLayout()
                .AppendTo(_filledNode)
                .SetPosition(MainLayerNode.PositionHandler);

            var textLayout = new StackLayout().AppendTo(_rootLayout)
                .Apply(node =>
                {
                    // A left margin of 48 clears the 40-pixel strip and leaves an 8-pixel gap. The
                    // vertical stack puts the first row above the second.
                    node.LayoutInfo.MarginLeft = 48;
                    node.LayoutInfo.MarginTop = 3;
                    node.Orientation = StackLayout.Orientations.Vertical;
                });

            var textVerticalLayout1 = new StackLayout().AppendTo(textLayout)
                .Apply(node =>
                {
                    node.Orientation = StackLayout.Orientations.Horizontal;
                });

            var textVerticalLayout2 = new StackLayout().AppendTo(textLayout)
                .Apply(node =>
                {
                    node.Orientation = StackLayout.Orientations.Horizontal;
                });

            var textHorizontalLayout1 = new StackLayout().AppendTo(textVerticalLayout1).
                Apply(node =>
                {
                    node.Orientation = StackLayout.Orientations.Vertical;
                });

            // Second column of the first row: the 30-pixel left margin separates the due date from
            // the amount.
            var textHorizontalLayout2 = new StackLayout().AppendTo(textVerticalLayout1).
                Apply(node =>
                {
                    node.LayoutInfo.MarginLeft = 30;
                    node.Orientation = StackLayout.Orientations.Vertical;
                });

            var textHorizontalLayout3 = new StackLayout().AppendTo(textVerticalLayout2).
                Apply(node =>
                {
                    node.Orientation = StackLayout.Orientations.Vertical;
                });

            // Extra space above and below the description row sets it apart from the amount and
            // date row.
            textHorizontalLayout3.LayoutInfo.MarginTop = 20;
            textHorizontalLayout3.LayoutInfo.MarginBottom = 20;

            new ShadowLabelNode().Apply(x =>
            {
                x.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.GraphicsUnit.Pixel);
                x.Text = "Valor:";
            }).AppendTo(textHorizontalLayout1);

            new ShadowLabelNode().Apply(x =>
            {
                x.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.GraphicsUnit.Pixel);
            }).Link(this, (node, model) =>
            {
                // The "C" format writes the amount as currency for the current culture, so the
                // symbol and separators depend on the running machine.
                string rateCaption = DataConvert.ToDecimal(Model.Amount,0).ToString("C");
                node.Text = rateCaption;
            }).AppendTo(textHorizontalLayout1);

            new ShadowLabelNode().Apply(x =>
            {
                x.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.GraphicsUnit.Pixel);
                x.Text = "Vencimento";
            }).AppendTo(textHorizontalLayout2);

            new ShadowLabelNode().Apply(x =>
            {
                x.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.GraphicsUnit.Pixel);
            }).Link(this, (node, model) =>
            {
                // The "d" format gives the current culture's short date pattern.
                node.Text = DataConvert.ToDateTime(Model.DealDate).ToString("d");
            }).AppendTo(textHorizontalLayout2);

            new ShadowLabelNode().Apply(x =>
            {
                x.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.GraphicsUnit.Pixel);
                x.Text = "Descrição";
            }).AppendTo(textHorizontalLayout3);

            new ShadowLabelNode().Apply(x =>
            {
                x.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.GraphicsUnit.Pixel);
            }).Link(this, (node, model) =>
            {
                // Reads the item's Model property, not the lambda's `model` argument, and shows
                // the description as it is.
                string itemDescription = Model.Description;
                node.Text = itemDescription;
            }).AppendTo(textHorizontalLayout3);
        }
    }
}
