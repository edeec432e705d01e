/*
 * Shows a ShoulderAsymmetricalModel in the anterior, posterior and lateral view category, with the
 * description of its ShoulderAsymmetrical enum value as filled text; the model's New state makes
 * the item empty and blocks deletion.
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
    public class ShoulderAsymmetricalItem : EnumItemPosturalBase<ShoulderAsymmetricalModel>
    {
        public ShoulderAsymmetricalItem(ShoulderAsymmetricalModel model) : base(model)
        {
            IsEmpty = model.ModelState == Caldazo.Interaction.Lib.Interaction.Models.ModelStates.New;
        }

        /// <summary>
        /// Wraps a newly constructed model and reuses the main constructor's state check, so
        /// whether this item starts empty depends on that model's initial state.
        /// </summary>
        public ShoulderAsymmetricalItem() : this(new ShoulderAsymmetricalModel()) { }

        public override bool CanDelete
        {
            get
            {
                return !IsEmpty;
            }
        }

        protected override string OnMakeFilledText(ShoulderAsymmetricalModel model)
        {
            // The entry text is whatever GetDescription returns for the stored enum value.
            return model.ShoulderAsymmetrical.GetDescription();
        }

        protected override string FilledTitleText
        {
            get { return "Ombros Assimétricos"; }
        }

        protected override string EmptyText
        {
            get { return "Novo Ombros Assimétricos"; }
        }
    }
}
