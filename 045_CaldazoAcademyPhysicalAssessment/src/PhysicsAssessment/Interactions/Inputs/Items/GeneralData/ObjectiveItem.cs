/*
 * Shows one objective as an item in the "Dados Gerais" category. It is flagged as a multi-item,
 * and its model's New state decides whether it shows empty text.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.GeneralData;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction.Models;
using System;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.GeneralData {

    [ItemCategory("Dados Gerais", 0)]
    public class ObjectiveItem: EnumItemBase<ObjectiveModel> {
        public ObjectiveItem(ObjectiveModel model) : base(model) {
            IsEmpty = model.ModelState == ModelStates.New;
            // Set after IsEmpty, for every ObjectiveItem, whichever constructor is used.
            IsMultiItem = true;
        }

        public ObjectiveItem() : this(new ObjectiveModel()) { }
        /// <summary>
        /// An empty item, whose model is still New, cannot be deleted. Only filled objectives offer
        /// deletion.
        /// </summary>
        public override Boolean CanDelete {
            get {
                return !IsEmpty;
            }
        }

        protected override string OnMakeFilledText(ObjectiveModel model) {
            // Convert.ToString turns the objective value into its display text.
            return Convert.ToString(model.Objective);
        }
        protected override string FilledTitleText {
            get { return "Objetivo"; }
        }
        protected override string EmptyText {
            get { return "Adicionar Objetivo"; }
        }
    }
}
