/*
 * Shows one recorded contact interaction as a drawable item that is either empty or filled. A
 * model in the New state makes the item empty, and that flag then picks the node to paint, the
 * reported size and whether the item can be deleted. InitializeFilledNode builds a tree of stacked
 * layouts and labels whose text is pulled from the model through Link callbacks. PrepareForPaint
 * measures the active node with an off-screen Graphics, and ResetSize then makes the item's height
 * match that measured content.
 */
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Interactions.DrawNodes;
using Caldazo.Academy.Lib.Interactions.Items;
using Caldazo.Academy.Lib.Models.CustomerRelationship;
using Caldazo.Interaction.Lib.DrawModelLib;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes.Base;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes.Layouts;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Positions;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Sizes;
using Caldazo.Interaction.Lib.Interaction.Items;
using Caldazo.Interaction.Lib.Interaction.Models;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;


namespace CustomerRelationshipPlugin.Interactions.Items
{
    [Caldazo.Interaction.Lib.Interaction.Attributes.ItemCategory("Operação Fidelidade", 1)]
    public class PersonContactInteractionMainItem : EnumItemBase<PersonContactInteractionMainModel>
    {

        /// <summary>
        /// Root stack layout of the filled view, placed by the main layer's position handler.
        /// </summary>
        private StackLayout _rootLayout;

        #region Constructores

        /// <summary>
        /// IsEmpty is fixed here from the model state, so Paint, OriginalSize and CanDelete all
        /// follow this single check.
        /// </summary>
        public PersonContactInteractionMainItem(PersonContactInteractionMainModel model) : base(model)
        {
            IsEmpty = Model.ModelState == ModelStates.New;
            IsMultiItem = true;

        }

        /// <summary>
        /// Fallback filled size (100 wide, 150 high) until PrepareForPaint replaces it with the
        /// measured one.
        /// </summary>
        private int _heigth = 150, _width = 100;
        /// <summary>
        /// A Graphics backed by a 10x10 bitmap, kept only so nodes can be measured outside a real
        /// paint call.
        /// </summary>
        private Graphics _dummyGraphics = Graphics.FromImage(new Bitmap(10, 10));

        /// <summary>
        /// Starts from a fresh model, so IsEmpty depends on the state that model is created with.
        /// </summary>
        public PersonContactInteractionMainItem() : this(new PersonContactInteractionMainModel()) { }
        #endregion

        #region overloads
        /// <summary>
        /// Only a filled item can be deleted.
        /// </summary>
        public override Boolean CanDelete
        {
            get { return !IsEmpty; }
        }
        /// <summary>
        /// The filled view shows no text here, because its content comes from the label nodes in
        /// InitializeFilledNode.
        /// </summary>
        protected override String OnMakeFilledText(PersonContactInteractionMainModel model)
        {
            return "";
        }
        protected override String FilledTitleText
        {
            get { return "Interação"; }
        }
        protected override String EmptyText
        {
            get { return "Registrar nova interação   ..."; }
        }
        /// <summary>
        /// An empty item uses EMPTY_SIZE, and a filled one uses the last measured size, which is
        /// 100x150 before any measurement.
        /// </summary>
        public override Size OriginalSize
        {
            get
            {
                if (IsEmpty)
                {
                    return EMPTY_SIZE;
                }
                else
                {
                    return new Size(_width, _heigth);
                }
            }
        }

        public override void ToSize(Size newSize)
        {
            base.ToSize(newSize);
        }

        /// <summary>
        /// Font, state and offset are not used, and the node picked by IsEmpty draws itself.
        /// </summary>
        public override void Paint(Graphics g, Font font, ItemStates state, Point translateOffset)
        {
            (IsEmpty ? _emptyNode : _filledNode).Paint(g);
        }

        /// <summary>
        /// Measures the active node within the main layer's location and size, then truncates the
        /// result. For example, 312.7 x 88.4 becomes a width of 312 and a height of 88 before
        /// ResetSize applies it.
        /// </summary>
        public override void PrepareForPaint()
        {
            var node = IsEmpty ? _emptyNode : _filledNode;

            Point location = MainLayerNode.PositionHandler.GetLocation();

            Size size = MainLayerNode.GetSize();

            Trace.WriteLine($"MainLayerNode.PositionHandler.GetLocation() = {MainLayerNode.PositionHandler.GetLocation()}");

            RectangleF drawScope = new RectangleF(location, size);

            NodeContext context = new NodeContext(_dummyGraphics);
            RectangleF r = node.Measure(drawScope, context);
            _width = (int)r.Width;
            _heigth = (int)r.Height;
            ResetSize();

        }

        /// <summary>
        /// Keeps the current location and width of the bounds and takes only the height from
        /// OriginalSize. For example, bounds 200 wide with a measured 312x88 become 200x88.
        /// </summary>
        public override void ResetSize()
        {
            _currentSize = OriginalSize;
            Rectangle bounds = new Rectangle(Bounds.Location, new Size(Bounds.Width, _currentSize.Height));
            SetBounds(bounds);
        }

        public override Size Size => base.Size;

