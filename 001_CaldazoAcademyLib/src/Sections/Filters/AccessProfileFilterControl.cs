/*
 * A search panel whose trimmed text box content is exposed as the filter text. Pressing Enter in
 * the box or clicking the button asks the owning section to refresh its table.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Caldazo.Academy.Lib.Sections.Filters {
    public partial class AccessProfileFilterControl : FilterControl {
        public AccessProfileFilterControl() {
            InitializeComponent();
            AddControlTip(btSearch, "F3 - Filtrar");
        }

        public override void SelectAll() {
            htbSearch.Focus();
        }

        public override string FilterText
        {
            // Surrounding spaces are dropped, so "  aluno " filters as "aluno".
            get { return htbSearch.Text.Trim(); }
        }

        private void btSearch_Click(object sender, EventArgs e)
        {
            SectionOwner.RefreshTable();
        }

        private void htbSearch_Enter(object sender, EventArgs e)
        {
            // Selecting the whole text on focus lets new typing replace the previous filter.
            htbSearch.Select(0, htbSearch.TextLength);
        }

        private void HtbSearchKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == Convert.ToInt32(Keys.Enter))
            {
                SectionOwner.RefreshTable();
            }
        }
    }
}
