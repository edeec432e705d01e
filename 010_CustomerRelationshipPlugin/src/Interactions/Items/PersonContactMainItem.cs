/*
 * Renders a customer-contact record (start date, status, nature, closing date and reason) as a
 * drawable item with an empty state and a filled state. The constructor decides emptiness from the
 * model's state, `OriginalSize` follows that choice, and `InitializeFilledNode` builds the filled
 * visual tree. In that tree, each value label is bound to the model through `Link`, so its text
 * comes from the model rather than being fixed. `OnMakeFilledText` produces a one-line text
 * summary of the same record.
 */
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Interactions;
using Caldazo.Academy.Lib.Interactions.DrawNodes;
using Caldazo.Academy.Lib.Interactions.Items;
using Caldazo.Academy.Lib.Models.CustomerRelationship;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes.Base;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes.Layouts;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Positions;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Sizes;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction.Items;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System;
using System.Drawing;

namespace CustomerRelationshipPlugin.Interactions.Items
{
    /// <summary>
    /// Registers the item under the "Operação Fidelidade" category with ordering value 1.
    /// </summary>
    [ItemCategory("Operação Fidelidade", 1)]
    public class PersonContactMainItem : EnumItemBase<PersonContactMainModel>
    {
        /// <summary>
        /// Height of the filled item. The filled node size, the yellow side rectangle and
        /// `OriginalSize` all read it, so a change here resizes them together.
        /// </summary>
        private Int32 _heigth = 100;

        public PersonContactMainItem(PersonContactMainModel model)
            : base(model)
        {
            // A model still in the `New` state is treated as having no data yet, so the item shows
            // `EmptyText` and `EMPTY_SIZE` instead of the filled layout.
            IsEmpty = Model.ModelState == Caldazo.Interaction.Lib.Interaction.Models.ModelStates.New;
        }

        /// <summary>
        /// Creates the item with a fresh model, passing it through the main constructor so the same
        /// emptiness check applies.
        /// </summary>
        public PersonContactMainItem()
            : this(new PersonContactMainModel())
        { }

        protected override string FilledTitleText => "Principal:";

        protected override string EmptyText => "Preencha os dados de inicio de contato";

        /// <summary>
        /// An empty item uses the shared empty size. A filled one is 100 wide and `_heigth` tall,
        /// matching the size given to `_filledNode`.
        /// </summary>
        public override Size OriginalSize => IsEmpty ? EMPTY_SIZE : new Size(100, _heigth);

        protected override void InitializeFilledNode()
        {
            // Keeps the main layer's position handler but fixes the size to 100 by `_heigth`, so
            // the filled node moves with the item and has a constant footprint.
            _filledNode.SetMixedHandlers(MainLayerNode.PositionHandler, new AbsoluteSize(new Size(100, _heigth)));

            // Yellow block 40 pixels wide down the left edge, as tall as the item. The content
            // margin of 48 below leaves an 8-pixel gap after it.
            var rectangle1 = new RectangleNode()
                .Apply((node) => node.Color = YELLOW_BACKGROUND_COLOR)
                .SetPosition(new RelativePosition(_filledNode))
                .SetSize(new AbsoluteSize(new Size(40, _heigth)))
                .AppendTo(_filledNode);

            // Silver separator along the bottom edge of the whole main layer, from its left corner
            // to its right corner.
            new LineNode()
                .SetColor(SILVER_LINE_COLOR)
                .SetPosition1(new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Left).Anchor(AnchorPoints.Bottom))
                .SetPosition2(new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Right).Anchor(AnchorPoints.Bottom))
                .AppendTo(_filledNode);

            // Yellow underline spanning only the width of the left rectangle, anchored to that
            // rectangle's bottom corners.
            new LineNode()
                .SetColor(YELLOW_LINE_COLOR)
                .SetPosition1(new AnchoredPosition(rectangle1).Anchor(AnchorPoints.Left).Anchor(AnchorPoints.Bottom))
                .SetPosition2(new AnchoredPosition(rectangle1).Anchor(AnchorPoints.Right).Anchor(AnchorPoints.Bottom))
                .AppendTo(_filledNode);

