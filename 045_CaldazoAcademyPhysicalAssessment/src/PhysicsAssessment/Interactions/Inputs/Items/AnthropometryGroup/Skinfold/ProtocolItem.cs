/*
 * Shows a skinfold protocol record as an interaction item with two looks: an empty placeholder
 * while the model is new, and a filled card otherwise. InitializeFilledNode builds the card as a
 * tree of drawing nodes under _filledNode: a yellow strip down the left side, two lines along the
 * bottom, and four caption/value label pairs. Each value label is anchored just under its small
 * caption, and its text is set through a Link callback that reads the item's Model and turns enum
 * values into their descriptions.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.DrawNodes;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction.Models;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes.Base;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Positions;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Sizes;
using Caldazo.Interaction.Lib.Interaction.Items;
using System.Drawing;
using System;
using static System.EnumExtensions;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnthropometryGroup.Skinfold {
	[ItemCategory("Dobras Cutâneas", 40)]
    public class ProtocolItem : EnumItemBase<ProtocolModel> {
		public ProtocolItem(ProtocolModel model) : base(model) {
			// Only a model whose state is New starts empty. Any other state makes the item show
			// its filled card.
			this.IsEmpty = model.ModelState == ModelStates.New;
		}
		/// <summary>
		/// Whether this item starts empty depends on the ModelState that a fresh ProtocolModel is
		/// given.
		/// </summary>
		public ProtocolItem() : this(new ProtocolModel()) { }

		protected override string OnMakeFilledText(ProtocolModel model) {
			// Convert.ToString calls the model's own ToString and gives an empty string for a null
			// model.
			return Convert.ToString(model);
		}

		protected override string FilledTitleText {
			get { return "Protocolos"; }
		}

		protected override string EmptyText {
			get { return "Cadastro de Protocolos"; }
		}

		/// <summary>
		/// The filled height and width here must match the AbsoluteSize set on _filledNode below.
		/// Otherwise the reported size and the drawn card disagree.
		/// </summary>
		public override Size OriginalSize {
        		get {
        			return IsEmpty ? EMPTY_SIZE : new Size(100, 130);
        		}
        	}

		protected override void InitializeFilledNode() {
         			// The card takes its position from MainLayerNode but keeps its own fixed size,
         			// so moving the main layer moves the card without resizing it.
         			_filledNode.
         				SetMixedHandlers(
         					MainLayerNode.PositionHandler,
         					new AbsoluteSize(new Size(100, 130)));


         			// The strip is 40 wide and the full 130 high at the card's origin. Captions
         			// start at a left offset of 48, which leaves an 8-unit gap after the strip.
         			var backgroundNode = new RectangleNode().
         					Apply(x => x.Color = YELLOW_BACKGROUND_COLOR).
         					SetPosition(new RelativePosition(_filledNode, new Point(0, 0))).
         					SetSize(new AbsoluteSize(new Size(40, 130))).
         				AppendTo(_filledNode);


         			// Both ends are anchored to the main layer's bottom corners, so this line
         			// spans its full width and follows it when it resizes.
         			new LineNode().
         					SetColor(SILVER_LINE_COLOR).
         					SetPosition1(new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Left).Anchor(AnchorPoints.Bottom)).
         					SetPosition2(new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Right).Anchor(AnchorPoints.Bottom)).
         				AppendTo(_filledNode);

         			// Anchored to the strip's bottom corners, this line covers only the strip's
         			// 40-unit width.
         			new LineNode().
         					SetColor(YELLOW_LINE_COLOR).
         					SetPosition1(new AnchoredPosition(backgroundNode).Anchor(AnchorPoints.Left).Anchor(AnchorPoints.Bottom)).
         					SetPosition2(new AnchoredPosition(backgroundNode).Anchor(AnchorPoints.Right).Anchor(AnchorPoints.Bottom)).
         				AppendTo(_filledNode);

         			// Each caption holds fixed text. Its value label anchors to the caption's left
         			// edge and bottom with an offset of 1, so moving a caption carries its value
         			// with it.
         			var bodyDensityNode = new ShadowLabelNode().Apply(x => {
                                  x.Font = new Font("Tahoma", 9, GraphicsUnit.Pixel);
                                  x.Text = "Equações para densidade corporal";
                                  x.PositionHandler = new AnchoredPosition(MainLayerNode).
                                               Anchor(AnchorPoints.Left, 48).
                                               Anchor(AnchorPoints.Top, 4);
                             }).
                             AppendTo(_filledNode);

         			// The callback ignores its model parameter and reads the item's Model property
         			// instead.
         			new ShadowLabelNode().Apply(x => {
                            x.Font = new Font("Tahoma", 18, GraphicsUnit.Pixel);
                            x.PositionHandler = new AnchoredPosition(bodyDensityNode).
                                Anchor(AnchorPoints.Left, 0).Anchor(AnchorPoints.Bottom, 1);
                        }).Link(this, (node, model) => 
                                      node.Text = Model.BodyDensity.GetDescription()).
                        AppendTo(_filledNode);


                    var classificationNode = new ShadowLabelNode().Apply(x => {
                            x.Font = new Font("Tahoma", 9, GraphicsUnit.Pixel);
                            x.Text = "Classificação";
                            x.PositionHandler = new AnchoredPosition(MainLayerNode).
                                Anchor(AnchorPoints.Left, 48).
                                Anchor(AnchorPoints.Top, 40);
                        }).
                        AppendTo(_filledNode);

         			new ShadowLabelNode().Apply(x => {
         					x.Font = new Font("Tahoma", 18, GraphicsUnit.Pixel);
         					x.PositionHandler = new AnchoredPosition(classificationNode).
         						Anchor(AnchorPoints.Left, 0).Anchor(AnchorPoints.Bottom, 1);
         				}).Link(this, (node, model) =>
                                           node.Text = Model.Classification.GetDescription()).
                        AppendTo(_filledNode);


                    // This caption sits at the same top offset of 40 as the classification
                    // caption, but at a left offset of 348, so the two form one row.
                    var raceNode = new ShadowLabelNode().Apply(x => {
                            x.Font = new Font("Tahoma", 9, GraphicsUnit.Pixel);
                            x.Text = "Raça";
                            x.PositionHandler = new AnchoredPosition(MainLayerNode).
                                Anchor(AnchorPoints.Left, 348).
                                Anchor(AnchorPoints.Top, 40);
                        }).
                        AppendTo(_filledNode);

                    new ShadowLabelNode().Apply(x => {
                            x.Font = new Font("Tahoma", 18, GraphicsUnit.Pixel);
                            x.PositionHandler = new AnchoredPosition(raceNode).
                                Anchor(AnchorPoints.Left, 0).Anchor(AnchorPoints.Bottom, 1);
                        }).Link(this, (node, model) =>
                                          node.Text = Model.Race.GetDescription()).
                        AppendTo(_filledNode);


                    var percentOfFatNode = new ShadowLabelNode().Apply(x => {
                            x.Font = new Font("Tahoma", 9, GraphicsUnit.Pixel);
                            x.Text = "% de Gord. por raça e idade";
                            x.PositionHandler = new AnchoredPosition(MainLayerNode).
                                Anchor(AnchorPoints.Left, 48).
                                Anchor(AnchorPoints.Top, 80);
                        }).
                        AppendTo(_filledNode);

                    new ShadowLabelNode().Apply(x => {
                            x.Font = new Font("Tahoma", 18, GraphicsUnit.Pixel);
                            x.PositionHandler = new AnchoredPosition(percentOfFatNode).
                                Anchor(AnchorPoints.Left, 0).Anchor(AnchorPoints.Bottom, 1);
                        }).Link(this, (node, model) => {
                                // Only the Adults classification shows the adult fat-percentage
                                // value. Every other classification falls through to the youth
                                // value.
                                if(Model.Classification == Lib.Models.PhysicalAssessment.Enums.Classification.Adults)
                                     node.Text = Model.PercentOfFatPerAgeRaceAdults.GetDescription();
                                    else
                                      node.Text = Model.PercentOfFatPerAgeRaceYouth.GetDescription();
                                  }
                        ).
                        AppendTo(_filledNode);


                        var idealWeightBasedNode = new ShadowLabelNode().Apply(x => {
                                x.Font = new Font("Tahoma", 9, GraphicsUnit.Pixel);
                                x.Text = "Base para Peso Ideal";
                                x.PositionHandler = new AnchoredPosition(MainLayerNode).
                                    Anchor(AnchorPoints.Left, 348).
                                    Anchor(AnchorPoints.Top, 80);
                            }).
                            AppendTo(_filledNode);

                        new ShadowLabelNode().Apply(x => {
                                x.Font = new Font("Tahoma", 18, GraphicsUnit.Pixel);
                                x.PositionHandler = new AnchoredPosition(idealWeightBasedNode).
                                    Anchor(AnchorPoints.Left, 0).Anchor(AnchorPoints.Bottom, 1);
                            }).Link(this, (node, model) => {
                                      node.Text = Model.IdealWeightBased.GetDescription();
                                      // Only the PercentFatObjectified basis gets its numeric
                                      // target appended. The "n" format uses the current culture
                                      // with two decimals, so a value of 15 in an invariant-style
                                      // culture gives "  15.00%" after the description.
                                      if(Model.IdealWeightBased == Lib.Models.PhysicalAssessment.Enums.IdealWeightBased.PercentFatObjectified)
                                          node.Text += $"  {Model.IdealWeightBasedValue.ToString("n")}%";
                                      }
                            ).
                            AppendTo(_filledNode);
         	}
    }
}
