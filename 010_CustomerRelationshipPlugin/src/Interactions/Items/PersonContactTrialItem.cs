/*
 * Shows a scheduled trial class for a person contact as an interaction item in the "Operação
 * Fidelidade" category, drawing it on a node tree. The constructor marks the item empty while the
 * model is still New, and it switches between an empty prompt and a filled view.
 * InitializeFilledNode builds that filled view: a fixed-size box, a yellow marker block, two
 * bottom lines, and nested stack layouts holding caption and value label pairs. Each value label
 * gets its text from the model through a Link callback: the trial date, the status description,
 * the activity name and the responsible employee's name.
 */
using System;
using System.Drawing;
using Bridevan.Biblioteca.DatabaseLib.Util;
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
using Caldazo.Interaction.Lib.Interaction.Attributes;

namespace CustomerRelationshipPlugin.Interactions.Items
{
    [ItemCategory("Operação Fidelidade", 1)]
    public class PersonContactTrialItem : EnumItemBase<PersonContactTrialModel>
    {
        /// <summary>
        /// Height in pixels of the filled box. The yellow block uses half of it, so 150 gives a
        /// 75-pixel block.
        /// </summary>
        private int _heigth = 150;

        public PersonContactTrialItem(PersonContactTrialModel model) : base(model)
        {
            // A model in the New state counts as empty, so the item shows EmptyText and CanDelete
            // returns false until the model is no longer New.
            IsEmpty = model.ModelState == ModelStates.New;
            IsMultiItem = true;
        }
        /// <summary>
        /// Wraps a freshly created model, which, given the check above, starts the item in the
        /// empty state.
        /// </summary>
        public PersonContactTrialItem() : this(new PersonContactTrialModel())
        {
        }

        public override bool CanDelete
        {
            get
            {
                // Only an item holding a model that isn't New can be deleted.
                return IsEmpty == false;
            }
        }
        protected override string FilledTitleText
        {
            get
            {
                return "Aula Experimental";
            }
        }

        protected override string EmptyText
        {
            get
            {
                return "Agendar Aula Experimental";
            }
        }

        protected override void InitializeFilledNode()
        {
            // The box takes its position from MainLayerNode's handler but has a fixed size of 100
            // by _heigth.
            _filledNode.SetMixedHandlers(MainLayerNode.PositionHandler, new AbsoluteSize(new Size(100, _heigth)));

            // Kept in a variable because the yellow line below anchors to its bottom corners. It
            // is 40 wide and _heigth / 2 tall, placed relative to the filled box.
            RectangleNode yellowArea =
            new RectangleNode().Apply(node => node.Color = YELLOW_BACKGROUND_COLOR)
                               .SetPosition(new RelativePosition(_filledNode))
                               .SetSize(new AbsoluteSize(new Size(40, _heigth / 2)))
                               .AppendTo(_filledNode);

            // Silver separator across the full bottom edge of MainLayerNode, from its left-bottom
            // to its right-bottom corner.
            new LineNode()
                    .SetColor(SILVER_LINE_COLOR)
                    .SetPosition1(new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Left).Anchor(AnchorPoints.Bottom))
                    .SetPosition2(new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Right).Anchor(AnchorPoints.Bottom))
                    .AppendTo(_filledNode);

            // Yellow underline spanning only the yellow block's bottom edge.
            new LineNode()
                .SetColor(YELLOW_LINE_COLOR)
                .SetPosition1(new AnchoredPosition(yellowArea).Anchor(AnchorPoints.Left).Anchor(AnchorPoints.Bottom))
                .SetPosition2(new AnchoredPosition(yellowArea).Anchor(AnchorPoints.Right).Anchor(AnchorPoints.Bottom))
                .AppendTo(_filledNode);

            StackLayout mainLayout = new StackLayout().AppendTo(_filledNode);
            StackLayout mainContent = new StackLayout().AppendTo(mainLayout);
            mainContent.LayoutInfo.MarginTop = 3;
            // A left margin of 48 clears the 40-pixel yellow block, leaving an 8-pixel gap before
            // the text.
            mainContent.LayoutInfo.MarginLeft = 48;
            mainContent.Orientation = StackLayout.Orientations.Horizontal;
            // A vertical stack that holds four horizontal containers, each pairing a caption label
            // with its value label.
            StackLayout topLayout = new StackLayout().AppendTo(mainContent);
            topLayout.Orientation = StackLayout.Orientations.Vertical;
            StackLayout firstLabelContainer = new StackLayout().AppendTo(topLayout);
            firstLabelContainer.Orientation = StackLayout.Orientations.Horizontal;
            StackLayout secondLabelContainer = new StackLayout().AppendTo(topLayout);
            // The second through fourth containers are indented by 30 relative to the first.
            secondLabelContainer.LayoutInfo.MarginLeft = 30;
            secondLabelContainer.Orientation = StackLayout.Orientations.Horizontal;
            StackLayout thirdLabelContainer = new StackLayout().AppendTo(topLayout);
            thirdLabelContainer.LayoutInfo.MarginLeft = 30;
            thirdLabelContainer.Orientation = StackLayout.Orientations.Horizontal;
            StackLayout fourthLabelContainer = new StackLayout().AppendTo(topLayout);
            fourthLabelContainer.LayoutInfo.MarginLeft = 30;
            fourthLabelContainer.Orientation = StackLayout.Orientations.Horizontal;

