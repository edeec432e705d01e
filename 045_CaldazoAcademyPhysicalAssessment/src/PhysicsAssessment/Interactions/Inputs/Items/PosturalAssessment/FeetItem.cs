/*
 * Shows the feet deviation held inside a PosturalAssessmentsModel as an entry in the deviations
 * category, reading both emptiness and text from the model's Feet part rather than from the
 * assessment itself.
 */
using System;
using System.Windows.Forms;
using Caldazo.Academy.Lib;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction.Editors;
using Caldazo.Interaction.Lib.Interaction.Items;
using ControlsLib;
using static System.EnumExtensions;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup.HumanAnatomyDrawing;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup.PosturalAssessment;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.PosturalAssessment
{
    [ItemCategory("Desvios", 83)]
    public class FeetItem : EnumItemPosturalBase<PosturalAssessmentsModel>
    {
        public FeetItem(PosturalAssessmentsModel model) : base(model)
        {
            // Only Feet's state matters: an assessment whose other parts are saved but whose Feet
            // is still New yields an empty item.
            IsEmpty = model.Feet.ModelState == Caldazo.Interaction.Lib.Interaction.Models.ModelStates.New;                    
        }

        /// <summary>
        /// Wraps a newly constructed assessment; its Feet member is read at once, so it has to be
        /// non-null right after construction.
        /// </summary>
        public FeetItem() : this(new PosturalAssessmentsModel()) { }                      

        protected override string OnMakeFilledText(PosturalAssessmentsModel model)
        {
                return Convert.ToString(model.Feet.Description);
        }

        protected override string FilledTitleText
        {
            get { return "Desvio dos Pés"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastrar Desvio dos Pés"; }
        }
    }
}