        #endregion
        protected override void InitializeFilledNode()
        {


            // The node starts at 100x100 but auto-sizes to its children, and it shares the main
            // layer's position.
            _filledNode.SetMixedHandlers(MainLayerNode.PositionHandler, new AbsoluteSize(new Size(100, 100)));
            _filledNode.IsAutoSize = true;

            // A yellow strip 40 wide and 100 high at the node's top-left corner. The 48-pixel left
            // margin set below keeps the text to the right of it.
            new RectangleNode().Apply(node => node.Color = YELLOW_BACKGROUND_COLOR).SetPosition(new RelativePosition(_filledNode, new Point(0, 0))).SetSize(new AbsoluteSize(new Size(40, 100))).AppendTo(_filledNode);

            _rootLayout = new StackLayout().AppendTo(_filledNode).SetPosition(MainLayerNode.PositionHandler);

            var repeaterLayout = new StackLayout().AppendTo(_rootLayout);

            repeaterLayout.LayoutInfo.MarginLeft = 48;
            repeaterLayout.LayoutInfo.MarginTop = 3;

            // The vertical repeater stacks two rows: date, contact type and responsible person
            // first, then the content.
            repeaterLayout.Orientation = StackLayout.Orientations.Vertical;

            var inputLayout = new StackLayout().AppendTo(repeaterLayout);
            inputLayout.Orientation = StackLayout.Orientations.Horizontal;

            var inputLayout2 = new StackLayout().AppendTo(repeaterLayout);
            inputLayout2.Orientation = StackLayout.Orientations.Horizontal;

            var dateLayout = new StackLayout().AppendTo(inputLayout);
            dateLayout.Orientation = StackLayout.Orientations.Vertical;

            // The margins of 30 and 52 space the three columns of the first row.
            var whitelist = new StackLayout().AppendTo(inputLayout);
            whitelist.LayoutInfo.MarginLeft = 30;
            whitelist.Orientation = StackLayout.Orientations.Vertical;
            

            var reportLayout = new StackLayout().AppendTo(inputLayout);
            reportLayout.LayoutInfo.MarginLeft = 52;
            reportLayout.Orientation = StackLayout.Orientations.Vertical;

            var contentLayout = new StackLayout().AppendTo(inputLayout2);
            contentLayout.Orientation = StackLayout.Orientations.Vertical;
            contentLayout.LayoutInfo.MarginTop = 20;
            contentLayout.LayoutInfo.MarginBottom = 20;


            // Each field is a small 9-pixel caption followed by a larger value label in the same
            // column.
            var label = new ShadowLabelNode().Apply(x =>
            {
                x.Font = new Font("Tahoma", 9, GraphicsUnit.Pixel);
                x.Text = "Data:";

            }).AppendTo(dateLayout);


            // Link callbacks refill the value text from the model, so the labels show the model's
            // current values.
            new ShadowLabelNode().Apply(x =>
            {
                x.Font = new Font("Tahoma", 18, GraphicsUnit.Pixel);

            }).Link(this, (node, model) =>
            {

                var text = DataConvert.ToDateTime(Model.ContactDate).ToString();
                node.Text = text;
            }).AppendTo(dateLayout);

            label = new ShadowLabelNode().Apply(x =>
            {
                x.Font = new Font("Tahoma", 9, GraphicsUnit.Pixel);
                x.Text = "Tipo do contato";

            }).AppendTo(whitelist);


            new ShadowLabelNode().Apply(x =>
            {
                x.Font = new Font("Tahoma", 18, GraphicsUnit.Pixel);

            }).Link(this, (node, model) =>
            {

                // ContactType becomes an int, with 0 when it cannot be converted, and is shown as
                // the description of that enum value.
                node.Text = EnumExtensions.GetDescription((EnumPersonContactType)DataConvert.ToInt32(Model.ContactType, 0));
            }).AppendTo(whitelist);

            label = new ShadowLabelNode().Apply(x =>
            {
                x.Font = new Font("Tahoma", 9, GraphicsUnit.Pixel);
                x.Text = "Responsável";

            }).AppendTo(reportLayout);

            new ShadowLabelNode().Apply(x =>
            {
                x.Font = new Font("Tahoma", 18, GraphicsUnit.Pixel);

            }).Link(this, (node, model) =>
            {
                // EmployeeId becomes a long, with 0 when it cannot be converted, and the matching
                // person's Name is shown.
                node.Text = Person.GetFromEmployeeId(DataConvert.ToInt64(model.EmployeeId, 0L)).Name;
            }).AppendTo(reportLayout);

            label = new ShadowLabelNode().Apply(x =>
            {
                x.Font = new Font("Tahoma", 9, GraphicsUnit.Pixel);
                x.Text = "Conteudo";

            }).AppendTo(contentLayout);

            // The content uses a 12-pixel font, between the sizes of the captions and the other
            // values.
            new ShadowLabelNode().Apply(x =>
            {
                x.Font = new Font("Tahoma", 12, GraphicsUnit.Pixel);

            }).Link(this, (node, model) =>
            {
                var text = Model.Content;
                node.Text = text;
            }).AppendTo(contentLayout);
        }
    }
}
