/*
 * Teacher filter panel with a single search box. The box's trimmed text is read through FilterText
 * whenever SectionOwner refreshes its table, which happens on Filtrar or on Enter.
 */
using System;
using Caldazo.Academy.Lib.Sections.Filters;
using System.Windows.Forms;

namespace Caldazo.Academy.FinancesPlugin.Sections.Filters
{
    /// <summary>
    /// Controle responsável por exibir o painel de filtragem.
    /// </summary>
    public partial class TeacherFilterControl : FilterControl
    {
        public TeacherFilterControl()
        {
            InitializeComponent();

            // The tooltip on the button advertises F3 - Filtrar.
            AddControlTip(btSearch, "F3 - Filtrar");
        }

        public override void SelectAll()
        {
            htbSearch.Focus();
        }

        public override string FilterText
        {
            get
            {
                return htbSearch.Text.Trim();
            }
        }

        private void btSearch_Click(object sender, EventArgs e)
        {
            SectionOwner.RefreshTable();
        }

        private void htbSearch_Enter(object sender, EventArgs e)
        {
            // On focus the entire text is selected, so the previous search is easily replaced.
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
