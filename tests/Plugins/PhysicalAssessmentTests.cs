using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Models.PhysicalAssessment;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnthropometryGroup.AnthropometryGeneral;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnthropometryGroup.Skinfold;
using Caldazo.Academy.PhysicalAssessmentPlugin.Sections.SubSections;
using Caldazo.Interaction.Lib.Containers;
using Caldazo.Interaction.Lib.Interaction.Editors;
using Caldazo.Interaction.Lib.Interaction.Queues;
using TalnoZa;
using TalnoZa.KurupiText;
using Xunit;

namespace Caldazo.Tests.Plugins
{
    [Collection("Modules 8")]
    public class PhysicalAssessmentTests
    {
        private readonly BodyBuilderDatabaseFixture _db;

        public PhysicalAssessmentTests(BodyBuilderDatabaseFixture db)
        {
            _db = db;
        }

        /// <summary>Shows the queue's tab of that title, as a click on it does.</summary>
        private static void ShowTab(InteractionQueueTabContainer container, string title)
        {
            var tabs = BodyBuilderDatabaseFixture.Find<TabExControl>(container);
            tabs.SelectedIndex = tabs.Items.Cast<TabExItem>().ToList().FindIndex(item => item.Title == title);
            Application.DoEvents();
        }

        /// <summary>
        /// Selects the item, opens its editor, types into its boxes and confirms, as the assessor
        /// does.
        /// </summary>
        private static void Edit<TItem>(DynamicInteractionQueue queue, params Tuple<string, string>[] boxes)
        {
            var visible = queue.Items.Where(item => item.Visible && !item.IsDeleted).ToList();
            queue.SelectedIndex = visible.FindIndex(item => item is TItem);
            queue.Edit();
            Application.DoEvents();
            var editor = queue.Controls.OfType<DynamicInteractionEditor>().Single(e => e.Visible);
            foreach (var box in boxes)
            {
                var textBox = BodyBuilderDatabaseFixture.Find<KurupiTextBox>(editor, box.Item1);
                if (textBox.Items.Count > 0)
                    textBox.SelectItemByText(box.Item2);
                else
                    textBox.Text = box.Item2;
            }
            Assert.True(queue.CommitSelectedItem());
            Application.DoEvents();
        }

        private static Tuple<string, string> Box(string name, string text)
        {
            return Tuple.Create(name, text);
        }

