/*
 * Carries one fill request for a list: where to start, which filter applies, and the item list the
 * handler fills.
 */
using System;
using System.Collections.Generic;

namespace TalnoZa.KurupiText.Handlers
{
    public class CollectionFillRequireArgs : EventArgs
    {
        public CollectionFillRequireArgs()
        {
            ItemsList = new List<KurupiTextItem>();
        }

        public long Offset { get; set; }

        public bool IsFilterOn { get; set; }

        public string FilterText { get; set; }

        public IList<KurupiTextItem> ItemsList { get; set; }
    }
}
