namespace TalnoZa.ComboBox
{
    /// <summary>
    /// An entry of a ComboBox: the text shown and the id it stands for.
    /// </summary>
    public class ComboBoxItem
    {
        public ComboBoxItem()
        {
        }

        public ComboBoxItem(string text, object id)
        {
            Text = text;
            Id = id;
        }

        public object Id { get; set; }

        public string Text { get; set; }

        public override string ToString()
        {
            return Text;
        }

        /// <summary>
        /// Selects the entry whose id is value; when there is none (or value is null), the entry
        /// whose id is defaultValue. With neither, the selection is left as it is.
        /// </summary>
        public static void SelectItemByValue(System.Windows.Forms.ComboBox comboBox, object value, object defaultValue)
        {
            int index = value != null ? IndexOf(comboBox, value) : -1;
            if (index < 0)
                index = IndexOf(comboBox, defaultValue);
            if (index >= 0)
                comboBox.SelectedIndex = index;
        }

        private static int IndexOf(System.Windows.Forms.ComboBox comboBox, object value)
        {
            for (int i = 0; i < comboBox.Items.Count; i++)
            {
                var item = comboBox.Items[i] as ComboBoxItem;
                if (item != null && ConstantsList.SameValue(item.Id, value))
                    return i;
            }
            return -1;
        }
    }
}
