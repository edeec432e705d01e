using System;
using System.Collections.Generic;

namespace TalnoZa.KurupiText.Data.TextBox.Cache {
    /// <summary>
    /// Event arguments class for cache related event exchange.
    /// </summary>
    internal class CacheEventArgs : EventArgs {
        /// <summary>
        /// Offset where this list of results is starting.
        /// </summary>
        public long Offset { get; set; }

        /// <summary>
        /// Flag to tell cached engine if results needs to be filtered.
        /// </summary>
        public bool IsFilterOn { get; set; }

        /// <summary>
        /// Filter text for filter results on fetched data.
        /// </summary>
        public string FilterText { get; set; }

        /// <summary>
        /// Data page containing the fetched data.
        /// </summary>
        public IEnumerable<KurupiTextItem> DataPage { get; set; }

        /// <summary>
        /// Length of the fetched data.
        /// </summary>
        public int DataLength { get; set; }

        /// <summary>
        /// Size of the results page.
        /// </summary>
        public long PageSize { get; set; }
    }
}
