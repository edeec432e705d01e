/*
 * Shows a body composition summary panel for a physical assessment model. When the item loads, it
 * first runs the calculator over the model and then lets the base class load. InitializeFilledNode
 * builds the node tree: a yellow strip, two bottom lines, and a grid of small caption labels with
 * a large value label anchored under each. Every value label except body mass reads the one shared
 * calculator instance inside a Link callback, so its text reflects the last Calc(Model). A closing
 * footnote label picks muscle mass reference figures by gender and age once, when the nodes are
 * built.
 */
using System;
using System.Drawing;
using Caldazo.Academy.Lib.Models.PhysicalAssessment;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.DrawNodes;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes.Base;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Positions;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Sizes;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction.Items;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.GeneralData
{
    [ItemCategory("Composição Corporal", 80)]
    public class BodyCompositionItem : EnumItemBase<PhysicalAssessmentModel>
    {
        /// <summary>
        /// Pixel height shared by OriginalSize, the filled node's size and the background strip, so
        /// changing it resizes all three together. The lowest label sits at top offset 260, which
        /// fits inside the current 310.
        /// </summary>
        private int _heigth = 310;
        /// <summary>
        /// One calculator per item, reused by every Calc call and read by all calculated value
        /// labels. Its properties hold the results of the most recent Calc(Model) until the next
        /// call.
        /// </summary>
        private PhysicalAssessmentCalc _physicalAssessmentCalc = new PhysicalAssessmentCalc();

        /// <summary>
        /// Marks the item as filled from the start, so OriginalSize returns the full 100 x _heigth
        /// size instead of EMPTY_SIZE.
        /// </summary>
        public BodyCompositionItem(PhysicalAssessmentModel model)
            : base(model)
        {
            IsEmpty = false;
        }

        /// <summary>
        /// Builds the item over a fresh model, giving it something to calculate from and to bind
        /// to.
        /// </summary>
        public BodyCompositionItem()
            : this(new PhysicalAssessmentModel())
        {
        }

        public override void Load()
        {
            // Runs before base.Load so the calculator's properties already match Model by the time
            // the base class does its own loading. Reversing the two calls would let base.Load see
            // values left over from an earlier calculation, or the calculator's initial values.
            _physicalAssessmentCalc.Calc(Model);
            base.Load();
        }

        protected override string OnMakeFilledText(PhysicalAssessmentModel model)
        {
            // Uses the model's own string conversion as the filled summary text.
            return Convert.ToString(model);
        }

        protected override string FilledTitleText
        {
            get { return "Dados Pessoais"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastro de Dados Pessoais"; }
        }

        public override Size OriginalSize
        {
            // Width stays fixed at 100; only the height comes from _heigth. When IsEmpty is true
            // the base class's EMPTY_SIZE is used instead.
            get { return !IsEmpty ? new Size(100, _heigth) : EMPTY_SIZE; }
        }

        protected override void InitializeFilledNode()
        {
            // The filled node follows the main layer's position but has its own absolute size of
            // 100 x _heigth, rather than inheriting the layer's size.
            _filledNode.SetMixedHandlers(MainLayerNode.PositionHandler, new AbsoluteSize(new Size(100, _heigth)));

            // A 40-pixel-wide yellow strip placed at the filled node's origin and running its full
            // height. It is kept in a variable because the yellow line below anchors to it.
            var backgroundNode = new RectangleNode()
                .Apply(node => { node.Color = YELLOW_BACKGROUND_COLOR; })
                .SetPosition(new RelativePosition(_filledNode, default(Point)))
                .SetSize(new AbsoluteSize(new Size(40, _heigth)))
                .AppendTo(_filledNode);

            // Silver line along the bottom edge of the main layer, running from its left anchor to
            // its right anchor.
            new LineNode()
                .SetColor(SILVER_LINE_COLOR)
                .SetPosition1(new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Left).Anchor(AnchorPoints.Bottom))
                .SetPosition2(new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Right).Anchor(AnchorPoints.Bottom))
                .AppendTo(_filledNode);

            // Yellow line drawn over the first part of the silver one, spanning only the strip's
            // width along its bottom edge.
            new LineNode()
                .SetColor(YELLOW_LINE_COLOR)
                .SetPosition1(new AnchoredPosition(backgroundNode).Anchor(AnchorPoints.Left).Anchor(AnchorPoints.Bottom))
                .SetPosition2(new AnchoredPosition(backgroundNode).Anchor(AnchorPoints.Right).Anchor(AnchorPoints.Bottom))
                .AppendTo(_filledNode);

            #region mass

            // Each metric below follows the same pattern: a 9px caption anchored to the main layer
            // at left 48 or 348 (two columns) and a top offset that steps by 40 (4, 44, 84, 124,
            // 164, 204). A matching 18px value label is anchored to the caption's left edge and
            // bottom with offset 1. For example, "% Gord:" sits at (48, 44), and its value sits
            // just under it.
            var massNode = new ShadowLabelNode()
                .Apply(
                    x =>
                    {
                        x.Font = new Font("Tahoma", 9, GraphicsUnit.Pixel);
                        x.Text = "Massa Corporal:";
                        x.PositionHandler =
                            new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Left, 48).Anchor(AnchorPoints.Top, 4);
                    })
                .AppendTo(_filledNode);

            new ShadowLabelNode()
                .Apply(x =>
                {
                    x.Font = new Font("Tahoma", 18, GraphicsUnit.Pixel);
                    x.PositionHandler =
                        new AnchoredPosition(massNode).Anchor(AnchorPoints.Left, 0).Anchor(AnchorPoints.Bottom, 1);
                })
                .Link(this, (node, model) =>
                {
                    // This is the only value taken straight from the model rather than from the
                    // calculator. "n" formats with the current culture's grouping and default
                    // decimal count.
                    node.Text = Model.AnthropometryGroup.Imc.Mass.ToString("n") + " Kg";
                })
                .AppendTo(_filledNode);
            #endregion

            #region body density

            var bodyDensityNode = new ShadowLabelNode()
                .Apply(
                    x =>
                    {
                        x.Font = new Font("Tahoma", 9, GraphicsUnit.Pixel);
                        x.Text = "Dens. Corp.:";
                        x.PositionHandler =
                            new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Left, 348).Anchor(AnchorPoints.Top, 4);
                    })
                .AppendTo(_filledNode);

            new ShadowLabelNode()
                .Apply(x =>
                {
                    x.Font = new Font("Tahoma", 18, GraphicsUnit.Pixel);
                    x.PositionHandler =
                        new AnchoredPosition(bodyDensityNode).Anchor(AnchorPoints.Left, 0).Anchor(AnchorPoints.Bottom, 1);
                })
                .Link(this, (node, model) =>
                {
                    // Density is shown with four decimals instead of the two used for masses and
                    // percentages.
                    node.Text = _physicalAssessmentCalc.BodyDensityCalc.ToString("n4");
                })
                .AppendTo(_filledNode);
            #endregion

            #region % fat

            var percentFatNode = new ShadowLabelNode()
                .Apply(
                    x =>
                    {
                        x.Font = new Font("Tahoma", 9, GraphicsUnit.Pixel);
                        x.Text = "% Gord:";
                        x.PositionHandler =
                            new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Left, 48).Anchor(AnchorPoints.Top, 44);
                    })
                .AppendTo(_filledNode);

            new ShadowLabelNode()
                .Apply(x =>
                {
                    x.Font = new Font("Tahoma", 18, GraphicsUnit.Pixel);
                    x.PositionHandler =
                        new AnchoredPosition(percentFatNode).Anchor(AnchorPoints.Left, 0).Anchor(AnchorPoints.Bottom, 1);
                })
                .Link(this, (node, model) =>
                {
                    // Percentages and masses use "n2", giving exactly two decimals in the current
                    // culture's format, followed by the unit.
                    node.Text = _physicalAssessmentCalc.PercentFat.ToString("n2") + " %";
                })
                .AppendTo(_filledNode);
            #endregion

            #region fat mass

            var fatMassNode = new ShadowLabelNode()
                .Apply(
                    x =>
                    {
                        x.Font = new Font("Tahoma", 9, GraphicsUnit.Pixel);
                        x.Text = "Massa Gorda:";
                        x.PositionHandler =
                            new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Left, 348).Anchor(AnchorPoints.Top, 44);
                    })
                .AppendTo(_filledNode);

            new ShadowLabelNode()
                .Apply(x =>
                {
                    x.Font = new Font("Tahoma", 18, GraphicsUnit.Pixel);
                    x.PositionHandler =
                        new AnchoredPosition(fatMassNode).Anchor(AnchorPoints.Left, 0).Anchor(AnchorPoints.Bottom, 1);
                })
                .Link(this, (node, model) =>
                {
                    node.Text = _physicalAssessmentCalc.FatMass.ToString("n2") + " Kg";
                })
                .AppendTo(_filledNode);
            #endregion

            #region % lean mass

            var percentLeanMassNode = new ShadowLabelNode()
                .Apply(
                    x =>
                    {
                        x.Font = new Font("Tahoma", 9, GraphicsUnit.Pixel);
                        x.Text = "% Massa Magra:";
                        x.PositionHandler =
                            new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Left, 48).Anchor(AnchorPoints.Top, 84);
                    })
                .AppendTo(_filledNode);

            new ShadowLabelNode()
                .Apply(x =>
                {
                    x.Font = new Font("Tahoma", 18, GraphicsUnit.Pixel);
                    x.PositionHandler =
                        new AnchoredPosition(percentLeanMassNode).Anchor(AnchorPoints.Left, 0).Anchor(AnchorPoints.Bottom, 1);
                })
                .Link(this, (node, model) =>
                {
                    node.Text = _physicalAssessmentCalc.PercentLeanMass.ToString("n2") + " %";
                })
                .AppendTo(_filledNode);
            #endregion

            #region lean mass

            var leanMassNode = new ShadowLabelNode()
                .Apply(
                    x =>
                    {
                        x.Font = new Font("Tahoma", 9, GraphicsUnit.Pixel);
                        x.Text = "Massa Magra:";
                        x.PositionHandler =
                            new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Left, 348).Anchor(AnchorPoints.Top, 84);
                    })
                .AppendTo(_filledNode);

            new ShadowLabelNode()
                .Apply(x =>
                {
                    x.Font = new Font("Tahoma", 18, GraphicsUnit.Pixel);
                    x.PositionHandler =
                        new AnchoredPosition(leanMassNode).Anchor(AnchorPoints.Left, 0).Anchor(AnchorPoints.Bottom, 1);
                })
                .Link(this, (node, model) =>
                {
                    node.Text = _physicalAssessmentCalc.LeanMass.ToString("n2") + " Kg";
                })
                .AppendTo(_filledNode);
            #endregion

            #region % muscle

            var percentMuscleNode = new ShadowLabelNode()
                .Apply(
                    x =>
                    {
                        x.Font = new Font("Tahoma", 9, GraphicsUnit.Pixel);
                        x.Text = "% Massa Muscular:";
                        x.PositionHandler =
                            new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Left, 48).Anchor(AnchorPoints.Top, 124);
                    })
                .AppendTo(_filledNode);

            new ShadowLabelNode()
                .Apply(x =>
                {
                    x.Font = new Font("Tahoma", 18, GraphicsUnit.Pixel);
                    x.PositionHandler =
                        new AnchoredPosition(percentMuscleNode).Anchor(AnchorPoints.Left, 0).Anchor(AnchorPoints.Bottom, 1);
                })
                .Link(this, (node, model) =>
                {
                    node.Text = _physicalAssessmentCalc.PercentMuscle.ToString("n2") + " %";
                })
                .AppendTo(_filledNode);
            #endregion

            #region muscle mass

            var muscleMassNode = new ShadowLabelNode()
                .Apply(
                    x =>
                    {
                        x.Font = new Font("Tahoma", 9, GraphicsUnit.Pixel);
                        x.Text = "Massa Muscular:";
                        x.PositionHandler =
                            new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Left, 348).Anchor(AnchorPoints.Top, 124);
                    })
                .AppendTo(_filledNode);

            new ShadowLabelNode()
                .Apply(x =>
                {
                    x.Font = new Font("Tahoma", 18, GraphicsUnit.Pixel);
                    x.PositionHandler =
                        new AnchoredPosition(muscleMassNode).Anchor(AnchorPoints.Left, 0).Anchor(AnchorPoints.Bottom, 1);
                })
                .Link(this, (node, model) =>
                {
                    // The muscle mass value comes from the calculator's Muscle property, which
                    // sits alongside PercentMuscle.
                    node.Text = _physicalAssessmentCalc.Muscle.ToString("n2") + " Kg";
                })
                .AppendTo(_filledNode);
            #endregion

            #region rcq

            var rcqlNode = new ShadowLabelNode()
                .Apply(
                    x =>
                    {
                        x.Font = new Font("Tahoma", 9, GraphicsUnit.Pixel);
                        x.Text = "ICQ:";
                        x.PositionHandler =
                            new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Left, 48).Anchor(AnchorPoints.Top, 164);
                    })
                .AppendTo(_filledNode);

            new ShadowLabelNode()
                .Apply(x =>
                {
                    x.Font = new Font("Tahoma", 18, GraphicsUnit.Pixel);
                    x.PositionHandler =
                        new AnchoredPosition(rcqlNode).Anchor(AnchorPoints.Left, 0).Anchor(AnchorPoints.Bottom, 1);
                })
                .Link(this, (node, model) =>
                {
                    // The caption reads "ICQ:", while the value comes from the calculator's Rcq
                    // property and is shown with four decimals.
                    node.Text = _physicalAssessmentCalc.Rcq.ToString("n4");
                })
                .AppendTo(_filledNode);
            #endregion

            #region % fat ideal

            // This caption starts a third column at left 200 on the 164 row, next to the ICQ
            // caption.
            var percentFatIdealNode = new ShadowLabelNode()
                .Apply(
                    x =>
                    {
                        x.Font = new Font("Tahoma", 9, GraphicsUnit.Pixel);
                        // The caption text is chosen once, when the node is built, from the
                        // protocol's IdealWeightBased setting. It is set in Apply rather than
                        // Link, so later changes to that setting do not change the caption unless
                        // the nodes are rebuilt.
                        x.Text = (Model.AnthropometryGroup.Protocol.IdealWeightBased == Lib.Models.PhysicalAssessment.Enums.IdealWeightBased.PercentFatObjectified ? " % Gord. objetivado:" : " % Gord. ideal:");
                        x.PositionHandler =
                            new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Left, 200).Anchor(AnchorPoints.Top, 164);
                    })
                .AppendTo(_filledNode);

            new ShadowLabelNode()
                .Apply(x =>
                {
                    x.Font = new Font("Tahoma", 18, GraphicsUnit.Pixel);
                    x.PositionHandler =
                        new AnchoredPosition(percentFatIdealNode).Anchor(AnchorPoints.Left, 0).Anchor(AnchorPoints.Bottom, 1);
                })
                .Link(this, (node, model) =>
                {
                    node.Text = _physicalAssessmentCalc.PercentFatIdeal.ToString("n2") + " %";
                })
                .AppendTo(_filledNode);
            #endregion

            #region ideal body weight

            var idealBodyWeightNode = new ShadowLabelNode()
                .Apply(
                    x =>
                    {
                        x.Font = new Font("Tahoma", 9, GraphicsUnit.Pixel);
                        x.Text = "Peso corporal ideal:";
                        x.PositionHandler =
                            new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Left, 348).Anchor(AnchorPoints.Top, 204);
                    })
                .AppendTo(_filledNode);

            new ShadowLabelNode()
                .Apply(x =>
                {
                    x.Font = new Font("Tahoma", 18, GraphicsUnit.Pixel);
                    x.PositionHandler =
                        new AnchoredPosition(idealBodyWeightNode).Anchor(AnchorPoints.Left, 0).Anchor(AnchorPoints.Bottom, 1);
                })
                .Link(this, (node, model) =>
                {
                    // Appends the description text of the protocol's IdealWeightBased value, taken
                    // from its GetDescription extension. The weight and the basis it was computed
                    // from therefore appear together.
                    node.Text = _physicalAssessmentCalc.IdealBodyWeight.ToString("n2") + " kg - Pelo " +
                        Model.AnthropometryGroup.Protocol.IdealWeightBased.GetDescription();
                })
                .AppendTo(_filledNode);
            #endregion

            #region you are

            var youAreNode = new ShadowLabelNode()
                .Apply(
                    x =>
                    {
                        x.Font = new Font("Tahoma", 9, GraphicsUnit.Pixel);
                        x.Text = "Você está :";
                        x.PositionHandler =
                            new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Left, 48).Anchor(AnchorPoints.Top, 204);
                    })
                .AppendTo(_filledNode);

            new ShadowLabelNode()
                .Apply(x =>
                {
                    x.Font = new Font("Tahoma", 18, GraphicsUnit.Pixel);
                    x.PositionHandler =
                        new AnchoredPosition(youAreNode).Anchor(AnchorPoints.Left, 0).Anchor(AnchorPoints.Bottom, 1);
                })
                .Link(this, (node, model) =>
                {
                    // Shows the magnitude of OverWeight and picks the word from its sign; zero
                    // counts as "acima". For example, OverWeight = -3.5 renders the absolute value
                    // 3.5 in the culture's "n" format, then " kg abaixo do peso ".
                    node.Text = Math.Abs(_physicalAssessmentCalc.OverWeight).ToString("n") + " kg " +
                        (_physicalAssessmentCalc.OverWeight >= 0 ? "acima" : "abaixo") +
                        " do peso ";
                })
                .AppendTo(_filledNode);
            #endregion

            #region muscle mass reference
            new ShadowLabelNode()
                .Apply(x =>
                    {
                        x.Font = new Font("Tahoma", 11, GraphicsUnit.Pixel);
                        // The footnote is computed once here, not linked, so it reflects gender
                        // and age only as they were when the nodes were built. The call may also
                        // write a default gender into the model.
                        x.Text = GetMuscleMassReference(this.Model);
                        x.PositionHandler =
                            new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Left, 48).Anchor(AnchorPoints.Top, 260);
                    })
                .AppendTo(_filledNode);
            #endregion
        }

        /// <summary>
        /// Returns a reference footnote built from one fixed template. Gender picks the women's or
        /// men's set, and age picks one of five brackets by upper bound.
        /// </summary>
        private string GetMuscleMassReference(PhysicalAssessmentModel model)
        {
            // A null gender is replaced in the model itself, not just locally, so the default "m"
            // persists after this call and the ToLower below cannot hit null.
            if (model.GeneralData.Gender == null)
                model.GeneralData.Gender = "m";


			// Compared after ToLower, so both "f" and "F" select the women's figures. Any other
			// value, including "m" or unexpected text, falls through to the men's branch.
			if (model.GeneralData.Gender.ToLower() == "f")
			{
				// Brackets are tested from youngest upward using only upper bounds. Ages below 18
				// still get the "18-29" text, and anything above 59 gets "60-69". For example,
				// Years = 45 fails <= 29 and <= 39, then passes <= 49 and returns the "40-49"
				// line.
				if (model.GeneralData.Years <= 29)
					return String.Format("*Valores de referência para {0} de {1} anos: Massa Muscular {2} kg   %Massa Muscular {3}%  ",
                        "mulheres", "18-29", "21.8", "34.10");
				else if (model.GeneralData.Years <= 39)
					return String.Format("*Valores de referência para {0} de {1} anos: Massa Muscular {2} kg   %Massa Muscular {3}%  ",
						"mulheres", "30-39", "21.6", "30.60");
				else if (model.GeneralData.Years <= 49)
					return String.Format("*Valores de referência para {0} de {1} anos: Massa Muscular {2} kg   %Massa Muscular {3}%  ",
						"mulheres", "40-49", "21.4", "29.20");
				else if (model.GeneralData.Years <= 59)
					return String.Format("*Valores de referência para {0} de {1} anos: Massa Muscular {2} kg   %Massa Muscular {3}%  ",
						"mulheres", "50-59", "20.9", "29.10");
				else
					return String.Format("*Valores de referência para {0} de {1} anos: Massa Muscular {2} kg   %Massa Muscular {3}%  ",
						"mulheres", "60-69", "18.4", "27.30");
			}
			else
			{
                // Men's branch, using the same bracket bounds and fallthrough behaviour as the
                // women's branch, with its own reference figures.
                if (model.GeneralData.Years <= 29)
                    return String.Format("*Valores de referência para {0} de {1} anos: Massa Muscular {2} kg   %Massa Muscular {3}%  ",
                        "homens", "18-29", "33.7", "42.30");
                else if (model.GeneralData.Years <= 39)
                    return String.Format("*Valores de referência para {0} de {1} anos: Massa Muscular {2} kg   %Massa Muscular {3}%  ",
                        "homens", "30-39", "34", "39.10");
                else if (model.GeneralData.Years <= 49)
                    return String.Format("*Valores de referência para {0} de {1} anos: Massa Muscular {2} kg   %Massa Muscular {3}%  ",
                        "homens", "40-49", "33.5", "37.10");
                else if (model.GeneralData.Years <= 59)
                    return String.Format("*Valores de referência para {0} de {1} anos: Massa Muscular {2} kg   %Massa Muscular {3}%  ",
                        "homens", "50-59", "31.4", "35.10");
                else
                    return String.Format("*Valores de referência para {0} de {1} anos: Massa Muscular {2} kg   %Massa Muscular {3}%  ",
                        "homens", "60-69", "30.2", "33.80");
			}
        }
    }
}
