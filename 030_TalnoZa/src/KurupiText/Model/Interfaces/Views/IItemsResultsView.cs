/*
 * Public view contract whose items, counts, indexes and query are all settable, alongside Refresh
 * and ResetSelection operations.
 */
using System.Collections.Generic;

namespace TalnoZa.KurupiText.Model.Interfaces.Views
{
    public interface IItemsResultsView
    {
        IEnumerable<object> Items { set; get; }
        int TotalCount { set; get; }
        int OffsetIndex { set; get; }
        int OverIndex { set; get; }
        int PageSize { set; get; }
        string SearchQuery { set; get; }
        void Refresh();
        void ResetSelection();
    }
}
