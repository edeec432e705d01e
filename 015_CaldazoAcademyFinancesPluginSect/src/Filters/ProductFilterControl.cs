using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Sections.Filters;

namespace Caldazo.Academy.FinancesPlugin.Sections.Filters {
    public partial class ProductFilterControl : FilterControl {
        public ProductFilterControl() {
            InitializeComponent();

            AddControlTip(btSearch, "F3 - Filtrar");
        }

        public override void SelectAll() {
            htbSearch.Focus();
        }

        /// <summary>
        /// Trimmed, so input of only spaces searches with empty text.
        /// </summary>
        public override string FilterText {
            get {
                return htbSearch.Text.Trim();
            }
        }

        private void btSearch_Click(object sender, EventArgs e) {
            SectionOwner.RefreshTable();
        }

        private void htbSearch_Enter(object sender, EventArgs e) {
            // Selects the whole text on focus, so typing replaces the previous search.
            htbSearch.Select(0, htbSearch.TextLength);
        }

        private void HtbSearchKeyUp(object sender, KeyEventArgs e) {
            // Return refreshes on key up, the same as clicking Filtrar.
            if (e.KeyValue == Convert.ToInt32(Keys.Return)) {
                SectionOwner.RefreshTable();
            }
        }
    }
}
