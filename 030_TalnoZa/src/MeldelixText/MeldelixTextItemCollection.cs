using System.Collections.ObjectModel;

namespace TalnoZa.MeldelixText
{
    /// <summary>
    /// A typed collection of the box's items (KurupiTextItem, a MeldelixTextItem) that adds nothing to Collection&lt;T&gt;.
    /// </summary>
    public class MeldelixTextItemCollection: Collection<TalnoZa.KurupiText.KurupiTextItem>
    {
        public MeldelixTextItemCollection()
        {

        }

    }
}
