/*
 * Shows a RearViewModel in the anterior, posterior and lateral view category; its filled text is
 * the description of the RearView enum value, and it is empty and not deletable while the model is
 * New.
 */
using static System.EnumExtensions;
using System.Windows.Forms;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup.HumanAnatomyDrawing;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction.Editors;
using Caldazo.Interaction.Lib.Interaction.Items;
using ControlsLib;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.PosturalAssessment.HumanAnatomyDrawing
{
    [ItemCategory("Visão Anterior,Posterior e Lateral", 1)]
    public class RearViewItem : EnumItemPosturalBase<RearViewModel>
    {
        public RearViewItem(RearViewModel model) : base(model)
        {
            IsEmpty = model.ModelState == Caldazo.Interaction.Lib.Interaction.Models.ModelStates.New;
            // Marks this item as a multi-item, as PreviousViewItem and SideViewItem also do.
            IsMultiItem = true;
        }

        public RearViewItem() : this(new RearViewModel()) { }

        public override bool CanDelete
        {
            get
            {
                // False while IsEmpty holds, so deletion is offered only for an entry built from a
                // model that is not New.
                return !IsEmpty;
            }
        }

        protected override string OnMakeFilledText(RearViewModel model)
        {
            return model.RearView.GetDescription();
        }

        protected override string FilledTitleText
        {
            get { return "Visão Posterior"; }
        }

        protected override string EmptyText
        {
            get { return "Nova Visão Posterior"; }
        }
    }
}