            var relativeLayout = new StackLayout().AppendTo(_filledNode);

            // Vertical column holding two horizontal rows. The left margin of 48 pushes all text
            // past the 40-pixel rectangle, and the top margin of 3 adds a little space above the
            // first row.
            var contentLayout = new StackLayout().AppendTo(relativeLayout);
            contentLayout.LayoutInfo.MarginLeft = 48;
            contentLayout.LayoutInfo.MarginTop = 3;
            contentLayout.Orientation = StackLayout.Orientations.Vertical;

            // Top row with three columns: date, status and nature.
            var topLayout = new StackLayout().AppendTo(contentLayout);
            topLayout.Orientation = StackLayout.Orientations.Horizontal;

            var bottomLayout = new StackLayout().AppendTo(contentLayout);
            bottomLayout.Orientation = StackLayout.Orientations.Horizontal;

            // Column margins of 30 and 54 space status and nature to the right of the date column.
            var topContent = new StackLayout().AppendTo(topLayout);
            topContent.Orientation = StackLayout.Orientations.Vertical;

            var topContentLeft = new StackLayout().AppendTo(topLayout);
            topContentLeft.LayoutInfo.MarginLeft = 30;
            topContentLeft.Orientation = StackLayout.Orientations.Vertical;

            var topContentRigth = new StackLayout().AppendTo(topLayout);
            topContentRigth.LayoutInfo.MarginLeft = 54;
            topContentRigth.Orientation = StackLayout.Orientations.Vertical;

            // Bottom row with two columns: closing date, and the reason 30 pixels further right.
            var bottomContent = new StackLayout().AppendTo(bottomLayout);
            bottomContent.Orientation = StackLayout.Orientations.Vertical;

            var bottomContentRigth = new StackLayout().AppendTo(bottomLayout);
            bottomContentRigth.LayoutInfo.MarginLeft = 30;
            bottomContentRigth.Orientation = StackLayout.Orientations.Vertical;

            //=================================================================================================
            new ShadowLabelNode().Apply(x =>
            {
                x.Font = new Font("Tahoma", 9f, GraphicsUnit.Pixel);
                x.Text = "Data:";
                // Small caption labels carry explicit anchors relative to their row, here 48
                // pixels from the left and 4 from the top. The status and nature captions use
                // offsets of 270 and 492.
                x.PositionHandler = new AnchoredPosition(topLayout).Anchor(AnchorPoints.Left, 48).Anchor(AnchorPoints.Top, 4);
            }).AppendTo(topContent);

            new ShadowLabelNode().Apply(x =>
            {
                x.Font = new Font("Tahoma", 18f, GraphicsUnit.Pixel);
                // The 18-pixel value sits on the row's bottom edge (offset 1), under the 9-pixel
                // caption. Its text is the start date converted with `ToDateTime` and formatted
                // with the default `ToString`.
                x.PositionHandler = new AnchoredPosition(topLayout).Anchor(AnchorPoints.Left, 0).Anchor(AnchorPoints.Bottom, 1);
            })
                .Link(this, (node, model) => node.Text = model.StartDate.ToDateTime().ToString())
                .AppendTo(topContent);

            //=================================================================================================
            new ShadowLabelNode().Apply(x =>
            {
                x.Font = new Font("Tahoma", 9f, GraphicsUnit.Pixel);
                x.Text = "Status";
                x.PositionHandler = new AnchoredPosition(topLayout).Anchor(AnchorPoints.Left, 270).Anchor(AnchorPoints.Top, 4);
            }).AppendTo(topContentLeft);

            // The stored status is converted to an integer, cast to `EnumPersonContactStatus`, and
            // shown through that enum member's description.
            new ShadowLabelNode()
                .Apply(x =>
                {
                    x.Font = new Font("Tahoma", 18f, GraphicsUnit.Pixel);
                })
                .Link(this, (node, model) => node.Text = ((EnumPersonContactStatus)model.Status.ToInt32()).GetDescription())
                .AppendTo(topContentLeft);

