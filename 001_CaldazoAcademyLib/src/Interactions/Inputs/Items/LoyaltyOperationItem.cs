/*
 * Shows one loyalty operation as an input item. An item built on a model whose state is New counts
 * as empty and shows the award-choosing prompt. A filled item draws three caption and value label
 * pairs, for award, quantity and points. The base class drives it through the overridden text
 * properties and InitializeFilledNode, which builds its nodes under _filledNode. Value labels are
 * linked to the item so their text is taken from Model, while the filled summary text is looked up
 * from the award id.
 */
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Academy.FinancesPlugin.Models;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Interactions.Items;
using Caldazo.Academy.Lib.Interactions.DrawNodes;
using System.Drawing;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes.Base;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Positions;
using Caldazo.Interaction.Lib.Interaction.Items;

namespace Caldazo.Academy.Lib.Interactions.Inputs.Items
{
    [ItemCategory("Operação Fidelidade", 1)]
    public class LoyaltyOperationItem : EnumItemBase<LoyaltyOperationModel>
    {
        public LoyaltyOperationItem(LoyaltyOperationModel model)
            : base(model)
        {
            // Emptiness is set once here from the model state, and a model in any state other than
            // New starts as filled.
            this.IsEmpty = model.ModelState == Caldazo.Interaction.Lib.Interaction.Models.ModelStates.New;
            this.IsMultiItem = true;
        }

        /// <summary>
        /// The parameterless form wraps a newly created model and otherwise behaves like the main
        /// constructor.
        /// </summary>
        public LoyaltyOperationItem()
            : this(new LoyaltyOperationModel())
        {
        }

        public override bool CanDelete
        {
            get
            {
                // Only a filled item offers deletion, so the empty placeholder cannot be removed.
                return !this.IsEmpty;
            }
        }

        protected override string OnMakeFilledText(LoyaltyOperationModel model)
        {
            // Builds a LoyaltyAward from the stored id and uses its Description, so this text
            // follows the award record and not LoyaltyOperationModel.Description.
            return new LoyaltyAward(model.LoyaltyAwardId).Description;
        }

        protected override string FilledTitleText
        {
            get
            {
                return "Prêmio";
            }
        }

        protected override string EmptyText
        {
            get
            {
                return "Escolher Prêmio";
            }
        }

        protected override void InitializeFilledNode()
        {
            // Each caption is anchored to MainLayerNode at a fixed left offset (48, 200 and 320)
            // and at top 4, which lays the three pairs out as columns.
            var massNode = new ShadowLabelNode().Apply(x =>
            {
                x.Font = new Font("Tahoma", 9, GraphicsUnit.Pixel);
                x.Text = "Prêmio:";
                x.PositionHandler = new AnchoredPosition(MainLayerNode)
                    .Anchor(AnchorPoints.Left, 48).Anchor(AnchorPoints.Top, 4);
            }).AppendTo(_filledNode);

            // The value label is anchored to its caption's left and bottom edges, and Link keeps
            // its text in step with Model.Description; the two labels after it follow the same
            // pattern for quantity and credits.
            new ShadowLabelNode().Apply(x =>
            {
                x.Font = new Font("Tahoma", 18, GraphicsUnit.Pixel);
                x.PositionHandler = new AnchoredPosition(massNode)
                    .Anchor(AnchorPoints.Left, 0).Anchor(AnchorPoints.Bottom, 1);
            }).Link(this, (node, model) => node.Text = Model.Description).AppendTo(_filledNode);

            var bodyDensityNode = new ShadowLabelNode().Apply(x =>
            {
                x.Font = new Font("Tahoma", 9, GraphicsUnit.Pixel);
                x.Text = "Quant.";
                x.PositionHandler = new AnchoredPosition(MainLayerNode).Anchor(AnchorPoints.Left, 200).Anchor(AnchorPoints.Top, 4);
            }).AppendTo(_filledNode);

            new ShadowLabelNode().Apply(x =>
            {
                x.Font = new Font("Tahoma", 18, GraphicsUnit.Pixel);
                x.PositionHandler = new AnchoredPosition(bodyDensityNode)
                   .Anchor(AnchorPoints.Left, 0).Anchor(AnchorPoints.Bottom, 1);
            }).Link(this, (node, model) => node.Text = Model.Quantity.ToString()).AppendTo(_filledNode);


            var credits = new ShadowLabelNode().Apply(x =>
            {
                x.Font = new Font("Tahoma", 9, GraphicsUnit.Pixel);
                x.Text = "Pontos";
                x.PositionHandler = new AnchoredPosition(MainLayerNode)
                .Anchor(AnchorPoints.Left, 320).Anchor(AnchorPoints.Top, 4);
            }).AppendTo(_filledNode);

            new ShadowLabelNode().Apply(x =>
            {
                x.Font = new Font("Tahoma", 18, GraphicsUnit.Pixel);
                x.PositionHandler = new AnchoredPosition(credits)
                .Anchor(AnchorPoints.Left, 0).Anchor(AnchorPoints.Bottom, 1);
            }).Link(this, (node, model) => node.Text = Model.Credits.ToString()).AppendTo(_filledNode);
        }
    }
}
