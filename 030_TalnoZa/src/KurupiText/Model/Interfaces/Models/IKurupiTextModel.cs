/*
 * Internal model contract, visible only inside its assembly, that groups a count, offset, page
 * size and selection indexes with search, refresh, selection and range-retrieval operations.
 */
using System.Collections.Generic;

namespace TalnoZa.KurupiText.Model.Interfaces.Models
{
    interface IKurupiTextModel
    {
        int TotalCount { get; }
        int OffsetIndex { get; set; }
        int OverIndex { get; set; }
        int PageSize { get; }
        int SelectedIndex { get; set; }
        object SelectedItem { get; }
        string SearchQuery { get; }
        
        KurupiTextBox.CollectionFillingBehavior Behavior { get; set; }

        /// <summary>
        /// selectFirst is optional and defaults to false when callers omit it.
        /// </summary>
        void Search(string searchPattern, bool selectFirst = false);
        void RefreshData(string searchQuery);
        void SearchAndSelectByText(string text);
        IEnumerable<object> GetRangeItems();

        void ResetSelection();
    }

    
}
