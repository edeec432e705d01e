/*
 * Draws the canvas item for postural observations, with one layout when the item is empty and
 * another when it is filled. The constructor marks the item empty while its model is still in the
 * New state. OriginalSize and InitializeFilledNode both read Heigth, so the reported size matches
 * the drawn node. The filled node has a yellow strip, two bottom lines, a small title and a larger
 * value label. The value label is linked to the model, so its text is rebuilt from the
 * observations.
 */
using System;
using System.Drawing;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup.Anamnesis;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.DrawNodes;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes.Base;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Positions;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Sizes;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction.Items;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnamnesisGroup.Anamnesis
{
    [ItemCategoryAttribute("Visão Anterior;Visão Posterior;Visão Lateral",3)]
    public class PosturalObservationsItem : EnumItemBase<PosturalObservationsModel>
    {
        /// <summary>
        /// Each node is built from the value Heigth holds at that moment. A later change affects
        /// OriginalSize but not nodes already built.
        /// </summary>
        public int Heigth = 180;

        public PosturalObservationsItem(PosturalObservationsModel model)
            : base(model)
        {
            // Any model state other than New counts as filled.
            IsEmpty = model.ModelState == Interaction.Lib.Interaction.Models.ModelStates.New;
        }

        public PosturalObservationsItem()
            : this(new PosturalObservationsModel())
        {
        }

        protected override string OnMakeFilledText(PosturalObservationsModel model)
        {
            return Convert.ToString(model.Observations);
        }        

        protected override string FilledTitleText
        {
            get { return "Observações:"; }
        }

        protected override string EmptyText
        {
            get { return "Adicionar Observações"; }
        }

        public override System.Drawing.Size OriginalSize
        {
            get
            {
                // With the default Heigth a filled item reports 100 x 180, the same as the filled
                // node's absolute size. An empty item reports EMPTY_SIZE.
                return !IsEmpty ? new System.Drawing.Size(100, Heigth) : EMPTY_SIZE;
            }
        }

        protected override void InitializeFilledNode()
        {
            _filledNode.SetMixedHandlers(
                MainLayerNode.PositionHandler,
                new AbsoluteSize(new Size(100, Heigth)));

            // The colour strip starts at the filled node's top-left corner and is 40 wide and as
            // tall as the item.
            var controlColorNode = new RectangleNode
            {
                Color = YELLOW_BACKGROUND_COLOR               
            }
            .SetPosition(new RelativePosition(_filledNode, new Point(0, 0)))
            .SetSize(new AbsoluteSize(new Size(40, Heigth))).AppendTo(_filledNode);


            // This silver line runs along the main layer's bottom edge from its left side to its
            // right side.
            new LineNode().SetColor(SILVER_LINE_COLOR)
                          .SetPosition1(new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Left).Anchor(AnchorPoints.Bottom))
                          .SetPosition2(new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Right).Anchor(AnchorPoints.Bottom)).AppendTo(_filledNode);

            // The yellow line spans only the strip's bottom edge, 40 wide.
            new LineNode().SetColor(YELLOW_LINE_COLOR)
                          .SetPosition1(new AnchoredPosition(controlColorNode).Anchor(AnchorPoints.Left).Anchor(AnchorPoints.Bottom))
                          .SetPosition2(new AnchoredPosition(controlColorNode).Anchor(AnchorPoints.Right).Anchor(AnchorPoints.Bottom)).AppendTo(_filledNode);

            var titleNode = new ShadowLabelNode().Apply(x =>
            {
                x.Font = new Font("Tahoma", 9, GraphicsUnit.Pixel);
                x.Text = FilledTitleText;
                // An offset of 48 from the left puts the title past the 40-wide strip.
                x.PositionHandler = new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Left, 48).Anchor(AnchorPoints.Top, 4);

            }).AppendTo(_filledNode);


            new ShadowLabelNode().Apply(x =>
            {
                x.Font = new Font("Tahoma", 18, GraphicsUnit.Pixel);


                // Anchoring to the title's left and bottom sets the value label just under the
                // title, on the same left edge.
                x.PositionHandler = new AnchoredPosition(titleNode).Anchor(AnchorPoints.Left, 0).Anchor(AnchorPoints.Bottom, 1);
            }).Link(this, (node, model) =>
            {
                // The linked callback sets the text from the model through OnMakeFilledText, the
                // same formatting the item uses elsewhere.
                node.Text = OnMakeFilledText(model);
            }).AppendTo(_filledNode);
        }

    }
}