        /// <summary>
        /// "Inserir" on the pupil's assessment panel: a new assessment (SelectAssessmentType), mass
        /// and stature, the Jackson, Pollock and Ward 3-fold protocol and its folds typed into the
        /// anthropometry queue, saved, then read back as the reports read it. For this woman of 30
        /// (folds 20 + 15 + 25 = 60 mm) body density is
        /// 1.0994921 - 0.0009929·60 + 0.0000023·60² - 0.0001392·30 = 1.0440221 and Siri's fat is
        /// (4.95 / 1.0440221 - 4.50)·100 = 24.13 %; the BMI of 60 kg at 165 cm is 22.04.
        /// </summary>
        [Fact]
        public void AssessmentIsRecordedWithSkinfoldsAndItsBodyCompositionReadBack()
        {
            using (var form = new Form())
            {
                var assessments = new AssessmentSubTableControl { Dock = DockStyle.Fill };
                form.Controls.Add(assessments);
                form.Show();
                var pupils = new DataTable();
                pupils.Columns.Add("ID", typeof(long));
                pupils.Rows.Add(_db.PupilId);
                assessments.Row = pupils.Rows[0];
                Application.DoEvents();

                var driver = BodyBuilderDatabaseFixture.Drive(
                    () =>
                    {
                        var type = Application.OpenForms.OfType<SelectAssessmentType>().FirstOrDefault(f => f.Visible);
                        if (type == null) return false;
                        BodyBuilderDatabaseFixture.Find<Button>(type, "btOK").PerformClick();
                        return true;
                    },
                    () =>
                    {
                        var dialog = Application.OpenForms.OfType<DlgPhysicalAssessment>().FirstOrDefault(f => f.Visible);
                        if (dialog == null) return false;

                        BodyBuilderDatabaseFixture.Find<TabControl>(dialog, "tabAssessment").SelectedIndex = 2;
                        Application.DoEvents();
                        var container = BodyBuilderDatabaseFixture.Find<InteractionQueueTabContainer>(dialog, "containerAnthropometry");
                        var queue = (DynamicInteractionQueue)container.InteractionQueue;

                        ShowTab(container, "Massa e Estatura");
                        Edit<MassItem>(queue, Box("ktbMass", "60"));
                        Edit<StatureItem>(queue, Box("ktbStature", "165"));

                        ShowTab(container, "Dobras Cutâneas");
                        Edit<ProtocolItem>(queue, Box("ktbBodyDensity", "Jackson, Pollock e Ward - 3 dobras"), Box("ktbClassification", "Adultos"),
                                           Box("ktbRace", "Branco"), Box("ktbPercentOfFatPerAgeRace", "% Gord (Siri, 1961) 20-80 anos"),
                                           Box("ktbIdealWeightBased", "IMC Ideal"));
                        Edit<TricepsItem>(queue, Box("ktbTriceps", "20"));
                        Edit<SuprailiacItem>(queue, Box("ktbSuprailiac", "15"));
                        Edit<ThighSkinfoldItem>(queue, Box("ktbThighSkinfold", "25"));

                        BodyBuilderDatabaseFixture.Find<Button>(dialog, "btOK").PerformClick();
                        return true;
                    });
                assessments.ButtonClick("&Inserir");
                driver.Dispose();
            }

            long assessmentId = Caldazo.Academy.Lib.DataObjects.PhysicalAssessment.GetLast(_db.PupilId);
            var saved = new Caldazo.Academy.Lib.DataObjects.PhysicalAssessment(assessmentId);
            Assert.Equal((short)EnumPhysicalAssessmentType.Owner, saved.PhysicalAssessmentType);
            Assert.Equal(DateTime.Today, saved.PhysicalAssessmentDate.Date);

            PhysicalAssessmentModel model = PhysicalAssessmentUtil.MountModel(assessmentId);
            Assert.Equal("F", model.GeneralData.Gender);
            Assert.Equal(30, model.GeneralData.Years);
            Assert.Equal(22.04m, model.AnthropometryGroup.Imc.Imc);
            Assert.Equal(60m, model.AnthropometryGroup.Skinfolds.Triceps + model.AnthropometryGroup.Skinfolds.Suprailiac + model.AnthropometryGroup.Skinfolds.ThighSkinfold);

            var calc = new PhysicalAssessmentCalc();
            calc.Calc(model);
            Assert.Equal(1.0440221, calc.BodyDensityCalc, 7);
            Assert.Equal(24.13, calc.PercentFat, 2);
        }

        /// <summary>
        /// Durnin and Womersley (men): the constants change by age band, the lower bound taken in
        /// (30 is already 30-39), and no folds give 0 instead of the log of 0. Folds 5 + 15 + 10 + 10 = 40 mm.
        /// </summary>
        [Fact]
        public void DurninWomersleyDensityFollowsTheAgeBandsAndSkipsAnEmptySum()
        {
            var folds = new Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup.SkinfoldsModel { Biceps = 5, Suprailiac = 15, Triceps = 10, Subscapularis = 10 };
            Assert.Equal(1.1631 - 0.0632 * Math.Log10(40), (double)PhysicalAssessmentCalc.DurninWomersleyMan("M", folds, 29), 6);
            Assert.Equal(1.1422 - 0.0544 * Math.Log10(40), (double)PhysicalAssessmentCalc.DurninWomersleyMan("M", folds, 30), 6);
            Assert.Equal(0m, PhysicalAssessmentCalc.DurninWomersleyMan("M", new Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup.SkinfoldsModel(), 30));
        }
    }

    internal static class SubTableExtensions
    {
        /// <summary>Clicks the sub-table's toolbar button with that text.</summary>
        public static void ButtonClick(this Control subTable, string text)
        {
            BodyBuilderDatabaseFixture.All(subTable).OfType<ToolStrip>()
                                      .SelectMany(strip => strip.Items.OfType<ToolStripItem>())
                                      .First(item => item.Text == text).PerformClick();
        }
    }
}
