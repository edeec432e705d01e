/*
 * Builds the filter panel for a pupil listing report and passes the chosen values to the Razor
 * report base. The constructor fills the status, sub-status and date-option lists and restores the
 * saved status, sub-status and contact-details choices from the registry string. Changing the
 * status rebuilds the sub-status list through UpdateSubStatus. GetFilter reads every control into
 * a GenericFilter, writes it back to the registry for the next opening, and returns it for the
 * template named by GetTemplate.
 */
using ControlsLib.Date;
using TalnoZa.ComboBox;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Reports;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using WebChartsLib.Html;

namespace ElleFen.Pupils
{
    public partial class NewPupilActiveReportDlg : DlgReportRazorBase
    {
        public NewPupilActiveReportDlg() {
            // In design mode the body is skipped, so the designer never runs LoadFilters or reads
            // the registry.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime) {
                InitializeComponent();
                LoadFilters();
            }
        }

        private void LoadFilters() {
            dateRangeSelector.StartDate = new DateTime(2000, 1, 1);
            // The default range runs from a fixed early start to the first day of next year, so it
            // reaches past today.
            dateRangeSelector.EndDate = new DateTime(DateTime.Now.Year + 1, 1, 1);

            var filters = new GenericFilter();
            filters.LoadStringValues(SingletonPattern<AppRegistry>.Instance.PupilActiveReportFilters);

            var status = Constants.GetPupilStatus();
            // Id -1 is the "all" entry, and UpdateSubStatus treats -1 as no status chosen.
            ComboBoxItem item = new ComboBoxItem {Id = -1, Text = "Todos"};
            cmbStatus.Items.Add(item);
            foreach (TalnoZa.ConstantsList.NameValue pupilStatus in status) {
                item = new ComboBoxItem {Id = pupilStatus.Value, Text = pupilStatus.Name};
                cmbStatus.Items.Add(item);
            }

            // Selecting the status fires cmbStatus_SelectedValueChanged, which rebuilds the list
            // with no default, so the saved sub-status is selected after it.
            ComboBoxItem.SelectItemByValue(cmbStatus, filters.Values["Status"], Constants.PupilStatus.Normal);

            // The -1 default stands for the sub-status list's "all" entry.
            UpdateSubStatus(DataConvert.ToInt32(filters.Values["SubStatus"], -1));

            // opções para impressão de alunos
            cmbOptionDate.Items.Add(new ComboBoxItem("Primeiro cadastro", 0));
            cmbOptionDate.Items.Add(new ComboBoxItem("Última matrícula", 1));
            cmbOptionDate.Items.Add(new ComboBoxItem("Data de nascimento", 2));
            // Ids 0, 1 and 2 are sent as OptionDate, and the first option is selected by default.
            cmbOptionDate.SelectedIndex = 0;

            chkContactDetails.Checked = DataConvert.ToBoolean(filters.Values["ContactDetails"], false);
        }

        /// <summary>
        /// Rebuilds the sub-status list for the currently selected status, always keeping a leading
        /// "all" entry with id -1, then selects defaultSubstatus with -1 passed as the fallback
        /// value.
        /// </summary>
        private void UpdateSubStatus(int defaultSubstatus = -1) {
            cmbSubStatus.Items.Clear();

            var item = new ComboBoxItem { Id = -1, Text = "Todos" };
            cmbSubStatus.Items.Add(item);

            int selectedStatusId = -1;
            if (cmbStatus.SelectedItem != null) { selectedStatusId = Convert.ToInt32(((ComboBoxItem)cmbStatus.SelectedItem).Id); }

            if (selectedStatusId != -1) {
                foreach (EnumPupilSubStatus value in Enum.GetValues(typeof(EnumPupilSubStatus))) {
                    // A sub-status belongs to a status when its value divided by ten and truncated
                    // equals the status id. For example, 21 / 10 = 2.1 gives 2, so that value is
                    // listed under status 2. Zero values are skipped.
                    if (DataConvert.ToDecimal(value, 0) != 0 &&
                        (int)(DataConvert.ToDecimal(value, 0) / 10) == selectedStatusId) {

                        item = new ComboBoxItem {
                            Id = (int)value,
                            Text = value.GetDescription()
                        };
                        cmbSubStatus.Items.Add(item);
                    }
                }
                ComboBoxItem.SelectItemByValue(cmbSubStatus, defaultSubstatus, -1);
                cmbSubStatus.Enabled = true;
                lblSubStatus.Visible = true;
            }
            else {
                // With "all" statuses selected, the list holds only its "all" entry and stays
                // disabled.
                ComboBoxItem.SelectItemByValue(cmbSubStatus, -1, -1);
                cmbSubStatus.Enabled = false;
            }
        }

        /// <summary>
        /// Collects every control's current value, and the sub-status id falls back to 0 when it
        /// can't be converted.
        /// </summary>
        protected override object GetFilter()
        {
            var filters = new GenericFilter {
                Values = new Hashtable {
                    {"Status", Convert.ToInt32(((ComboBoxItem) cmbStatus.SelectedItem).Id)},
                    {"ShowSubStatus",chbShowSubStatus.Checked },
                    {"SubStatus", DataConvert.ToInt32(((ComboBoxItem) cmbSubStatus.SelectedItem).Id, 0)},
                    {"ContactDetails", chkContactDetails.Checked },
                    {"OptionDate", Convert.ToInt32(((ComboBoxItem)cmbOptionDate.SelectedItem).Id)},
                    {"StartDate", dateRangeSelector.StartDate },
                    {"EndDate", dateRangeSelector.EndDate }
                }
            };

            // LoadFilters reads this saved string back, but it restores only Status, SubStatus and
            // ContactDetails.
            SingletonPattern<AppRegistry>.Instance.PupilActiveReportFilters = filters.ToStringValues();

            return filters;
        }

        protected override void OnBeforeGenerateReport() {
            BarChart graph = new BarChart();
        }

        protected override string GetTemplate()
        {
            return ReportsContainer.NewPupilActiveReport;
        }

        private void cmbStatus_SelectedValueChanged(object sender, EventArgs e) {
            // No default is passed, so the sub-status goes back to its fallback whenever the
            // status changes.
            UpdateSubStatus();
        }
    }
}
