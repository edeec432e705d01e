/*
 * Shows a SideViewModel in the anterior, posterior and lateral view category, taking its filled
 * text from the description of the SideView enum value; a New model gives an empty, non-deletable
 * item.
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
    public class SideViewItem : EnumItemPosturalBase<SideViewModel>
    {
        public SideViewItem(SideViewModel model) : base(model)
        {
            IsEmpty = model.ModelState == Caldazo.Interaction.Lib.Interaction.Models.ModelStates.New;
            // Marked as a multi-item, matching the previous and rear view items.
            IsMultiItem = true;
        }

        /// <summary>
        /// Wraps a newly constructed model through the main constructor, so the same state check
        /// sets IsEmpty.
        /// </summary>
        public SideViewItem() : this(new SideViewModel()) { }

        public override bool CanDelete
        {
            get
            {
                // Tied to IsEmpty: a filled entry can be deleted, the empty placeholder cannot.
                return !IsEmpty;
            }
        }

        protected override string OnMakeFilledText(SideViewModel model)
        {
            return model.SideView.GetDescription();
        }

        protected override string FilledTitleText
        {
            get { return "Visão Lateral"; }
        }

        protected override string EmptyText
        {
            get { return "Nova Visão Lateral"; }
        }
    }
}
