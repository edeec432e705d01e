/*
 * Shows an AsymmetryHipModel in the anterior, posterior and lateral view category, with the
 * description of its AsymmetryHip enum value as the filled text; an item whose model is New is
 * empty and cannot be deleted.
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
    public class AsymmetryHipItem : EnumItemPosturalBase<AsymmetryHipModel>
    {
        public AsymmetryHipItem(AsymmetryHipModel model) : base(model)
        {
            IsEmpty = model.ModelState == Caldazo.Interaction.Lib.Interaction.Models.ModelStates.New;
        }

        public AsymmetryHipItem() : this(new AsymmetryHipModel()) { }

        /// <summary>
        /// Deletion is allowed only for a filled item, so the empty entry for a New model reports
        /// false.
        /// </summary>
        public override bool CanDelete
        {
            get
            {
                return !IsEmpty;
            }
        }

        protected override string OnMakeFilledText(AsymmetryHipModel model)
        {
            // The text comes from GetDescription on the enum value, not from a free-text field.
            return model.AsymmetryHip.GetDescription();
        }

        protected override string FilledTitleText
        {
            get { return "Assimetria de Quadril"; }
        }

        protected override string EmptyText
        {
            get { return "Nova Assimetria de Quadril"; }
        }
    }
}
