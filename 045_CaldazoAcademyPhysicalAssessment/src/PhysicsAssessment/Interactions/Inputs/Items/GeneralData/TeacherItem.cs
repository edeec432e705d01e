using Caldazo.Academy.Lib.Models.PhysicalAssessment.GeneralData;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction.Models;
using System;
namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.GeneralData {
    /// <summary>
    /// Shares the general-data category at index 0 with the objective and dates items.
    /// </summary>
    [ItemCategory("Dados Gerais", 0)]
    public class TeacherItem : EnumItemBase<TeacherModel> {
        public TeacherItem(TeacherModel model) : base(model) {
            // An item counts as empty while its model state is New, which selects the empty text
            // over the filled text.
            IsEmpty = model.ModelState == ModelStates.New;
        }
        public TeacherItem() : this(new TeacherModel()) { }

        protected override string OnMakeFilledText(TeacherModel model) {
            // Convert.ToString turns a null description into an empty string, not an exception.
            return Convert.ToString(model.Description);
        }
        protected override string FilledTitleText {
            get { return "Avaliador"; }
        }
        protected override string EmptyText {
            get { return "Cadastro de Avaliador"; }
        }
    }
}
