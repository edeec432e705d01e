using System.Windows.Forms;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Util;
using TalnoZa.ComboBox;

namespace Caldazo.Academy.AccessControlPlugin.Sections.Filters
{
    /// <summary>
    /// The access log's search: the text and where to look for it (every field, the name or the
    /// code), as AccessTicket.SelectToGridView reads them.
    /// </summary>
    public class AccessFilterControl : GenericFilterControl
    {
        private readonly ComboBox cmbFilterType = new ComboBox();

        public AccessFilterControl()
        {
            cmbFilterType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbFilterType.Location = new System.Drawing.Point(628, 23);
            cmbFilterType.Size = new System.Drawing.Size(100, 21);
            cmbFilterType.Items.Add(new ComboBoxItem("Todos", Constants.FilterType.All));
            cmbFilterType.Items.Add(new ComboBoxItem("Nome", Constants.FilterType.Name));
            cmbFilterType.Items.Add(new ComboBoxItem("Código", Constants.FilterType.Code));
            cmbFilterType.SelectedIndex = 0;
            Controls.Add(cmbFilterType);
        }

        public Constants.FilterType FilterType
        {
            get { return (Constants.FilterType)((ComboBoxItem)cmbFilterType.SelectedItem).Id; }
        }
    }
}
