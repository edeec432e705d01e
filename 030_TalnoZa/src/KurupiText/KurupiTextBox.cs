using TalnoZa.MeldelixText;

namespace TalnoZa.KurupiText
{
    /// <summary>
    /// The search-as-you-type box under the name the KurupiText callers use: a MeldelixTextBox
    /// whose items are KurupiTextItems.
    /// </summary>
    public class KurupiTextBox : MeldelixTextBox
    {
        public new KurupiTextItem SelectedItem
        {
            get { return base.SelectedItem as KurupiTextItem; }
            set { base.SelectedItem = value; }
        }
    }
}
