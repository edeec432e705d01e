/*
 * Training input for the before-training type, which keeps its hidden htbTraining box filled with
 * PreTrainText.
 */
using static Caldazo.Academy.Lib.Util.Constants;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs {
    public partial class BeforeTrainingInputControl : TrainingInputControl
    {
        public BeforeTrainingInputControl()
        {
            InitializeComponent();

            htbTraining.Text = PreTrainText;
        }

        protected override short TraningType => Caldazo.Academy.Lib.Util.Constants.TraningType.BeforeTraining;

        protected override void OnConfirmClicked()
        {
            // Reset before the base confirm runs, so the base always finds PreTrainText in the
            // box.
            htbTraining.Text = PreTrainText;

            base.OnConfirmClicked();
        }
    }
}
