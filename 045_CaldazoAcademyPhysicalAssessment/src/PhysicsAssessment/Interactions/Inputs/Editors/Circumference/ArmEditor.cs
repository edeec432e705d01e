/*
 * Edits the arm circumference of a DoublePartsModel. The user types right and left values, and the
 * difference and average boxes, which the layout makes read-only, are recalculated whenever either
 * side's text changes. The binder set up in the constructor moves all four values between the
 * boxes and the model on load and save. Saving the difference or the average also rebuilds the
 * model's description from all four fields. Only the right and left boxes get a decimal check
 * before saving.
 */
#region

using System;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.Shared;
using Caldazo.Interaction.Lib.Interaction.Editors.Bind;
using TalnoZa.KurupiText;

#endregion

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.Circumference
{
    public partial class ArmEditor : GeneralPhysicalEditor
    {
        public ArmEditor()
        {
            // InitializeComponent must run first, because InitializeBinder binds the text box
            // fields that it creates; in the other order those fields would still be null.
            InitializeComponent();
            InitializeBinder();
        }

        private void InitializeBinder()
        {
            // Right and left are saved only when their text parses as a decimal, and the given
            // message is shown otherwise. The difference and average boxes get no Validate step
            // and are read back with Convert.ToDecimal as they stand.
            BindHelper<DoublePartsModel> bindHelper = CreateBinder<DoublePartsModel>();
            bindHelper.Bind(ktbArmRight)
                      .OnLoad((box, model) => box.Text = Convert.ToString(model.ArmCircumference.Right))
                      .OnSave((box, model) => model.ArmCircumference.Right = Convert.ToDecimal(box.Text))
                      .Validate(box => { decimal value; return decimal.TryParse(box.Text, out value); }, "Digite a circunferência do braço direito!");

            bindHelper.Bind(ktbArmLeft).OnLoad((box, model) => box.Text = Convert.ToString(model.ArmCircumference.Left))
                      .OnSave((box, model) => model.ArmCircumference.Left = Convert.ToDecimal(box.Text))
                      .Validate(box => { decimal value; return decimal.TryParse(box.Text, out value); }, "Digite a circunferência do braço esquerdo!");

            bindHelper.Bind(ktbDifference).OnLoad(
                (box, model) => box.Text = Convert.ToString(model.ArmCircumference.Difference))
                      .OnSave(
                          (box, model) =>
                          {
                              model.ArmCircumference.Difference = Convert.ToDecimal(box.Text);
                              // The description reads the model's fields, so it shows Right and
                              // Left only as already saved into the model. The same string is
                              // rebuilt in the average save, and whichever of the two saves runs
                              // later leaves the final text.
                              model.ArmCircumference.Description = "Direito: " + model.ArmCircumference.Right +
                                                                   "    Esquerdo: " + model.ArmCircumference.Left +
                                                                   "    Diferença: " +
                                                                   model.ArmCircumference.Difference + " Média: " +
                                                                   model.ArmCircumference.Average;
                          });

            bindHelper.Bind(ktbAverage)
                      .OnLoad((box, model) => box.Text = Convert.ToString(model.ArmCircumference.Average))
                      .OnSave((box, model) =>
                                  {
                                      model.ArmCircumference.Average = Convert.ToDecimal(box.Text);
                                      model.ArmCircumference.Description = "Direito: " + model.ArmCircumference.Right +
                                                                           "    Esquerdo: " + model.ArmCircumference.Left +
                                                                           "    Diferença: " +
                                                                           model.ArmCircumference.Difference +
                                                                           " Média: " + model.ArmCircumference.Average;
                                  });
        }

        /// <summary>
        /// Base editor hook, passed on here as ClearSelection on each of the four text boxes.
        /// </summary>
        protected override void OnCleanup()
        {
            ktbArmRight.ClearSelection();
            ktbArmLeft.ClearSelection();
            ktbDifference.ClearSelection();
            ktbAverage.ClearSelection();
        }

        /// <summary>
        /// Recomputes both derived boxes from the two current texts, whichever side changed. For
        /// example, right 30 and left 31.5 give a difference of |31.5 - 30| = 1.5 and an average of
        /// 61.5 / 2 = 30.75, each rounded to two places.
        /// </summary>
        private void KtbArmRightTextChanged(object sender, EventArgs e)
        {
            try
            {
                ktbDifference.Text = Convert.ToString(Math.Abs(Math.Round(Convert.ToDouble(ktbArmLeft.Text) - Convert.ToDouble(ktbArmRight.Text), 2)));
                ktbAverage.Text =
                    Convert.ToString(Math.Round((Convert.ToDouble(ktbArmLeft.Text) + Convert.ToDouble(ktbArmRight.Text))/2, 2));
            }
            catch
            {
                ;
            }
        }

        /// <summary>
        /// Same calculation as the right-side handler, so either box can be filled first.
        /// </summary>
        private void KtbArmLeftTextChanged(object sender, EventArgs e)
        {
            try
            {
                ktbDifference.Text = Convert.ToString(Math.Abs(Math.Round(Convert.ToDouble(ktbArmLeft.Text) - Convert.ToDouble(ktbArmRight.Text), 2)));
                ktbAverage.Text =
                    Convert.ToString(Math.Round((Convert.ToDouble(ktbArmLeft.Text) + Convert.ToDouble(ktbArmRight.Text))/2, 2));
            }
            catch
            {
                ;
            }
        }
    }
}
