using System;
using System.Linq;
using TalnoZa.KurupiText.Model.Interfaces.Models;
using TalnoZa.KurupiText.Model.Interfaces.Views;

namespace TalnoZa.KurupiText.Model
{
    /// <summary>
    /// Joins the search box parts: the text typed is searched in the model, the page of results
    /// goes to the result list in the popup, the keys and the mouse move the highlighted row
    /// (OverIndex) and the first visible row (OffsetIndex), and activating a row selects it.
    /// Indexes are absolute positions in the whole result, not in the visible page.
    /// </summary>
    internal class MeldelixTextBoxController
    {
        private readonly IKurupiTextModel _model;
        private readonly ITextBoxView _textBoxView;
        private readonly IPopUpView _popUpView;
        private readonly IParentView _parentView;
        private readonly IItemsResultsView _itemsResultsView;
        private readonly IStatesView _statesView;

        /// <summary>
        /// With the asynchronous search on, the search waits for a pause in the typing of
        /// PopupTimeout milliseconds; meanwhile the popup shows the search in progress.
        /// </summary>
        private readonly System.Windows.Forms.Timer _searchTimer = new System.Windows.Forms.Timer();
        private string _pendingSearch;

        public MeldelixTextBoxController(IKurupiTextModel model, ITextBoxView textBoxView, IPopUpView popUpView,
                                         IParentView parentView, IItemsResultsView itemsResultsView, IStatesView statesView)
        {
            _model = model;
            _textBoxView = textBoxView;
            _popUpView = popUpView;
            _parentView = parentView;
            _itemsResultsView = itemsResultsView;
            _statesView = statesView;

            _model.OverIndex = -1;
            _searchTimer.Tick += (sender, args) =>
                {
                    _searchTimer.Stop();
                    string text = _pendingSearch;
                    _pendingSearch = null;
                    if (text != null)
                        RunSearch(text);
                };
        }

        public bool EnableAsyncSearch { get; set; }

        public bool IsPopupOpened
        {
            get { return _popUpView.IsVisible; }
        }

        public void ChangePopupTimeout(int timeout)
        {
            _searchTimer.Interval = Math.Max(1, timeout);
        }

        #region search

        public void Search(string text)
        {
            if (_textBoxView.IsReadOnly())
                return;

            if (EnableAsyncSearch)
            {
                _pendingSearch = text ?? string.Empty;
                _statesView.ShowInProgressState();
                _popUpView.Show();
                _searchTimer.Stop();
                _searchTimer.Start();
                return;
            }

            RunSearch(text ?? string.Empty);
        }

        private void RunSearch(string text)
        {
            // A new search starts with no row highlighted, as the typed text is not a choice yet.
            _model.ResetSelection();
            _model.Search(text);
            ShowResults();
        }

        /// <summary>
        /// Opens the list of every item, so one can be picked without typing.
        /// </summary>
        public void ShowPopupForSelection()
        {
            if (_textBoxView.IsReadOnly() || _popUpView.IsVisible)
                return;
            CancelPendingSearch();
            _model.ResetSelection();
            _model.Search(string.Empty);
            ShowResults();
        }

        private void ShowResults()
        {
            _itemsResultsView.Items = (_model.GetRangeItems() ?? Enumerable.Empty<object>()).ToArray();
            _itemsResultsView.TotalCount = _model.TotalCount;
            _itemsResultsView.PageSize = _model.PageSize;
            _itemsResultsView.OffsetIndex = _model.OffsetIndex;
            _itemsResultsView.OverIndex = _model.OverIndex;
            _itemsResultsView.SearchQuery = _model.SearchQuery;
            _itemsResultsView.Refresh();

            if (_itemsResultsView.Items.Any())
            {
                _statesView.ShowItemsResultsState();
                _popUpView.Show();
            }
            else if (!string.IsNullOrEmpty(_model.SearchQuery))
            {
                _statesView.ShowNoItemsResultsState();
                _popUpView.Show();
            }
            else
            {
                _popUpView.Close();
                _statesView.ShowEmpty();
            }
        }

