/*
 * Provides a masked text box that filters a list of items as the user types and shows the matches
 * in a popup below it. The constructor wires a small model-view-controller set: InternalModel
 * holds the query, the paging indexes and the current page of items; the Internal*View adapters
 * let the controller reach the box's text, popup and state panels; and MeldelixTextBoxController
 * drives them all. Keyboard messages, focus changes and popup list events are turned into
 * controller calls, and text written by the views is kept from starting another search. Items come
 * from the local Items collection, from the OnLengthRequired and OnCollectionFillRequired hooks,
 * or from both, depending on CollectionBehavior. On validation the typed text is matched back to
 * an item, and in drop-down mode text that matches no item is rejected or cleared.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TalnoZa.KurupiText.Exceptions;
using TalnoZa.KurupiText.Handlers;
using TalnoZa.KurupiText.Model;
using TalnoZa.KurupiText.Model.Interfaces.Models;
using TalnoZa.KurupiText.Model.Interfaces.Views;
using TalnoZa.KurupiText.NotificationStates;
using TalnoZa.Shared.Popup;

namespace TalnoZa.MeldelixText
{
    public class MeldelixTextBox : MaskedTextBox
    {
        #region private consts or static fields

        /// <summary>
        /// Initial PopupTimeout in milliseconds, which the constructor passes to the controller.
        /// </summary>
        private const int DEFAULT_POPUP_TIMEOUT = 1000;
        /// <summary>
        /// Delay before the one-shot timer selects the whole text after the box gains focus.
        /// </summary>
        private const int SELECTION_TIMER_INTERVAL_MS = 30;
        #endregion

        #region private readonly fields or properties
        private readonly MeldelixTextBoxController _controller;
        private readonly InternalModel _internalModel;
        private readonly InternalTextBoxView _internalTextBoxView;
        /// <summary>
        /// Result list shown in the popup. Its events are forwarded to the controller, and
        /// InternalStatesView puts it back as popup content when there are results.
        /// </summary>
        private readonly ItemsResultsControl _itemsResultsControl = new ItemsResultsControl();
        private readonly PopupContainer _popup;
        /// <summary>
        /// Started in OnEnter and stopped either by its own Tick or by OnLeave, so it fires at most
        /// once per focus.
        /// </summary>
        private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer();
        #endregion

        #region private fields or properties

        /// <summary>
        /// Holds the form's AcceptButton while the box has focus, so Enter reaches WndProc instead
        /// of clicking the default button. OnLeave restores it.
        /// </summary>
        private IButtonControl _acceptButtonBackup;
        /// <summary>
        /// When set, text that matches no item in drop-down mode cancels validation and keeps focus
        /// in the box.
        /// </summary>
        private bool _blocked;
        private bool _dontProcessValidating;
        private bool _dontValidate;
        /// <summary>
        /// True only while InternalTextBoxView.SetText writes Text, so OnTextChanged does not start
        /// a search for text the control set itself.
        /// </summary>
        private bool _inhibitSearchOnTextChange;
        private bool _isDropDown;
        /// <summary>
        /// Limit checked in WndProc against typed characters. It is separate from the base
        /// MaxLength.
        /// </summary>
        private int _maxTextLength = Int32.MaxValue;
        private int _popupTimeout;
        /// <summary>
        /// When false, InternalPopUpView ignores Show and Close requests.
        /// </summary>
        private bool _showPopDown = true;

        #endregion

        #region public fields or properties

        #region public enums

        public enum InputTypes
        {
            String,
            Integer,
            Float
        }

        public enum CollectionFillingBehavior
        {
            Simple,
            Complex
        }

        #endregion

        public InputTypes InputType { get; set; }

        /// <summary>
        /// Gets or sets whether the tbe items are used as a kind of header / subheader or a non selectable text
        /// </summary>
        public bool UseItemsAsHeader
        {
            get { return _internalModel.UseItemsAsHeader; }
            set { _internalModel.UseItemsAsHeader = value; }
        }


        /// <summary>
        /// Reads and writes the model's selection. Setting it raises SelectionChanged, and a
        /// non-null item also replaces the text.
        /// </summary>
        public MeldelixTextItem SelectedItem
        {
            get { return (MeldelixTextItem) _internalModel.SelectedItem; }
            set { _internalModel.SelectedItem = (MeldelixTextItem) value; }
        }

        public bool DontValidate
        {
            get { return _dontValidate; }
            set { _dontValidate = value; }
        }

        public bool Blocked
        {
            get { return _blocked; }
            set { _blocked = value; }
        }

        /// <summary>
        /// Simple searches only the local Items. Complex asks OnLengthRequired and
        /// OnCollectionFillRequired for external items, and puts the local items in front of them
        /// only when UseItemsAsHeader is set.
        /// </summary>
        public CollectionFillingBehavior CollectionBehavior
        {
            get { return _internalModel.Behavior; }
            set { _internalModel.Behavior = value; }
        }

        public bool DontProcessValidating
        {
            get { return _dontProcessValidating; }
            set { _dontProcessValidating = value; }
        }

        public bool IsDigits { get; set; }

        public bool IsFloat { get; set; }

        public bool IsDropDown
        {
            get { return _isDropDown; }
            set { _isDropDown = value; }
        }

        public int MaxTextLength
        {
            get { return _maxTextLength; }
            set { _maxTextLength = value; }
        }

        public bool ShowPopDown
        {
            get { return _showPopDown; }
            set { _showPopDown = value; }
        }

        public MeldelixTextItemCollection Items
        {
            get { return _internalModel.Items; }
        }

        public new int MaxLength
        {
            get { return base.MaxLength; }
            set { base.MaxLength = value; }
        }

        /// <summary>
        /// Only a changed value reaches the controller. The field starts at zero, so the
        /// constructor's assignment of DEFAULT_POPUP_TIMEOUT does reach it, and that assignment
        /// must come after the controller is created.
        /// </summary>
        public int PopupTimeout
        {
            get { return _popupTimeout; }
            set
            {
                if (_popupTimeout != value)
                {
                    _popupTimeout = value;
                    _controller.ChangePopupTimeout(value);
                }
            }
        }


        public bool ShowPopupOnEnter { get; set; }

        /// <summary>
        /// Returns the Tag of the selected item, or null when nothing is selected.
        /// </summary>
        public object SelectedValue
        {
            get
            {
                var selectedItem = SelectedItem;
                return selectedItem != null ? selectedItem.Tag : null;
            }
        }

        [Browsable(true)]
        public bool EnableAsyncSearch
        {
            get { return _controller.EnableAsyncSearch; }
            set { _controller.EnableAsyncSearch = value; }
        }

        #endregion

        #region ctor
        /// <summary>
        /// Parts are built in dependency order: the popup must hold the results control, and the
        /// model and text view must exist before the controller that receives them.
        /// </summary>
        public MeldelixTextBox()
        {
            #region [ Creating bundle representing plugin ] 

            _itemsResultsControl.OffsetIndexChanged += ItemsResultsControlOnOffsetIndexChanged;
            _itemsResultsControl.OverIndexChanged += ItemsResultsControlOnOverIndexChanged;
            _itemsResultsControl.ItemActivated += ItemsResultsControlOnItemActivated;

            _popup = new PopupContainer(this);
            _popup.Content(_itemsResultsControl);

            #endregion

            #region [ Creating the model ]

            _internalModel = new InternalModel(this);
            _internalModel.SelectedItemChanged += InternalModel_SelectedItemChanged;

            #endregion

            #region [ Creating the core view components ] 

            _internalTextBoxView = new InternalTextBoxView(this);

            #endregion

            #region [ Creating the controller that connects all the parts togheter ] 

            _controller = new MeldelixTextBoxController(_internalModel, _internalTextBoxView, new InternalPopUpView(this),
                                                      new InternalParentView(),
                                                      _itemsResultsControl, new InternalStatesView(this));

            #endregion

            ShowPopupOnEnter = true;
            PopupTimeout = DEFAULT_POPUP_TIMEOUT;

            InitializeSelectionTimer();
        }
        #endregion

        #region private methods

        /// <summary>
        /// Copies a model selection into the text box. A non-null item writes its text through the
        /// view, so no search is triggered. A null selection clears the text only in drop-down mode
        /// and otherwise leaves the typed text. SelectionChanged is raised in every case, including
        /// when the same item is set again.
        /// </summary>
        private void InternalModel_SelectedItemChanged(object sender, EventArgs e)
        {
            if (_internalModel.SelectedItem != null)
            {
                _internalTextBoxView.SetText(_internalModel.SelectedItem.ToString());
            }
            else
            {
                if (_isDropDown)
                    _internalTextBoxView.SetText(String.Empty);
            }

            if (SelectionChanged != null)
                SelectionChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Holds the search query, the paging indexes that the controller reads and writes, and the
        /// current page of at most ten items.
        /// </summary>
        public class InternalModel : InternalAdapter, IKurupiTextModel
        {
            private readonly MeldelixTextItemCollection _itemsCollection = new MeldelixTextItemCollection();

            private ICollection<object> _items;
            private string _searchQuery;

            private int _selectedIndex;
            private object _selectedItem;

            public EventHandler SelectedItemChanged;

            public InternalModel(MeldelixTextBox meldelixTextBox) : base(meldelixTextBox)
            {
            }

            #region IMeldelixTextModel Members

            public MeldelixTextItemCollection Items
            {
                get { return _itemsCollection; }
            }

            #region Complex

            public CollectionFillingBehavior Behavior { get; set; }

            #endregion

            public string SearchQuery
            {
                get { return _searchQuery; }
            }

            /// <summary>
            /// Stores the query, returns paging to the first page and, when selectFirst is set,
            /// moves the hover index to the first row. It then rebuilds the page, and Refresh tells
            /// listeners to redraw.
            /// </summary>
            public void Search(string searchPattern, bool selectFirst = false)
            {
                lock (this)
                {
                    _searchQuery = searchPattern;
                }
                OffsetIndex = 0;

                if (selectFirst)
                {
                    OverIndex = 0;
                }

                RefreshData(_searchQuery);
                OnRefresh(EventArgs.Empty);
            }

            public object SelectedItem
            {
                get { return _selectedItem; }
                set
                {
                    _selectedItem = value;
                    if (SelectedItemChanged != null)
                        SelectedItemChanged(this, EventArgs.Empty);
                }
            }

            public event EventHandler Refresh;

            #endregion

            public void OnRefresh(EventArgs e)
            {
                var handler = Refresh;
                if (handler != null)
                    handler(this, e);
            }

            /// <summary>
            /// Filters the local collection by case-insensitive substring on each item's ToString,
            /// counts all matches, then returns the slice for the page. For example, the query "an"
            /// over "Ana", "Bruno" and "Dan" gives a total of 2, and offset 1 with count 10 returns
            /// only "Dan".
            /// </summary>
            private void GetSimpleItems(out Object[] resultItems, out int itemsTotal, int offset, string searchQuery, int count)
            {
                var items = _itemsCollection.Cast<Object>();

                // When the stored query is empty, filtering is skipped and every item is counted.
                if (_searchQuery != String.Empty)
                    items = items.Where(x => x.ToString().ToLower().Contains(searchQuery.ToLower()));

                itemsTotal = items.Count();
                resultItems = items.Skip(offset).Take(count).ToArray();
            }

            /// <summary>
            /// Asks the box for external items in two steps. OnLengthRequired reports the total
            /// number of matches for the filter, then OnCollectionFillRequired supplies items
            /// starting at the given offset. The filter counts as on whenever the query is
            /// non-empty.
            /// </summary>
            private void GetComplexItems(out Object[] resultItems, out int itemsTotal, int offset, string searchQuery, int count)
            {
                var itemsRequest = new LengthRequiredArgs();

                // Getting count
                var isFilterOn = (searchQuery ?? String.Empty).Length > 0;

                itemsRequest.FilterText = searchQuery;
                itemsRequest.IsFilterOn = isFilterOn;

                Box.OnLengthRequired(itemsRequest);

                itemsTotal = itemsRequest.ReturnLength;

                // Getting items
                var itemsFillRequest = new CollectionFillRequireArgs();

                itemsFillRequest.FilterText = _searchQuery;
                itemsFillRequest.IsFilterOn = isFilterOn;
                itemsFillRequest.Offset = offset;

                Box.OnCollectionFillRequired(itemsFillRequest);
                resultItems = itemsFillRequest.ItemsList.ToArray();
            }

            #region IMeldelixTextModel Members

            /// <summary>
            /// Builds the current page of up to ten items. Local items come first when the behavior
            /// is Simple or items are used as headers. In Complex mode the external items follow,
            /// with the offset shifted past the local ones. For example, with three local header
            /// items, Complex behavior and OffsetIndex 5, the local slice is empty, the external
            /// request starts at offset 2, and TotalCount is 3 plus the external total.
            /// </summary>
            public void RefreshData(string searchQuery)
            {
                var resultItems = new List<object>();
                var itemsTotal = 0;

                var offset = OffsetIndex;
                var pageSize = 10;


                if (Behavior == CollectionFillingBehavior.Simple || (UseItemsAsHeader))
                {
                    Object[] itms;
                    int itmsTotal;
                    GetSimpleItems(out itms, out itmsTotal, offset, searchQuery, pageSize);
                    resultItems.AddRange(itms);
                    itemsTotal += itmsTotal;

                    // Subtracts the local matches so the page offset becomes an offset within the
                    // external items, never below zero. The room left on the page shrinks by the
                    // rows already taken.
                    offset = Math.Max(offset - itmsTotal, 0);
                    pageSize -= resultItems.Count;
                }

                if (Behavior == CollectionFillingBehavior.Complex && offset >= 0)
                {
                    Object[] itms;
                    int itmsTotal;
                    GetComplexItems(out itms, out itmsTotal, offset, searchQuery, pageSize);
                    resultItems.AddRange(itms);
                    itemsTotal += itmsTotal;
                }

                TotalCount = itemsTotal;
                // The external request carries only the filter and the offset, so the combined
                // list is cut here to ten rows.
                _items = resultItems.Take(10).ToArray();
                PageSize = 10;
            }

            /// <summary>
            /// Runs a fresh search for the text from the first page with no hover row. It then
            /// selects the first row on that page whose trimmed text equals the given text,
            /// ignoring case, so only the first ten rows are compared. With no match SelectedIndex
            /// becomes -1, which sets SelectedItem to null.
            /// </summary>
            public void SearchAndSelectByText(string text)
            {
                _searchQuery = text;

                OffsetIndex = 0;
                OverIndex = -1;
                RefreshData(text);

                var matches = _items.Select((x, index) => new {x, index}).Where(x => IsStringsEquals(text, x.x)).ToArray();
                if (matches.Any())
                {
                    int i = matches.Select(o => o.index).First();
                    SelectedIndex = i;
                }
                else
                {
                    SelectedIndex = -1;
                }
            }

            /// <summary>
            /// Compares both values trimmed and case-insensitively under the invariant culture, so
            /// "abc" matches " ABC ".
            /// </summary>
            private static Boolean IsStringsEquals(string s1, Object s2)
            {
                return String.Compare(s2.ToString().Trim(), s1.Trim(), true, CultureInfo.InvariantCulture) == 0;
                
            }

            public IEnumerable<object> GetRangeItems()
            {
                return _items;
            }

            public void ResetSelection()
            {
                OverIndex = -1;
            }

            #endregion

            public int TotalCount { private set; get; }

            public int OffsetIndex { get; set; }

            public int OverIndex { get; set; }

            public int PageSize { private set; get; }

            /// <summary>
            /// Stores an absolute index and maps it to a row of the current page by subtracting
            /// OffsetIndex. An index outside the page, such as -1, gives a null SelectedItem. Every
            /// set raises SelectedItemChanged through SelectedItem.
            /// </summary>
            public int SelectedIndex
            {
                get { return _selectedIndex; }
                set
                {
                    _selectedIndex = value;
                    SelectedItem = _items != null
                                       ? _items.ElementAtOrDefault(_selectedIndex - OffsetIndex)
                                       : null;
                }
            }


            public bool UseItemsAsHeader { get; set; }
        }

        /// <summary>
        /// Popup view for the controller. Show and Close do nothing when ShowPopDown is off, while
        /// IsVisible always reports the real popup state.
        /// </summary>
        public class InternalPopUpView : InternalAdapter, IPopUpView
        {
            public InternalPopUpView(MeldelixTextBox meldelixTextBox) : base(meldelixTextBox)
            {
            }

            #region IPopUpView Members

            public void Show()
            {
                if (Box._showPopDown)
                {
                    Box._popup.Show();
                }
            }

            public void Close()
            {
                if (Box._showPopDown)
                {
                    Box._popup.Hide();
                }
            }

            public bool IsVisible
            {
                get { return Box._popup.Visible; }
            }

            #endregion
        }

        /// <summary>
        /// Empty implementation that the controller receives; it adds no behavior.
        /// </summary>
        public class InternalParentView : IParentView
        {
        }

        /// <summary>
        /// Swaps the popup content between the result list and the in-progress, no-results and
        /// empty panels, setting each panel to the box's width first. The constructor shows the
        /// empty panel at once.
        /// </summary>
        public class InternalStatesView : InternalAdapter, IStatesView
        {
            #region [Private stuff]

            /// <summary>
            /// Static, so all boxes share it: panels are cached per thread, and boxes on the same
            /// thread reuse one set of panels. Access goes through a lock on the dictionary.
            /// </summary>
            private static readonly Dictionary<Thread, InnerControls> _controlsMap = new Dictionary<Thread, InnerControls>();

            private class InnerControls
            {
                private readonly EmptyControl _emptyControl = new EmptyControl();
                private readonly InProgressControl _inProgressControl = new InProgressControl();
                private readonly NoItemsResultsControl _noItemsResultsControl = new NoItemsResultsControl();


                public InProgressControl InProgressControl
                {
                    get { return _inProgressControl; }
                }

                public NoItemsResultsControl NoItemsResultsControl
                {
                    get { return _noItemsResultsControl; }
                }

                public EmptyControl EmptyControl
                {
                    get { return _emptyControl; }
                }
            }

            #endregion

            public InternalStatesView(MeldelixTextBox meldelixTextBox) : base(meldelixTextBox)
            {
                ShowEmpty();
            }

            #region IStatesView Members

            
            public void ShowInProgressState()
            {
                InnerControls innerControls = GetInnerControls();
                innerControls.InProgressControl.Width = Box.Width;
                Box._popup.Content(innerControls.InProgressControl);
            }

            /// <summary>
            /// Only the width of the result list's minimum size is set to the box width; its height
            /// is left as it was.
            /// </summary>
            public void ShowItemsResultsState()
            {
                var current = Box._itemsResultsControl.MinimumSize;
                current.Width = Box.Width;
                Box._itemsResultsControl.MinimumSize = current;

                Box._popup.Content(Box._itemsResultsControl);
            }

            public void ShowNoItemsResultsState()
            {
                InnerControls innerControls = GetInnerControls();

                Trace.WriteLine(string.Format("Box.Width = {0}", Box.Width));
                if (innerControls.NoItemsResultsControl.Width != Box.Width)
                {
                    innerControls.NoItemsResultsControl.Width = Box.Width;
                }
                Box._popup.Content(innerControls.NoItemsResultsControl);
            }

            public void ShowEmpty()
            {
                InnerControls innerControls = GetInnerControls();

                innerControls.EmptyControl.Width = Box.Width;

                Box._popup.Content(innerControls.EmptyControl);
            }

            /// <summary>
            /// Returns the panels of the calling thread, creating them on first use.
            /// </summary>
            private InnerControls GetInnerControls()
            {
                lock (_controlsMap)
                {
                    Thread thread = Thread.CurrentThread;
                    if (!_controlsMap.ContainsKey(thread))
                        _controlsMap[thread] = new InnerControls();

                    return _controlsMap[thread];
                }
                
            }

            #endregion
        }

        /// <summary>
        /// Text view for the controller. SetText suspends searching while it writes and selects the
        /// text. The finally block clears the flag even if setting Text throws, so later typing
        /// still searches.
        /// </summary>
        public class InternalTextBoxView : InternalAdapter, ITextBoxView
        {
            public InternalTextBoxView(MeldelixTextBox meldelixTextBox) : base(meldelixTextBox)
            {
            }

            #region ITextBoxView Members

            public void SetText(string text)
            {
                try
                {
                    Box.SuspendSearchOnTextChange();
                    Box.Text = text;
                    Box.Select(0, text.Length);
                }
                finally
                {
                    Box.ResumeSearchOnTextChange();
                }
            }

            public bool IsReadOnly()
            {
                return Box.ReadOnly;
            }

            #endregion
        }

        /// <summary>
        /// Base for the nested views and the model. It hands them the owning box, and because they
        /// are nested types they can reach its private fields such as _popup and _showPopDown. A
        /// null box is rejected at construction.
        /// </summary>
        public class InternalAdapter
        {
            private readonly MeldelixTextBox _meldelixTextBox;

            protected InternalAdapter(MeldelixTextBox meldelixTextBox)
            {
                if (meldelixTextBox == null)
                {
                    throw new ArgumentNullException("meldelixTextBox");
                }
                _meldelixTextBox = meldelixTextBox;
            }

            protected MeldelixTextBox Box
            {
                get { return _meldelixTextBox; }
            }
        }

        #region private eventHandlers


        /// <summary>
        /// Forwards the popup list's events to the controller: item activation, hover index changes
        /// and page offset changes.
        /// </summary>
        private void ItemsResultsControlOnItemActivated(object sender, EventArgs eventArgs)
        {
            _controller.ActivateSelection();
        }

        private void ItemsResultsControlOnOverIndexChanged(object sender, EventArgs eventArgs)
        {
            _controller.SelectIndex(_itemsResultsControl.OverIndex);
        }

        private void ItemsResultsControlOnOffsetIndexChanged(object sender, EventArgs eventArgs)
        {
            _controller.OffsetRoll(_itemsResultsControl.OffsetIndex);
        }

        /// <summary>
        /// A negative wheel delta means rolling toward the user and is forwarded as OffsetRollDown.
        /// A zero delta does nothing.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);

            if (e.Delta < 0)
            {
                // Scroll down
                _controller.OffsetRollDown();
            }
            else if (e.Delta > 0)
            {
                // Scroll up
                _controller.OffsetRollUp();
            }
        }


        /// <summary>
        /// A click asks the controller to open the popup for the current text before normal click
        /// handling runs.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            _controller.ShowPopupForSelection();
            base.OnClick(e);
        }

        /// <summary>
        /// When the box is hidden, only base handling runs. Otherwise the form's default button is
        /// detached so Enter is handled by the box, the popup may open, and the timer starts so the
        /// whole text is selected 30 ms later.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            if (!Visible)
            {
                base.OnEnter(e);
                return;
            }

            Form parentForm = GetParentForm();
            if (parentForm != null)
            {
                _acceptButtonBackup = parentForm.AcceptButton;
                parentForm.AcceptButton = null;
            }

            if (ShowPopupOnEnter)
                _controller.ShowPopupForSelection();

            base.OnEnter(e);

            _timer.Start();
        }

        /// <summary>
        /// Undoes OnEnter: it restores the saved default button, ends any pending selection through
        /// the controller, and stops the timer in case it has not fired yet.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            Form parentForm = GetParentForm();
            if (parentForm != null)
            {
                parentForm.AcceptButton = _acceptButtonBackup;
            }

            _acceptButtonBackup = null;

            _controller.CancelSelection();

            _timer.Stop();

            base.OnLeave(e);
        }

        /// <summary>
        /// Walks up to the top-most parent. It returns null when that parent is not a Form, for
        /// example while the box is not yet placed on a form.
        /// </summary>
        protected Form GetParentForm()
        {
            Control c = this;
            while (c.Parent != null)
            {
                c = c.Parent;
            }
            return c as Form;
        }

        /// <summary>
        /// Trims the text, then tries to match it to an item. When DontProcessValidating is set,
        /// the method returns before the try block, so the controller's CancelSelection is not
        /// called.
        /// </summary>
        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            Text = Text.Trim();

            if (_dontProcessValidating)
            {
                return;
            }

            try
            {
                SelectItemByText();
            }
            catch (ItemNotInTheListException)
            {
                
                // Reached only in drop-down mode, when non-empty text matches no item. A blocked
                // box selects its text and cancels validation so focus stays. Otherwise, text
                // without a selected item is cleared.
                if (_blocked)
                {
                    Select(0, Math.Max(Text.Length, Mask.Length));
                    e.Cancel = true;
                }
                else if (SelectedItem == null)
                {
                    Text = String.Empty;
                }

                // Listeners are told about the rejected text. When blocked, Focus is queued with
                // BeginInvoke, so it runs after the current message and after the handlers that
                // just ran.
                if (ItemNotInCollection != null)
                {
                    ItemNotInCollection(this, EventArgs.Empty);
                    if (_blocked)
                        this.BeginInvoke((EventHandler) ((sender, args) => Focus()));
                }
            }
            finally
            {
                // Pending selection is ended only when validation succeeds, so a cancelled
                // validation leaves the controller untouched.
                if (!e.Cancel)
                {
                    _controller.CancelSelection();
                }
            }
        }

        /// <summary>
        /// Intercepts keyboard messages before the base control sees them, and a read-only box
        /// passes every message straight through. Returning without calling base swallows the
        /// message.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (ReadOnly)
            {
                base.WndProc(ref m);
                return;
            }


            var messageType = (Win32.WindowMessages) m.Msg;

            switch (messageType)
            {
                case Win32.WindowMessages.WM_KEYDOWN:
                    var keyData = (Keys) m.WParam;

                    switch (keyData)
                    {
                        // Enter confirms the selection and then sends a Tab keystroke, so focus
                        // moves on as if Tab had been pressed. The Enter itself is swallowed.
                        case Keys.Return:
                            _controller.ActivateSelection();
                            SendKeys.SendWait("{TAB}");
                            return;
                        // Tab confirms the selection but still reaches the base control, so focus
                        // moves normally.
                        case Keys.Tab:
                            _controller.ActivateSelection();
                            break;
                        // Escape is swallowed only when it closes an open popup; otherwise it goes
                        // on to the base control.
                        case Keys.Escape:
                            if (_controller.IsPopupOpened)
                            {
                                _controller.CancelSelection();
                                return;
                            }
                            break;
                        // Arrow and page keys move the highlighted row instead of the caret.
                        case Keys.Up:
                            _controller.SelectUp();
                            return;
                        case Keys.Down:
                            _controller.SelectDown();
                            return;
                        case Keys.PageUp:
                            _controller.SelectPageUp();
                            return;
                        case Keys.PageDown:
                            _controller.SelectPageDown();
                            return;
                    }
                    break;

                case Win32.WindowMessages.WM_CHAR:

                    // The character codes for Enter and Escape equal their Keys values, so this
                    // drops the WM_CHAR that follows those key presses.
                    var pressed = (Keys) m.WParam;
                    if (pressed == Keys.Return || pressed == Keys.Escape)
                        return;

                    var c = (char) m.WParam;

                    // Non-control characters are dropped once TextLength reaches MaxTextLength,
                    // while control characters such as Backspace still pass.
                    if (!Char.IsControl(c) && TextLength >= _maxTextLength)
                        return;

                    // Digit mode lets through only characters that Char.IsNumber accepts, plus
                    // control characters.
                    if (IsDigits)
                    {
                        if (!Char.IsControl(c) && !Char.IsNumber(c))
                        {
                            return;
                        }
                    }

                    if (IsFloat)
                    {
                        // The candidate is the current text with the character appended at the
                        // end, parsed with the current culture. For example, "12" followed by "a"
                        // gives "12a", which fails to parse, so the key is dropped.
                        if (!Char.IsControl(c))
                        {
                            var text = Text + c;
                            float o;
                            if (!float.TryParse(text, out o))
                                return;
                        }
                    }
                    break;
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// Searches only while the box has focus and the text was not written by SetText, so text
        /// set from code while unfocused does not start a search.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);

            if (_inhibitSearchOnTextChange)
                return;

            if (Focused)
                _controller.Search(Text);
        }

        /// <summary>
        /// Becoming read-only ends any pending selection, and a read-only box is taken out of the
        /// tab order.
        /// </summary>
        protected override void OnReadOnlyChanged(EventArgs e)
        {
            base.OnReadOnlyChanged(e);
            if (ReadOnly)
            {
                _controller.CancelSelection();
            }

            TabStop = !ReadOnly;
        }

        private void ResumeSearchOnTextChange()
        {
            _inhibitSearchOnTextChange = false;
        }

        private void SuspendSearchOnTextChange()
        {
            _inhibitSearchOnTextChange = true;
        }

        #endregion

        #endregion

        #region public methods

        public void ClearSelection()
        {
            _controller.ClearSelection();
        }

        /// <summary>
        /// Asks the controller to select the item matching the text. In drop-down mode, non-empty
        /// text without a resulting selection throws ItemNotInTheListException, which OnValidating
        /// catches. A found item then rewrites the text to the item's exact display form.
        /// </summary>
        public void SelectItemByText(string text)
        {
            _controller.ActivateSelectionByText(text);
            if (_isDropDown)
            {
                if (Text.Length > 0 && _internalModel.SelectedItem == null)
                    throw new ItemNotInTheListException("Em modo Drop-Down o texto deve obrigatóriamente existir na coleção de itens.");
                if (_internalModel.SelectedItem != null)
                    Text = _internalModel.SelectedItem.ToString();
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// Each tick selects the whole text, spanning the mask length even when Text is shorter,
        /// and then stops the timer so it fires once.
        /// </summary>
        private void InitializeSelectionTimer()
        {
            _timer.Interval = SELECTION_TIMER_INTERVAL_MS;
            _timer.Tick +=
                (sender, args) =>
                    {
                        Select(0, Math.Max(Mask.Length, Text.Length));
                        _timer.Stop();
                    };
        }

        #endregion

        #region [ E V E N T S ]

        #region events

        public event EventHandler SelectionChanged;

        public event EventHandler ItemNotInCollection;

        #endregion

        /// <summary>
        /// Empty hooks that InternalModel calls in Complex mode. Subclasses override
        /// OnLengthRequired to set ReturnLength and OnCollectionFillRequired to fill ItemsList for
        /// the given filter and offset.
        /// </summary>
        protected virtual void OnCollectionFillRequired(CollectionFillRequireArgs e)
        {
        }

        protected virtual void OnLengthRequired(LengthRequiredArgs e)
        {
        }

        #endregion

        /// <summary>
        /// Matches the current Text during validation; called from OnValidating.
        /// </summary>
        private void SelectItemByText()
        {
            SelectItemByText(Text);
        }
    }
}
