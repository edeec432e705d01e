using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TalnoZa
{
    /// <summary>
    /// A strip of tabs, each showing the Title and SubTitle of a TabExItem. A click selects a tab;
    /// SelectedIndex is -1 while none is selected.
    /// </summary>
    public class TabExControl : Control
    {
        private const int TabPadding = 12;

        private readonly Collection<TabExItem> _items = new Collection<TabExItem>();
        private int _selectedIndex = -1;

        public event EventHandler SelectedIndexChanged;

        public TabExControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint |
                     ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
            // A removal that leaves the selection past the end moves it to the last tab, or to
            // none when the strip is empty.
            _items.OnCollectionChanged += (ev, index, oldValue, newValue) =>
                {
                    if (_selectedIndex >= _items.Count)
                        SelectedIndex = _items.Count - 1;
                    Invalidate();
                };
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Collection<TabExItem> Items
        {
            get { return _items; }
        }

        [DefaultValue(-1)]
        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                // Anything out of range, above or below, clears the selection instead of throwing.
                if (value < -1 || value >= _items.Count)
                    value = -1;
                // SelectedIndexChanged fires only on a real change.
                if (_selectedIndex == value)
                    return;
                _selectedIndex = value;
                Invalidate();
                if (SelectedIndexChanged != null)
                    SelectedIndexChanged(this, EventArgs.Empty);
            }
        }

        [Browsable(false)]
        public TabExItem SelectedItem
        {
            get { return _selectedIndex >= 0 ? _items[_selectedIndex] : null; }
        }

        private Rectangle GetTabBounds(Graphics g, int index)
        {
            // Widths are summed from the first tab on each call and never cached, so a changed
            // title, subtitle or font moves later tabs at the next paint.
            int x = 0;
            for (int i = 0; i <= index; i++)
            {
                int width = TabWidth(g, _items[i]);
                if (i == index)
                    return new Rectangle(x, 0, width, Height - 1);
                x += width;
            }
            // Reached only for a negative index.
            return Rectangle.Empty;
        }

        private int TabWidth(Graphics g, TabExItem item)
        {
            // The wider of the bold title and the regular subtitle, plus TabPadding on each side.
            using (var bold = new Font(Font, FontStyle.Bold))
            {
                int title = TextRenderer.MeasureText(g, item.Title ?? string.Empty, bold).Width;
                int subTitle = TextRenderer.MeasureText(g, item.SubTitle ?? string.Empty, Font).Width;
                return Math.Max(title, subTitle) + 2 * TabPadding;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            using (var bold = new Font(Font, FontStyle.Bold))
            {
                for (int i = 0; i < _items.Count; i++)
                {
                    Rectangle tab = GetTabBounds(g, i);
                    bool selected = i == _selectedIndex;
                    if (selected)
                    {
                        g.FillRectangle(SystemBrushes.Control, tab);
                        g.DrawRectangle(SystemPens.ControlDark, tab);
                    }
                    // Title in the top half, 4 pixels down; subtitle in the bottom half, 2 pixels
                    // short of the line below.
                    var titleBounds = new Rectangle(tab.X + TabPadding, tab.Y + 4, tab.Width - TabPadding, tab.Height / 2);
                    var subBounds = new Rectangle(tab.X + TabPadding, tab.Y + tab.Height / 2, tab.Width - TabPadding, tab.Height / 2 - 2);
                    TextRenderer.DrawText(g, _items[i].Title ?? string.Empty, bold, titleBounds,
                                          selected ? SystemColors.ControlText : SystemColors.GrayText, TextFormatFlags.Left);
                    TextRenderer.DrawText(g, _items[i].SubTitle ?? string.Empty, Font, subBounds, SystemColors.GrayText, TextFormatFlags.Left);
                }
            }
            // Drawn on the same row as the bottom edge of the selected tab's outline.
            g.DrawLine(SystemPens.ControlDark, 0, Height - 1, Width, Height - 1);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Tab bounds come from text measurement, so a Graphics is needed outside painting too.
            using (Graphics g = CreateGraphics())
            {
                for (int i = 0; i < _items.Count; i++)
                {
                    if (GetTabBounds(g, i).Contains(e.Location))
                    {
                        // A click outside every tab leaves the selection as it is.
                        SelectedIndex = i;
                        return;
                    }
                }
            }
        }
    }
}
