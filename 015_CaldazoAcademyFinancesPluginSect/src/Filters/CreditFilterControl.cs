/*
 * Single text-box filter. The trimmed box text is exposed as FilterText, and either the Filtrar
 * button or releasing Return in the box asks the owning section to refresh its table.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Caldazo.Academy.FinancesPlugin.Sections.Filters
{
    public partial class CreditFilterControl : Caldazo.Academy.Lib.Sections.Filters.FilterControl
    {
        public CreditFilterControl()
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
            get { return htbSearch.Text.Trim(); }
        }

        private void btSearch_Click(object sender, EventArgs e)
        {
            this.SectionOwner.RefreshTable();
        }

        private void htbSearch_Enter(object sender, EventArgs e)
        {
            // Selects all existing text when the box gains focus, so typing replaces the old
            // filter; SelectAll depends on this because it only moves focus.
            htbSearch.Select(0, htbSearch.TextLength);
        }

        private void HtbSearchKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == Convert.ToInt32(Keys.Return))
                this.SectionOwner.RefreshTable();
        }
    }
}
