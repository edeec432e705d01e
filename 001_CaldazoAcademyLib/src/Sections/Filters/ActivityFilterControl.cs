/*
 * Supplies the text typed in the search box as the filter text, and clicking the Filtrar button
 * asks the owning section to refresh its table.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Caldazo.Academy.Lib.Sections.Filters
{
    public partial class ActivityFilterControl : FilterControl
    {
        public ActivityFilterControl()
        {
            InitializeComponent();

            this.AddControlTip(this.btSearch, "F3 - Filtrar");
        }

        public override void SelectAll()
        {
            htbSearch.Focus();
        }

        public override string FilterText
        {
            // Trimmed, so leading or trailing spaces alone don't change the filter.
            get { return htbSearch.Text.Trim(); }
        }

        private void btSearch_Click(object sender, EventArgs e)
        {
            this.SectionOwner.RefreshTable();
        }

        private void htbSearch_Enter(object sender, EventArgs e)
        {
            // Selecting the whole text on entry lets new typing replace the previous filter.
            this.htbSearch.Select(0, this.htbSearch.TextLength);
        }
    }
}
