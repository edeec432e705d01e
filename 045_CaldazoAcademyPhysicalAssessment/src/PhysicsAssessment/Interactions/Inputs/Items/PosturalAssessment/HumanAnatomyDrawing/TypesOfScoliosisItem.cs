/*
 * Shows a TypesOfScoliosisModel in the anterior, posterior and lateral view category, with the
 * description of its TypesOfScoliosis enum value as the filled text; the model's New state makes
 * the item empty and stops deletion.
 */
using static System.EnumExtensions;
using System.Windows.Forms;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup.HumanAnatomyDrawing;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup.PosturalAssessment;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction.Editors;
using Caldazo.Interaction.Lib.Interaction.Items;
using ControlsLib;
using Caldazo.Academy.Lib.Models.PhysicalAssessment;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.PosturalAssessment.HumanAnatomyDrawing
{
    [ItemCategory("Visão Anterior,Posterior e Lateral", 1)]
    public class TypesOfScoliosisItem : EnumItemPosturalBase<TypesOfScoliosisModel>
    {
        public TypesOfScoliosisItem(TypesOfScoliosisModel model) : base(model)
        {
            // Unlike the view items in the same category, this item leaves IsMultiItem unset here.
            IsEmpty = model.ModelState == Caldazo.Interaction.Lib.Interaction.Models.ModelStates.New;
        }

        public TypesOfScoliosisItem() : this(new TypesOfScoliosisModel()) { }

        public override bool CanDelete
        {
            get
            {
                // Returns false for the empty item, so only an entry for a model past the New
                // state can be deleted.
                return !IsEmpty;
            }
        }

        protected override string OnMakeFilledText(TypesOfScoliosisModel model)
        {
            return model.TypesOfScoliosis.GetDescription();
        }

        protected override string FilledTitleText
        {
            get { return "Tipo de Escolióse"; }
        }

        protected override string EmptyText
        {
            get { return "Novo Tipo de Escolióse"; }
        }
    }
}
