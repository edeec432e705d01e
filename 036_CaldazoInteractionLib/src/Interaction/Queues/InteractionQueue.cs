/*
 * A scrollable WinForms control that stacks a list of items vertically, filters them by
 * visibility, deletion state and a search query, and paints highlight frames for the selected,
 * hovered and pressed item. Layout is never stored: CreateQueueRectangles rebuilds one rectangle
 * per visible item on each call. Hit-testing, scrolling and painting all index into that array, so
 * every index field refers to a position among the filtered items, not in Items. Mouse and
 * keyboard handlers only update those indices and call Invalidate, and OnPaint turns them into
 * rectangles. A nested controller routes confirm, cancel, search, insert and remove commands back
 * into the control, and subclasses plug in through the virtual hooks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Caldazo.Interaction.Lib.Interaction.Animation;
using Caldazo.Interaction.Lib.Interaction.Items;
using Caldazo.Interaction.Lib.Interaction.Queues.Controllers;
using Caldazo.Interaction.Lib.Utils;

namespace Caldazo.Interaction.Lib.Interaction.Queues
{
	public class InteractionQueue : UserControl
	{
		#region Fields

		/// <summary>
		/// Marks "no index" for the selected, hovered, clicked and active indices; LimitIndex also
		/// falls back to it when no items are visible.
		/// </summary>
		protected const int NONE = -1;
		/// <summary>
		/// Negative, so Inflate(HMARGIN, 0) shrinks each item rectangle by 66 pixels on both sides;
		/// a 443-wide client gives items at X=66 with width 311.
		/// </summary>
		protected const int HMARGIN = -66;
		/// <summary>
		/// Y coordinate of the first item rectangle, before _topOffset is subtracted.
		/// </summary>
		protected const int VMARGIN = 65;

		/// <summary>
		/// window message representing a keydown
		/// </summary>
		private const int WM_KEYDOWN = 256;

		/// <summary>
		/// Static, so it is shared by every instance; each instance's selection rectangles are
		/// rebuilt only by its own HighlightColor setter.
		/// </summary>
		protected static Color _highlightColor = Color.FromKnownColor(KnownColor.Highlight);

		/// <summary>
		/// These initial frames are replaced when the constructor assigns HighlightColor.
		/// </summary>
		protected SelectionRectangle _activeSelRect = new SelectionRectangle(Color.FromKnownColor(KnownColor.Highlight).Lighten(4));
		protected SelectionRectangle _clickedSelRect = new SelectionRectangle(Color.FromKnownColor(KnownColor.Highlight).Lighten(2));
		protected SelectionRectangle _hoverSelRect = new SelectionRectangle(Color.FromKnownColor(KnownColor.Highlight));

		/// <summary>
		/// Holds all items, including hidden, deleted and search-filtered ones; positions in this
		/// list do not match the visible indices used elsewhere.
		/// </summary>
		private readonly List<InteractionItem> _items = new List<InteractionItem>();
		private readonly List<InputItem> _inputItems = new List<InputItem>();
		private readonly Scene _scene;

		private int _clickedIndex = NONE;
		private int _hoverIndex = NONE;
		private int _selectedIndex = NONE;
		/// <summary>
		/// Last value given to AutoScrollMinSize, so UpdateScrollBar reassigns it only when the
		/// content height changes.
		/// </summary>
		private Size _oldSize = new Size();
		/// <summary>
		/// Index that the active selection frame is drawn on; MoveSelectionFrame keeps it in step
		/// with _selectedIndex.
		/// </summary>
		private int _activeSelIndex = NONE;

		/// <summary>
		/// Defaults to Items, the enum's only member, so the switches in SelectPrevItem and
		/// SelectNextItem always match.
		/// </summary>
		private SelectionStates _selectionState;
		/// <summary>
		/// Subtracted from VMARGIN, shifting the whole layout up by this many pixels.
		/// </summary>
		private int _topOffset;

		/// <summary>
		/// internal queue controller for commands
		/// </summary>
		private IInteractionQueueController _queueController;

		/// <summary>
		/// regex to test if the keychar is valid for queues
		/// </summary>
		private static readonly Regex SEARCH_KEY_CHAR_REGEX = new Regex("[a-zA-Z0-9]");

		/// <summary>
		/// holds the current searchquery
		/// </summary>
		private string _searchQuery;
		/// <summary>
		/// Backing delegates for the Confirm and Cancel events; the nested controller invokes them
		/// directly, with itself as sender.
		/// </summary>
		private EventHandler confirm;
		private EventHandler cancel;

		/// <summary>
		/// designer components
		/// </summary>
		private IContainer components;

		#endregion

		#region Property: Color

		public virtual Color HighlightColor
		{
			get { return _highlightColor; }
			set
			{
				// Rebuilding the rectangles drops their Bounds; OnPaint reassigns them from the
				// index fields on the next paint while input is not inhibited.
				_highlightColor = value;

				_activeSelRect = new SelectionRectangle(_highlightColor.Lighten(4));
				_clickedSelRect = new SelectionRectangle(_highlightColor.Lighten(2));
				_hoverSelRect = new SelectionRectangle(_highlightColor);
			}
		}

		#endregion

		#region Initialization

		/// <summary>
		/// initializes the queue, sets styles
		/// </summary>
		public InteractionQueue()
		{
			// Runs first, so AutoScroll is already on before the styles and scroll logic below
			// rely on it.
			InitializeComponent();

			// Double buffering plus UserPaint makes OnPaint draw everything; ResizeRedraw is
			// needed because item widths follow the client width.
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.Selectable, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);

			_scene = new Scene(this);
			// Used by the hotkey handlers to raise Confirm; GetController hands out separate
			// instances that route to this same control.
			_queueController = new InternalQueueController(this);

			// Going through the setter rebuilds the three selection rectangles from the system
			// highlight color.
			HighlightColor = Color.FromKnownColor(KnownColor.Highlight);
		}

		#region IWindowsMessage impl

		#region IWindowsMessage implementation
		protected override bool ProcessKeyPreview(ref Message m)
		{
			// The double cast reads the virtual-key code from WParam regardless of pointer size.
			Keys key = (Keys)((int)(long)m.WParam);
			// ModifierKeys must equal Control exactly, so Ctrl+Shift+Enter is not caught here;
			// returning true marks the message as handled.
			if (m.Msg == WM_KEYDOWN && ModifierKeys == Keys.Control && key == Keys.Return)
			{
				// ctrl + enter
				_queueController.Confirm();
				return true;
			}

			return base.ProcessKeyPreview(ref m);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
		}

		#endregion

		#endregion

		#endregion

		#region Public API

		#region Control

		#region Property: Items

		/// <summary>
		/// The live list is returned; adding or removing items does not repaint the control by
		/// itself.
		/// </summary>
		public List<InteractionItem> Items
		{
			get { return _items; }
		}

		#endregion

		#region Property: InputItems

		public List<InputItem> InputItems
		{
			get { return _inputItems; }
		}

		#endregion

		#region Property: SelectedItem

		/// <summary>
		/// gets the current selected item - if there is none - null
		/// </summary>
		public InteractionItem SelectedItem
		{
			// Reads SelectedIndex, whose getter may clamp the selection first.
			get
			{
				// if the item could not be found return null
				if (SelectedIndex != NONE)
				{
					return GetVisibleItemOnIndex(SelectedIndex);
				}

				return null;
			}
		}

		#endregion

		#region Property:InhibitInput

		/// <summary>
		/// When true, selection frames are not painted, key navigation is ignored and the cursor
		/// stays default; mouse clicks still change the selection.
		/// </summary>
		protected bool InhibitInput { get; set; }

		#endregion

		#region Property: SelectedIndex

		public int SelectedIndex
		{
			// Clamps lazily: with 5 visible items and index 4 selected, deleting two makes the
			// count 3 and moves the selection to 2 through ChangeSelectedIndex, which also raises
			// OnSelectedIndexChanged; a count of 0 gives -1, which is NONE.
			get
			{
				var count = GetVisibleItemsCount();
				if (_selectedIndex >= count)
				{
					ChangeSelectedIndex(count - 1);
				}

				return _selectedIndex;
			}
			set { ChangeSelectedIndex(value); }
		}

		#endregion

		#region Property: SelectionState

		protected SelectionStates SelectionState
		{
			get { return _selectionState; }
		}

		#endregion

		#region Property:QueueControllerStatus

		/// <summary>
		/// Optional; every use is null-checked.
		/// </summary>
		public IInteractionQueueStatusView ControlStatusView { get; set; }

		#endregion

		#endregion

		#region Commands

		#region Command: ShowInsertItem

		protected virtual void ShowInsertItem()
		{
		}

		#endregion

		#region Command: UpdateSearchQuery

		/// <summary>
		/// Expects a non-null query, since it is trimmed directly. The other indices are clamped to
		/// the new count: hover 7 with 3 matches becomes 2, and no matches gives -1, which equals
		/// NONE. _selectedIndex is left for the SelectedIndex getter to clamp.
		/// </summary>
		private void SearchIn(string query)
		{
			// set new query - and update all bounding boxes
			_searchQuery = query.Trim();

			int count = VisibleItems.Count();

			// update indices if not found
			_hoverIndex = Math.Min(_hoverIndex, count - 1);
			_activeSelIndex = Math.Min(_activeSelIndex, count - 1);
			_clickedIndex = Math.Min(_clickedIndex, count - 1);

			Invalidate();
		}

		#endregion

		#region Command: ScrollTo

		/// <summary>
		/// scrolls to the given rectangle to the control view
		/// </summary>
		/// <param name="rect"></param>
		protected void ScrollTo(Rectangle rect)
		{
			rect.Inflate(50, 50);

			Rectangle displayRect = DisplayRectangle;
			Rectangle clientRect = ClientRectangle;
			Rectangle inittalClientRect = ClientRectangle;

			clientRect.Offset(displayRect.Location);
			rect.Offset(displayRect.Location);

			if (!inittalClientRect.Contains(rect))
			{
				int bottomPosClientY = -(rect.Bottom - clientRect.Bottom);
				int topPosClientY = -(rect.Top - clientRect.Top);

				// check if we need to scroll to top or bottom position
				SetDisplayRectLocation(rect.X, rect.Y < inittalClientRect.Y ? topPosClientY : bottomPosClientY);
				AdjustFormScrollbars(true);
				Invalidate();

				// Pumps pending messages, including the repaint, before hover is recomputed
				// against the new scroll position.
				Application.DoEvents();
				// new mouse position in client coordinates.
				UpdateMouseHover();
			}

		}

		#endregion

		#region Helper Methods

		/// <summary>
		/// Maps the screen cursor into content coordinates and finds the item under it.
		/// FirstOrDefault yields Rectangle.Empty when nothing is hit. The control is invalidated
		/// and the cursor switched only when the hovered rectangle changes.
		/// </summary>
		private void UpdateMouseHover()
		{
			// location where the mouse moved
			Point mousePos = Cursor.Position;
			Point location = PointToClient(mousePos);
			ConvertMousePosition(ref location);

			// get the item that the mouse is above on
			var rects = CreateQueueRectangles();
			Rectangle rect = (from x in rects
							  where x.IsPointOver(location)
							  select x).FirstOrDefault();

			// IndexOfOrDefault gives null when nothing matches, which becomes NONE.
			_hoverIndex = rects.IndexOfOrDefault(x => x.IsPointOver(location)) ?? NONE;


			if (!rect.Equals(_hoverSelRect.Bounds))
			{
				// there is a new region... invalidate
				_hoverSelRect.Bounds = rect;
				Invalidate();

				if (!InhibitInput)
					// set cursor if we are on a region
					Cursor = rect.Equals(Rectangle.Empty) ? Cursors.Default : Cursors.Hand;
			}

			if (InhibitInput)
			{
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// AutoScrollPosition is negative when scrolled, so subtracting it adds the scroll
		/// distance: client Y 10 at position -200 becomes content Y 210.
		/// </summary>
		private void ConvertMousePosition(ref Point point)
		{
			Point origin = AutoScrollPosition;
			point.X -= origin.X;
			point.Y -= origin.Y;
		}

		#endregion

		#region HotKeys

		/// <summary>
		/// Up and Down move by one item, PageUp and PageDown by five. Delete removes the selected
		/// visible item. Enter with Control confirms, and plain Enter activates the selection.
		/// </summary>
		protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
		{
			if (!InhibitInput)
			{
				switch (e.KeyCode)
				{
					case Keys.Enter:
						{
							// enter
							if (e.Modifiers == Keys.Control)
							{
								// ctrl + enter
								_queueController.Confirm();
							}
							else if (SelectionState == SelectionStates.Items)
							{
								InvokeOnItemActivated();
							}
						}
						break;

					case Keys.Back:
						break;

					case Keys.Home:
						break;

					case Keys.End:
						break;

					case Keys.Up:
						SelectPrevItem(1);
						break;

					case Keys.Down:
						SelectNextItem(1);
						break;

					case Keys.Right:
						break;

					case Keys.Left:
						break;

					case Keys.PageUp:
						SelectPrevItem(5);
						break;

					case Keys.PageDown:
						SelectNextItem(5);
						break;

					case Keys.Delete:
						if (SelectedIndex != NONE)
							RemoveItemOnIndex(SelectedIndex);
						break;

				}
			}

			base.OnPreviewKeyDown(e);
		}

		/// <summary>
		/// return whether an item can be deleted
		/// </summary>
		/// <param name="visibleItem"></param>
		/// <returns></returns>
		protected virtual bool CanDelete(InteractionItem visibleItem)
		{
			return true;
		}

		/// <summary>
		/// removes item on given index
		/// </summary>
		/// <param name="index"></param>
		private void RemoveItemOnIndex(int index)
		{
			InteractionItem item = GetVisibleItemOnIndex(index);
			if (item != null && item.CanDelete)
			{
				if (!CanDelete(item))
				{
					return;
				}

				item.Delete();

				int count = GetVisibleItemsCount();
				ChangeSelectedIndex(Math.Min(SelectedIndex, count - 1));
				UpdateButtons();
				Invalidate();
			}
		}

		#endregion

		#region MouseClick

		/// <summary>
		/// Activates whatever the first press of the double-click selected in OnMouseDown.
		/// </summary>
		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			InvokeOnItemActivated();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			UpdateMouseHover();
		}

		/// <summary>
		/// Hit-tests with a zero-size rectangle at the point; stacked rectangles do not overlap, so
		/// SingleOrDefault finds at most one. A click on empty space clears the selection, and a
		/// click on an item whose IsEmpty is true activates it at once.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			// get a list of all queue rectangles
			Rectangle[] rects = CreateQueueRectangles();
			var mouseLocation = e.Location;
			ConvertMousePosition(ref mouseLocation);

			// get the item where the user has clicked in
			var pos = (from rect in rects.Select((x, i) => new { rect = x, index = i })
					   where rect.rect.IntersectsWith(new Rectangle(mouseLocation, Size.Empty))
					   select rect).SingleOrDefault();

			// set the index to the selected one
			ChangeSelectedIndex((pos == null) ? NONE : pos.index);

			_clickedSelRect.Bounds = (pos == null) ? Rectangle.Empty : pos.rect;
			_clickedIndex = rects.IndexOfOrDefault(x => x.IsPointOver(mouseLocation)) ?? NONE;

			if (pos != null)
			{
				InteractionItem item = GetVisibleItemOnIndex(pos.index);
				if (item != null && item.IsEmpty)
				{
					// The index is already set at this point, so this call changes nothing except
					// refreshing the buttons.
					ChangeSelectedIndex(pos.index);
					InvokeOnItemActivated();
				}
			}

			Invalidate();
		}

		/// <summary>
		/// Releasing the mouse clears the pressed frame and index.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);

			// clickedSelRect is not needed anymore so update it
			_clickedSelRect.Bounds = Rectangle.Empty;
			_clickedIndex = NONE;

			Point location = e.Location;
			ConvertMousePosition(ref location);
			Invalidate();
		}

		#endregion

		#region MouseWheel

		/// <summary>
		/// Content moves under a still cursor, so hover must be recomputed.
		/// </summary>
		protected override void OnScroll(ScrollEventArgs se)
		{
			base.OnScroll(se);
			UpdateMouseHover();
			Invalidate(true);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			UpdateMouseHover();
			Invalidate(true);
		}

		#endregion

		#region Paint Methods

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			Invalidate(true);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
		}

		/// <summary>
		/// Items are prepared before the rectangles are computed, because layout reads each item's
		/// Size. Painting runs in layers: frame fills, then items, then frame outlines on top.
		/// Math.Min keeps stale indices inside the array.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

			// prepare all controls for paint
			foreach (InteractionItem item in GetVisibleItems())
			{
				item.PrepareForPaint();
			}

			Rectangle[] rects = CreateQueueRectangles();

			if (!InhibitInput)
			{
				_activeSelRect.Bounds = _activeSelIndex == NONE || rects.Length == 0 ? Rectangle.Empty : rects[Math.Min(_activeSelIndex, rects.Length - 1)];
				_hoverSelRect.Bounds = _hoverIndex == NONE || rects.Length == 0 ? Rectangle.Empty : rects[Math.Min(_hoverIndex, rects.Length - 1)];
				_clickedSelRect.Bounds = _clickedIndex == NONE || rects.Length == 0 ? Rectangle.Empty : rects[Math.Min(_clickedIndex, rects.Length - 1)];

				_activeSelRect.PaintBackground(e.Graphics);
				_hoverSelRect.PaintBackground(e.Graphics);
				_clickedSelRect.PaintBackground(e.Graphics);
			}

			var itemsToDisplay = GetVisibleItems();

			// rects and itemsToDisplay come from the same visibility filter, so their lengths
			// match.
			for (int i = 0; i < itemsToDisplay.Length; i++)
			{
				itemsToDisplay[i].SetBounds(rects[i]);
				ItemStates state = GetItemState(i);
				itemsToDisplay[i].Paint(e.Graphics, Font, state, AutoScrollPosition);
			}

			if (!InhibitInput)
			{
				_activeSelRect.PaintForeground(e.Graphics);
				_hoverSelRect.PaintForeground(e.Graphics);
				_clickedSelRect.PaintForeground(e.Graphics);
			}

			PaintControlBar(e.Graphics, rects);

			// Resizes the scrollable area to fit the layout just painted.
			UpdateScrollBar();

			bool focus = Focused;
		}

		/// <summary>
		/// Focus arriving with no selection selects the first visible item, if there is one.
		/// </summary>
		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			Invalidate();

			if (SelectedIndex == NONE && VisibleItems.Any())
				ChangeSelectedIndex(0);

		}

		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);
			Invalidate();
		}

		/// <summary>
		/// The remove button follows only the selected item's own CanDelete flag; the virtual
		/// CanDelete is not consulted.
		/// </summary>
		private void UpdateButtons()
		{
			// update the queuecontrollerstatus-button
			if (ControlStatusView != null)
			{
				if (SelectedIndex != NONE)
				{
					InteractionItem item = GetVisibleItemOnIndex(SelectedIndex);
					if (item != null)
						ControlStatusView.SetRemoveButtonEnabled(item.CanDelete);
					else
						ControlStatusView.SetRemoveButtonEnabled(false);
				}
				else
				{
					ControlStatusView.SetRemoveButtonEnabled(false);
				}

			}
		}

		/// <summary>
		/// Minimum height is the last item's bottom plus 150 at a fixed width of 300: items
		/// totalling 400 pixels from Y=65 end at 465, giving 615.
		/// </summary>
		private void UpdateScrollBar()
		{
			Rectangle[] rects = CreateQueueRectangles();
			var height = rects.Any() ? rects.Last().Bottom + 150 : 0;
			var size = new Size(300, height);

			if (_oldSize.Height != size.Height)
			{
				_oldSize = size;
				AutoScrollMinSize = size;
			}
		}

		/// <summary>
		/// Bounding box of all items, taking X and width from the top item; with no items every
		/// field is zero, because FirstOrDefault returns a default struct.
		/// </summary>
		protected Rectangle GetWholeRectangle()
		{
			var returnValue = default(Rectangle);

			var rects = CreateQueueRectangles();

			Rectangle topItem = rects.OrderBy(x => x.Top).FirstOrDefault();
			Rectangle bottomItem = rects.OrderByDescending(x => x.Bottom).FirstOrDefault();

			returnValue.Y = topItem.Y;
			returnValue.X = topItem.X;
			returnValue.Width = topItem.Width;
			returnValue.Height = bottomItem.Bottom - topItem.Y;
			return returnValue;
		}

		private void PaintControlBar(Graphics g, Rectangle[] rects)
		{
			// create rectangle for controlbar
			Rectangle rect = CreateItemRectangle(30);
			rect.Y = rects.LastOrDefault().Bottom + 15;
		}

		#endregion

		#endregion

		#endregion

		#region Helpers

		/// <summary>
		/// invokes onitemactivated method
		/// </summary>
		private void InvokeOnItemActivated()
		{
			if (SelectedIndex != NONE)
				OnItemActivated(GetVisibleItemOnIndex(SelectedIndex));
		}

		/// <summary>
		/// gets the itemstate for the given index
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		private ItemStates GetItemState(int index)
		{
			ItemStates itemState = ItemStates.None;
			if (_selectedIndex == index) itemState |= ItemStates.Selected;
			if (_hoverIndex == index) itemState |= ItemStates.Hovered;
			if (_clickedIndex == index) itemState |= ItemStates.Clicked;

			return itemState;
		}

		#endregion

		#region Selections

		/// <summary>
		/// At the top, or with nothing selected, it asks the status view to show search and does
		/// not move. Otherwise the move is clamped: index 3 with PageUp gives -2, which becomes 0.
		/// </summary>
		protected void SelectPrevItem(int offset)
		{
			int value = SelectedIndex;
			int length = GetVisibleItemsCount();
			switch (SelectionState)
			{
				case SelectionStates.Items:
					if (value <= 0)
					{
						// set search focus
						if (ControlStatusView != null)
							ControlStatusView.ShowSearch();
					}
					else
					{
						MoveCursor(ref value, length, x => x - offset, index => ChangeSelectedIndex(index));
					}
					break;
			}
		}

		/// <summary>
		/// With count 10, PageDown at index 7 gives 12, which is clamped to 9. NONE (-1) passes the
		/// check and moves to index 0. At the last item, focus moves on with a sent Tab unless
		/// IgnoreTabOnLimit is set.
		/// </summary>
		protected void SelectNextItem(int offset)
		{
			int value = SelectedIndex;

			switch (SelectionState)
			{
				case SelectionStates.Items:
					int count = GetVisibleItemsCount();
					if (value <= count - 2)
						MoveCursor(ref value, count, x => x + offset, index => ChangeSelectedIndex(index));
					else
					{
						if (!IgnoreTabOnLimit)
							SendKeys.Send("{TAB}");
					}
					break;
			}
		}

		[Browsable(true)]
		public bool IgnoreTabOnLimit { get; set; }

		/// <summary>
		/// Applies func and clamps the result. Only a real change fires the callback and scrolls
		/// the new item's rectangle into view.
		/// </summary>
		private void MoveCursor(ref int value, int length, Func<int, int> func, Action<int> actionOnChange = null)
		{
			int oldValue = value;
			int newValue = func(oldValue);
			LimitIndex(ref newValue, 0, length, NONE);
			value = newValue;

			if (oldValue != newValue)
			{
				actionOnChange?.Invoke(newValue);
				Rectangle[] rects = CreateQueueRectangles();
				ScrollTo(rects[newValue]);
				Invalidate();
			}
		}

		private void LimitIndex(ref int value, int min, int max, int @default)
		{
			if (max == 0)
			{
				value = @default;
			}
			else
			{
				if (value < min) value = min;
				if (value >= max) value = max - 1;
			}
		}

		/// <summary>
		/// The field is set before OnSelectedIndexChanged so overrides see the new value. No range
		/// check is done: callers must pass NONE or a valid visible index, because
		/// MoveSelectionFrame indexes the rectangle array directly. UpdateButtons runs even when
		/// nothing changed.
		/// </summary>
		protected void ChangeSelectedIndex(int newIndex)
		{
			if (_selectedIndex != newIndex)
			{
				_selectedIndex = newIndex;
				OnSelectedIndexChanged();
				MoveSelectionFrame(newIndex);

				if (newIndex != NONE)
					_selectionState = SelectionStates.Items;
			}

			// update status controller
			UpdateButtons();
		}

		protected void MoveSelectionFrame(Rectangle newRect)
		{
			_activeSelRect.Bounds = newRect;
		}

		protected void MoveSelectionFrame(int newIndex)
		{
			if (_activeSelIndex != newIndex)
			{
				_activeSelIndex = newIndex;
			}

			Rectangle[] rects = CreateQueueRectangles();
			_activeSelRect.Bounds = newIndex == NONE ? Rectangle.Empty : rects[newIndex];
			Invalidate();
		}
		#endregion

		#region Functions

		/// <summary>
		/// Stacks the items from VMARGIN down: heights 40 and 60 with width 443 give (66,65,311,40)
		/// and (66,105,311,60).
		/// </summary>
		private Rectangle[] CreateQueueRectangles()
		{
			int vOffset = VMARGIN - _topOffset;
			int count = GetVisibleItemsCount();

			InteractionItem[] itemsToDisplay = GetVisibleItems();

			var queueRects = new Rectangle[count];
			for (int i = 0; i < count; i++)
			{
				int height = itemsToDisplay[i].Size.Height;

				queueRects[i] = CreateItemRectangle(height);
				queueRects[i].Y = vOffset;

				vOffset += height;
			}

			return queueRects;
		}

		private Rectangle CreateItemRectangle(int height)
		{
			var rect = new Rectangle(0, 0, ClientSize.Width, height);
			rect.Inflate(HMARGIN, 0);

			return rect;
		}

		private Rectangle CreateItemRectangle(int width, int height)
		{
			var rect = new Rectangle(0, 0, width, height);
			rect.Inflate(HMARGIN, 0);

			return rect;
		}

		/// <summary>
		/// ElementAt walks the filtered sequence again and throws ArgumentOutOfRangeException past
		/// the end.
		/// </summary>
		protected InteractionItem GetVisibleItemOnIndex(int index)
		{
			if (index == NONE)
			{
				return null;
			}

			return VisibleItems.ElementAt(index);
		}

		protected InteractionItem[] GetVisibleItems()
		{
			return VisibleItems.ToArray();
		}

		/// <summary>
		/// Lazy, so each enumeration uses the current search query and item states.
		/// </summary>
		protected IEnumerable<InteractionItem> VisibleItems
		{
			get { return _items.Where(IsItemVisible); }
		}

		protected int GetVisibleItemsCount()
		{
			return _items.Count(IsItemVisible);
		}

		/// <summary>
		/// Items with IgnoreSearch stay visible whatever the query; the others must pass
		/// TestForSearch whenever the query is non-empty by String.IsEmpty.
		/// </summary>
		private bool IsItemVisible(InteractionItem item)
		{
			// if the item is not visible - return false;
			if (!item.Visible) return false;

			// if the item is deleted - return false;
			if (item.IsDeleted) return false;

			// if we have a searchquery, but the item says that it shouldnt search - return false
			if (!Caldazo.Interaction.Lib.Utils.String.IsEmpty(_searchQuery) && !item.IgnoreSearch)
			{
				// item wants us to search... return whether the item fits the searchquery
				if (!item.TestForSearch(_searchQuery))
					return false;
			}
			return true;
		}

		#endregion

		#region OnMethods

		protected virtual void OnSelectedIndexChanged()
		{
			// nothing here - overwrite me in child
		}

		protected virtual void OnItemActivated(InteractionItem item)
		{
			// nothing here - overwrite me in child.
		}

		#endregion

		#region Nested

		/// <summary>
		/// Holds a frame's bounds and color. The background is a fill, and the foreground is an
		/// outline at 60% of each channel, so (0,120,215) gives (0,72,129), with alpha dropped to
		/// opaque.
		/// </summary>
		protected class SelectionRectangle
		{
			/// <summary>
			/// var holding the color
			/// </summary>
			private readonly Color _backgroundColor;

			public Rectangle Bounds { get; set; }

			public SelectionRectangle(Color color)
			{
				_backgroundColor = color;
			}

			public void PaintBackground(Graphics g)
			{
				Rectangle rect = GetRectangle();

				g.FillRectangle(new SolidBrush(_backgroundColor), rect);
			}

			public void PaintForeground(Graphics g)
			{
				Rectangle rect = GetRectangle();

				g.DrawRectangle(new Pen(DarkenColor(_backgroundColor, .6f)), rect);
			}

			private Color DarkenColor(Color baseColor, float perc)
			{
				var r = (byte)(baseColor.R * perc);
				var g = (byte)(baseColor.G * perc);
				var b = (byte)(baseColor.B * perc);

				return Color.FromArgb(r, g, b);
			}

			private Rectangle GetRectangle()
			{
				return Bounds;
			}
		}

		protected enum SelectionStates
		{
			Items
		}

		/// <summary>
		/// internal queue controller
		/// </summary>
		private class InternalQueueController : IInteractionQueueController
		{
			/// <summary>
			/// the queue to manipulate
			/// </summary>
			private readonly InteractionQueue _owner;

			/// <summary>
			/// initializes an instance of the internal queue controller
			/// </summary>
			/// <param name="owner"></param>
			public InternalQueueController(InteractionQueue owner)
			{
				if (owner == null)
					throw new ArgumentNullException("owner");

				_owner = owner;
			}

			#region IQueueController impl

			/// <summary>
			/// removes the selected item
			/// </summary>
			public void RemoveSelectedItem()
			{
				if (_owner.SelectedIndex != NONE)
					_owner.RemoveItemOnIndex(_owner.SelectedIndex);
			}

			/// <summary>
			/// shows insert item controller
			/// </summary>
			public void InsertItem()
			{
				_owner.ShowInsertItem();
			}

			/// <summary>
			/// cancel operation
			/// </summary>
			public void Cancel()
			{
				// forward event to owner
				_owner.cancel?.Invoke(this, EventArgs.Empty);
			}

			public void Search(string searchQuery)
			{
				_owner.SearchIn(searchQuery);
			}

			public void Confirm()
			{
				// forward event to owner
				_owner.confirm?.Invoke(this, EventArgs.Empty);
			}
			#endregion
		}

		public event EventHandler Confirm
		{
			add { confirm += value; }
			remove { confirm -= value; }
		}

		public event EventHandler Cancel
		{
			add { cancel += value; }
			remove { cancel -= value; }
		}

		#endregion

		/// <summary>
		/// Returns a fresh controller on each call, distinct from the internal one but acting on
		/// this same control.
		/// </summary>
		public IInteractionQueueController GetController()
		{
			return new InternalQueueController(this);
		}

		/// <summary>
		/// gets or sets the current tabname
		/// </summary>
		public string CurrentTabName { get; set; }

		/// <summary>
		/// Empty hooks for subclasses.
		/// </summary>
		public virtual void UpdateVisibleItems()
		{ }

		public virtual void ResetItems()
		{ }

		protected Scene Scene
		{
			get { return _scene; }
		}

		#region Component Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// AutoScroll = true enables the AutoScrollPosition and AutoScrollMinSize handling used
		/// above.
		/// </summary>
		private void InitializeComponent()
		{
			SuspendLayout();
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			AutoScroll = true;
			Cursor = Cursors.Default;
			Name = "InteractionQueue";
			Size = new Size(443, 290);
			ResumeLayout(false);
		}

		#endregion
	}
}
