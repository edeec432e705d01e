/*
 * Builds the filter dialog for a pupil list report. On construction it fills the status,
 * sub-status, day, month, year, order and date-option combos and the contact checkbox from a
 * filter string saved in the application registry. When a report is requested, GetFilter reads the
 * selected ids back into a GenericFilter, writes it to the registry and returns it to the base
 * class. The sub-status list depends on the selected status, so both LoadFilters and the status
 * change handler rebuild it through UpdateSubStatus.
 */
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Reports;
using Caldazo.Academy.Lib.Util;
using TalnoZa.ComboBox;
using static TalnoZa.ConstantsList;
using TalnoZa.Patterns;
using WebChartsLib.Html;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Web;
using System.Windows.Forms;

namespace ElleFen.Pupils
{
    public partial class DlgPupilActiveReport : DlgReportRazorBase
    {

        public DlgPupilActiveReport()
        {
            // In designer mode neither the controls nor the lists are built.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                InitializeComponent();

                LoadFilters();
            }
        }


        private void LoadFilters()
        {
            GenericFilter ft = new GenericFilter();
            // Restores the choices that GetFilter saved last time.
            ft.LoadStringValues(AppRegistry.Instance.PupilActiveReportFilters);

            List<NameValue> evalKind = Constants.GetPupilStatus();
            ComboBoxItem item = new ComboBoxItem();
            item.Id = -1;
            item.Text = "Todos";
            this.cmbStatus.Items.Add(item);

            foreach (NameValue val in evalKind)
            {
                item = new ComboBoxItem();
                item.Id = val.Value;
                item.Text = val.Name;
                this.cmbStatus.Items.Add(item);
            }

            ComboBoxItem.SelectItemByValue(this.cmbStatus, ft.Values["Status"], Constants.PupilStatus.Normal);
            
            // Must follow the status selection, because UpdateSubStatus reads
            // cmbStatus.SelectedItem to decide which sub-statuses to list. The saved sub-status is
            // passed in, with -1 as the fallback argument.
            this.UpdateSubStatus(ft.Values["SubStatus"].ToInt32(-1));


            item = new ComboBoxItem();
            item.Id = -1;
            item.Text = "Todos";
            this.cmbYear.Items.Add(item);
            // Lists 31 years: i = 0 gives 2000 and i = 30 gives 2030.
            for (int i = 0; i <= 30; i++)
            {
                item = new ComboBoxItem();
                int year = 2000 + i;
                item.Id = year;
                item.Text = year.ToString(CultureInfo.InvariantCulture);
                this.cmbYear.Items.Add(item);
            }

            if (ft.Values["Year"] == null)
                ft.Values["Year"] = DateTime.Now.Year;

            ComboBoxItem.SelectItemByValue(this.cmbYear, ft.Values["Year"].Equals("-1") ? "-1" : null, DateTime.Now.Year);


            item = new ComboBoxItem();
            item.Id = -1;
            item.Text = "Todos";
            this.cmbMonth.Items.Add(item);

            for (int i = 0; i <= 11; i++)
            {
                item = new ComboBoxItem();
                item.Id = i + 1;

                // Adding i months to 1 January of year 1 yields each month's name in the current
                // culture; for example, i = 2 gives "March" with Id 3.
                DateTime x = DateTime.MinValue;
                x = x.AddMonths(i);
                item.Text = x.ToString("MMMM");

                this.cmbMonth.Items.Add(item);

            }

            if (ft.Values["Month"] == null)
                ft.Values["Month"] = DateTime.Now.Month;

            // Follows the same rule as the year: only a saved "-1" is passed through.
            ComboBoxItem.SelectItemByValue(this.cmbMonth, ft.Values["Month"].Equals("-1") ? "-1" : null, DateTime.Now.Month);

            item = new ComboBoxItem();
            item.Id = -1;
            item.Text = "Todos";
            this.cmbDay.Items.Add(item);
            for (int i = 1; i <= 31; i++)
            {
                // Days are zero-padded, so 7 shows as "07" with Id 7. No saved day is read.
                this.cmbDay.Items.Add(new ComboBoxItem($"{i:D2}", i));
            }

            ComboBoxItem.SelectItemByValue(this.cmbDay, null, -1);

            this.cmbOrder.Items.Add(new ComboBoxItem("Código", 0));
            this.cmbOrder.Items.Add(new ComboBoxItem("Nome", 1));
            this.cmbOrder.Items.Add(new ComboBoxItem("Ingresso", 2));

            ComboBoxItem.SelectItemByValue(this.cmbOrder, ft.Values["Order"], 0);

            this.cmbOptionDate.Items.Add(new ComboBoxItem("Primeiro cadastro", 0));
            this.cmbOptionDate.Items.Add(new ComboBoxItem("Última matrícula", 1));

            ComboBoxItem.SelectItemByValue(this.cmbOptionDate, ft.Values["OptionDate"], 0);

            this.chkContactDetails.Checked = ft.Values["ContactDetails"].ToBoolean(false);

        }

