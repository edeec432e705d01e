using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TalnoZa.KurupiText.NotificationStates.ItemsResults
{
    /// <summary>
    /// Draws a page of results, one row per item, with the part that matches the search in bold.
    /// The indexes given to Paint are absolute; offsetIndex is the absolute index of the first row.
    /// </summary>
    internal class ItemsRender : IItemsRender
    {
        private const int Padding = 4;

        private readonly Font _font;
        private readonly Font _boldFont;
        private readonly int _itemHeight;
        private object[] _items = new object[0];
        private string _searchQuery = string.Empty;
        private Size _size;

        public ItemsRender(Font font)
        {
            _font = font;
            _boldFont = new Font(font, FontStyle.Bold);
            // Measured in bold with an accented capital and a descender, so a row fits the tallest
            // glyphs, plus Padding.
            _itemHeight = TextRenderer.MeasureText("Ág", _boldFont).Height + Padding;
        }

        public Size Size
        {
            get { return _size; }
        }

        public Point Offset { get; set; }

        public void EvaluateItems(object[] items, string searchQuery)
        {
            // Null items or query count as empty; the query is trimmed before any match.
            _items = items ?? new object[0];
            _searchQuery = (searchQuery ?? string.Empty).Trim();
        }

        public void EvaluateSize(object[] items)
        {
            items = items ?? new object[0];
            // Measured in bold, as any part of a row may be drawn bold; DefaultIfEmpty gives 0 for
            // no items, where Max alone would throw.
            int width = items.Select(item => TextRenderer.MeasureText(Convert.ToString(item), _boldFont).Width)
                             .DefaultIfEmpty(0).Max();
            // Paint draws the EvaluateItems array, so this height fits only when both calls get
            // the same items.
            _size = new Size(width + 2 * Padding, items.Length * _itemHeight);
        }

        public void Paint(Graphics g, int hoveredIndex, int overIndex, int offsetIndex)
        {
            for (int i = 0; i < _items.Length; i++)
            {
                // A row spans the wider of the measured width and the visible area, so highlights
                // reach the right edge.
                var row = new Rectangle(Offset.X, Offset.Y + i * _itemHeight, Math.Max(_size.Width, (int)g.VisibleClipBounds.Width), _itemHeight);
                // Row i becomes an absolute index; when it is both over and hovered, the over
                // highlight wins.
                int index = offsetIndex + i;
                Color fore = SystemColors.WindowText;
                if (index == overIndex)
                {
                    g.FillRectangle(SystemBrushes.Highlight, row);
                    fore = SystemColors.HighlightText;
                }
                else if (index == hoveredIndex)
                {
                    g.FillRectangle(SystemBrushes.ControlLight, row);
                }
                DrawText(g, Convert.ToString(_items[i]) ?? string.Empty, row, fore);
            }
        }

        private void DrawText(Graphics g, string text, Rectangle row, Color fore)
        {
            const TextFormatFlags flags = TextFormatFlags.NoPadding | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix;
            // Only the first match is bold, compared by current culture ignoring case; an empty
            // query bolds nothing.
            int start = _searchQuery.Length > 0 ? text.IndexOf(_searchQuery, StringComparison.CurrentCultureIgnoreCase) : -1;
            var parts = start < 0
                            ? new[] { Tuple.Create(text, _font) }
                            : new[]
                                  {
                                      Tuple.Create(text.Substring(0, start), _font),
                                      Tuple.Create(text.Substring(start, _searchQuery.Length), _boldFont),
                                      Tuple.Create(text.Substring(start + _searchQuery.Length), _font)
                                  };
            int x = row.X + Padding;
            // Empty parts are skipped, as when the match starts or ends the text.
            foreach (var part in parts.Where(p => p.Item1.Length > 0))
            {
                var bounds = new Rectangle(x, row.Y, Math.Max(0, row.Right - x), row.Height);
                TextRenderer.DrawText(g, part.Item1, part.Item2, bounds, fore, flags);
                // Each part starts where the last one's measured width ends; NoPadding in both
                // calls keeps the pieces touching.
                x += TextRenderer.MeasureText(g, part.Item1, part.Item2, Size.Empty, flags).Width;
            }
        }

        public int GetItemIndexOnPoint(Point location)
        {
            int y = location.Y - Offset.Y;
            if (y < 0 || _itemHeight <= 0)
                return -1;
            // Row 0 starts at Offset.Y: y = 45 with 20-pixel rows gives row 2. The index is within
            // the page, not absolute.
            int index = y / _itemHeight;
            return index < _items.Length ? index : -1;
        }

        public void Dispose()
        {
            // Only the bold font is created here; the regular one stays the caller's.
            _boldFont.Dispose();
        }
    }
}
