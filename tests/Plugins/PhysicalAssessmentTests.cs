using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Caldazo.Academy.AppContainer.Plugin;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Models.PhysicalAssessment;
using Caldazo.Academy.Lib.Sections.Reports;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnthropometryGroup.AnthropometryGeneral;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnthropometryGroup.Skinfold;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnthropometryGroup.Circumference;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnamnesisGroup.Anamnesis;
using Caldazo.Academy.PhysicalAssessmentPlugin.Sections;
using Caldazo.Academy.PhysicalAssessmentPlugin.Sections.Controls;
using Caldazo.Academy.PhysicalAssessmentPlugin.Sections.Inputs;
using Caldazo.Academy.PhysicalAssessmentPlugin.Sections.SubSections;
using ElleFen.Assessments;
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
            Assert.True(Type<TItem>(queue, boxes));
            Application.DoEvents();
        }

        /// <summary>As <see cref="Edit{TItem}"/>; false when the editor refuses what was typed and stays open.</summary>
        private static bool Type<TItem>(DynamicInteractionQueue queue, params Tuple<string, string>[] boxes)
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
            return queue.CommitSelectedItem();
        }

        private static Tuple<string, string> Box(string name, string text)
        {
            return Tuple.Create(name, text);
        }

        /// <summary>The pupil's assessment panel, as the "Aluno" section shows it for the selected pupil.</summary>
        private static AssessmentSubTableControl Assessments(Form form, long pupilId)
        {
            var assessments = new AssessmentSubTableControl { Dock = DockStyle.Fill };
            form.Controls.Add(assessments);
            form.Show();
            var pupils = new DataTable();
            pupils.Columns.Add("ID", typeof(long));
            pupils.Rows.Add(pupilId);
            assessments.Row = pupils.Rows[0];
            Application.DoEvents();
            return assessments;
        }

        /// <summary>
        /// "Inserir" on the assessment panel: a new assessment (SelectAssessmentType), filled in the
        /// dialog's queues, then saved.
        /// </summary>
        private static void Record(AssessmentSubTableControl assessments, Action<DlgPhysicalAssessment> fill)
        {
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
                    fill(dialog);
                    BodyBuilderDatabaseFixture.Find<Button>(dialog, "btOK").PerformClick();
                    return true;
                });
            assessments.ButtonClick("&Inserir");
            driver.Dispose();
        }

        /// <summary>The queue of the dialog's tab (0 general data, 1 anamnesis, 2 anthropometry), its tab shown.</summary>
        private static DynamicInteractionQueue Queue(DlgPhysicalAssessment dialog, int tab, string container, string queueTab)
        {
            BodyBuilderDatabaseFixture.Find<TabControl>(dialog, "tabAssessment").SelectedIndex = tab;
            Application.DoEvents();
            var queueContainer = BodyBuilderDatabaseFixture.Find<InteractionQueueTabContainer>(dialog, container);
            ShowTab(queueContainer, queueTab);
            return (DynamicInteractionQueue)queueContainer.InteractionQueue;
        }

        private static void MassAndStature(DlgPhysicalAssessment dialog, string mass, string stature)
        {
            var queue = Queue(dialog, 2, "containerAnthropometry", "Massa e Estatura");
            Edit<MassItem>(queue, Box("ktbMass", mass));
            Edit<StatureItem>(queue, Box("ktbStature", stature));
        }

        private static long NewPupil(string name)
        {
            var person = new Person { Name = name, Code = Person.GetFreeCode(5000), Gender = "M", BirthDate = DateTime.Today.AddYears(-40) };
            person.Insert();
            var pupil = new Pupil { PersonId = person.Id, RegistrationDate = DateTime.Now, DateInitial = DateTime.Today, Status = 0, VisibilityFactor = 100 };
            pupil.Insert();
            return pupil.Id;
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
                Record(Assessments(form, _db.PupilId), dialog =>
                {
                    MassAndStature(dialog, "60", "165");
                    var queue = Queue(dialog, 2, "containerAnthropometry", "Dobras Cutâneas");
                    Edit<ProtocolItem>(queue, Box("ktbBodyDensity", "Jackson, Pollock e Ward - 3 dobras"), Box("ktbClassification", "Adultos"),
                                       Box("ktbRace", "Branco"), Box("ktbPercentOfFatPerAgeRace", "% Gord (Siri, 1961) 20-80 anos"),
                                       Box("ktbIdealWeightBased", "IMC Ideal"));
                    Edit<TricepsItem>(queue, Box("ktbTriceps", "20"));
                    Edit<SuprailiacItem>(queue, Box("ktbSuprailiac", "15"));
                    Edit<ThighSkinfoldItem>(queue, Box("ktbThighSkinfold", "25"));
                });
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
        /// On "Dobras Cutâneas", confirming the Durnin and Womersley protocol shows its folds at
        /// once (biceps, which the default Pollock and Schild protocol does not ask for, and no
        /// thigh), so its biceps fold is typed and saved with no other tab shown in between.
        /// </summary>
        [Fact]
        public void AConfirmedProtocolShowsItsSkinfoldsAtOnce()
        {
            var pupilId = NewPupil("Bruno Protocolo");
            using (var form = new Form())
            {
                Record(Assessments(form, pupilId), dialog =>
                {
                    MassAndStature(dialog, "80", "178");
                    var queue = Queue(dialog, 2, "containerAnthropometry", "Dobras Cutâneas");
                    Edit<ProtocolItem>(queue, Box("ktbBodyDensity", "Durnin e Womersley - 4 dobras"), Box("ktbClassification", "Adultos"),
                                       Box("ktbRace", "Branco"), Box("ktbPercentOfFatPerAgeRace", "% Gord (Siri, 1961) 20-80 anos"),
                                       Box("ktbIdealWeightBased", "IMC Ideal"));
                    var shown = queue.Items.Where(item => item.Visible).Select(item => item.GetType()).ToList();
                    Assert.Contains(typeof(BicepsItem), shown);
                    Assert.DoesNotContain(typeof(ThighSkinfoldItem), shown);
                    Edit<BicepsItem>(queue, Box("ktbBiceps", "6"));
                });
            }

            var model = PhysicalAssessmentUtil.MountModel(Caldazo.Academy.Lib.DataObjects.PhysicalAssessment.GetLast(pupilId));
            Assert.Equal(6m, model.AnthropometryGroup.Skinfolds.Biceps);
        }

        /// <summary>
        /// A bone diameter or a circumference typed with a letter is refused and its editor stays
        /// open, instead of the save failing on the conversion; the number typed then is saved.
        /// </summary>
        [Fact]
        public void AMeasureTypedWithALetterIsRefusedAndTheNumberTypedThenIsSaved()
        {
            var pupilId = NewPupil("Paulo Perimetro");
            using (var form = new Form())
            {
                Record(Assessments(form, pupilId), dialog =>
                {
                    MassAndStature(dialog, "75", "175");
                    var bones = Queue(dialog, 2, "containerAnthropometry", "Diâmetros Ósseos");
                    Assert.False(Type<HumerusItem>(bones, Box("ktbHumerus", "7a")));
                    Edit<HumerusItem>(bones, Box("ktbHumerus", "7"));
                    var girths = Queue(dialog, 2, "containerAnthropometry", "Perímetros Corporais");
                    Assert.False(Type<ContractedArmItem>(girths, Box("ktbContractedArmRight", "3l"), Box("ktbContractedArmLeft", "31")));
                    Edit<ContractedArmItem>(girths, Box("ktbContractedArmRight", "32"), Box("ktbContractedArmLeft", "31"));
                    Assert.False(Type<ForearmItem>(girths, Box("ktbRight", "25"), Box("ktbLeft", "2S")));
                    Edit<ForearmItem>(girths, Box("ktbRight", "25"), Box("ktbLeft", "26"));
                });
            }

            var parts = PhysicalAssessmentUtil.MountModel(Caldazo.Academy.Lib.DataObjects.PhysicalAssessment.GetLast(pupilId)).AnthropometryGroup;
            Assert.Equal(7m, parts.SimpleParts.Humerus);
            Assert.Equal(32m, parts.DoubleParts.ContractedArmCircumference.Right);
            Assert.Equal(26m, parts.DoubleParts.ForeArmCircumference.Left);
        }

        /// <summary>
        /// Two assessments of one pupil through the same panel (its assessment dialog is opened a
        /// second time), then "Comparar Avaliações" with both checked shows both masses.
        /// </summary>
        [Fact]
        public void TwoAssessmentsOfAPupilAreRecordedAndCompared()
        {
            var pupilId = NewPupil("Carlos Comparado");
            string html = null;
            using (var form = new Form())
            {
                var assessments = Assessments(form, pupilId);
                Record(assessments, dialog => MassAndStature(dialog, "81", "180"));
                Record(assessments, dialog =>
                {
                    MassAndStature(dialog, "77", "180");
                    // The reopened dialog shows each of its queue's tabs once.
                    var tabs = BodyBuilderDatabaseFixture.Find<TabExControl>(BodyBuilderDatabaseFixture.Find<InteractionQueueTabContainer>(dialog, "containerAnthropometry"));
                    Assert.Equal(tabs.Items.Count, tabs.Items.Cast<TabExItem>().Select(item => item.Title).Distinct().Count());
                });

                assessments.ButtonClick("Comparar Avaliações");
                using (var compare = Application.OpenForms.OfType<CompareAssessmentsDlg>().Single())
                {
                    var list = BodyBuilderDatabaseFixture.Find<CheckedListBox>(compare, "checkedListBox1");
                    for (int i = 0; i < list.Items.Count; i++)
                        list.SetItemChecked(i, true);
                    using (BodyBuilderDatabaseFixture.Drive())
                        BodyBuilderDatabaseFixture.Find<ToolStrip>(compare, "toolBar").Items["btGenerateReport"].PerformClick();
                    html = ReportHtml(compare);
                }
            }

            Assert.Contains("Avaliações comparadas: 2", html);
            Assert.Contains("Massa (kg)</td><td class=\"commom_cell\">81</td><td class=\"commom_cell\">77</td>", html);
        }

        /// <summary>
        /// "Comparar Avaliações" for each of two pupils of the same name, only the second assessed:
        /// each dialog lists that pupil's own assessments.
        /// </summary>
        [Fact]
        public void ComparingAssessmentsOfAPupilWithANamesakeListsThatPupilsOwn()
        {
            var unassessed = NewPupil("Vera Homonima");
            var assessed = NewPupil("Vera Homonima");
            using (var form = new Form())
            {
                Record(Assessments(form, assessed), dialog => MassAndStature(dialog, "60", "165"));
                foreach (var pupilId in new[] { unassessed, assessed })
                {
                    Assessments(form, pupilId).ButtonClick("Comparar Avaliações");
                    using (var compare = Application.OpenForms.OfType<CompareAssessmentsDlg>().Single())
                        Assert.Equal(pupilId == assessed ? 1 : 0, BodyBuilderDatabaseFixture.Find<CheckedListBox>(compare, "checkedListBox1").Items.Count);
                }
            }
        }

        /// <summary>
        /// An assessment with one pathology typed in the anamnesis queue, then "Imprimir" on the
        /// panel: the report lists that pathology alone, and no medicine or allergy.
        /// </summary>
        [Fact]
        public void TheAssessmentReportShowsOnlyTheAnamnesisEntered()
        {
            var pupilId = NewPupil("Rita Anamnese");
            string html = null;
            using (var form = new Form())
            {
                var assessments = Assessments(form, pupilId);
                Record(assessments, dialog =>
                {
                    MassAndStature(dialog, "70", "170");
                    Edit<PathologyItem>(Queue(dialog, 1, "containerAnamnesis", "Anamnese"), Box("ktbPathology", "Diabetes (tipo 2)"), Box("ktbObs", "desde 2019"));
                });

                var table = BodyBuilderDatabaseFixture.Find<TalnoZa.ListView.DataListView>(assessments, "dlvTable");
                BodyBuilderDatabaseFixture.WaitFor(() => table.Items.Count == 1);
                table.Items[0].Selected = true;
                var driver = BodyBuilderDatabaseFixture.Drive(() =>
                {
                    var report = Application.OpenForms.OfType<DlgPhysicalAssessmentReport>().FirstOrDefault(f => f.Visible);
                    if (report == null || ReportHtml(report) == null) return false;
                    html = System.Net.WebUtility.HtmlDecode(ReportHtml(report));
                    report.Close();
                    return true;
                });
                assessments.ButtonClick("Imprimir");
                driver.Dispose();
            }

            Assert.Contains("<td>Patologias</td><td>Diabetes (tipo 2) (desde 2019)</td>", html);
            Assert.Contains("<td>Medicamentos</td><td>Não há</td>", html);
            Assert.Contains("<td>Reações alérgicas</td><td>Não há</td>", html);
        }

        /// <summary>The HTML the report dialog produced (under Mono its WebBrowser has no engine).</summary>
        private static string ReportHtml(Form report)
        {
            return (string)typeof(DlgReportRazorBase).GetField("_reportHtml", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(report);
        }

        /// <summary>
        /// The "Aluno" section of Avaliação Física: its insert panel (Ctrl+R) registers a pupil.
        /// </summary>
        [Fact]
        public void APupilIsRegisteredInTheAssessmentModulesPupilSection()
        {
            var plugin = AppLoader.Instance.Plugins.Single(p => p.Name == "Avaliação Física");
            try
            {
                using (var form = new Form { Width = 1000, Height = 700 })
                {
                    var section = plugin.SectionList.OfType<PupilSectionControl>().Single();
                    section.Dock = DockStyle.Fill;
                    form.Controls.Add(section);
                    form.Show();
                    section.HasUseStarted = true;
                    Application.DoEvents();
                    var input = BodyBuilderDatabaseFixture.All(section).OfType<PupilDataInputControl>().First(control => control != section.EditControl);
                    section.SolveShortcut(section, new KeyEventArgs(Keys.Control | Keys.R));
                    BodyBuilderDatabaseFixture.WaitFor(() => input.ConfirmButton.CanSelect);
                    var info = BodyBuilderDatabaseFixture.Find<PupilInfoControl>(input);
                    info.PersonName = "Joana Avaliada";
                    info.Code = 4455;
                    info.Gender = "F";
                    info.BirthDate = new DateTime(1990, 5, 4);
                    input.ConfirmButton.PerformClick();
                }
            }
            finally
            {
                plugin.DisposeSections();
            }

            var personId = Convert.ToInt64(DataObjectRow.ExecuteScalar("SELECT ID FROM PERSON WHERE CODE = ?", 4455));
            Assert.Equal("Joana Avaliada", Person.Select(personId).Name);
            Assert.True(Pupil.GetByPersonId(personId).Id > 0);
        }

        /// <summary>
        /// An assessment whose VO² max answers hold a level of practice, stored as the assessment
        /// dialog stores it (the model's XML) and read back as the dialog and the reports read it.
        /// </summary>
        [Fact]
        public void TheLevelOfPracticeOfAnAssessmentIsReadBack()
        {
            var pupilId = NewPupil("Paulo Praticante");
            var model = new PhysicalAssessmentModel { PupilId = pupilId };
            model.CardiorespiratoryGroup.TestingEfforts.TestVo.LevelOfPractice = Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums.LevelOfPractice.FourPoints;
            var assessment = new Caldazo.Academy.Lib.DataObjects.PhysicalAssessment
            {
                PupilId = pupilId, PhysicalAssessmentDate = DateTime.Today, NextDate = DateTime.Today.AddMonths(3), EmployeeId = _db.EmployeeId,
                PhysicalAssessmentType = (short)EnumPhysicalAssessmentType.Owner, PhysicalAssessmentData = XmlUtil.DismountModel(model)
            };
            assessment.Insert();
            Assert.Equal(Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums.LevelOfPractice.FourPoints,
                         PhysicalAssessmentUtil.MountModel(assessment.Id).CardiorespiratoryGroup.TestingEfforts.TestVo.LevelOfPractice);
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

        /// <summary>
        /// The skinfold equations as published. Slaughter (girls): triceps + subscapular 20 + 20 =
        /// 40 mm gives 0.546·40 + 9.7 = 31.54 %, 10 + 10 = 20 mm gives 1.33·20 − 0.013·20² − 2.5 =
        /// 18.9 %. Heath-Carter endomorphy at 170.18 cm, folds 10 + 10 + 10 = 30 mm:
        /// −0.7182 + 0.1451·30 − 0.00068·30² + 0.0000014·30³ = 3.06. Jackson, Pollock and Ward,
        /// women, 4 folds 15 each (60 mm) at 30: 1.096095 − 0.0006952·60 + 0.0000011·60² − 0.0000714·30 = 1.056201.
        /// </summary>
        [Fact]
        public void SlaughterEndomorphyAndJacksonPollockWomenFollowThePublishedEquations()
        {
            var youth = Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums.Classification.YouthAndAdolescents;
            var over35 = new Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup.SkinfoldsModel { Triceps = 20, Subscapularis = 20 };
            var upTo35 = new Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup.SkinfoldsModel { Triceps = 10, Subscapularis = 10, Suprailiac = 10 };
            Assert.Equal(31.54, PhysicalAssessmentCalc.SlaughterMore36("F", youth, 0, over35), 6);
            Assert.Equal(18.9, PhysicalAssessmentCalc.SlaughterTo35("F", youth, 0, upTo35), 6);
            Assert.Equal(3.06, PhysicalAssessmentCalc.GetEndomorphy(upTo35, new Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup.ImcModel { Stature = 170.18m }), 6);
            var fourFolds = new Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup.SkinfoldsModel { Triceps = 15, Suprailiac = 15, Abdominal = 15, ThighSkinfold = 15 };
            Assert.Equal(1.056201, PhysicalAssessmentCalc.JacksonPollock1980WomanAtletic4D("F", default(Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums.BodyDensity), fourFolds, 30), 6);
        }

        /// <summary>
        /// Astrand-Ryhming bike test of a man of 40 (Karvonen: maximum 220 − 40 = 180) resting at 60,
        /// effort 130 in the 4th and 5th samples, 100 W: VO2 max is
        /// (180 − 60) / (130 − 60) · (0.129 + 0.014·100) = 2.621143 l/min, with his own heart rates.
        /// </summary>
        [Fact]
        public void AstrandRyhmingVo2MaxUsesThePupilsOwnMaximumAndRestingHeartRates()
        {
            var model = new PhysicalAssessmentModel();
            model.GeneralData.Gender = "M";
            model.GeneralData.Years = 40;
            model.CardiorespiratoryGroup.Cardiorespiratory.FcRest = 60;
            model.CardiorespiratoryGroup.Cardiorespiratory.EquationsFcMax = Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums.EquationsFcMax.Karvonen;
            model.CardiorespiratoryGroup.TestingEfforts.TestEfforts.CycleErgometerTest = Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums.CycleErgometerTest.AstrandRyhming;
            model.CardiorespiratoryGroup.TestingEfforts.StressTest.Potency = 100;
            model.CardiorespiratoryGroup.TestingEfforts.StressTest.DataCollect = new[] { 100m, 110m, 120m, 130m, 130m }
                .Select(fc => new Caldazo.Academy.Lib.Models.PhysicalAssessment.CardiorespiratoryGroup.TestingEfforts.DataCollectModel { FcEffort = fc }).ToArray();
            var calc = new PhysicalAssessmentCalc();
            calc.Calc(model);
            Assert.Equal(180, calc.FcMaximValue);
            Assert.Equal(2.621143, (double)calc.Vo2Max, 6);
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
