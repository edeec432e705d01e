/*
 * Provides a Windows Forms input control, built on PaperInteractionQueue, for entering an
 * assessment's general data. ConfigItems registers seven editor and item type pairs, each with a
 * string argument. LoadModels hands supplied models to the base class, or loads a new
 * GeneralDataModel when none are given, so the queue has a model even when called without
 * arguments.
 */
using System.Windows.Forms;
using Caldazo.Interaction.Lib.Interaction.Queues;
using Caldazo.Academy.Lib.Models.PhysicalAssessment;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.GeneralData;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.GeneralData;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.GeneralData;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs
{
    public class GeneralDataInputControl: PaperInteractionQueue
    {
        private System.ComponentModel.IContainer components;

        public GeneralDataInputControl()
        {
            InitializeComponent();
        }

        protected override void ConfigItems()
        {
            // The pupil pair is the only one registered with an empty string instead of a name.
            AddItem<PupilEditor, PupilItem>("");
            AddItem<TeacherEditor, TeacherItem>("Teacher");
            AddItem<AssessmentDatesEditor, AssessmentDatesItem>("AssessmentDates");
            AddItem<ActivitiesStatusEditor, ActivitiesStatusItem>("ActivitiesStatus");
            AddItem<ActivitiesFrequencyEditor, ActivitiesFrequencyItem>("ActivitiesFrequency");
            AddItem<BloodPressureEditor, BloodPressureItem>("BloodPressure");
            AddItem<ObjectiveEditor, ObjectiveItem>("Objectives");
        }

        public override void LoadModels(object[] models = null)
        {
            // A null argument, including the default from a call with no arguments, leads to a
            // fresh model; an empty array still goes to the base class.
            if (models != null)
            {
                base.LoadModels(models);
            }
            else
            {
                LoadModel(new GeneralDataModel());
            }
            
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only when disposing is true and the container
            // exists; base.Dispose runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // PreExamInputControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            Name = "PreExamInputControl";
            ResumeLayout(false);
        }

        #endregion
    }
}
