using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Web.UI.WebControls;

namespace WebChartsLib
{
    /// <summary>
    /// Chart drawn with GDI+ into an image stream: a pie of WebChartItems, or a line through them.
    /// LineWebChart draws its own lines from its Items.
    /// </summary>
    public class WebChart
    {
        public enum ChartType
        {
            Line,
            pie
        }

        public enum ChartFormat
        {
            Png,
            Gif,
            Jpeg
        }

        private WebChartItemCollection _webChartItems;

        public WebChart()
        {
            _webChartItems = new WebChartItemCollection(this);
            Type = ChartType.pie;
            Width = Unit.Pixel(400);
            Height = Unit.Pixel(300);
            Title = "";
            ShowLegend = true;
            ForeColor = Color.Black;
            Font = new Font("Arial", 8);
            Format = ChartFormat.Png;
            Colors = new[]
            {
                Color.SteelBlue, Color.Orange, Color.ForestGreen, Color.Firebrick, Color.MediumPurple,
                Color.SaddleBrown, Color.HotPink, Color.Gray, Color.Olive, Color.DarkCyan,
                Color.Gold, Color.Navy, Color.LightGreen, Color.Tomato, Color.Plum, Color.Teal
            };
        }

        public ChartType Type { get; set; }

        public Unit Width { get; set; }

        public Unit Height { get; set; }

        public string Title { get; set; }

        public bool ShowValues { get; set; }

        public bool ShowLegend { get; set; }

        public bool OutlineBars { get; set; }

        public Color ForeColor { get; set; }

        public Font Font { get; set; }

        public ChartFormat Format { get; set; }

        public Color[] Colors { get; set; }

        public WebChartItemCollection WebChartItems
        {
            get { return _webChartItems; }
        }

        public virtual MemoryStream RenderWebChartImage()
        {
            return Type == ChartType.Line ? makeLineChart() : makePieChart();
        }

        protected virtual MemoryStream makeLineChart()
        {
            var line = new LineWebChart
            {
                Width = (int)Width.Value, Height = (int)Height.Value, AutoScale = true, ShowLegend = ShowLegend,
                OutlineBars = OutlineBars, ForeColor = ForeColor, Font = Font, Format = Format, Colors = Colors
            };
            for (int i = 0; i < WebChartItems.Count; i++)
                line.Items.Add(new Line.LineItem(Title, i + 1, WebChartItems[i].Value));
            return line.RenderWebChartImage();
        }