        private void UpdateSubStatus(int defaultSubstatus = -1)
        {
            this.cmbSubStatus.Items.Clear();

            ComboBoxItem item = new ComboBoxItem();
            item.Id = -1;
            item.Text = "Todos";
            this.cmbSubStatus.Items.Add(item);

            var status = -1;
            if (this.cmbStatus.SelectedItem != null)
            {
                status = Convert.ToInt32(((ComboBoxItem)this.cmbStatus.SelectedItem).Id);
            }

            if (status != -1)
            {
                foreach (var value in System.Enum.GetValues(typeof(EnumPupilSubStatus)))
                {
                    // Keeps the non-zero values whose tens part equals the status. With status 2,
                    // the value 25 gives 25 / 10 = 2.5, which the int cast truncates to 2, so 25
                    // is listed; 31 gives 3 and is not.
                    if ((int)value.ToDecimal() != 0 && (int)(value.ToDecimal() / (decimal)10) == status)
                    {
                        item = new ComboBoxItem();
                        item.Id = (int)value;
                        item.Text = ((EnumPupilSubStatus)value).GetDescription();
                        this.cmbSubStatus.Items.Add(item);
                    }
                }

                ComboBoxItem.SelectItemByValue(this.cmbSubStatus, defaultSubstatus, -1);
                this.cmbSubStatus.Enabled = true;
                this.lblSubStatus.Visible = true;
            }
            else
            {
                ComboBoxItem.SelectItemByValue(this.cmbSubStatus, -1, -1);
                this.cmbSubStatus.Enabled = false;
            }
        }

        
        /// <summary>
        /// Each cast reads the Id of the selected item, so every combo needs a selection.
        /// Sub-status uses 0 as its fallback argument.
        /// </summary>
        protected override object GetFilter()
        {
            GenericFilter f = new GenericFilter();
            Hashtable ht = new Hashtable();

            ht.Add("Status", Convert.ToInt32(((ComboBoxItem)this.cmbStatus.SelectedItem).Id));
            ht.Add("Day", Convert.ToInt32(((ComboBoxItem)this.cmbDay.SelectedItem).Id));
            ht.Add("Month", Convert.ToInt32(((ComboBoxItem)this.cmbMonth.SelectedItem).Id));
            ht.Add("Year", Convert.ToInt32(((ComboBoxItem)this.cmbYear.SelectedItem).Id));
            ht.Add("Order", Convert.ToInt32(((ComboBoxItem)this.cmbOrder.SelectedItem).Id));
            ht.Add("OptionDate", Convert.ToInt32(((ComboBoxItem)this.cmbOptionDate.SelectedItem).Id));            
            ht.Add("SubStatus", ((ComboBoxItem)this.cmbSubStatus.SelectedItem).Id.ToInt32(0));
            ht.Add("ContactDetails", this.chkContactDetails.Checked);

            f.Values = ht;

            // Saving before returning is what lets the next LoadFilters restore these choices.
            AppRegistry.Instance.PupilActiveReportFilters = f.ToStringValues();

            return f;
        }

        protected override void OnBeforeGenerateReport()
        {
            BarChart bc = new BarChart();
        }

        protected override string GetTemplate()
        {
            return ReportsContainer.PupilActiveReport;
        }

        private void cmbStatus_SelectedValueChanged(object sender, EventArgs e)
        {
            // No argument is passed, so a sub-status chosen before the status change is dropped.
            this.UpdateSubStatus();
        }
        

    }
}
