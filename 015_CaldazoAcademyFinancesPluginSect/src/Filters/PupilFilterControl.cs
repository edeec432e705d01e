/*
 * Filter panel that pairs a search box with a field selector. FilterText returns the trimmed box
 * text, and FilterType turns the chosen combo entry into a FilterType value. Both are there for
 * the table refresh that SectionOwner runs when Filtrar is clicked or Enter is released in the
 * box.
 */
using System;
using Caldazo.Academy.Lib.Sections.Filters;
using System.Windows.Forms;
using static Caldazo.Academy.Lib.Util.Constants;

namespace Caldazo.Academy.FinancesPlugin.Sections.Filters
{
    /// <summary>
    /// Controle responsável por exibir o painel de filtragem.
    /// </summary>
    public partial class PupilFilterControl : FilterControl
    {
        public PupilFilterControl()
        {
            InitializeComponent();

            // The combo starts on "Qualquer campo", so FilterType starts as All.
            dpFilterType.SelectedIndex = 0;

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

        public FilterType FilterType
        {
            get
            {
                // Index 0 gives All, 1 gives Code and 2 gives Name. Any other index, including -1
                // when nothing is selected, falls back to All.
                switch (dpFilterType.SelectedIndex)
                {
                    case 0:
                        return FilterType.All;
                    case 1:
                        return FilterType.Code;
                    case 2:
                        return FilterType.Name;
                    case 3:
                        return FilterType.All;
                    default:
                        return FilterType.All;
                }
            }
        }

        private void btSearch_Click(object sender, EventArgs e)
        {
            SectionOwner.RefreshTable();
        }

        private void htbSearch_Enter(object sender, EventArgs e)
        {
            // Selecting all text on focus lets the next search replace the last one.
            htbSearch.Select(0, htbSearch.TextLength);
        }

        private void HtbSearchKeyUp(object sender, KeyEventArgs e)
        {
            // Enter in the box triggers the same refresh as the button.
            if (e.KeyValue == Convert.ToInt32(Keys.Enter))
            {
                SectionOwner.RefreshTable();
            }
        }
    }
}
