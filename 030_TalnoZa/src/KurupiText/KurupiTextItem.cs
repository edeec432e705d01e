using TalnoZa.MeldelixText;

namespace TalnoZa.KurupiText
{
    /// <summary>
    /// The item of KurupiTextBox: a MeldelixTextItem under the name the KurupiText callers use.
    /// </summary>
    public class KurupiTextItem : MeldelixTextItem
    {
        public KurupiTextItem(string text, object tag) : base(text, tag)
        {
        }

        public KurupiTextItem(string text) : base(text)
        {
        }

        public KurupiTextItem()
        {
        }
    }
}
