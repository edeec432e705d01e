/*
 * Shows a DirectionEmicorpoModel in the anterior, posterior and lateral view category; the filled
 * text is the description of its DirectionEmicorpo enum value, and a model in the New state gives
 * an empty item.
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
    public class DirectionEmicorpoItem : EnumItemPosturalBase<DirectionEmicorpoModel>
    {
        public DirectionEmicorpoItem(DirectionEmicorpoModel model) : base(model)
        {
            // IsEmpty is set once from the model's state and also drives CanDelete below.
            IsEmpty = model.ModelState == Caldazo.Interaction.Lib.Interaction.Models.ModelStates.New;
        }

        public DirectionEmicorpoItem() : this(new DirectionEmicorpoModel()) { }

        public override bool CanDelete
        {
            get
            {
                // Returns false for the empty item, so only an entry built from a model that is
                // not New can be deleted.
                return !IsEmpty;
            }
        }

        protected override string OnMakeFilledText(DirectionEmicorpoModel model)
        {
            return model.DirectionEmicorpo.GetDescription();
        }

        protected override string FilledTitleText
        {
            get { return "Direção do Emicorpo"; }
        }

        protected override string EmptyText
        {
            get { return "Nova Direção do Emicorpo"; }
        }
    }
}
