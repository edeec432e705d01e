/*
 * Edits the effort-test choice of a TestEffortsModel through two linked pick boxes: the first
 * lists test models, and choosing one refills the second with the tests it offers. A binder loads
 * both boxes from the model, writes the chosen values back and refuses to save while either box
 * has no selection. As written, each box is filled with a single cycle-ergometer entry.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.CardiorespiratoryGroup.TestingEfforts;
using Caldazo.Interaction.Lib.Interaction.Editors.Bind;
using static System.EnumExtensions;
using TalnoZa.KurupiText;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.Shared;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.TestingEfforts
{
    public partial class TestModelEditor : GeneralPhysicalEditor
    {
        public TestModelEditor()
        {
            // Controls must exist before InitialLoad fills them and before the binder attaches to
            // them.
            InitializeComponent();
            InitialLoad();
            InitializeBinder();
        }

        private void InitializeBinder()
        {
            BindHelper<TestEffortsModel> binder = CreateBinder<TestEffortsModel>();

            binder.Bind(ktbTestModels)
                .OnLoad((box, model) => box.SelectItemByText(model.TestModels.GetDescription()))
                .OnSave((box, model) => model.TestModels = (TestEffortsModels)box.SelectedItem.Tag)
                .Validate(box => box.SelectedItem != null, "Selecione um modelo de teste!");
                
            // Loading picks the stored test that matches the model's TestModels value; for a value
            // outside the five checked, nothing is selected.
            binder.Bind(ktbListOfTests)
                .OnLoad((box, model) => 
                {
                    if(model.TestModels == TestEffortsModels.Treadmill)
                        box.SelectItemByText(model.TreadmillTest.GetDescription());
                    else if (model.TestModels == TestEffortsModels.Field)
                        box.SelectItemByText(model.FieldTest.GetDescription());
                    else if (model.TestModels == TestEffortsModels.CycleErgometer)
                        box.SelectItemByText(model.CycleErgometerTest.GetDescription());
                    else if (model.TestModels == TestEffortsModels.TestBankStep)
                        box.SelectItemByText(model.TestBankStep.GetDescription());
                    else if(model.TestModels == TestEffortsModels.TestWithoutExercise)
                        box.SelectItemByText(model.TestWithoutExercise.GetDescription());
                })
                .OnSave((box, model) => 
                {
                    // The selected item's Tag is cast to CycleErgometerTest, which matches the
                    // only entry the list is given; Description becomes the model description
                    // followed by the box text in parentheses, so description M and text T give "M
                    // (T)".
                    model.CycleErgometerTest =(CycleErgometerTest)box.SelectedItem.Tag;
                    model.Description = model.TestModels.GetDescription() + " (" + box.Text + ")";
                })
                .Validate(box => box.SelectedItem != null, "Selecione uma lista de teste!");
        }

        /// <summary>
        /// Clears both selections so the next model starts with nothing chosen.
        /// </summary>
        protected override void OnCleanup()
        {
            ktbListOfTests.ClearSelection();
            ktbTestModels.ClearSelection();
        }

        protected void InitialLoad()
        {
            ktbTestModels.Items.Add(new KurupiTextItem(TestEffortsModels.CycleErgometer.GetDescription(), TestEffortsModels.CycleErgometer));        
        }

        private void KtbTestModelsSelectionChanged(object sender, EventArgs e)
        {
            // Both the item list and the typed text are cleared first, so nothing from an earlier
            // model choice stays before the one test is added.
            ktbListOfTests.Items.Clear();
            ktbListOfTests.Clear();
            ktbListOfTests.Items.Add(new KurupiTextItem(CycleErgometerTest.MaximumStep.GetDescription(), CycleErgometerTest.MaximumStep));            
        }
    }
}
