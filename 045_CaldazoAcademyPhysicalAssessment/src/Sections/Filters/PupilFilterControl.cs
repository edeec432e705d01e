/*
 * Shows a pupil search bar with a field selector, search text and a Filtrar button. The button
 * click or Enter in the text box asks the owning section to refresh its table. FilterText and
 * FilterType expose the trimmed search text and the chosen field.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Util;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.Sections.Filters
{
    public partial class PupilFilterControl : FilterControl
    {
        public PupilFilterControl()
        {
            InitializeComponent();

            // Starting at index 0 makes the initial filter "Qualquer campo", which maps to All.
            dpFilterType.SelectedIndex = 0;

            AddControlTip(btSearch, "F3 - Filtrar");
        }

        public override void SelectAll()
        {
            htbSearch.Focus();
        }

        public override string FilterText
        {
            get { return htbSearch.Text.Trim(); }
        }

        public Constants.FilterType FilterType
        {
            get {
                // Maps by list position: 0 "Qualquer campo" gives All, 1 "Código" gives Code and 2
                // "Nome" gives Name. Any other index, including -1 when nothing is selected, falls
                // through to All.
                switch (dpFilterType.SelectedIndex)
                {
                    case 0: return Constants.FilterType.All;
                    case 1: return Constants.FilterType.Code;
                    case 2: return Constants.FilterType.Name;
                    case 3: return Constants.FilterType.All;
                }
                return Constants.FilterType.All;
            }
        }

        private void btSearch_Click(object sender, EventArgs e)
        {
            SectionOwner.RefreshTable();
        }

        private void htbSearch_Enter(object sender, EventArgs e)
        {
            // Selects all the existing text when the box gets focus, so a new search replaces the
            // old one instead of being added to it.
            htbSearch.Select(0, htbSearch.TextLength);
        }

        private void HtbSearchKeyUp(object sender, KeyEventArgs e)
        {
            // Checked on key-up, so pressing Enter refreshes the table just as the button does.
            if (e.KeyValue == Convert.ToInt32(Keys.Enter)) SectionOwner.RefreshTable();
        }
    }
}
