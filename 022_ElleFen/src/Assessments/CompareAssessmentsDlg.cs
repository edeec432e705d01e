/*
 * Report dialog that compares several physical assessments of one pupil. Choosing a pupil in
 * ktbPupil triggers ReloadAssessments, which refills the checked list with that pupil's
 * assessments as DateItem entries. GetFilter then turns each checked entry into a
 * PhysicalAssessmentModel for the comparison template. The PupilId setter fixes the pupil through
 * the _pupilId field, which overrides the textbox selection whenever the list is reloaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Entities;
using Caldazo.Academy.Lib.Models.PhysicalAssessment;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Reports;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.Util;
using WebChartsLib.Html;
using TalnoZa.KurupiText;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib;

namespace ElleFen.Assessments
{
    public partial class CompareAssessmentsDlg : DlgReportRazorBase
    {
        /// <summary>
        /// Zero means the caller fixed no pupil; any positive value takes precedence over the
        /// textbox selection in ReloadAssessments.
        /// </summary>
        private long _pupilId = 0;     
        
        public CompareAssessmentsDlg()
        {
            InitializeComponent();
            LoadFilters();
        }

        public long PupilId
        {
            set
            {
                // This selects the item by display name. Two students with the same name could
                // select the wrong entry, but _pupilId, set first, still decides the query.
                _pupilId = value;
                this.ktbPupil.SelectItemByText(Caldazo.Academy.Lib.DataObjects.Person.GetFromPupilId(value).Name);
                ktbPupil.ReadOnly = true;
            }
        }

        private void LoadFilters()
        {
            ktbPupil.Items.Add(new KurupiTextItem("Selecione um nome", -1));
            ktbPupil.SelectItemByText("Selecione um nome");
        }

        protected override object GetFilter()
        {
            // ReloadAssessments adds only DateItem entries, so the cast holds for every checked
            // item; with nothing checked the list is empty.
            List<PhysicalAssessmentModel> pass = checkedListBox1.CheckedItems.Cast<DateItem>().Select(item => PhysicalAssessmentUtil.MountModel(item.Id)).ToList();


            var filter = new GenericFilter
            {
                Values = new Hashtable {
                    {"AssessmentModels", pass},
                    {"Name", ktbPupil.Text}
                 }
            };
            return filter;
        }

        protected override void OnBeforeGenerateReport()
        {
            BarChart chart = new BarChart();
        }

        protected override string GetTemplate()
        {
            return ReportsContainer.CompareAssessmentsReport;
        }

        private void ktbPupil_SelectionChanged(object sender, EventArgs e)
        {
            ReloadAssessments();
        }

        private void ReloadAssessments()
        {
            // The list is cleared first so entries from the previously selected pupil never remain
            // beside the new ones.
            checkedListBox1.Items.Clear();
            var context = SingletonPattern<AllThingsManager>.Instance.GetIntelliContext();
            var contextEntities = context.Context;

            long pupilId = DataConvert.ToInt64(ktbPupil.SelectedValue);

            if (_pupilId > 0)
            {
                pupilId = _pupilId;
            }

            var physicalCollection = from pa in contextEntities.PhysicalAssessments where pa.PupilId == pupilId select new { pa.PhysicalAssessmentDate, pa.Id };

            // Sorted by assessment date ascending, so the oldest assessment comes first, with each
            // date shown as day/month/year.
            physicalCollection.OrderBy(x => x.PhysicalAssessmentDate).ToList().ForEach(item =>
            {

                    checkedListBox1.Items.Add(new DateItem(DataConvert.ToDateTime(item.PhysicalAssessmentDate).ToString("dd/MM/yyyy"), item.Id));

            });
            context.Free();
        }
    }

    internal class DateItem
    {
        public string Text;
        public long Id { get; set; }

        public DateItem(string toString, long id)
        {
            Text = toString;
            Id = id;
        }

        /// <summary>
        /// CheckedListBox displays each item through ToString, so this returns the formatted date
        /// while Id stays hidden until GetFilter uses it.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }
    }
}
