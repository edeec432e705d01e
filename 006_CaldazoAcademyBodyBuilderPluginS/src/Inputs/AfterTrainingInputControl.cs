/*
 * Training input for the after-training type, which keeps its hidden htbTraining box filled with
 * PostTrainText.
 */
using static Caldazo.Academy.Lib.Util.Constants;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs {
    public partial class AfterTrainingInputControl : TrainingInputControl
    {
        public AfterTrainingInputControl()
        {
            InitializeComponent();

            htbTraining.Text = PostTrainText;
        }

        protected override short TraningType => Caldazo.Academy.Lib.Util.Constants.TraningType.AfterTraining;

        protected override void OnConfirmClicked() {
            // Reset before the base confirm runs, so the base finds PostTrainText in the box.
            htbTraining.Text = PostTrainText;

            base.OnConfirmClicked();
        }
    }
}
