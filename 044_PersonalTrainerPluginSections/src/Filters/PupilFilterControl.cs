using System;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Sections.Filters;
using static Caldazo.Academy.Lib.Util.Constants;

namespace PersonalTrainerPlugin.Sections.Filters
{
    ///<summary>
    /// Control for the personal training searches.
    ///</summary>
    public partial class PupilFilterControl : FilterControl
    {

        /// <summary>
        /// Default constructor of the control
        /// </summary>
        public PupilFilterControl()
        {
            // Items only exist after InitializeComponent, so the index must be set afterwards.
            InitializeComponent();

            //Configuring the filter combobox
            this.dpFilterType.SelectedIndex = 0;

            //Tooltips
            base.AddControlTip(this.btSearch, "F3 - Filtrar");
        }

        public override void SelectAll()
        {
            // Focusing raises the Enter event, and its handler selects the whole text.
            this.htbSearch.Focus();
        }
        
        public override string FilterText
        {
            get
            {
                // Whitespace-only input yields an empty filter.
                return this.htbSearch.Text.Trim();
            }
        }

        public FilterType FilterType
        {
            get
            {
                // Indexes follow the order of the designer's items: 0 any field, 1 code, 2 name.
                // Reordering those items changes which filter each entry applies. No selection
                // (-1) falls back to Generic.
                switch (this.dpFilterType.SelectedIndex)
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

        /// <summary>
        /// Filter button event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btSearch_Click(object sender, EventArgs e)
        {
            this.SectionOwner.RefreshTable();            
        }

        /// <summary>
        /// Method for selecting the text in the filter box upon focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void htbSearch_Enter(object sender, EventArgs e)
        {
            this.htbSearch.Select(0, this.htbSearch.TextLength);
        }

        private void HtbSearchKeyUp(object sender, KeyEventArgs e)
        {            
            // Runs on key release, so Enter refreshes once per press.
            if (e.KeyValue == Convert.ToInt32(Keys.Return))
            {
                this.SectionOwner.RefreshTable();
            }
        }
        
    }
}