            new ShadowLabelNode().Apply(x =>
                {
                    x.Font = new Font("Tahoma", 9, GraphicsUnit.Pixel);
                    x.Text = "Data da Aula Experimental:";
                    // The caption labels set their own positions, anchored to topLayout at left
                    // offsets 48, 270, 390 and 622 with top 4. This spreads them across the row
                    // rather than leaving them to the stack flow.
                    x.PositionHandler = new AnchoredPosition(topLayout)
                                            .Anchor(AnchorPoints.Left, 48)
                                            .Anchor(AnchorPoints.Top, 4);
                }).AppendTo(firstLabelContainer);

            new ShadowLabelNode().Apply(x =>
                {
                    x.Font = new Font("Tahoma", 18, GraphicsUnit.Pixel);
                    // Only the date value label has a position handler, anchored near topLayout's
                    // bottom-left. The other value labels are placed by their containers.
                    x.PositionHandler = new AnchoredPosition(topLayout)
                                            .Anchor(AnchorPoints.Left, 0)
                                            .Anchor(AnchorPoints.Bottom, 1);
                })
                .Link(this, (node, model) =>
                {
                    // The parameterless DateTime.ToString uses the current culture's format and
                    // includes the time portion.
                    node.Text = DataConvert.ToDateTime(model.TrialDate).ToString();
                }).AppendTo(firstLabelContainer);

            new ShadowLabelNode().Apply(x =>
                {
                    x.Font = new Font("Tahoma", 9, GraphicsUnit.Pixel);
                    x.Text = "Status";
                    x.PositionHandler = new AnchoredPosition(topLayout)
                                            .Anchor(AnchorPoints.Left, 270)
                                            .Anchor(AnchorPoints.Top, 4);
                }).AppendTo(secondLabelContainer);

            new ShadowLabelNode().Apply(x =>
                {
                    x.Font = new Font("Tahoma", 18, GraphicsUnit.Pixel);
                }).Link(this, (node, model) =>
                {
                    node.Text = model.Status.GetDescription();
                }).AppendTo(secondLabelContainer);

            new ShadowLabelNode().Apply(x =>
                {
                    x.Font = new Font("Tahoma", 9, GraphicsUnit.Pixel);
                    x.Text = "Atividade";
                    x.PositionHandler = new AnchoredPosition(topLayout)
                                        .Anchor(AnchorPoints.Left, 390)
                                        .Anchor(AnchorPoints.Top, 4);
                }).AppendTo(thirdLabelContainer);

            new ShadowLabelNode().Apply(x =>
                {
                    x.Font = new Font("Tahoma", 18, GraphicsUnit.Pixel);
                })
                .Link(this, (node, model) =>
                {
                    // With no activity, the label is blanked and no Activity object is built.
                    if (model.ActivityId == null)
                    {
                        node.Text = "";
                        return;
                    }
                    // Each time the callback runs, it builds a new Activity from the id converted
                    // to Int64 and reads its Name.
                    Caldazo.Academy.Lib.DataObjects.Activity activity = new Caldazo.Academy.Lib.DataObjects.Activity(DataConvert.ToInt64(model.ActivityId));
                    node.Text = activity.Name;
                }).AppendTo(thirdLabelContainer);

            new ShadowLabelNode().Apply(x =>
                {
                    x.Font = new Font("Tahoma", 9, GraphicsUnit.Pixel);
                    x.Text = "Responsável";
                    x.PositionHandler = new AnchoredPosition(topLayout)
                                        .Anchor(AnchorPoints.Left, 622)
                                        .Anchor(AnchorPoints.Top, 4);
                }).AppendTo(fourthLabelContainer);

            new ShadowLabelNode().Apply(x =>
                {
                    x.Font = new Font("Tahoma", 18, GraphicsUnit.Pixel);
                })
                .Link(this, (node, model) =>
                {
                    // A null EmployeeId leaves the label blank and skips the person lookup.
                    if (model.EmployeeId == null)
                    {
                        node.Text = "";
                        return;
                    }
                    // Looks up the Person by employee id and shows that person's name. If
                    // GetFromEmployeeId returns null, reading Name would throw.
                    Caldazo.Academy.Lib.DataObjects.Person person = Caldazo.Academy.Lib.DataObjects.Person.GetFromEmployeeId(DataConvert.ToInt64(model.EmployeeId));
                    node.Text = person.Name;
                }).AppendTo(fourthLabelContainer);
        }

        protected override string OnMakeFilledText(PersonContactTrialModel model)
        {
            // Returns an empty string because the filled view's text comes entirely from the
            // linked label nodes built above.
            return "";
        }
    }

}
