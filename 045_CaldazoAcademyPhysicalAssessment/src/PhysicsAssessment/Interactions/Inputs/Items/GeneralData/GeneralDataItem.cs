/*
 * Shows a GeneralDataModelOld as an entry in the general-data category; its filled text is the
 * model's GeneralData value converted to a string, and it counts as empty while the model is New.
 */
using System;
using System.Windows.Forms;
using Caldazo.Academy.Lib;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction.Editors;
using Caldazo.Interaction.Lib.Interaction.Items;
using ControlsLib;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.GeneralData;
using static System.EnumExtensions;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.GeneralData
{
    [ItemCategory("Dados Gerais",0)]
    public class GeneralDataItem : EnumItemBase<Caldazo.Academy.Lib.Models.PhysicalAssessment.GeneralData.GeneralDataModelOld>
    {
        public GeneralDataItem(Caldazo.Academy.Lib.Models.PhysicalAssessment.GeneralData.GeneralDataModelOld model) : base(model)
        {
            // Emptiness is read once here from the model's state, so this class does not update
            // IsEmpty if the state changes later.
            IsEmpty = model.ModelState == Caldazo.Interaction.Lib.Interaction.Models.ModelStates.New;                                   
        }

        /// <summary>
        /// Wraps a newly constructed model and reuses the main constructor's state check.
        /// </summary>
        public GeneralDataItem() : this(new GeneralDataModelOld()) { }

        protected override string OnMakeFilledText(Caldazo.Academy.Lib.Models.PhysicalAssessment.GeneralData.GeneralDataModelOld model)
        {
            return Convert.ToString(model.GeneralData);
        }

        protected override string FilledTitleText
        {
            get { return "Dados Gerais"; }
        }

        protected override string EmptyText
        {
            get { return "Novo Cadastro dos Dados Gerais"; }
        }
    }
}
