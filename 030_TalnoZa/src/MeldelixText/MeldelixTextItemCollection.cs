using System.Collections.ObjectModel;

namespace TalnoZa.MeldelixText
{
    /// <summary>
    /// A typed collection of MeldelixTextItem that adds nothing to Collection&lt;T&gt;.
    /// </summary>
    public class MeldelixTextItemCollection: Collection<MeldelixTextItem>
    {
        public MeldelixTextItemCollection()
        {

        }

    }
}
