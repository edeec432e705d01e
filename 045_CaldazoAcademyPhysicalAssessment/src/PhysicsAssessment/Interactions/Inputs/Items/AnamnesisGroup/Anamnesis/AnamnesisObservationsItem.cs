/*
 * Shows the anamnesis observations field as a canvas item. While the model is new it uses the base
 * item's empty size and text. Once filled it draws a panel 100 pixels wide with a yellow title
 * strip, two bottom rules, a small title label and a larger label holding the observations. The
 * constructor decides emptiness, OriginalSize reports the size for that state, and
 * InitializeFilledNode builds the node tree. Most of that tree's geometry reads Heigth, so Heigth
 * should be set before that method runs.
 */
#region Directives

using System;
using System.Drawing;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup.Anamnesis;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction.Models;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.DrawNodes;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Positions;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes.Base;
using Caldazo.Interaction.Lib.Interaction.Items;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Sizes;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning;

#endregion

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnamnesisGroup.Anamnesis
{
    [ItemCategory("Anamnese", 0)]
    public class AnamnesisObservationsItem : EnumItemBase<AnamnesisObservationsModel>
    {
        #region Fields

        /// <summary>
        /// Panel height in pixels for the filled layout, read by OriginalSize and
        /// InitializeFilledNode. The sizes built there copy the value, so changing it afterwards
        /// alters OriginalSize but not nodes that already exist.
        /// </summary>
        public int Heigth = 180;

        #endregion

        #region Constructors

        public AnamnesisObservationsItem(AnamnesisObservationsModel model) : base(model)
        {
            // Only a new model counts as empty, so a stored model whose observations are blank
            // still gets the filled layout.
            IsEmpty = model.ModelState == ModelStates.New;
            
        }
        
        public AnamnesisObservationsItem()
            : this(new AnamnesisObservationsModel())
        {

        }

        #endregion

        #region Methods


        protected override string OnMakeFilledText(AnamnesisObservationsModel model)
        {
            return Convert.ToString(model.Observations);
        }

        protected override string FilledTitleText
        {
            get
            {
                return "Observações:";
            }
        }

        protected override string EmptyText
        {
            get
            {
                return "Adicionar Observações";
            }
        }

        public override Size OriginalSize
        {
            get
            {
                // With the default Heigth of 180 a filled item reports 100 by 180.
                return IsEmpty ? EMPTY_SIZE : new Size(100, Heigth);
            }
        }



        protected override void InitializeFilledNode()
        {

            // The filled panel follows the main layer's position but keeps its own fixed size
            // built from Heigth.
            _filledNode.SetMixedHandlers(MainLayerNode.PositionHandler, new AbsoluteSize(new Size(100, Heigth)));
         
            // A strip 40 pixels wide at the panel's top-left corner, spanning the full height. The
            // title label's left offset of 48 starts 8 pixels past its right edge.
            var titleBackgroundNode = new RectangleNode().Apply(node =>
            {
                node.Color = YELLOW_BACKGROUND_COLOR;
              
            }).SetPosition(new RelativePosition(_filledNode, Point.Empty)).SetSize(new AbsoluteSize(new Size(40, Heigth))).AppendTo(_filledNode);



            // A silver rule along the bottom edge of the main layer, from its left anchor to its
            // right anchor.
            new LineNode
            {


            }.SetColor(SILVER_LINE_COLOR).SetPosition1(new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Left).Anchor(AnchorPoints.Bottom))
            .SetPosition2(new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Right).Anchor(AnchorPoints.Bottom)).AppendTo(_filledNode);

            // A yellow rule under the title strip only, from its bottom-left to its bottom-right
            // corner.
            new LineNode
            {


            }.SetColor(YELLOW_LINE_COLOR).SetPosition1(new AnchoredPosition(titleBackgroundNode).Anchor(AnchorPoints.Left).Anchor(AnchorPoints.Bottom))
            .SetPosition2(new AnchoredPosition(titleBackgroundNode).Anchor(AnchorPoints.Right).Anchor(AnchorPoints.Bottom)).AppendTo(_filledNode);

            var titleNode = new ShadowLabelNode().Apply(x =>
            {
                x.Font = new Font("Tahoma", 9f, GraphicsUnit.Pixel);
                x.Text = FilledTitleText;                
                x.PositionHandler = new AnchoredPosition(MainLayerNode)
                    .Anchor(AnchorPoints.Left, 48).Anchor(AnchorPoints.Top, 4);
            }).AppendTo(_filledNode);

            new ShadowLabelNode().Apply(x =>
                                        	{
                                        		x.Font = new Font("Tahoma", 18f, GraphicsUnit.Pixel);
                                        		// Anchored to the title label rather than the panel,
                                        		// so moving the title moves the value with it. Its
                                        		// text is filled by OnMakeFilledText from the model
                                        		// that Link passes in.
                                        		x.PositionHandler = new AnchoredPosition(titleNode).Anchor(AnchorPoints.Left, 0).Anchor(AnchorPoints.Bottom, 1); 
                                        	}).Link(this, (node, model) => node.Text = OnMakeFilledText(model)).AppendTo(_filledNode);

        }

        #endregion
    }
}
