using System;
using System.Windows.Forms;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Sections.Filters;

namespace CustomerRelationshipPlugin.Sections.Filters
{
    /// <summary>
    /// Filter of the sent-mail list: text (address, name or subject), status and type of the mail.
    /// "Todos" gives -1, which SendMail.SelectToGridView reads as no filter.
    /// </summary>
    public partial class SendMailFilterControl : FilterControl
    {
        public SendMailFilterControl()
        {
            InitializeComponent();

            cmbStatus.Items.Add(new EnumItem("Todos", -1));
            foreach (EnumMailStatus status in Enum.GetValues(typeof(EnumMailStatus)))
                cmbStatus.Items.Add(new EnumItem(status.GetDescription(), (int)status));
            // Index 0 always leaves an item selected, and a DropDownList can't be cleared by
            // typing. So the casts in FilterMailStatus and FilterMailType never see null.
            cmbStatus.SelectedIndex = 0;

            cmbType.Items.Add(new EnumItem("Todos", -1));
            foreach (EnumTypeOfEmail type in Enum.GetValues(typeof(EnumTypeOfEmail)))
                cmbType.Items.Add(new EnumItem(type.GetDescription(), (int)type));
            cmbType.SelectedIndex = 0;

            AddControlTip(btSearch, "F3 - Filtrar");
        }

        public override void SelectAll()
        {
            // Focus alone is enough, because htbSearch_Enter then selects the whole text.
            htbSearch.Focus();
        }

        /// <summary>
        /// Trimmed, so input of only spaces searches with empty text.
        /// </summary>
        public override string FilterText
        {
            get { return htbSearch.Text.Trim(); }
        }

        public int FilterMailStatus
        {
            // The cast holds because every item added to these combo boxes is an EnumItem.
            get { return ((EnumItem)cmbStatus.SelectedItem).Value; }
        }

        public int FilterMailType
        {
            get { return ((EnumItem)cmbType.SelectedItem).Value; }
        }

        private void btSearch_Click(object sender, EventArgs e)
        {
            SectionOwner.RefreshTable();
        }

        private void htbSearch_Enter(object sender, EventArgs e)
        {
            htbSearch.Select(0, htbSearch.TextLength);
        }

        private void HtbSearchKeyUp(object sender, KeyEventArgs e)
        {
            // Only Return refreshes. Other keys just edit the text, and the filter waits for
            // Return, the button or F3.
            if (e.KeyValue == Convert.ToInt32(Keys.Return))
            {
                SectionOwner.RefreshTable();
            }
        }

        private class EnumItem
        {
            public EnumItem(string text, int value)
            {
                Text = text;
                Value = value;
            }

            public string Text { get; private set; }
            public int Value { get; private set; }

            public override string ToString()
            {
                // The combo box shows ToString, so this text is what the user sees.
                return Text;
            }
        }
    }
}