            //=================================================================================================
            new ShadowLabelNode().Apply(x =>
            {
                x.Font = new Font("Tahoma", 9f, GraphicsUnit.Pixel);
                x.Text = "Natureza";
                x.PositionHandler = new AnchoredPosition(topLayout).Anchor(AnchorPoints.Left, 492).Anchor(AnchorPoints.Top, 4);
            }).AppendTo(topContentRigth);

            // The nature text is the `Description` of a `ContactNature` built from the model's
            // nature id converted to `Int64`.
            new ShadowLabelNode()
                .Apply(x =>
                {
                    x.Font = new Font("Tahoma", 18f, GraphicsUnit.Pixel);
                })
                .Link(this, (node, model) => node.Text = new ContactNature(model.ContactNatureId.ToInt64()).Description)
                .AppendTo(topContentRigth);

            //=================================================================================================
            new ShadowLabelNode().Apply(x =>
            {
                x.Font = new Font("Tahoma", 9f, GraphicsUnit.Pixel);
                x.Text = "Data de Fechamento:";
                x.PositionHandler = new AnchoredPosition(bottomLayout).Anchor(AnchorPoints.Left, 48).Anchor(AnchorPoints.Top, 4);
            }).AppendTo(bottomContent);

            new ShadowLabelNode().Apply(x =>
            {
                x.Font = new Font("Tahoma", 18f, GraphicsUnit.Pixel);
                x.PositionHandler = new AnchoredPosition(bottomLayout).Anchor(AnchorPoints.Left, 0).Anchor(AnchorPoints.Bottom, 1);
            })
                .Link(this, (node, model) =>
                {
                    // A closing date equal to the default `DateTime` is treated as not set.
                    var date = Model.FinalDate.ToDateTime();

                    // A missing closing date shows "Indisponível" instead of the default date
                    // text. The early return keeps it from being overwritten.
                    if (date == default)
                    {
                        node.Text = "Indisponível";
                        return;
                    }

                    node.Text = date.ToString();
                }).AppendTo(bottomContent);

            //=================================================================================================

            new ShadowLabelNode().Apply(x =>
            {
                x.Font = new Font("Tahoma", 9f, GraphicsUnit.Pixel);
                x.Text = "Motivo:";
                x.PositionHandler = new AnchoredPosition(bottomLayout).Anchor(AnchorPoints.Left, 48).Anchor(AnchorPoints.Top, 4);
            }).AppendTo(bottomContentRigth);

            new ShadowLabelNode()
                .Apply(x =>
                {
                    x.Font = new Font("Tahoma", 18f, GraphicsUnit.Pixel);
                    x.PositionHandler = new AnchoredPosition(bottomLayout).Anchor(AnchorPoints.Left, 0).Anchor(AnchorPoints.Bottom, 1);
                })
                .Link(this, (node, model) =>
                {
                    // The reason's description is looked up through `ContactMotivation` built from
                    // the `Int64` id.
                    var motivation = new ContactMotivation(model.MotivationId.ToInt64()).Description;
                    // A null or empty description falls back to "Indisponível", the same
                    // placeholder used for a missing closing date.
                    if (string.IsNullOrEmpty(motivation))
                    {
                        node.Text = "Indisponível";
                        return;
                    }

                    node.Text = motivation;
                }).AppendTo(bottomContentRigth);
        }

        /// <summary>
        /// Joins the status description, the raw `StartDate` text and the raw `FinalDate` text into
        /// one line with "Aberto em" and "Fechado em" separators. It does not apply the
        /// "Indisponível" fallback, so an unset closing date appears as the field's own `ToString`
        /// output.
        /// </summary>
        protected override string OnMakeFilledText(PersonContactMainModel model)
        {
            return
                ((EnumPersonContactStatus)model.Status.ToInt32()).GetDescription() + " - Aberto em: " + model.StartDate.ToString() +
                " - Fechado em: " + model.FinalDate.ToString();
        }
    }
}
