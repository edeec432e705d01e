/*
 * Paged cache in front of two callbacks: LengthRequired supplies the total item count and
 * DataRequired supplies one page of KurupiTextItem at a given start offset. Length asks for the
 * count once per sign and keeps it. Query builds a window of items from cached pages, requesting
 * missing pages as it goes, and drops every page when the sign changes. Query bounds its window by
 * the count kept by Length, so Length must run for the current data first; until then the count is
 * zero and Query returns nothing. Each fetched page is reordered so that items matching the filter
 * text come first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TalnoZa.KurupiText.Data.TextBox.Cache {
    internal class SimpleCacheManager {
        /// <summary>
        /// Pages keyed by their start index, each stored as an array.
        /// </summary>
        private readonly Dictionary<long, IEnumerable<KurupiTextItem>> _cacheMap = new Dictionary<long, IEnumerable<KurupiTextItem>>();
        private readonly long _pageSize;
        private int _cachedLength;
        /// <summary>
        /// The signs last seen by Query and by Length are tracked separately, so a new data sign
        /// does not force a new count request, and vice versa.
        /// </summary>
        private string _currentDataSign;

        private string _currentLengthSign;
        public event EventHandler<CacheEventArgs> DataRequired;
        public event EventHandler<CacheEventArgs> LengthRequired;
        private const long _DEFAULT_PAGE_SIZE = 20;

        public SimpleCacheManager(long pageSize = _DEFAULT_PAGE_SIZE) {
            this._pageSize = pageSize;
        }

        private const int _HIGH_PRIORITY_ITEM = 0;
        private const int _LOW_PRIORITY_ITEM = 1;
        public IEnumerable<KurupiTextItem> Query(string sign, long offset, bool isFilterOn, string filterText, int limit) {
            if (this.LengthRequired == null) {
                throw new InvalidOperationException("Não é possível utilizar o cache sem definir a callback DataRequired");
            }

            // A different sign discards every cached page, but the stored length is left as it is.
            if (this._currentDataSign != sign) {
                this.ResetDataPages();
                this._currentDataSign = sign;
            }

            return this.MountEnumerable(offset, limit, isFilterOn, filterText);
        }

        /// <summary>
        /// Forgetting both signs makes the next Length and Query calls raise the callbacks again.
        /// </summary>
        public void Clear() {
            this._cacheMap.Clear();
            this._currentDataSign = null;
            this._currentLengthSign = null;
        }

        public int Length(string sign, string filterText, bool isFilterOn) {
            if (this.LengthRequired == null) {
                throw new InvalidOperationException("Não é possível utilizar o cache sem definir a callback LengthRequired");
            }

            // The same sign returns the kept count without raising the callback.
            if (this._currentLengthSign == sign) {
                return this._cachedLength;
            }

            CacheEventArgs args = new CacheEventArgs();
            args.FilterText = filterText;
            args.IsFilterOn = isFilterOn;
            // A value of -1 marks that no page is wanted, only the count.
            args.PageSize = -1;
            args.Offset = -1;
            this.LengthRequired(this, args);
            this._cachedLength = args.DataLength;
            this._currentLengthSign = sign;

            return this._cachedLength;
        }

        private int CalcPageOffset(long index) {
            return (int)(index % this._pageSize);
        }

        private long CalcPageStart(long index) {
            // Example with page size 20: index 45 gives page start floor(2.25)*20 = 40, and
            // CalcPageOffset gives 45 % 20 = 5.
            return (long)(Math.Floor(index / (double)this._pageSize) * this._pageSize);
        }

        private void ResetDataPages() {
            this._cacheMap.Clear();
        }

        private void PutDataPage(long offset, IEnumerable<KurupiTextItem> dataPage) {
            if (this._cacheMap != null && dataPage != null) {
                this._cacheMap[offset] = dataPage.ToArray();
            }
        }

        private void RequestDataPage(bool isFilterOn, string filterText, long offset) {
            CacheEventArgs args = new CacheEventArgs();
            args.IsFilterOn = isFilterOn;
            args.FilterText = filterText;
            args.PageSize = this._pageSize;
            args.Offset = offset;
            this.DataRequired(this, args);

            // OrderBy is stable, so within each priority group the page keeps the order the
            // callback returned. The reordering happens within a page, not across pages.
            KurupiTextItem[] sorted = args.DataPage.OrderBy(item => this.CalcPriorityForItem(item, isFilterOn, filterText)).ToArray();
            this.PutDataPage(offset, sorted);
        }


        private IEnumerable<KurupiTextItem> MountEnumerable(long offset, long limit, bool isFilterOn, string filterText) {
            // Example with page size 20, length 100, offset 45 and limit 30: 30 items remain. Page
            // 40 skips 5 and yields 15, leaving 15. Page 60 yields 20, remaining drops to -5 and
            // the loop ends. Take(30) then trims the five extra items.
            long remainingItems = Math.Min(limit, this._cachedLength - offset);
            long currentItem = offset;
            IEnumerable<KurupiTextItem> result = new KurupiTextItem[0];

            while (remainingItems > 0) {
                long pageStart = this.CalcPageStart(currentItem);
                int pageOffset = this.CalcPageOffset(currentItem);

                if (!this._cacheMap.ContainsKey(pageStart)) {
                    this.RequestDataPage(isFilterOn, filterText, pageStart);
                }

                // If the page is still not cached after the request, gathering ends early with
                // what has been collected so far.
                if (!this._cacheMap.ContainsKey(pageStart)) {
                    break;
                }

                var itemsR = this._cacheMap[pageStart].Skip(pageOffset);
                var itemsC = itemsR.Count();
                // No items past the offset means the page was short, so the data has ended.
                if (itemsC == 0) {
                    break;
                }

                result = result.Union(itemsR);
                currentItem += itemsC;
                remainingItems -= itemsC;
            }

            return result.Take((int)limit).ToArray();
        }

        /// <summary>
        /// Returns 0 when filtering is on and the item's trimmed lowercase text starts with the
        /// trimmed lowercase filter, and 1 otherwise, so matches sort to the front of their page.
        /// </summary>
        private int CalcPriorityForItem(KurupiTextItem item, bool isFilterOn, string filterText) {
            if (isFilterOn) {
                var f = filterText.Trim().ToLower();
                var i = item.Text.Trim().ToLower();

                if (i.StartsWith(f)) {
                    return _HIGH_PRIORITY_ITEM;
                }
            }

            return _LOW_PRIORITY_ITEM;
        }
    }
}
