/*
 * Edits the contracted-arm circumference held in a DoublePartsModel. The user types right and left
 * values, and any text change in either box recomputes the read-only difference and average boxes.
 * A binder is built once in the constructor. It loads all four boxes from the model's
 * ContractedArmCircumference and, on save, writes them back as decimals. The difference and
 * average save steps also rebuild a Description string from the stored values.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TalnoZa;
using Caldazo.Interaction.Lib.Interaction.Editors;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.Circumference
{
    public partial class ContractedArmEditor : Shared.GeneralPhysicalEditor
    {

        public ContractedArmEditor() {
            InitializeComponent();
            // InitializeComponent must run first, because the binder binds the text box fields it
            // creates, and those fields are null before it runs.
            InitializeBinder();
        }

        private void InitializeBinder() {
            var binder = CreateBinder<DoublePartsModel>();
            // Validation rejects text that does not parse as a decimal. Parsing uses the current
            // culture's decimal separator.
            binder.Bind(ktbContractedArmRight)
                .OnLoad((box, model) => box.Text = Convert.ToString(model.ContractedArmCircumference.Right))
                .OnSave((box, model) => model.ContractedArmCircumference.Right = Convert.ToDecimal(box.Text))
                .Validate(box => { decimal value; return decimal.TryParse(box.Text, out value); }, "Digite a circunferência do braço direito contraído!");

            binder.Bind(ktbContractedArmLeft)
                .OnLoad((box, model) => box.Text = Convert.ToString(model.ContractedArmCircumference.Left))
                .OnSave((box, model) => model.ContractedArmCircumference.Left = Convert.ToDecimal(box.Text))
                .Validate(box => { decimal value; return decimal.TryParse(box.Text, out value); }, "Digite a circunferência do braço esquerdo contraído!");

            // The two derived boxes carry no validation; they hold whatever the text-changed
            // handlers last wrote, or the loaded text if the inputs have never both parsed.
            binder.Bind(ktbDifference)
                .OnLoad((box, model) => box.Text = Convert.ToString(model.ContractedArmCircumference.Difference))
                .OnSave((box, model) => {
                    model.ContractedArmCircumference.Difference = Convert.ToDecimal(box.Text);
                    // Description is rebuilt in this save step and again in the average one, so
                    // whichever of the two runs later sees both derived values already stored in
                    // the model.
                    model.ContractedArmCircumference.Description =
                        "Direito: " + model.ContractedArmCircumference.Right +
                        "    Esquerdo: " + model.ContractedArmCircumference.Left +
                        "    Diferença: " + model.ContractedArmCircumference.Difference +
                        " Média: " + model.ContractedArmCircumference.Average;
                });

            binder.Bind(ktbAverage)
                .OnLoad((box, model) => box.Text = Convert.ToString(model.ContractedArmCircumference.Average))
                .OnSave((box, model) => {
                    model.ContractedArmCircumference.Average = Convert.ToDecimal(box.Text);
                    model.ContractedArmCircumference.Description =
                        "Direito: " + model.ContractedArmCircumference.Right +
                        "    Esquerdo: " + model.ContractedArmCircumference.Left +
                        "    Diferença: " + model.ContractedArmCircumference.Difference +
                        " Média: " + model.ContractedArmCircumference.Average;
                });
        }

        /// <summary>
        /// ClearSelection runs on all four boxes, the read-only derived ones included.
        /// </summary>
        protected override void OnCleanup() {
            ktbContractedArmRight.ClearSelection();
            ktbContractedArmLeft.ClearSelection();
            ktbDifference.ClearSelection();
            ktbAverage.ClearSelection();
        }

        private void KtbContractedArmRightTextChanged(object sender, EventArgs e)
        {
            try
            {
                // Abs keeps the difference non-negative whichever arm is larger; for left 32.5 and
                // right 30 this writes 2.5, then an average of 31.25, both rounded to two places.
                ktbDifference.Text = Convert.ToString(Math.Round(Math.Abs(Convert.ToDouble(ktbContractedArmLeft.Text) - Convert.ToDouble(ktbContractedArmRight.Text)), 2));
                ktbAverage.Text = Convert.ToString(Math.Round((Convert.ToDouble(ktbContractedArmLeft.Text) + Convert.ToDouble(ktbContractedArmRight.Text)) / 2, 2));
            }
            catch { }
        }

        private void KtbContractedArmLeftTextChanged(object sender, EventArgs e)
        {
            // Same computation as the right-arm handler, so editing either input refreshes both
            // derived boxes.
            try
            {
                ktbDifference.Text = Convert.ToString(Math.Round(Math.Abs(Convert.ToDouble(ktbContractedArmLeft.Text) - Convert.ToDouble(ktbContractedArmRight.Text)), 2));
                ktbAverage.Text = Convert.ToString(Math.Round((Convert.ToDouble(ktbContractedArmLeft.Text) + Convert.ToDouble(ktbContractedArmRight.Text)) / 2, 2));
            }
            catch { }
        }
    }
}
