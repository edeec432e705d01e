/*
 * Shows a CardiorespiratoryModel as an entry in the cardiorespiratory category, using its
 * Description as the filled text and a creation prompt as the empty text, with emptiness taken
 * from whether the model's state is New.
 */
using System;
using System.Windows.Forms;
using Caldazo.Academy.Lib;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction.Editors;
using Caldazo.Interaction.Lib.Interaction.Items;
using ControlsLib;
using static System.EnumExtensions;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.CardiorespiratoryGroup.Cardiorespiratory;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.Cardiorespiratory
{
    [ItemCategory("Cardiorrespiratório", 6)]
    public class CardiorespiratoryItem : EnumItemBase<CardiorespiratoryModel>
    {
        public CardiorespiratoryItem(CardiorespiratoryModel model) : base(model)
        {
            // IsEmpty is true only while the model's state is New; any other state counts as a
            // filled entry.
            IsEmpty = model.ModelState == Caldazo.Interaction.Lib.Interaction.Models.ModelStates.New;
        }

        /// <summary>
        /// Delegates with a newly constructed model, so emptiness follows that model's initial
        /// state.
        /// </summary>
        public CardiorespiratoryItem() : this(new CardiorespiratoryModel()) { }

        protected override string OnMakeFilledText(Caldazo.Academy.Lib.Models.PhysicalAssessment.CardiorespiratoryGroup.Cardiorespiratory.CardiorespiratoryModel model)
        {
            return Convert.ToString(model.Description);
        }

        protected override string FilledTitleText
        {
            get { return "Cardiorrespiratório"; }
        }

        protected override string EmptyText
        {
            get { return "Novo Cardiorrespiratório"; }
        }
    }
}