        protected virtual MemoryStream makePieChart()
        {
            const float margin = 10;
            int count = WebChartItems.Count;
            var data = new CommonData
            {
                imgWidth = (float)Width.Value,
                imgHeight = (float)Height.Value,
                primaryVal = new float[count],
                percentVal = new float[count],
                startAngle = new float[count],
                sweepAngle = new float[count],
                secColor = new Color[count],
                pieRect = new Rectangle[count]
            };
            float total = 0;
            for (int i = 0; i < count; i++)
            {
                data.primaryVal[i] = WebChartItems[i].Value;
                total += data.primaryVal[i];
            }

            var objBitmap = new Bitmap((int)data.imgWidth, (int)data.imgHeight);
            var objGraphics = Graphics.FromImage(objBitmap);
            objGraphics.SmoothingMode = SmoothingMode.AntiAlias;
            objGraphics.FillRectangle(Brushes.White, 0, 0, data.imgWidth, data.imgHeight);

            var titleFont = new Font(Font.Name, Font.Size + 4, FontStyle.Bold);
            float titleHeight = string.IsNullOrEmpty(Title) ? 0 : objGraphics.MeasureString(Title, titleFont).Height + margin;
            if (titleHeight > 0)
                objGraphics.DrawString(Title, titleFont, new SolidBrush(ForeColor), margin, margin);

            // The legend is a table right of the pie: swatch and label, then value and percentage
            // when ShowValues is set.
            float rowHeight = objGraphics.MeasureString("Ag", Font).Height + 4;
            for (int i = 0; i < count; i++)
            {
                data.percentVal[i] = total > 0 ? data.primaryVal[i] * 100 / total : 0;
                if (!ShowLegend)
                    continue;
                data.legendWidth = Math.Max(data.legendWidth, objGraphics.MeasureString(WebChartItems[i].Label, Font).Width + 20);
                if (ShowValues)
                {
                    data.valWidth = Math.Max(data.valWidth, objGraphics.MeasureString(data.primaryVal[i].ToString("0.##"), Font).Width + margin);
                    data.percentWidth = Math.Max(data.percentWidth, objGraphics.MeasureString(data.percentVal[i].ToString("0.0") + "%", Font).Width + margin);
                }
            }

            float tableWidth = data.legendWidth + data.valWidth + data.percentWidth;
            data.pieWidth = Math.Max(1, Math.Min(data.imgWidth - tableWidth - 3 * margin, data.imgHeight - titleHeight - 2 * margin));
            float angle = -90;
            for (int i = 0; i < count; i++)
            {
                data.startAngle[i] = angle;
                data.sweepAngle[i] = total > 0 ? data.primaryVal[i] * 360 / total : 0;
                angle += data.sweepAngle[i];
                data.secColor[i] = Colors[i % Colors.Length];
                data.pieRect[i] = new Rectangle((int)margin, (int)(titleHeight + margin), (int)data.pieWidth, (int)data.pieWidth);

                Brush objBrush;
                if (Format == ChartFormat.Png)
                    objBrush = new SolidBrush(data.secColor[i]);
                else
                    objBrush = new LinearGradientBrush(data.pieRect[i], getLightColor(data.secColor[i], 55), getDarkColor(data.secColor[i], 55), LinearGradientMode.ForwardDiagonal);
                if (data.sweepAngle[i] > 0)
                {
                    objGraphics.FillPie(objBrush, data.pieRect[i], data.startAngle[i], data.sweepAngle[i]);
                    if (OutlineBars)
                        objGraphics.DrawPie(new Pen(ForeColor), data.pieRect[i], data.startAngle[i], data.sweepAngle[i]);
                }

                if (!ShowLegend)
                    continue;
                float x = data.pieWidth + 2 * margin;
                float y = titleHeight + margin + i * rowHeight;
                var swatch = new Rectangle((int)x, (int)y + 2, 10, 10);
                objGraphics.FillRectangle(objBrush, swatch);
                if (OutlineBars)
                    objGraphics.DrawRectangle(new Pen(ForeColor), swatch);
                var textBrush = new SolidBrush(ForeColor);
                objGraphics.DrawString(WebChartItems[i].Label, Font, textBrush, x + 15, y);
                if (ShowValues)
                {
                    objGraphics.DrawString(data.primaryVal[i].ToString("0.##"), Font, textBrush, x + data.legendWidth, y);
                    objGraphics.DrawString(data.percentVal[i].ToString("0.0") + "%", Font, textBrush, x + data.legendWidth + data.valWidth, y);
                }
            }

            var ms = new MemoryStream();
            objBitmap.Save(ms, ImageFormat(Format));
            objGraphics.Dispose();
            objBitmap.Dispose();
            return ms;
        }

        protected System.Drawing.Imaging.ImageFormat ImageFormat(ChartFormat format)
        {
            switch (format)
            {
                case ChartFormat.Gif:
                    return System.Drawing.Imaging.ImageFormat.Gif;
                case ChartFormat.Jpeg:
                    return System.Drawing.Imaging.ImageFormat.Jpeg;
                default:
                    return System.Drawing.Imaging.ImageFormat.Png;
            }
        }

        public Color getLightColor(Color color, int amount)
        {
            return Color.FromArgb(color.A, Math.Min(255, color.R + amount), Math.Min(255, color.G + amount), Math.Min(255, color.B + amount));
        }

        public Color getDarkColor(Color color, int amount)
        {
            return Color.FromArgb(color.A, Math.Max(0, color.R - amount), Math.Max(0, color.G - amount), Math.Max(0, color.B - amount));
        }

        /// <summary>
        /// Whether the group is already in the list.
        /// </summary>
        public bool VerificaGrupo(string grupo, ArrayList grupos)
        {
            return grupos.Contains(grupo);
        }
    }
}
