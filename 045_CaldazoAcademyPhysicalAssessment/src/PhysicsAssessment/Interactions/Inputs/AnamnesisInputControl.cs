/*
 * Drives the anamnesis input queue of a physical assessment by pairing an editor and an item with
 * each anamnesis and coronary-index field of a PhysicalAssessmentModel, plus a result item with no
 * field path. Loading a model and every successful commit both end in UpdateModelItems. That
 * method shows the result item only once all seven coronary-index descriptions are set, and then
 * reloads it. When no models are supplied, a new PhysicalAssessmentModel is loaded so the queue
 * always has a model to edit.
 */
using System.Drawing;
using System.Linq;
using Caldazo.Interaction.Lib.Interaction.Items;
using Caldazo.Interaction.Lib.Interaction.Models;
using Caldazo.Interaction.Lib.Interaction.Queues;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.AnamnesisGroup.Anamnesis;
using Caldazo.Academy.Lib.Models.PhysicalAssessment;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup.Anamnesis;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnamnesisGroup.Anamnesis;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup.IndexCoronary;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.AnamnesisGroup.IndexCoronary;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnamnesisGroup.IndexCoronary;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs
{
    public class AnamnesisInputControl : PaperInteractionQueue
    {
        private System.ComponentModel.IContainer components;

        public AnamnesisInputControl()
        {
			InitializeComponent();
		}
        
        //Cria a lista de itens que necessitam de input
        protected override void ConfigItems()
        {
            // The path strings mirror the property chains that UpdateModelItems reads, for example
            // AnamnesisGroup.IndexCoronary.Smoke for anamnesisGroup.IndexCoronary.Smoke.
            this.AddItem<PathologyEditor, PathologyItem>("AnamnesisGroup.Anamnesis.Pathology");
            this.AddItem<MedicineEditor, MedicineItem>("AnamnesisGroup.Anamnesis.Medicine");
            this.AddItem<AllergicReactionsEditor, AllergicReactionsItem>("AnamnesisGroup.Anamnesis.AllergicReactions");
            this.AddItem<PainsEditor, PainsItem>("AnamnesisGroup.Anamnesis.Pains");
            this.AddItem<AspectCardiorespiratoryEditor, AspectCardiorespiratoryItem>("AnamnesisGroup.Anamnesis.AspectCardiorespiratory");
            this.AddItem<SkeletalMuscleEditor, SkeletalMuscleItem>("AnamnesisGroup.Anamnesis.SkeletalMuscle");
            this.AddItem<OsteoArticularEditor, OsteoArticularItem>("AnamnesisGroup.Anamnesis.OsteoArticular");
            this.AddItem<SurgicalAspectsEditor, SurgicalAspectItem>("AnamnesisGroup.Anamnesis.SurgicalAspects");
            this.AddItem<AnamnesisObservationsEditor, AnamnesisObservationsItem>("AnamnesisGroup.Anamnesis.AnamnesisObservations");
            this.AddItem<AnamnesisOtherObservationsEditor, AnamnesisOtherObservationsItem>("AnamnesisGroup.Anamnesis.AnamnesisOtherObservations");
            
            
            // These seven coronary-index fields are exactly the ones whose descriptions
            // UpdateModelItems checks before the result is shown.
            this.AddItem<FamilyHistoryEditor, FamilyHistoryItem>("AnamnesisGroup.IndexCoronary.FamilyHistory");
            this.AddItem<SmokeEditor, SmokeItem>("AnamnesisGroup.IndexCoronary.Smoke");
            this.AddItem<CholesterolEditor, CholesterolItem>("AnamnesisGroup.IndexCoronary.Cholesterol");
            this.AddItem<WeightEditor, WeightItem>("AnamnesisGroup.IndexCoronary.Weight");
            this.AddItem<GenderEditor, GenderItem>("AnamnesisGroup.IndexCoronary.Gender");
            this.AddItem<ExerciseAndUsualEditor, ExerciseAndUsualItem>("AnamnesisGroup.IndexCoronary.ExerciseAndUsual");
            this.AddItem<BloodPressureEditor, BloodPressureItem>("AnamnesisGroup.IndexCoronary.BloodPressure");
            // ResultItem gets an empty path because it edits no single field; UpdateModelItems
            // removes it from Items or restores it depending on whether the coronary-index inputs
            // are complete.
            this.AddItem<ResultItem>("");
        }

        public override void LoadModels(object[] models = null)
        {
            // A null argument loads a fresh PhysicalAssessmentModel through LoadModel, so
            // UpdateModelItems still runs against a real model.
            if (models != null)
                base.LoadModels(models);
            else
                LoadModel(new PhysicalAssessmentModel());
        }

        public override bool CommitSelectedItem()
        {
            bool retorno = base.CommitSelectedItem();

            // Only a successful commit refreshes the result, so a rejected edit leaves the result
            // item as it was.
            if (retorno)
            {
                UpdateModelItems();
            }

            return (retorno);
        }

        public override void LoadModel(object model)
        {
            base.LoadModel(model);
            // Runs after the base load so the completeness check reads the newly loaded model.
            UpdateModelItems();
        }

        public bool UpdateModelItems()
        {
            PhysicalAssessmentModel GeneralDataModel = _model as PhysicalAssessmentModel;
            AnamnesisGroupModel anamnesisGroup = GeneralDataModel.AnamnesisGroup;

            // If any of the seven descriptions is still null, the result cannot be computed. The
            // result item is then removed from Items if present, and the method returns true
            // without touching ModelState.
            if (anamnesisGroup.IndexCoronary.BloodPressure.Description == null ||
                anamnesisGroup.IndexCoronary.Cholesterol.Description == null ||
                anamnesisGroup.IndexCoronary.ExerciseAndUsual.Description == null ||
                anamnesisGroup.IndexCoronary.Weight.Description == null ||
                anamnesisGroup.IndexCoronary.FamilyHistory.Description == null ||
                anamnesisGroup.IndexCoronary.Gender.Description == null ||
                anamnesisGroup.IndexCoronary.Smoke.Description == null)
            {
                if (Items.Any(y => y.GetType() == typeof(ResultItem)))
                {
                    Items.Remove(Items.First(y => y.GetType() == typeof(ResultItem)));
                }
                return (true);
            }

            // Every complete pass flags the coronary-index group as modified, even when nothing
            // changed since the last call.
            anamnesisGroup.IndexCoronary.ModelState = ModelStates.Modified;

            if (!Items.Any(y => y.GetType() == typeof(ResultItem)))
            {
                // The result item is taken from the first InputItems entry that holds one, so an
                // existing instance is reused rather than a new one created.
                if (InputItems.Any(item => item.Items.Any(y => y.GetType() == typeof(ResultItem))))
                {
                    var itemAdd = InputItems.Where(item => item.Items.Any(y => y.GetType() == typeof(ResultItem))).Select(item => item.Items.First(y => y.GetType() == typeof(ResultItem))).ToArray()[0];
                    Items.Add(itemAdd);

                    // Invalidate(true) repaints the control and its child controls so the restored
                    // item appears.
                    Invalidate(true);
                }
            }

            // Load runs on every complete pass, so the result is recomputed after each commit or
            // model load.
            var resultItem = Items.First(y => y.GetType() == typeof(ResultItem));
            if (resultItem != null)
                ((ResultItem)resultItem).Load();
            return (true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Name = "PreExamInputControl";
            this.ResumeLayout(false);
        }
    }
}
