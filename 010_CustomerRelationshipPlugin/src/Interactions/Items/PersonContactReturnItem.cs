/*
 * Represents a scheduled contact return for a person as a drawable, multi-instance item. The
 * constructor marks the item empty while its model is still in the New state, and an empty item
 * cannot be deleted. Once filled, InitializeFilledNode builds a fixed-height node with a yellow
 * accent block, two bottom lines and stacked labels. The larger label is linked to the model so it
 * shows ReturnDate as a date.
 */
namespace CustomerRelationshipPlugin.Interactions.Items;

using System.Drawing;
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
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction.Items;
using Bridevan.Biblioteca.DatabaseLib.Util;

[ItemCategory("Operação Fidelidade", 1)]
public class PersonContactReturnItem : EnumItemBase<PersonContactReturnModel>
{
    /// <summary>
    /// Shared height: the filled node uses all of it and the accent rectangle uses half, so the
    /// default 150 gives a rectangle 75 high.
    /// </summary>
    private int _heigth = 150;

    public PersonContactReturnItem(PersonContactReturnModel model)
        : base(model)
    {
        // Emptiness follows only from ModelState, so the empty prompt stays in place until the
        // model leaves the New state.
        this.IsEmpty = model.ModelState == Caldazo.Interaction.Lib.Interaction.Models.ModelStates.New; // true = não cadastrado.
        this.IsMultiItem = true;
    }

    public PersonContactReturnItem()
        : this(new PersonContactReturnModel())
    { }

    /// <summary>
    /// Deletion is offered only for filled items, never for the empty prompt.
    /// </summary>
    public override bool CanDelete => !IsEmpty;

    protected override string FilledTitleText
    {
        get
        {
            return "Data de Retorno de Contato: ";
        }
    }

    protected override string EmptyText
    {
        get
        {
            return "Agendar o retorno do contato";
        }
    }

    protected override void InitializeFilledNode()
    {
        // Keeps the main layer's position but fixes the size at 100 wide and _heigth tall.
        this._filledNode
           .SetMixedHandlers(this.MainLayerNode.PositionHandler, new AbsoluteSize(new Size(100, this._heigth)));

        // Accent block at the filled node's origin, 40 wide and _heigth / 2 high.
        var mainRectangle = new RectangleNode()
            .Apply(node =>
            {
                node.Color = YELLOW_BACKGROUND_COLOR;
            })
            .SetPosition(new RelativePosition(this._filledNode))
            .SetSize(new AbsoluteSize(new Size(40, this._heigth / 2)))
            .AppendTo(this._filledNode);

        // Silver rule across the full bottom edge of the main layer.
        new LineNode()
            .SetColor(SILVER_LINE_COLOR)
            .SetPosition1(new AnchoredPosition(this.MainLayerNode).Anchor(AnchorPoints.Left).Anchor(AnchorPoints.Bottom))
            .SetPosition2(new AnchoredPosition(this.MainLayerNode).Anchor(AnchorPoints.Right).Anchor(AnchorPoints.Bottom))
            .AppendTo(this._filledNode);

        // Yellow rule under the accent block, anchored to the rectangle rather than the main
        // layer.
        new LineNode()
            .SetColor(YELLOW_LINE_COLOR)
            .SetPosition1(new AnchoredPosition(mainRectangle).Anchor(AnchorPoints.Left).Anchor(AnchorPoints.Bottom))
            .SetPosition2(new AnchoredPosition(mainRectangle).Anchor(AnchorPoints.Right).Anchor(AnchorPoints.Bottom))
            .AppendTo(this._filledNode);

        var verticalStackLayout = new StackLayout().AppendTo(this._filledNode);

        var horizontalStackLayout = new StackLayout().AppendTo(verticalStackLayout);
        // A left margin of 48 starts the text past the 40-wide accent block.
        horizontalStackLayout.LayoutInfo.MarginLeft = 48;
        horizontalStackLayout.LayoutInfo.MarginTop = 3;
        horizontalStackLayout.Orientation = StackLayout.Orientations.Horizontal;

        var topLayout = new StackLayout().AppendTo(horizontalStackLayout);
        topLayout.Orientation = StackLayout.Orientations.Vertical;

        var stackTopLayout = new StackLayout().AppendTo(topLayout);
        stackTopLayout.Orientation = StackLayout.Orientations.Horizontal;

        new ShadowLabelNode()
            .Apply(x =>
            {
                x.Font = new Font("Tahoma", 9, GraphicsUnit.Pixel);
                x.Text = "Data do Retorno: ";
                // Anchored to topLayout, not to its stack parent, at 48 from the left and 4 from
                // the top.
                x.PositionHandler = new AnchoredPosition(topLayout).Anchor(AnchorPoints.Left, 48).Anchor(AnchorPoints.Top, 4);
            })
            .AppendTo(stackTopLayout);

        new ShadowLabelNode()
            .Apply(x =>
            {
                x.Font = new Font("Tahoma", 18, GraphicsUnit.Pixel);
                x.PositionHandler = new AnchoredPosition(topLayout).Anchor(AnchorPoints.Left, 0).Anchor(AnchorPoints.Bottom, 1);
            })
            .Link(this, (node, model) =>
            {
                // DataConvert.ToDateTime turns ReturnDate into a DateTime, and the parameterless
                // ToString formats it with the current culture.
                node.Text = DataConvert.ToDateTime(model.ReturnDate).ToString();
            }
            ).AppendTo(stackTopLayout);
    }

    protected override string OnMakeFilledText(PersonContactReturnModel model)
    {
        // Always empty because the date is drawn by the linked label instead.
        return "";
    }
}