        private void CancelPendingSearch()
        {
            _searchTimer.Stop();
            _pendingSearch = null;
        }

        #endregion

        #region selection

        /// <summary>
        /// Selects the highlighted row of the open list and closes it.
        /// </summary>
        public void ActivateSelection()
        {
            if (_pendingSearch != null)
            {
                // The typing pause has not ended yet: the search is run now.
                string text = _pendingSearch;
                CancelPendingSearch();
                RunSearch(text);
            }

            if (_popUpView.IsVisible && _model.OverIndex >= 0 && _model.OverIndex < _model.TotalCount)
                _model.SelectedIndex = _model.OverIndex;

            Close();
        }

        public void ActivateSelectionByText(string text)
        {
            CancelPendingSearch();
            _model.SearchAndSelectByText(text ?? string.Empty);
            Close();
        }

        public void CancelSelection()
        {
            CancelPendingSearch();
            Close();
        }

        public void ClearSelection()
        {
            CancelPendingSearch();
            _model.SelectedIndex = -1;
            _textBoxView.SetText(string.Empty);
            Close();
        }

        private void Close()
        {
            _model.ResetSelection();
            _popUpView.Close();
        }

        #endregion

        #region moving

        public void SelectIndex(int index)
        {
            if (index < -1 || index >= _model.TotalCount)
                return;
            _model.OverIndex = index;
            if (index >= 0)
                KeepVisible(index);
            else
                ShowResults();
        }

        public void SelectUp()
        {
            MoveOver(-1);
        }

        public void SelectDown()
        {
            MoveOver(1);
        }

        public void SelectPageUp()
        {
            MoveOver(-Math.Max(1, _model.PageSize));
        }

        public void SelectPageDown()
        {
            MoveOver(Math.Max(1, _model.PageSize));
        }

        private void MoveOver(int step)
        {
            if (_textBoxView.IsReadOnly())
                return;
            if (!_popUpView.IsVisible)
            {
                // The first key opens the list with the text typed so far.
                CancelPendingSearch();
                _model.ResetSelection();
                _model.Search(_model.SearchQuery ?? string.Empty);
                ShowResults();
                return;
            }
            if (_model.TotalCount == 0)
                return;

            int over = _model.OverIndex < 0 ? (step > 0 ? 0 : _model.TotalCount - 1) : _model.OverIndex + step;
            over = Math.Max(0, Math.Min(_model.TotalCount - 1, over));
            _model.OverIndex = over;
            KeepVisible(over);
        }

        /// <summary>
        /// Rolls the page so that the row at index is shown.
        /// </summary>
        private void KeepVisible(int index)
        {
            int pageSize = Math.Max(1, _model.PageSize);
            int offset = _model.OffsetIndex;
            if (index < offset)
                offset = index;
            else if (index >= offset + pageSize)
                offset = index - pageSize + 1;

            if (offset != _model.OffsetIndex)
            {
                _model.OffsetIndex = offset;
                _model.RefreshData(_model.SearchQuery);
            }
            ShowResults();
        }

        public void OffsetRoll(int offset)
        {
            int max = Math.Max(0, _model.TotalCount - Math.Max(1, _model.PageSize));
            offset = Math.Max(0, Math.Min(max, offset));
            if (offset == _model.OffsetIndex)
                return;
            _model.OffsetIndex = offset;
            _model.RefreshData(_model.SearchQuery);
            ShowResults();
        }

        public void OffsetRollUp()
        {
            if (_popUpView.IsVisible)
                OffsetRoll(_model.OffsetIndex - 1);
        }

        public void OffsetRollDown()
        {
            if (_popUpView.IsVisible)
                OffsetRoll(_model.OffsetIndex + 1);
        }

        #endregion
    }
}
