/*
 * Presents the private observations of an anamnesis as an item in the "Anamnese" category, drawn
 * either as an empty prompt or as a filled card. The constructor marks the item empty while the
 * model is still in the New state, and OriginalSize follows that flag. InitializeFilledNode builds
 * the filled card: a yellow strip on the left, two bottom lines, a small title and a larger value
 * label whose text comes from OnMakeFilledText.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup.Anamnesis;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.DrawNodes;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes.Base;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Sizes;
using Caldazo.Interaction.Lib.Interaction.Items;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using System;
using System.Drawing;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Positions;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnamnesisGroup.Anamnesis
{
    [ItemCategory("Anamnese", 0)]
    public class AnamnesisOtherObservationsItem : EnumItemBase<AnamnesisOtherObservationsModel>
    {
        /// <summary>
        /// Height in pixels of the filled card and its yellow strip. It is copied into Size values
        /// when the nodes are built, so a later change alters OriginalSize but not the node sizes
        /// already set.
        /// </summary>
        public int Heigth = 180;

        public AnamnesisOtherObservationsItem(AnamnesisOtherObservationsModel model) : base(model)
        {
			// A model that has never been saved shows the empty prompt instead of the filled card.
			IsEmpty = model.ModelState == Interaction.Lib.Interaction.Models.ModelStates.New;
        }

        public AnamnesisOtherObservationsItem() : this(new AnamnesisOtherObservationsModel())
        {
        }

		protected override string OnMakeFilledText(AnamnesisOtherObservationsModel model)
        {
            return Convert.ToString(model.Observations);
        }

        protected override string FilledTitleText => "Observações Privadas:";

        protected override string EmptyText => "Adicionar Observações Privadas";

        public override Size OriginalSize
        {
            // The width stays 100 while the height follows Heigth, matching the AbsoluteSize given
            // to the filled node.
            get => IsEmpty ? EMPTY_SIZE : new Size(100, Heigth);
        }

        protected override void InitializeFilledNode()
        {
            _filledNode
                .SetMixedHandlers(
                    MainLayerNode.PositionHandler, 
                    new AbsoluteSize(new Size(100, Heigth))
                );
				
			// The strip is 40 wide and as tall as the card, placed relative to the filled node.
			// The yellow line below is anchored to its bottom edge.
			var imageFieldNode = new RectangleNode()
                .Apply(node =>
                {
                    node.Color = YELLOW_BACKGROUND_COLOR;
                })
				.SetPosition(new RelativePosition(_filledNode))
				.SetSize(new AbsoluteSize(new Size(40, Heigth)))
                .AppendTo(_filledNode);
    
            // Spans the full bottom edge of the main layer.
            new LineNode()
				.SetColor(SILVER_LINE_COLOR)
				.SetPosition1(new AnchoredPosition(MainLayerNode)
					.Anchor(AnchorPoints.Left)
					.Anchor(AnchorPoints.Bottom)
				)
				.SetPosition2(new AnchoredPosition(MainLayerNode)
					.Anchor(AnchorPoints.Right)
					.Anchor(AnchorPoints.Bottom)
				)
				.AppendTo(_filledNode);
    
            new LineNode()
				.SetColor(YELLOW_LINE_COLOR)
				.SetPosition1(new AnchoredPosition(imageFieldNode)
					.Anchor(AnchorPoints.Left)
					.Anchor(AnchorPoints.Bottom)
				)
				.SetPosition2(new AnchoredPosition(imageFieldNode)
					.Anchor(AnchorPoints.Right)
					.Anchor(AnchorPoints.Bottom)
				)
				.AppendTo(_filledNode);
    
            var titleNode = new ShadowLabelNode().Apply(x =>
            {
                x.Font = new Font("Tahoma", 9, GraphicsUnit.Pixel);
                x.Text = FilledTitleText;
                // The left offset of 48 leaves 8 pixels past the 40-wide strip, since the filled
                // node shares the main layer's position handler.
                x.PositionHandler = new AnchoredPosition(MainLayerNode)
                    .Anchor(AnchorPoints.Left, 48)
                    .Anchor(AnchorPoints.Top, 4);
            }).AppendTo(_filledNode);

            new ShadowLabelNode().Apply(x =>
            {
                x.Font = new Font("Tahoma", 18, GraphicsUnit.Pixel);
                // Sits one pixel under the title, left-aligned with it.
                x.PositionHandler = new AnchoredPosition(titleNode)
                    .Anchor(AnchorPoints.Left, 0)
                    .Anchor(AnchorPoints.Bottom, 1);
            }).Link(this, (node, model) => node.Text = OnMakeFilledText(model)).AppendTo(_filledNode);
        }
    }
}
