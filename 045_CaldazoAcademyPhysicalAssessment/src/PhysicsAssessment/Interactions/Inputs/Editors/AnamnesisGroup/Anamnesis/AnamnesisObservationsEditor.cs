/*
 * Edits the free-text observations of an anamnesis observations model through one multiline text
 * box. The binder's load step copies the model's Observations into the box, its save step writes
 * the box text back, and cleanup empties the box.
 */
using System.Windows.Forms;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup.Anamnesis;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.Shared;
using Caldazo.Interaction.Lib.Interaction.Editors.Bind;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.AnamnesisGroup.Anamnesis
{
    public partial class AnamnesisObservationsEditor : GeneralPhysicalEditor
    {
        public AnamnesisObservationsEditor()
        {
            InitializeComponent();
            InitialLoad();
            // This must run after InitializeComponent, because the binding captures ktbObjective,
            // which stays null until the designer code creates it.
            InitializeBinder();
        }

        private void InitializeBinder()
        {
            var binder = CreateBinder<AnamnesisObservationsModel>();

            binder.Bind(ktbObjective)
                  .OnLoad((box, model) => box.Text = model.Observations)
                  .OnSave((box, model) => model.Observations = box.Text);
        }

        protected override void OnCleanup()
        {
            ktbObjective.Text = string.Empty;
        }

        protected void InitialLoad()
        {

        }
    }
}
