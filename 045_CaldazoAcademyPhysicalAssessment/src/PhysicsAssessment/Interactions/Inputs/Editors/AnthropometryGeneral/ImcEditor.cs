/*
 * Collects stature and weight for an ImcModel and shows a computed IMC in the read-only ktbImc
 * box. All three boxes are bound to the model through the base binder. Stature and weight must
 * parse as decimals, while the IMC box has no rule of its own. Both TextChanged handlers run the
 * same two-step computation, so editing either field refreshes the IMC.
 */
using System;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.Shared;
using Caldazo.Interaction.Lib.Interaction.Editors;
using Caldazo.Interaction.Lib.Interaction.Editors.Bind;
using TalnoZa.KurupiText;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.AnthropometryGeneral
{
    public partial class ImcEditor : GeneralPhysicalEditor
    {
        public ImcEditor()
        {
            InitializeComponent();

            InitializeBinder();
        }

        private void InitializeBinder()
        {
            BindHelper<ImcModel> binder = base.CreateBinder<ImcModel>();

            binder.Bind(ktbStature).
                OnLoad((box, model) => { box.Text = Convert.ToString(model.Stature); }).
                OnSave((box, model) => { model.Stature = Convert.ToDecimal(box.Text); }).
                Validate((box) => { decimal value; return decimal.TryParse(box.Text, out value); }, "Digite a estatura!");

            binder.Bind(ktbWeight).
                OnLoad((box, model) => { box.Text = Convert.ToString(model.Mass); }).
                OnSave((box, model) => { model.Mass = Convert.ToDecimal(box.Text); }).
                Validate((box) => { decimal value; return decimal.TryParse(box.Text, out value); }, "Digite o peso!");

            // The saved IMC is whatever text the handlers last wrote, read with Convert.ToDecimal.
            binder.Bind(ktbImc).
                OnLoad((box, model) => { box.Text = Convert.ToString(model.Imc); }).
                OnSave((box, model) => { model.Imc = Convert.ToDecimal(box.Text); });
        }

        protected override void OnCleanup()
        {
            ktbStature.ClearSelection();
            ktbWeight.ClearSelection();
            ktbImc.ClearSelection();
        }

        private void KtbStatureTextChanged(object sender, EventArgs e)
        {
            //após um evento text changed no campo ktbStature a aplicação calcula o IMC e atribui esse valor a ktbImc  
            try
            {
                ktbImc.Text = Convert.ToString(Convert.ToDouble(ktbStature.Text.Insert(1, ",")) * Convert.ToDouble(ktbStature.Text.Insert(1, ",")));
            }
            catch
            {
                // An empty stature makes Insert throw, as does text that cannot be parsed, and the
                // box is cleared.
                ktbImc.Text = "";
            }
            try
            {
                // Step two divides the weight by that square and rounds to two places: 70 / 3.0625
                // = 22.857 gives 22.86. An empty ktbImc from step one makes this throw too, so the
                // box ends empty.
                ktbImc.Text = Convert.ToString(Math.Round(Convert.ToDouble(ktbWeight.Text) / Convert.ToDouble(ktbImc.Text), 2));
            }
            catch
            {
                ktbImc.Text = "";
            }
        }

        private void KtbWeightTextChanged(object sender, EventArgs e)
        {
            //após um evento text changed no campo ktbWeight a aplicação calcula o IMC e atribui esse valor a ktbImc  
            try
            {
                // Same computation as the stature handler, so the IMC is refreshed whichever field
                // changes.
                ktbImc.Text = Convert.ToString(Convert.ToDouble(ktbStature.Text.Insert(1, ",")) * Convert.ToDouble(ktbStature.Text.Insert(1, ",")));
            }
            catch
            {
                ktbImc.Text = "";
            }
            try
            {
                ktbImc.Text = Convert.ToString(Math.Round(Convert.ToDouble(ktbWeight.Text) / Convert.ToDouble(ktbImc.Text), 2));
            }
            catch
            {
                ktbImc.Text = "";
            }

        }
    }
}
