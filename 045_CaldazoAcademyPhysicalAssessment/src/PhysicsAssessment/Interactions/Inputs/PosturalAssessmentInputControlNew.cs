/*
 * Postural assessment input step built on a paper interaction queue. It registers six editor and
 * item pairs under HumanAnatomyDrawing keys, and it loads either the models a caller passes in or
 * a new PosturalAnalisysGroupModel when none are given.
 */
using System.Windows.Forms;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.HumanAnatomyDrawingNew;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.AnamnesisGroup.Anamnesis;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.PosturalAssessmentNew.HumanAnatomyDrawing;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnamnesisGroup.Anamnesis;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup;
using Caldazo.Interaction.Lib.Interaction.Queues;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs {
    /// <summary>
    /// Postural assessment input step.
    /// </summary>
    public class PosturalAssessmentInputControlNew : PaperInteractionQueue {
        /// <summary>
        /// Container for designer components. Dispose releases it only when it has been set.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Constructors and Destructor

        public PosturalAssessmentInputControlNew() {
            InitializeComponent();
        }



        #endregion

        #region Methods

        /// <summary>
        /// Each call pairs an editor type with an item type and a key path. All six keys share the
        /// HumanAnatomyDrawing prefix.
        /// </summary>
        protected override void ConfigItems() {
            AddItem<PreviousViewEditor, PreviousViewItem>("HumanAnatomyDrawing.PreviousView");
            AddItem<RearViewEditor, RearViewItem>("HumanAnatomyDrawing.RearView");
            AddItem<SideViewEditor, SideViewItem>("HumanAnatomyDrawing.SideView");
            AddItem<AsymmetryHipEditor, AsymmetryHipItem>("HumanAnatomyDrawing.AsymmetryHip");
            AddItem<DirectionEmicorpoEditor, DirectionEmicorpoItem>("HumanAnatomyDrawing.DirectionEmicorpo");
            AddItem<PosturalObservationsEditor, PosturalObservationsItem>("HumanAnatomyDrawing.PosturalObservations");
        }



        /// <summary>
        /// When a caller passes models, even an empty array, they go to the base and the method
        /// returns early, so the default model is not loaded as well. A null argument, which is the
        /// default, loads a new PosturalAnalisysGroupModel instead.
        /// </summary>
        public override void LoadModels(object[] models = null) {
            if(models != null) {
                base.LoadModels(models);
                return;
            }
            LoadModel(new PosturalAnalisysGroupModel());


        }


        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // The container is disposed only on the explicit dispose path (disposing true). The
            // base is called in every case.
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // PreExamInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "PreExamInputControl";
            this.ResumeLayout(false);

        }

        #endregion

    }
}
