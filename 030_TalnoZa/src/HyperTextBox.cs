/*
 * A masked text box that shows a filtered pop-down list of HyperTextItem entries while the user
 * types, using a companion HyperTextBoxItems window. Each text change restarts a 500 ms timer.
 * When it fires, the popup's filter is refreshed and, in drop-down mode, the text is
 * auto-completed with the first matching item. Items come either from the local Items collection
 * (Simple) or from LengthRequired and CollectionFillRequired handlers (Complex), which the popup
 * triggers when it needs a count or a page of items. On Text assignment and on validation, the
 * text is matched back to an item to set SelectedItem. Around internal text writes, flags switch
 * off the timer restart, the item matching and the membership check so those writes do not
 * re-enter that logic.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text.RegularExpressions;
using TalnoZa.Security;


namespace TalnoZa
{
    /// <summary>
    /// Text box whose text is tied to a selectable item list; the list is shown in a separate popup
    /// owned by this control.
    /// </summary>
    [ToolboxItem(true)]
    public class HyperTextBox : MaskedTextBox
    {
        #region EventHandlers

        /// <summary>
        /// Handlers answer by setting e.ReturnLength to the number of items matching e.FilterText,
        /// or all items when e.IsFilterOn is false.
        /// </summary>
        public delegate void LengthRequiredHandler(object sender, LengthRequiredArgs e);

        /// <summary>
        /// Handlers answer by appending items to e.ItemsList; e.Offset and the filter describe
        /// which items are wanted.
        /// </summary>
        public delegate void CollectionFillRequiredHandler(object sender, CollectionFillRequireArgs e);

        /// <summary>
        /// Raised only in Complex mode, when the popup asks how many items it can show.
        /// </summary>
        public event LengthRequiredHandler LengthRequired;

        /// <summary>
        /// Raised only in Complex mode, when the popup asks for items to display.
        /// </summary>
        public event CollectionFillRequiredHandler CollectionFillRequired;

        /// <summary>
        /// Raised by the SelectedItem setter on a real change and by SelectItemByText(string) when
        /// it finds a match.
        /// </summary>
        public event EventHandler SelectionChanged;

        /// <summary>
        /// Raised from OnValidating when matching the typed text to an item throws.
        /// </summary>
        public event EventHandler ItemNotInCollection;

        #endregion

        #region Enums

        /// <summary>
        /// Simple filters the Items collection locally; Complex hands counting and filling to the
        /// LengthRequired and CollectionFillRequired events.
        /// </summary>
        public enum CollectionFillingBehavior
        {
            Simple,
            Complex
        }

        #endregion

        /// <summary>
        /// Typing pause, in milliseconds, before the filter update and auto-complete run.
        /// </summary>
        private const int KeyboardTimeout = 500;
        private readonly ToolTip _mobjToolTip = new ToolTip();
        private readonly HyperTextBoxItems _mobjTextBoxItems;
        private readonly Collection<HyperTextItem> _mobjItems = new Collection<HyperTextItem>();
        private bool _mblnShowPopDown = true;
        /// <summary>
        /// Cleared by Backspace or Delete in OnKeyDown, so deleting characters does not immediately
        /// re-complete them; also cleared briefly in the Text setter.
        /// </summary>
        private bool _mblnAutoCompleteOn = true;
        /// <summary>
        /// When false, OnTextChanged does not restart the keyboard timer, so programmatic writes do
        /// not trigger filtering.
        /// </summary>
        private bool _mblnTextChangedOn = true;
        /// <summary>
        /// True between OnEnter and OnLeave; the timer tick and popup reactivation do nothing
        /// otherwise.
        /// </summary>
        private bool _mblnEntered;
        private bool _mblnIsDropDown;
        /// <summary>
        /// Int32.MaxValue means no limit; enforced per character in WndProc on WM_CHAR, not on
        /// pasted or assigned text.
        /// </summary>
        private int _mintMaxLength = Int32.MaxValue;
        private bool _mblnDontProcessValidating;
        /// <summary>
        /// Found on the first Enter; its events are hooked once and kept for the control's
        /// lifetime.
        /// </summary>
        private Form _mobjOwnerForm;
        private readonly Timer _mobjKeyboardTimer = new Timer();
        /// <summary>
        /// Set during auto-complete so the completed text is not pushed back into the popup filter
        /// by a nested tick.
        /// </summary>
        private bool _mblnNotUpdateFilter;
        private bool _mblnBlocked;
        private CollectionFillingBehavior _mudtColFillBehavior;
        private bool _mblnIsDigits;
        /// <summary>
        /// Last WM_KEYDOWN key; Tab or Return right after OemQuotes or Oemtilde does not move
        /// focus.
        /// </summary>
        private Keys _udtPreviusKey = Keys.A;
        /// <summary>
        /// When true, the Text setter skips SelectItemByText.
        /// </summary>
        private bool _mblnTurnOffTextVerification;
        /// <summary>
        /// When true, the SelectedItem setter neither rewrites the text nor checks that the item
        /// belongs to the collection.
        /// </summary>
        private bool _mblnIgnoreItemExistence;
        private HyperTextItem _mobjSelectedItem;
        /// <summary>
        /// Tracks whether the popup is currently rolled down; PopDown and PopUp keep it in step.
        /// </summary>
        private bool _mblnIsPopDown;
        /// <summary>
        /// Set when the form deactivates while focus is on this box or the popup; it stops
        /// ProcessActivation from re-showing the popup.
        /// </summary>
        private bool _mblnDeactivateToPopDownWnd;

        /// <summary>
        /// Outside design mode, construction throws InvalidProgramException unless
        /// Registration.Instance.IsValid is true. The popup's Activated and Deactivate events are
        /// routed to the same handlers as the owner form's.
        /// </summary>
        public HyperTextBox()
        {
            if (!DesignMode)
                if (!Registration.Instance.IsValid)
                    throw new InvalidProgramException();
            _mobjTextBoxItems = new HyperTextBoxItems { OwnerHyperTextBox = this };
            _mobjTextBoxItems.SelectedIndexChanged += mobjTextBoxItems_SelectedIndexChanged;
            _mobjTextBoxItems.CollectionFillRequired += mobjTextBoxItems_CollectionFillRequired;
            _mobjTextBoxItems.LengthRequired += mobjTextBoxItems_LengthRequired;
            _mobjTextBoxItems.Activated += form_Activated;
            _mobjTextBoxItems.Deactivate += form_Deactivate;
            _mobjKeyboardTimer.Tick += mobjKeyboardTimer_Tick;
            _mobjKeyboardTimer.Interval = KeyboardTimeout;
        }

        [Browsable(true)]
        public bool DontProcessValidating
        {
            get { return _mblnDontProcessValidating; }
            set { _mblnDontProcessValidating = value; }
        }

        [Browsable(true)]
        public int MaxTextLength
        {
            get { return _mintMaxLength; }
            set { _mintMaxLength = value; }
        }

        [Browsable(true)]
        public bool IsDigits
        {
            get { return _mblnIsDigits; }
            set { _mblnIsDigits = value; }
        }

        [Browsable(true)]
        public bool ShowPopDown
        {
            get { return _mblnShowPopDown; }
            set { _mblnShowPopDown = value; }
        }

        [Browsable(true)]
        public bool Blocked
        {
            get { return _mblnBlocked; }
            set { _mblnBlocked = value; }
        }

        [Browsable(true)]
        public bool IsDropDown
        {
            get { return _mblnIsDropDown; }
            set { _mblnIsDropDown = value; }
        }

        /// <summary>
        /// Read on every popup request, so a change takes effect on the next count or fill.
        /// </summary>
        [Browsable(true)]
        public CollectionFillingBehavior CollectionBehavior
        {
            get
            {
                return _mudtColFillBehavior;
            }
            set
            {
                _mudtColFillBehavior = value;
            }
        }

        /// <summary>
        /// Writes to base.Text with auto-complete suppressed, then restores the earlier flag value
        /// rather than forcing it on. It then re-matches the selection unless verification is off.
        /// Assigning the current text does nothing at all.
        /// </summary>
        [Browsable(true), Localizable(false)]
        public override string Text
        {
            get { return base.Text; }
            set
            {
                if (base.Text == value)
                    return;
                bool blnTemp = _mblnAutoCompleteOn;
                _mblnAutoCompleteOn = false;
                base.Text = value;
                _mblnAutoCompleteOn = blnTemp;
                if (!_mblnTurnOffTextVerification)
                    SelectItemByText();
            }
        }

        /// <summary>
        /// When true, IsItemInCollection accepts any item, so the SelectedItem setter never throws
        /// for membership.
        /// </summary>
        public bool DontValidate { get; set; }

        [Browsable(false)]
        public HyperTextItem SelectedItem
        {
            get { return _mobjSelectedItem; }
            // In drop-down mode, without the ignore flag, the text follows the item and null
            // clears it. The membership check runs only when SelectionChanged has subscribers. It
            // runs after the field and text are already updated, so a throw leaves the new value
            // in place.
            set
            {
                if (_mobjSelectedItem == value)
                    return;
                _mobjSelectedItem = value;
                if (IsDropDown && !_mblnIgnoreItemExistence)
                    base.Text = value == null ? string.Empty : value.Text;
                if (SelectionChanged == null)
                    return;
                if (!_mblnIgnoreItemExistence && !IsItemInCollection(value))
                    throw new InvalidOperationException("Este item não faz parte deste HyperText.");
                SelectionChanged(this, EventArgs.Empty);
            }
        }

        [Browsable(false)]

        public Collection<HyperTextItem> Items
        {
            get { return _mobjItems; }
        }

        #region "Item Filling Methods"

        #region Private

        /// <summary>
        /// Runs once per typing pause: the timer is restarted on each text change and stopped at
        /// the end of every tick.
        /// </summary>
        private void mobjKeyboardTimer_Tick(object sender, EventArgs e)
        {
            if (!_mblnEntered)
                return;
            Console.WriteLine("mobjKeyboardTimer_Tick()");
            if (!_mblnNotUpdateFilter)
                _mobjTextBoxItems.UpdateFilterText(Text);
            if (_mblnIsDropDown && _mblnAutoCompleteOn)
            {
                string strText;
                strText = FindFirstOccurrence(Text);
                if (strText != null)
                {
                    // Example: typed text "ca" and first match "Cairo" give intSel 2 and intLen 3;
                    // Text becomes "Cairo" with "iro" selected, so the next keystroke overwrites
                    // the completion. Matching ignores case, so the typed letters take the item's
                    // casing.
                    int intSel = TextLength;
                    int intLen = strText.Length - intSel;
                    try
                    {
                        // All three flags are off so the completing write does not restart the
                        // timer, refilter the popup or run SelectItemByText; the finally block
                        // restores them even if the write throws.
                        _mblnNotUpdateFilter = true;
                        TurnOffTextChanged();
                        TurnOffTextVerification();
                        if (Text != strText)
                        {
                            Text = strText;
                            Select(intSel, intLen);
                        }
                    }
                    finally
                    {
                        TurnOnTextVerification();
                        _mblnNotUpdateFilter = false;
                        TurnOnTextChanged();
                    }
                }
            }
            _mobjKeyboardTimer.Stop();
        }

        /// <summary>
        /// Builds a regex with CaldazoUtils.BuildPatternOr from the accent-stripped filter and
        /// tests the accent-stripped text of each item, ignoring case. Matches are appended in
        /// Items order to the caller's list, and items already in that list are skipped.
        /// </summary>
        private void FillListWithPattern(List<HyperTextItem> itemsList, string filterText)
        {
            string strPattern = CaldazoUtils.BuildPatternOr(CaldazoUtils.RemoveAccents(filterText));
            var objRegex = new Regex(strPattern, RegexOptions.IgnoreCase);
            foreach (HyperTextItem objItem in _mobjItems)
            {
                if (!objRegex.IsMatch(CaldazoUtils.RemoveAccents(objItem.Text)))
                    continue;
                if (itemsList.Contains(objItem))
                    continue;
                itemsList.Add(objItem);
            }
        }

        /// <summary>
        /// Simple mode counts with the same filtering used for filling, so the count the popup gets
        /// agrees with the items it later receives.
        /// </summary>
        private void mobjTextBoxItems_LengthRequired(object sender, LengthRequiredArgs e)
        {
            switch (_mudtColFillBehavior)
            {
                case CollectionFillingBehavior.Simple:
                    if (e.IsFilterOn)
                    {
                        var itemsList = new List<HyperTextItem>();
                        FillListWithPattern(itemsList, e.FilterText);
                        e.ReturnLength = itemsList.Count;
                    }
                    else
                    {
                        e.ReturnLength = _mobjItems.Count;
                    }
                    break;
                case CollectionFillingBehavior.Complex:
                    OnLengthRequired(e);
                    break;
            }
        }

        /// <summary>
        /// With no subscriber, ReturnLength keeps its default of 0.
        /// </summary>
        protected virtual void OnLengthRequired(LengthRequiredArgs e)
        {
            if (LengthRequired != null)
                LengthRequired.Invoke(this, e);
        }

        /// <summary>
        /// In Simple mode e.Offset is not used: the whole filtered or unfiltered set is appended on
        /// each request.
        /// </summary>
        private void mobjTextBoxItems_CollectionFillRequired(object sender, CollectionFillRequireArgs e)
        {
            switch (_mudtColFillBehavior)
            {
                case CollectionFillingBehavior.Simple:
                    if(e.IsFilterOn)
                        FillListWithPattern(e.ItemsList, e.FilterText);
                    else
                        foreach (HyperTextItem objItem in _mobjItems)
                            e.ItemsList.Add(objItem);
                    break;
                case CollectionFillingBehavior.Complex:
                    OnCollectionFillRequired(e);
                    break;
            }
        }

        protected virtual void OnCollectionFillRequired(CollectionFillRequireArgs e)
        {
            if (CollectionFillRequired != null)
                CollectionFillRequired.Invoke(this, e);
        }

        #endregion

        #region Public

        public class LengthRequiredArgs:EventArgs
        {
            private readonly bool _mblnIsFilterOn;
            private readonly string _mstrFilterText = String.Empty;

            public LengthRequiredArgs(bool isFilterOn, string filterText)
            {
                _mblnIsFilterOn = isFilterOn;
                _mstrFilterText = filterText;
            }

            public int ReturnLength { get; set; }

            public bool IsFilterOn
            {
                get { return _mblnIsFilterOn; }
            }

            public string FilterText
            {
                get { return _mstrFilterText; }
            }
        }

        /// <summary>
        /// ItemsList is a new empty list per instance; the popup reads what the handler appended.
        /// </summary>
        public class CollectionFillRequireArgs:EventArgs
        {
            private readonly int _mintOffset;
            private readonly bool _mblnIsFilterOn;
            private readonly string _mstrFilterText = String.Empty;
            private readonly List<HyperTextItem> _mobjItemsList = new List<HyperTextItem>();

            public CollectionFillRequireArgs(int offset, bool isFilterOn, string filterText)
            {
                _mintOffset = offset;
                _mblnIsFilterOn = isFilterOn;
                _mstrFilterText = filterText;
            }

            public int Offset
            {
                get { return _mintOffset; }
            }

            public List<HyperTextItem> ItemsList
            {
                get { return _mobjItemsList; }
            }

            public bool IsFilterOn
            {
                get { return _mblnIsFilterOn; }
            }

            public string FilterText
            {
                get { return _mstrFilterText; }
            }
        }

        /// <summary>
        /// Paired with TurnOnTextVerification; internal callers wrap the pair in try/finally.
        /// </summary>
        public void TurnOffTextVerification()
        {
            _mblnTurnOffTextVerification = true;
        }

        public void TurnOnTextVerification()
        {
            _mblnTurnOffTextVerification = false;
        }

        /// <summary>
        /// Trims the text through base.Text, which skips the overriding setter and so avoids
        /// recursion. Blank text clears the selection without checks. Otherwise it looks the text
        /// up; the same text as the current selection keeps it. In drop-down mode an unknown
        /// non-empty text throws after the selection has been set to null; OnValidating catches
        /// this.
        /// </summary>
        public void SelectItemByText()
        {
            base.Text = Text.Trim();
            if (!CaldazoUtils.HasText(Text))
            {
                _mblnIgnoreItemExistence = true;
                SelectedItem = null;
                _mblnIgnoreItemExistence = false;
                return;
            }
            _mobjTextBoxItems.ClearItems();
            HyperTextItem objItem = FindItemByText(Text);
            if (SelectedItem != null && objItem != null && SelectedItem.Text == objItem.Text)
                return;
            _mblnIgnoreItemExistence = true;
            SelectedItem = objItem;
            _mblnIgnoreItemExistence = false;
            if (_mblnIsDropDown && Text.Length > 0 && objItem == null)
                throw new InvalidOperationException("Em modo Drop-Down o texto deve obrigatóriamente existir na coleção de itens.");
        }

        /// <summary>
        /// Called on every KeyUp: once the text no longer equals the selected item's text, the
        /// selection is dropped without a membership check.
        /// </summary>
        public void DeselectItemByText()
        {
            if (SelectedItem == null || Text == SelectedItem.Text)
                return;
            _mblnIgnoreItemExistence = true;
            SelectedItem = null;
            _mblnIgnoreItemExistence = false;
        }

        /// <summary>
        /// Target for BeginInvoke, so focus is taken back after the current message finishes.
        /// </summary>
        protected void FocusAsync(object sender, EventArgs e)
        {
            Focus();
        }

        /// <summary>
        /// Skipped entirely when DontProcessValidating is set. A failed match with Blocked set
        /// selects all text and cancels validation, so focus stays.
        /// </summary>
        protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
        {
            if (!_mblnDontProcessValidating)
            {
                try
                {
                    SelectItemByText();
                }
                catch
                {
                    if (_mblnBlocked)
                    {
                        Select(0, TextLength);
                        e.Cancel = true;
                    }
                    if (ItemNotInCollection != null)
                    {
                        ItemNotInCollection(this, EventArgs.Empty);
                        if (_mblnBlocked)
                        {
                            try
                            {
                                // Refocus is queued only when blocked and an ItemNotInCollection
                                // handler ran; any BeginInvoke failure is swallowed.
                                BeginInvoke(new EventHandler(FocusAsync), new object[] { this, EventArgs.Empty });
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                finally
                {
                    // The popup's item list is cleared whether matching succeeded or failed.
                    _mobjTextBoxItems.ClearItems();
                }
            }
            base.OnValidating(e);
        }

        internal void PopUp()
        {
            if (_mblnIsPopDown)
                _mobjTextBoxItems.RollUp(this);
            _mblnIsPopDown = false;
        }

        /// <summary>
        /// While the popup rolls down, the owner form's Deactivate handler is unhooked, so a
        /// deactivation raised during RollDown is not handled. Focus is then taken back into the
        /// text box.
        /// </summary>
        private void PopDown()
        {
            if (_mblnIsPopDown)
                return;
            if (_mobjOwnerForm != null)
                _mobjOwnerForm.Deactivate -= form_Deactivate;
            // Blank or whitespace text is passed as null instead of an empty string.
            _mobjTextBoxItems.UpdateFilterText(Text.Trim().Length > 0 ? Text.Trim() : null, true);
            if (_mblnShowPopDown && !ReadOnly)
                _mobjTextBoxItems.RollDown(this);
            Focus();
            if (_mobjOwnerForm != null)
                _mobjOwnerForm.Deactivate += form_Deactivate;
            // The flag is set even when ShowPopDown is false or the box is ReadOnly, so further
            // calls return early until PopUp runs.
            _mblnIsPopDown = true;
        }

        #endregion

        #region "Find Methods"

        /// <summary>
        /// Null counts as present. Otherwise the item must be found by text and its Tag must be
        /// Equal to the found item's Tag, so equal text with a different Tag fails.
        /// </summary>
        private bool IsItemInCollection(HyperTextItem hyperTextItem)
        {
            if (DontValidate || hyperTextItem == null)
                return true;
            HyperTextItem objItem = FindItemByText(hyperTextItem.Text);
            if (objItem == null)
                return false;
            return Equals(objItem.Tag, hyperTextItem.Tag);
        }

        /// <summary>
        /// Removes spaces and lowercases both strings before an ordinal compare; for example "New
        /// York" and "newyork" are equal.
        /// </summary>
        private bool DumbComparation(string textA, string textB)
        {
            textA = textA.Replace(" ", string.Empty);
            textB = textB.Replace(" ", string.Empty);
            textA = textA.ToLower().Trim();
            textB = textB.ToLower().Trim();
            return (string.CompareOrdinal(textA, textB) == 0);
        }

        /// <summary>
        /// Walks the popup's entries for this filter, with whitespace-only text treated as null.
        /// The first hit wins: in drop-down mode the comparison ignores spaces and case, otherwise
        /// trimmed text must match exactly. A null FilterInfo ends the search with no result.
        /// </summary>
        private HyperTextItem FindItemByText(string text)
        {
            if (string.IsNullOrEmpty(text.Trim()))
                text = null;
            int intItemsCount = _mobjTextBoxItems.GetItemsCount(text);
            for (int item = 0; item < intItemsCount; item++)
            {
                HyperTextBoxItems.FilterInfo objFilterInfo = _mobjTextBoxItems.GetFilterInfo(item, text);
                if (objFilterInfo == null)
                    return null;
                HyperTextItem objHyperItem = objFilterInfo.Item;
                if (_mblnIsDropDown && DumbComparation(objHyperItem.Text, text))
                    return objHyperItem;
                if (text != null && objHyperItem.Text.Trim() == text.Trim())
                    return objHyperItem;
            }
            return null;
        }

        #endregion

        #region "OnTextChanged"

        /// <summary>
        /// Copies the popup's choice into the text with every side effect suppressed and all of it
        /// selected, then sets SelectedItem without the membership check.
        /// </summary>
        private void mobjTextBoxItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_mobjTextBoxItems.SelectedItem == null)
                return;
            try
            {
                TurnOffTextChanged();
                TurnOffTextVerification();
                Text = _mobjTextBoxItems.SelectedItem.Text;
                Select(0, TextLength);
            }
            finally
            {
                TurnOnTextChanged();
                TurnOnTextVerification();    
            }
            _mblnIgnoreItemExistence = true;
            SelectedItem = _mobjTextBoxItems.SelectedItem;
            _mblnIgnoreItemExistence = false;
        }

        /// <summary>
        /// Handles navigation keys before the edit control sees them; handled keys return without
        /// calling base.WndProc.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch ((Win32.WindowMessages)(uint)m.Msg)
            {
                case Win32.WindowMessages.WM_KEYDOWN:
                    // Every key except Enter opens the popup if it is not already open.
                    if ((int)m.WParam != (int)Keys.Enter)
                        PopDown();
                    switch ((Keys)(int)m.WParam)
                    {
                        case Keys.Tab:
                        case Keys.Return:
                            if (_udtPreviusKey != Keys.OemQuotes && _udtPreviusKey != Keys.Oemtilde)
                            {
                                // Focus moves from the topmost parent so the search is not limited
                                // to this control's container; the popup is then closed.
                                Control objControl = this;
                                while (objControl.Parent != null)
                                    objControl = objControl.Parent;
                                objControl.SelectNextControl(this, true, true, true, true);
                                //Effect of TAB...
                                objControl.SelectNextControl(this, true, true, true, true);
                                if(_mblnIsPopDown)
                                    PopUp();
                            }
                            _udtPreviusKey = (Keys)(int)m.WParam;
                            return;
                        // Up and Down move the popup selection by one. Next and Prior (PageDown
                        // and PageUp) call the same methods with true.
                        case Keys.Up:
                            if(Enabled && !ReadOnly)
                                _mobjTextBoxItems.MoveUp(false);
                            _udtPreviusKey = (Keys) (int) m.WParam;
                            return;
                        case Keys.Down:
                            if (Enabled && !ReadOnly)
                                _mobjTextBoxItems.MoveDown(false);
                            _udtPreviusKey = (Keys)(int)m.WParam;
                            return;
                        case Keys.Next:
                            if (Enabled && !ReadOnly)
                                _mobjTextBoxItems.MoveDown(true);
                            _udtPreviusKey = (Keys)(int)m.WParam;
                            return;
                        case Keys.Prior:
                            if (Enabled && !ReadOnly)
                                _mobjTextBoxItems.MoveUp(true);
                            _udtPreviusKey = (Keys)(int)m.WParam;
                            return;
                        default:
                            _udtPreviusKey = (Keys)(int)m.WParam;
                            break;
                    }
                    break;
                // Return characters are dropped and Backspace always passes. Other characters are
                // dropped when the length limit is reached (control characters excepted) or, in
                // digit mode, when they are not numeric, control characters included.
                case Win32.WindowMessages.WM_CHAR:
                    switch ((Keys)(int)m.WParam)
                    {
                        case Keys.Return:
                            return;
                        case Keys.Back:
                            break;
                        default:
                            char intChar = (char)(int)m.WParam;
                            if (((!char.IsControl(intChar)) && (TextLength >= _mintMaxLength)) ||
                                (_mblnIsDigits && (!char.IsNumber(intChar))))
                                    return;
                            break;
                    }
                    break;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Selects the mask's length when a mask is set, otherwise the whole text.
        /// </summary>
        private void AsyncSelect(object sender, EventArgs e)
        {
            Select(0, Mask.Length > 0 ? Mask.Length : Text.Length);
        }

        /// <summary>
        /// Shows a three-second tooltip below the box in drop-down mode and hooks the owner form on
        /// first entry. Selecting the text is posted through BeginInvoke so it runs after the focus
        /// change completes; a failed post is ignored.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            if (IsDropDown)
                _mobjToolTip.Show("Digite para procurar...", this, 0, Height, 3000);
            _mblnEntered = true;
            if (_mobjOwnerForm == null)
            {
                _mobjOwnerForm = FindForm();
                if (_mobjOwnerForm != null)
                {
                    _mobjOwnerForm.Deactivate += form_Deactivate;
                    _mobjOwnerForm.Activated += form_Activated;
                    _mobjOwnerForm.Move += mobjOwnerForm_Move;
                }
            }
            Focus();
            try
            {
                BeginInvoke(new EventHandler(AsyncSelect), new object[] { this, EventArgs.Empty });
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// Keeps the popup positioned against the box while the form moves.
        /// </summary>
        private void mobjOwnerForm_Move(object sender, EventArgs e)
        {
            _mobjTextBoxItems.MoveToControlPosition(this);
        }

        /// <summary>
        /// Anchors the accent-stripped, regex-escaped filter at the start of the text and ignores
        /// case. GetFilterInfo(0) is called first so ItemsFilledCount reflects the filter. At most
        /// the first 20 filled entries are checked, and the first item whose text starts with the
        /// filter is returned, or null.
        /// </summary>
        private string FindFirstOccurrence(string filterText)
        {
            HyperTextItem objFoundItem = null;
            var strPattern = 
                string.Format("^{0}", Regex.Escape(CaldazoUtils.RemoveAccents(filterText)));
            var objRegex = new Regex(strPattern, RegexOptions.IgnoreCase);
            int intItemsCount = _mobjTextBoxItems.GetItemsCount(filterText);
            if (intItemsCount > 0)
            {
                _mobjTextBoxItems.GetFilterInfo(0, filterText);
                int intTotalItems = _mobjTextBoxItems.ItemsFilledCount;
                if(intTotalItems>20)
                    intTotalItems = 20;
                for (int i = 0; i < intTotalItems; i++)
                {
                    HyperTextBoxItems.FilterInfo objFilterInfo = _mobjTextBoxItems.GetFilterInfo(i, filterText);
                    objFoundItem = objFilterInfo.Item;
                    if (objRegex.IsMatch(CaldazoUtils.RemoveAccents(objFoundItem.Text)))
                    {
                        return objFoundItem.Text;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Restarting the timer on each change means the tick only fires 500 ms after the last
        /// keystroke; exceptions from the timer are swallowed.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (!_mblnTextChangedOn)
                return;
            try
            {
                _mobjKeyboardTimer.Stop();
                _mobjKeyboardTimer.Start();
            }
            catch
            {
               
            }
        }

        /// <summary>
        /// Backspace and Delete switch auto-complete off until the next key of any other kind.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            switch (e.KeyCode)
            {
                case Keys.Back:
                case Keys.Delete:
                    _mblnAutoCompleteOn = false;
                    break;
                default:
                    _mblnAutoCompleteOn = true;
                    break;
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            DeselectItemByText();
        }

        /// <summary>
        /// The work is posted so it runs after the activation message; a disposed control or one
        /// without a handle does nothing.
        /// </summary>
        private void form_Activated(object sender, EventArgs e)
        {
            if (IsDisposed || Handle == IntPtr.Zero)
                return;
            BeginInvoke(new EventHandler(ProcessActivation), new object[] { sender, e });
        }

        /// <summary>
        /// Re-shows the popup after activation only while the user is in the box, ShowPopDown is
        /// on, the box is editable, and the last deactivation was not toward this box or the popup.
        /// </summary>
        private void ProcessActivation(object sender, EventArgs e)
        {
            if ((!IsDisposed) && (!_mblnDeactivateToPopDownWnd) && _mblnEntered && _mblnShowPopDown && !ReadOnly)
                _mobjTextBoxItems.RollDown(this);
        }

        /// <summary>
        /// If focus is still on the box or the popup, the popup stays and the flag records this;
        /// otherwise it rolls up.
        /// </summary>
        private void ProcessDeactivation(object sender, EventArgs e)
        {
            if (IsDisposed)
                return;
            _mblnDeactivateToPopDownWnd = false;
            if (Focused || _mobjTextBoxItems.Focused)
            {
                _mblnDeactivateToPopDownWnd = true;
                return;
            }
            _mobjTextBoxItems.RollUp(this);
        }

        /// <summary>
        /// Without a handle BeginInvoke cannot be used, so the popup is closed directly.
        /// </summary>
        private void form_Deactivate(object sender, EventArgs e)
        {
            if (IsDisposed)
                return;
            if (Handle != IntPtr.Zero)
                BeginInvoke(new EventHandler(ProcessDeactivation), new object[] { sender, e });
            else
                _mobjTextBoxItems.Close();
        }

        /// <summary>
        /// Only the left button opens the popup.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if(e.Button == MouseButtons.Left)
                PopDown();
        }

        /// <summary>
        /// The popup handles the wheel before the base class does.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            _mobjTextBoxItems.ProcessMouseWheel(e);
            base.OnMouseWheel(e);
        }

        /// <summary>
        /// Stops the timer so a pending tick cannot fire after focus is gone, hides the tooltip
        /// ignoring errors, and closes the popup.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            _mobjKeyboardTimer.Stop();
            _mblnEntered = false;
            try
            {
                _mobjToolTip.Hide(this);
            }
            catch
            {
            }
            PopUp();
        }

        public void TurnOffTextChanged()
        {
            _mblnTextChangedOn = false;
        }

        public void TurnOnTextChanged()
        {
            _mblnTextChangedOn = true;
        }

        /// <summary>
        /// Filters the popup by text and takes the first entry whose text equals it exactly. It
        /// sets the field directly, skipping the setter's checks and its rewrite of the text. It
        /// raises SelectionChanged, then writes Text with the timer restart off; the Text setter
        /// still runs the other SelectItemByText unless verification is off. No match leaves the
        /// selection unchanged.
        /// </summary>
        public void SelectItemByText(string text)
        {
            _mobjTextBoxItems.UpdateFilterText(text);
            for (int i = 0; i < _mobjTextBoxItems.ItemsCount; i++)
            {
                HyperTextBoxItems.FilterInfo objFilterInfo = _mobjTextBoxItems.GetFilterInfo(i, text);
                if (objFilterInfo.Text != text) 
                    continue;
                _mobjSelectedItem = objFilterInfo.Item;
                if (SelectionChanged != null)
                    SelectionChanged(this, EventArgs.Empty);
                try
                {
                    TurnOffTextChanged();
                    Text = text;
                }
                finally
                {
                    TurnOnTextChanged();
                }
                break;
            }
        }

        #endregion

        #endregion
    }
}
