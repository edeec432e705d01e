/*
 * Shows a pupil's personal data (name, sex, age and occupation) as an item in the general
 * anthropometry category, and the item stays empty while the model is new. When filled,
 * InitializeFilledNode builds a fixed 100 by 130 panel of drawing nodes: a yellow body strip, two
 * bottom lines and pairs of caption and value labels. Each value label is linked to the item so
 * its text is read from Model. Captions are anchored to MainLayerNode, and each value is anchored
 * to its caption. OriginalSize reports that same 100 by 130 box, or EMPTY_SIZE while the item is
 * empty.
 */
using System;
using System.Drawing;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.GeneralData;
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
    [ItemCategory("Antropometria Geral", 0)]
    public class PupilItem : EnumItemBase<GeneralDataModel>
    {
        public PupilItem(GeneralDataModel model)
            : base(model)
        {
            // The New model state marks personal data that has not been registered yet, so the
            // item opens in its empty form.
            IsEmpty = model.ModelState == Interaction.Lib.Interaction.Models.ModelStates.New;
        }

        public PupilItem()
            : this(new GeneralDataModel())
        {
        }

        #region implementation

        protected override string OnMakeFilledText(GeneralDataModel model)
        {
            // Convert.ToString uses the model's own ToString and returns an empty string for a
            // null model.
            return Convert.ToString(model);
        }

        #endregion

        #region constants

        protected override string FilledTitleText => "Dados Pessoais";
        protected override string EmptyText => "Cadastro de Dados Pessoais";

        /// <summary>
        /// Kept equal to the AbsoluteSize given to the filled node, so the reported size matches
        /// what InitializeFilledNode draws.
        /// </summary>
        public override Size OriginalSize => IsEmpty ? EMPTY_SIZE : new Size(100, 130);

        #endregion

        /// <summary>
        /// Builds the filled view in this order: the filled node, which takes the main layer's
        /// position and a fixed 100 by 130 size; a yellow body strip of 40 by 130; a silver line
        /// along the main layer's bottom edge; a yellow line along the strip's bottom edge; and
        /// then the labels, each appended to _filledNode.
        /// </summary>
        protected override void InitializeFilledNode()
        {
            //Shadow
            _filledNode.SetMixedHandlers(MainLayerNode.PositionHandler, new AbsoluteSize(new Size(100, 130)));
            //Body
            var bodyNode = new RectangleNode()
                .Apply(x => { x.Color = YELLOW_BACKGROUND_COLOR; })
                .SetPosition(new RelativePosition(_filledNode))
                .SetSize(new AbsoluteSize(new Size(40, 130)))
                .AppendTo(_filledNode);
            //Bottom Line
            new LineNode()
                .SetColor(SILVER_LINE_COLOR)
                .SetPosition1(new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Left).Anchor(AnchorPoints.Bottom))
                .SetPosition2(new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Right).Anchor(AnchorPoints.Bottom))
                .AppendTo(_filledNode);
            //Body Bottom Line
            new LineNode()
                .SetColor(YELLOW_LINE_COLOR)
                .SetPosition1(new AnchoredPosition(bodyNode).Anchor(AnchorPoints.Left).Anchor(AnchorPoints.Bottom))
                .SetPosition2(new AnchoredPosition(bodyNode).Anchor(AnchorPoints.Right).Anchor(AnchorPoints.Bottom))
                .AppendTo(_filledNode);

            #region pupilFields
            // Caption labels use a 9-pixel Tahoma font at left offset 48 of the main layer and are
            // stacked at top offsets 4, 40 and 80.
            var pupilNameNode = new ShadowLabelNode()
                .Apply(x =>
                       {
                           x.Font = new Font("Tahoma", 9, GraphicsUnit.Pixel);
                           x.Text = "Nome";
                           x.PositionHandler =
                               new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Left, 48).Anchor(AnchorPoints.Top, 4);
                       })
                .AppendTo(_filledNode);

            // Value labels use an 18-pixel font and are anchored to their caption's left and
            // bottom edges with offsets 0 and 1, so moving a caption carries its value with it.
            // The Link callback sets the text from the item's Model property, not from the
            // lambda's model argument.
            new ShadowLabelNode()
                .Apply(x =>
                {
                    x.Font = new Font("Tahoma", 18, GraphicsUnit.Pixel);
                    x.PositionHandler =
                        new AnchoredPosition(pupilNameNode).Anchor(AnchorPoints.Left, 0).Anchor(AnchorPoints.Bottom, 1);
                })
                .Link(this, (node, model) => { node.Text = Model.Name; })
                .AppendTo(_filledNode);

            var genderNode = new ShadowLabelNode()
                .Apply(x =>
                       {
                           x.Font = new Font("Tahoma", 9, GraphicsUnit.Pixel);
                           x.Text = "Sexo";
                           x.PositionHandler =
                               new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Left, 48).Anchor(AnchorPoints.Top, 40);
                       })
                .AppendTo(_filledNode);

            // Only "M" maps to Masculino; any other value, including null or empty, shows
            // Feminino.
            new ShadowLabelNode()
                .Apply(x =>
                {
                    x.Font = new Font("Tahoma", 18, GraphicsUnit.Pixel);
                    x.PositionHandler =
                        new AnchoredPosition(genderNode).Anchor(AnchorPoints.Left, 0).Anchor(AnchorPoints.Bottom, 1);
                })
                .Link(this, (node, model) => { node.Text = Model.Gender == "M" ? "Masculino" : "Feminino"; })
                .AppendTo(_filledNode);

            // This caption reads Idade and shares the Sexo caption's top offset of 40, placed at
            // left offset 348.
            var raceNode = new ShadowLabelNode()
                .Apply(x =>
                       {
                           x.Font = new Font("Tahoma", 9, GraphicsUnit.Pixel);
                           x.Text = "Idade";
                           x.PositionHandler =
                               new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Left, 348).Anchor(AnchorPoints.Top, 40);
                       })
                .AppendTo(_filledNode);

            new ShadowLabelNode()
                .Apply(x =>
                {
                    x.Font = new Font("Tahoma", 18, GraphicsUnit.Pixel);
                    x.PositionHandler =
                        new AnchoredPosition(raceNode).Anchor(AnchorPoints.Left, 0).Anchor(AnchorPoints.Bottom, 1);
                })
                .Link(this, (node, model) => { node.Text = Model.Years.ToString(); })
                .AppendTo(_filledNode);

            var personOccupationNode = new ShadowLabelNode()
                .Apply(x =>
                       {
                           x.Font = new Font("Tahoma", 9, GraphicsUnit.Pixel);
                           x.Text = "Profissão";
                           x.PositionHandler =
                               new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Left, 48).Anchor(AnchorPoints.Top, 80);
                       })
                .AppendTo(_filledNode);

            new ShadowLabelNode()
                .Apply(x =>
                {
                    x.Font = new Font("Tahoma", 18, GraphicsUnit.Pixel);
                    x.PositionHandler =
                        new AnchoredPosition(personOccupationNode).Anchor(AnchorPoints.Left, 0).Anchor(AnchorPoints.Bottom, 1);
                })
                .Link(this, (node, model) => { node.Text = Model.PersonOccupation; })
                .AppendTo(_filledNode);
            #endregion
        }
    }
}
