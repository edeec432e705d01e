/*
 * Renders a line chart as an image. Items are grouped by Group name, items with the same X within
 * a group are summed into one point, and each group is drawn as a colored polyline inside the
 * margin-bounded plot area. makeLineChart drives a render in this order: optional auto-scaling,
 * collecting groups, raising the Y limit to fit the sums, axes and ticks, lines, legend, then
 * encoding into a MemoryStream. The limit fields are shared state read by TransformationX/Y and
 * the scale drawers, and several steps write to them during a render. RenderToHtml wraps the image
 * in an img tag that points at a temporary file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Globalization;

namespace WebChartsLib
{
    public class LineWebChart : WebChart
    {
        private bool _autoScale;
        /// <summary>
        /// _fontHeigth is the point size used for axis labels; width and height default to 600
        /// pixels and the margins to 0.
        /// </summary>
        private int _widht = 600, _height = 600, _marginLeft, _marginRight, _marginTop, _marginBottom, _fontHeigth = 7;
        /// <summary>
        /// Limits start inverted, with max at double.MinValue and min at double.MaxValue, so the
        /// first item MakeLimits sees sets all four. They are never reset here, so under AutoScale
        /// repeated renders or values set by hand only widen.
        /// </summary>
        private double _maxLimitX = double.MinValue, _maxLimitY = double.MinValue, _minLimitX = double.MaxValue, _minLimitY = double.MaxValue, _scaleDivisionX, _scaleDivisionY;
        private List<Line.LineItem> _items = new List<Line.LineItem>();
        
        public LineWebChart()
        {
            Type = ChartType.Line;
        }

        [System.ComponentModel.Browsable(true)]
        public bool AutoScale
        {
            get { return _autoScale; }
            set { _autoScale = value; }
        }

        [System.ComponentModel.Browsable(true)]
        public int Width
        {
            get { return _widht; }
            set { _widht = value; }
        }

        [System.ComponentModel.Browsable(true)]
        public int Height
        {
            get { return _height; }
            set { _height = value; }
        }

        [System.ComponentModel.Browsable(true)]
        public int MarginLeft
        {
            get { return _marginLeft; }
            set { _marginLeft = value; }
        }

        [System.ComponentModel.Browsable(true)]
        public int MarginRight
        {
            get { return _marginRight; }
            set { _marginRight = value; }
        }

        [System.ComponentModel.Browsable(true)]
        public int MarginTop
        {
            get { return _marginTop; }
            set { _marginTop = value; }
        }

        [System.ComponentModel.Browsable(true)]
        public int MarginBottom
        {
            get { return _marginBottom; }
            set { _marginBottom = value; }
        }

        [System.ComponentModel.Browsable(true)]
        public double MinLimitX
        {
            get { return _minLimitX; }
            set { _minLimitX = value; }
        }

        [System.ComponentModel.Browsable(true)]
        public double MaxLimitX
        {
            get { return _maxLimitX; }
            set { _maxLimitX = value; }
        }

        [System.ComponentModel.Browsable(true)]
        public double MinLimitY
        {
            get { return _minLimitY; }
            set { _minLimitY = value; }
        }

        [System.ComponentModel.Browsable(true)]
        public double MaxLimitY
        {
            get { return _maxLimitY; }
            set { _maxLimitY = value; }
        }

        [System.ComponentModel.Browsable(true)]
        public double ScaleDivisionX
        {
            get { return _scaleDivisionX; }
            set { _scaleDivisionX = value; }
        }

        [System.ComponentModel.Browsable(true)]
        public double ScaleDivisionY
        {
            get { return _scaleDivisionY; }
            set { _scaleDivisionY = value; }
        }

        /// <summary>
        /// Setting Items replaces the list. The chart keeps that reference, and makeLineChart may
        /// rename Group on the items in it.
        /// </summary>
        public List<Line.LineItem> Items
        {
            get { return _items; }
            set { _items = value; }
        }

        public override MemoryStream RenderWebChartImage()
        {
            return makeLineChart();
        }

        public string RenderToHtml()
        {
            Stream imageStream = CreateImageStream();
            string tempFile = StreamToTempFile(imageStream);
            string uri = this.ConvertToUri(tempFile);
            string playTag = string.Format("<img src='{0}'/>", uri);
            return playTag;
        }

        private string ConvertToUri(string filename)
        {
            return "file:///" + filename.Replace("\\", "/");
        }

        /// <summary>
        /// Rewinds to the start because saving the bitmap leaves the stream at its end, and
        /// CopyStream reads from the current position.
        /// </summary>
        private Stream CreateImageStream()
        {
            MemoryStream imageStream = this.RenderWebChartImage();
            imageStream.Position = 0;
            return imageStream;
        }

        private string StreamToTempFile(Stream imageStream)
        {
            string tempFile = Path.GetTempFileName();
            using (Stream outputStream = new FileStream(tempFile, FileMode.OpenOrCreate, FileAccess.Write, FileShare.None))
                LineWebChart.CopyStream(imageStream, outputStream);
            return tempFile;
        }

        /// <summary>
        /// Copies in 8192-byte chunks until Read returns 0. The destination is not closed here; the
        /// caller's using block does that.
        /// </summary>
        private static void CopyStream(Stream srcStream, Stream destStream)
        {
            byte[] buffer = new byte[8192];
            int bytesRead;

            while ((bytesRead = srcStream.Read(buffer, 0, 8192)) > 0)
            {
                destStream.Write(buffer, 0, bytesRead);
            }
        }

        protected override MemoryStream makeLineChart()
        {
            // AutoScale only widens the current limits to cover every item. Without it the limits
            // must be set by hand, or they keep their inverted start values.
            if (AutoScale)
                MakeLimits();

            var objBitmap = new Bitmap(_widht, _height);
            var objGraphics = Graphics.FromImage(objBitmap);
            objGraphics.FillRectangle(Brushes.White, new Rectangle(0, 0, _widht, _height));
            objGraphics.DrawRectangle(Pens.Black, MarginLeft, MarginTop, _widht - MarginLeft - MarginRight, _height - MarginBottom - MarginTop);
            objGraphics.DrawRectangle(Pens.Black, 0, 0, _widht - 1, _height - 1);
            // Collects distinct group names in order of first appearance. Once 12 names are held,
            // an item whose group is not among them is renamed "Outros" on the item itself, so
            // that label becomes one more group. A group's position in this list is its Colors
            // index later.
            var grupos = new ArrayList();
            foreach (var item in _items)
            {
                int result = 0;
                if (grupos.Count > 11)
                {
                    foreach (var grupo in grupos)
                    {
                        if (grupo.Equals(item.Group))
                        {
                            result = 1;
                            break;
                        }
                    }
                    if (result == 0)
                        item.Group = "Outros";
                }

                if (!VerificaGrupo(item.Group, grupos))
                    grupos.Add(item.Group);
            }

            // Raises _maxLimitY to the largest per-X sum in any group, because the plotted value
            // is that sum and not one item's Y. E.g. two items of group A at X=3 with Y 4 and 6
            // plot at 10. This never lowers the limit and leaves _minLimitY as it is.
            for (int i = 0; i < grupos.Count; i++)
            {
                string grupo = ((string)grupos[i]);
                foreach (var group1 in _items.ToLookup(x => x.Group))
                {
                    foreach (var group2 in group1.ToLookup(x => x.X))
                    {
                        if (grupo == @group1.Key)
                        {
                            if (group2.Any())
                            {
                                double somatorio = group2.Sum(x => x.Y);
                                if (somatorio > _maxLimitY)
                                {
                                    // ScaleDivisionY is overwritten here;
                                    // DrawYScale recomputes it.
                                    ScaleDivisionY = somatorio;
                                    _maxLimitY = somatorio;
                                }
                            }
                        }
                    }
                }
            }
            // Axes are drawn before the lines so the lines paint over them. DrawYScale must run
            // after the loop above, since it takes its step from the final _maxLimitY.
            DrawXScale(objGraphics);
            DrawYScale(objGraphics);
            for (int i = 0; i < grupos.Count; i++)
            {
                var grupo = ((string)grupos[i]);
                var pen = new Pen(this.getLightColor(Colors[i],55), 3);
                var antPoint = Point.Empty;
                // ToLookup keeps keys in order of first appearance, so points are joined in the
                // order their X values first occur in Items, not sorted by X.
                foreach (var group1 in _items.ToLookup(x => x.Group))
                {
                    foreach (var group2 in group1.ToLookup(x => x.X))
                    {
                        if (grupo == @group1.Key)
                        {
                            if (group2.Any())
                            {
                                double xValue = group2.Key;
                                double somatorio = group2.Sum(x => x.Y);
                                // Point holds ints, so X and the summed Y are truncated here
                                // before scaling; e.g. 2.7 plots as 2.
                                var actPoint = new Point((int)xValue, (int)somatorio);
                                // The first point of a group has no predecessor, so it only sets
                                // antPoint. Each later point draws a segment from the previous
                                // one.
                                if (!antPoint.IsEmpty)
                                {

                                    // A thin black line is drawn first, then the 3-pixel
                                    // group-colored pen over it along the same path.
                                    objGraphics.DrawLine(Pens.Black, new Point((int)TransformationX(antPoint.X), (int)TransformationY(antPoint.Y)),
                                          new Point((int)TransformationX(actPoint.X), (int)TransformationY(actPoint.Y)));
                                    objGraphics.DrawLine(pen, new Point((int)TransformationX(antPoint.X), (int)TransformationY(antPoint.Y)),
                                          new Point((int)TransformationX(actPoint.X), (int)TransformationY(actPoint.Y)));
                                }
                                antPoint = actPoint;
                            }
                        }
                    }
                }
            }
            if (ShowLegend)
                DrawLegend(grupos, objGraphics);
            // The stream is returned positioned at its end; callers rewind it, as
            // CreateImageStream does.
            var ms = new MemoryStream();
            objBitmap.Save(ms, ImageFormat(this.Format));
            objBitmap.Dispose();
            objGraphics.Dispose();

            return ms;
        }

        /// <summary>
        /// Draws one row per group down the right margin, starting at MarginTop, with rows 15
        /// pixels apart. Each row has a 10x10 swatch 5 pixels past the plot edge and the name 20
        /// pixels past it. The swatch uses the same Colors index as the group's line: PNG output
        /// gets a solid fill, other formats a diagonal light-to-dark gradient.
        /// </summary>
        private void DrawLegend(ArrayList grupos, Graphics objGraphics)
        {
            string maior = "";
            foreach (var grupo in grupos)
            {
                if (maior.Length < grupo.ToString().Length)
                    maior = grupo.ToString();
            }
            PointF mypoint = new PointF(_widht - MarginRight + 5, MarginTop);
            PointF secondmypoint = new PointF(_widht - MarginRight + 20, MarginTop);
            int i = 0;
            foreach (var grupo in grupos)
            {
                var rec = new Rectangle((int) mypoint.X, (int) mypoint.Y, 10, 10);
                Brush objBrush;
                if (Format == ChartFormat.Png)
                {
                   objBrush = new SolidBrush(Colors[i]);
                }
                else
                {
                    objBrush = new LinearGradientBrush(rec, getLightColor(Colors[i],55), getDarkColor(Colors[i],55), LinearGradientMode.ForwardDiagonal);
                }
                objGraphics.FillRectangle(objBrush, rec);
                objGraphics.DrawString(grupo.ToString(),
                    new Font(Font.Name, 7), Brushes.Black, secondmypoint);
                if (OutlineBars)
                {
                    var crec = new Rectangle((int)mypoint.X, (int)mypoint.Y, 10, 10);
                    objGraphics.DrawRectangle(new Pen(ForeColor), crec);
                }
                mypoint.Y += 15;
                secondmypoint.Y += 15;
                i++;
            }
        }

        private void DrawYScale(Graphics objGraphics)
        {
            // The tick step is the whole part of a fifth of the Y range, with a minimum of 1; e.g.
            // limits 0 and 47 give 9. Ticks are then walked from zero downward to the minimum and
            // upward to the maximum.
            ScaleDivisionY = (int)((_maxLimitY - _minLimitY) / 5);
            if (ScaleDivisionY == 0) ScaleDivisionY = 1;

            objGraphics.DrawLine(Pens.Black, TransformationX(_minLimitX), TransformationY(_minLimitY),
                                 TransformationX(_minLimitX), TransformationY(_maxLimitY));
            var objFont = new Font("Arial", _fontHeigth);
            DrawYScalePoints(_minLimitY, ScaleDivisionY, objGraphics, objFont, -1);
            DrawYScalePoints(_maxLimitY, ScaleDivisionY, objGraphics, objFont, 1);
        }

        private void DrawXScale(Graphics objGraphics)
        {
            // Unlike Y, the X step comes from ScaleDivisionX as set, with zero or negative values
            // replaced by 1.
            if (ScaleDivisionX <= 0) ScaleDivisionX = 1;

            objGraphics.DrawLine(Pens.Black, TransformationX(_minLimitX), TransformationY(_minLimitY),
                         TransformationX(_maxLimitX), TransformationY(_minLimitY));
            var objFont = new Font("Arial", _fontHeigth);
            DrawXScalePoints(_minLimitX, ScaleDivisionX, objGraphics, objFont, -1);
            DrawXScalePoints(_maxLimitX, ScaleDivisionX, objGraphics, objFont, 1);
        }

        private void DrawXScalePoints(double limitX, double scaleDivisionX, Graphics objGraphics, Font font, int direction)
        {
            // Starts at zero and steps away from it in the given direction until passing limitX,
            // drawing only values inside the X limits. Ticks therefore sit on multiples of the
            // step, and zero can be visited by both calls.
            for (double i = 0; (direction < 0) ? i >= limitX : i <= limitX; i += scaleDivisionX * direction)
            {
                if (i >= _minLimitX && i <= _maxLimitX)
                {
                    var x = TransformationX(i);
                    var y = TransformationY(_minLimitY);
                    objGraphics.DrawLine(Pens.Black, x, y, x, y + 5);
                    // Labels are rounded to two decimals and formatted with the invariant culture
                    // before GetFinalXValue, so subclasses receive strings such as "3" or "2.5".
                    var text = this.GetFinalXValue(Math.Round(i, 2).ToString(CultureInfo.InvariantCulture));
                    SizeF textSize = objGraphics.MeasureString(text, font);
                    objGraphics.DrawString(text, font, Brushes.Black,
                                           x - textSize.Width /2, y + 5);
                }
            }
        }

        /// <summary>
        /// Hook for subclasses to turn a tick value into its label; the base returns it unchanged.
        /// </summary>
        protected virtual string GetFinalXValue(string toString)
        {
            return toString;
        }


        private void DrawYScalePoints(double limitY, double scaleDivisionY, Graphics objGraphics, Font font, int direction)
        {
            // Same walk as the X ticks, but labels print the raw value right-aligned 5 pixels left
            // of the axis and vertically centered on the tick.
            for (double i = 0; (direction < 0) ? i >= limitY : i <= limitY; i += scaleDivisionY * direction)
            {
                if (i >= _minLimitY && i <= _maxLimitY)
                {
                    var y = TransformationY(i);
                    var x = TransformationX(_minLimitX);
                    objGraphics.DrawLine(Pens.Black, x, y, x - 5, y);
                    SizeF textSize = objGraphics.MeasureString(i.ToString(CultureInfo.InvariantCulture), font);
                    objGraphics.DrawString(i.ToString(CultureInfo.InvariantCulture), font, Brushes.Black,
                                           x - 5 - textSize.Width, y - textSize.Height / 2);
                }
            }
        }

        private void MakeLimits()
        {
            // Each limit only moves outward: an item beyond a current limit replaces it, and an
            // item inside leaves it.
            foreach (var item in _items)
            {
                if (item.X > _maxLimitX)
                    _maxLimitX = item.X;
                if (item.Y > _maxLimitY)
                    _maxLimitY = item.Y;
                if (item.X < _minLimitX)
                    _minLimitX = item.X;
                if (item.Y < _minLimitY)
                    _minLimitY = item.Y;
            }
        }

        /// <summary>
        /// Maps a data X linearly onto the plot width between the margins. E.g. width 600, margins
        /// 50 each, limits 0 to 10: x=5 gives 50 + 500*5/10 = 300. When both limits are equal, the
        /// max is raised by 1 to avoid dividing by zero, and that change stays.
        /// </summary>
        private float TransformationX(double x)
        {
            if (_maxLimitX.Equals(_minLimitX))
                _maxLimitX++;
            var widthArea = _widht - MarginLeft - MarginRight;
            return Convert.ToSingle(MarginLeft + widthArea * (x - _minLimitX) / (_maxLimitX - _minLimitX));
        }

        /// <summary>
        /// Same mapping as X, inverted because pixel Y grows downward: _minLimitY lands at
        /// MarginTop plus the plot height and _maxLimitY at MarginTop.
        /// </summary>
        private float TransformationY(double y)
        {
            if (_maxLimitY.Equals(_minLimitY))
                _maxLimitY++;
            var heigthArea = _height - MarginTop - MarginBottom;
            return
                Convert.ToSingle(MarginTop +
                                 (heigthArea - heigthArea * (y - _minLimitY) / (_maxLimitY - _minLimitY)));
        }
    }
}
