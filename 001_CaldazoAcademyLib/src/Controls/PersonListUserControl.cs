using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Caldazo.Academy.Lib.Controls
{
    /// <summary>
    /// A short list of people drawn one under the other: picture, name and code (the access
    /// screens list a pupil's personal trainers with it). Callers fill it with Clear and Add, then
    /// Invalidate to redraw.
    /// </summary>
    public class PersonListUserControl : UserControl
    {
        private const int RowHeight = 44;

        private class PersonItem
        {
            public long Code;
            public string Name;
            public Image Picture;
        }

        private readonly List<PersonItem> _persons = new List<PersonItem>();

        public PersonListUserControl()
        {
            DoubleBuffered = true;
            AutoScroll = true;
        }

        public void Clear()
        {
            _persons.Clear();
            AutoScrollMinSize = Size.Empty;
        }

        public void Add(long code, string name, Image picture)
        {
            _persons.Add(new PersonItem { Code = code, Name = name, Picture = picture ?? Properties.Resources.avatar });
            AutoScrollMinSize = new Size(0, _persons.Count * RowHeight);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            g.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
            for (var i = 0; i < _persons.Count; i++)
            {
                var top = i * RowHeight + 2;
                g.DrawImage(_persons[i].Picture, new Rectangle(2, top, 32, 40));
                g.DrawString(_persons[i].Name, Font, Brushes.Black, 40, top + 4);
                g.DrawString("Código: " + _persons[i].Code, Font, Brushes.DimGray, 40, top + 20);
            }
        }
    }
}
