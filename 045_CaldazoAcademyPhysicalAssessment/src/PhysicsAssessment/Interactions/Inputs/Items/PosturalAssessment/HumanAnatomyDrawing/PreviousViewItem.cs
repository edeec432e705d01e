/*
 * Shows a PreviousViewModel in the anterior, posterior and lateral view category, using the
 * description of its PreviousView enum value as the filled text, with emptiness and deletability
 * tied to the model's New state.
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
    public class PreviousViewItem : EnumItemPosturalBase<PreviousViewModel>
    {
        public PreviousViewItem(PreviousViewModel model) : base(model)
        {
            IsEmpty = model.ModelState == Caldazo.Interaction.Lib.Interaction.Models.ModelStates.New;
            // Unlike AsymmetryHipItem, DirectionEmicorpoItem, ShoulderAsymmetricalItem and
            // TypesOfScoliosisItem, this item and the rear and side view items set IsMultiItem to
            // true.
            IsMultiItem = true;
        }

        public PreviousViewItem() : this(new PreviousViewModel()) { }

        public override bool CanDelete
        {
            get
            {
                // An empty item reports false, so the New-state placeholder cannot be removed.
                return !IsEmpty;
            }
        }

        protected override string OnMakeFilledText(PreviousViewModel model)
        {
            return model.PreviousView.GetDescription();
        }

        protected override string FilledTitleText
        {
            get { return "Visão Anterior"; }
        }

        protected override string EmptyText
        {
            get { return "Nova Visão Anterior"; }
        }
    }
}
