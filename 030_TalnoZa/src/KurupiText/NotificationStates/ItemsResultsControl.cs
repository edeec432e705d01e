using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TalnoZa.KurupiText.Model.Interfaces.Views;
using TalnoZa.KurupiText.NotificationStates.ItemsResults;
using TalnoZa.MeldelixText.Utils;

namespace TalnoZa.KurupiText.NotificationStates
{
    /// <summary>
    /// The list of results shown in the popup: one page of items, with the highlighted row
    /// (OverIndex) and a bar telling where the page is in the whole result. A click on a row
    /// highlights and activates it; the wheel rolls the page.
    /// </summary>
    public class ItemsResultsControl : Control, IItemsResultsView
    {
        private const int ScrollBarWidth = 4;

        private readonly IItemsRender _render;
        private IEnumerable<object> _items = new object[0];
        private int _hoveredIndex = -1;

        public event EventHandler ItemActivated;
        public event EventHandler OffsetIndexChanged;
        public event EventHandler OverIndexChanged;

        public ItemsResultsControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint |
                     ControlStyles.ResizeRedraw, true);
            // The focus stays in the text box while the list is shown or clicked.
            SetStyle(ControlStyles.Selectable, false);
            TabStop = false;
            BackColor = SystemColors.Window;
            // The render keeps the Font as it is now; a later font change does not reach it.
            _render = new ItemsRender(Font);
            // Rows start one pixel in, inside the border drawn at the edges.
            _render.Offset = new Point(1, 1);
            // -1 means no row is highlighted.
            OverIndex = -1;
        }

        #region IItemsResultsView

        public IEnumerable<object> Items
        {
            get { return _items; }
            // Null is kept as an empty list.
            set { _items = value ?? new object[0]; }
        }

        public int TotalCount { get; set; }

        public int OffsetIndex { get; set; }

        public int OverIndex { get; set; }

        public int PageSize { get; set; }

        public string SearchQuery { get; set; }

        public override void Refresh()
        {
            // Copied once so both evaluations see the same items.
            object[] items = _items.ToArray();
            _render.EvaluateItems(items, SearchQuery);
            _render.EvaluateSize(items);

            // 2 for the border, plus the bar only when the page is not the whole result;
            // MinimumSize wins when larger.
            int width = _render.Size.Width + 2 + (HasMore ? ScrollBarWidth : 0);
            var size = new Size(Math.Max(MinimumSize.Width, width), Math.Max(MinimumSize.Height, _render.Size.Height + 2));
            // Set only when it differs, before base.Refresh repaints at the new size.
            if (Size != size)
                Size = size;
            base.Refresh();
        }

        public void ResetSelection()
        {
            OverIndex = -1;
            _hoveredIndex = -1;
            Invalidate();
        }

        #endregion

        private bool HasMore
        {
            // Enumerates Items on each call; true when the page holds fewer items than the whole
            // result.
            get { return TotalCount > _items.Count(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            _render.Paint(e.Graphics, _hoveredIndex, OverIndex, OffsetIndex);

            if (HasMore && TotalCount > 0)
            {
                int track = Height - 2;
                // The page's share of the track, at least 6: a 100-pixel track with 10 of 200
                // items gives 5, raised to 6.
                int thumb = Math.Max(6, track * _items.Count() / TotalCount);
                // Thumb moves with OffsetIndex over the last possible offset: track 100, thumb 20,
                // 10 of 50 items at offset 20 gives 1 + 80 * 20 / 40 = 41.
                int top = 1 + (track - thumb) * OffsetIndex / Math.Max(1, TotalCount - _items.Count());
                e.Graphics.FillRectangle(SystemBrushes.ControlDark, Width - ScrollBarWidth - 1, top, ScrollBarWidth, thumb);
            }

            MeldelixTextDraw.DrawBorder(e.Graphics, new Rectangle(0, 0, Width - 1, Height - 1));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int index = _render.GetItemIndexOnPoint(e.Location);
            // The page row becomes an absolute index, the same kind Paint compares.
            int hovered = index < 0 ? -1 : OffsetIndex + index;
            if (hovered != _hoveredIndex)
            {
                _hoveredIndex = hovered;
                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Without this the last hovered row would stay shaded after the pointer leaves.
            _hoveredIndex = -1;
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
                return;
            int index = _render.GetItemIndexOnPoint(e.Location);
            if (index < 0)
                return;
            // The row is taken at the press, before the popup can lose its owner's focus.
            OverIndex = OffsetIndex + index;
            // ItemActivated handlers find OverIndex set and OverIndexChanged already raised.
            Raise(OverIndexChanged);
            Raise(ItemActivated);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (e.Delta == 0 || !HasMore)
                return;
            // One step per wheel event whatever the Delta; kept at 0 or above, with no cap here at
            // the other end.
            OffsetIndex = Math.Max(0, OffsetIndex + (e.Delta < 0 ? 1 : -1));
            // Raised even when the offset stayed at 0.
            Raise(OffsetIndexChanged);
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            // The render owns the bold font it created.
            if (disposing)
                _render.Dispose();
            base.Dispose(disposing);
        }
    }
}
