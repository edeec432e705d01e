/*
 * Edits the humerus diameter of a SimplePartsModel in one text box, linking load, save and
 * validation through a binder from the base editor; InitializeComponent must run before
 * InitializeBinder so ktbHumerus exists when it is bound.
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
    public partial class HumerusEditor : GeneralPhysicalEditor
    {
        public HumerusEditor()
        {
            InitializeComponent();

            InitializeBinder();
        }

        private void InitializeBinder()
        {
            BindHelper<SimplePartsModel> binder = base.CreateBinder<SimplePartsModel>();

            // Validate accepts only text that decimal.TryParse reads under the current culture,
            // and the Convert.ToDecimal call in OnSave reads the same text the same way, so a box
            // that passes validation also converts.
            binder.Bind(ktbHumerus).
                OnLoad((box, model) => { box.Text = Convert.ToString(model.Humerus); }).
                OnSave((box, model) => { model.Humerus = Convert.ToDecimal(box.Text); }).
                Validate((box) => { decimal value; return decimal.TryParse(box.Text, out value); }, "Digite o diâmetro do úmero!");
        }

        protected override void OnCleanup()
        {
            ktbHumerus.ClearSelection();
        }

    }
}
