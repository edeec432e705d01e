using System;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;
using WebChartsLib;
using WebChartsLib.Html;
using WebChartsLib.Line;
using Xunit;

namespace Caldazo.Tests.Foundation
{
    public class WebChartsTests
    {
        /// <summary>
        /// Reads the PNG file that an <c>&lt;img src='file:///…'/&gt;</c> tag points at.
        /// </summary>
        private static Bitmap LoadImageOf(string html)
        {
            var match = Regex.Match(html, "^<img src='file:///(.+)'/>$");
            Assert.True(match.Success, html);
            string path = "/" + match.Groups[1].Value.TrimStart('/');
            Assert.True(File.Exists(path), path);
            byte[] bytes = File.ReadAllBytes(path);
            File.Delete(path);
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, new[] { bytes[0], bytes[1], bytes[2], bytes[3] });
            return new Bitmap(new MemoryStream(bytes));
        }

        private static int CountPixels(Bitmap bitmap, Color color)
        {
            int count = 0;
            for (int x = 0; x < bitmap.Width; x++)
                for (int y = 0; y < bitmap.Height; y++)
                    if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb())
                        count++;
            return count;
        }

        [Fact]
        public void LineChart_RendersItsLinesToAPngAndReturnsTheImgTag()
        {
            var chart = new DateLineWebChart
            {
                Width = 300, Height = 200,
                MarginLeft = 40, MarginRight = 20, MarginTop = 10, MarginBottom = 30,
                AutoScale = true, ShowLegend = false
            };
            chart.AddItem("Alunos", 1, 10);
            chart.AddItem("Alunos", 2, 30);
            chart.AddItem("Alunos", 3, 20);

            using (var image = LoadImageOf(chart.RenderToHtml()))
            {
                Assert.Equal(new Size(300, 200), image.Size);
                // The group's line is drawn with the light tone of the first colour.
                Assert.True(CountPixels(image, chart.getLightColor(chart.Colors[0], 55)) > 100);
            }
        }

        private static int TopmostRow(Bitmap bitmap, Color color)
        {
            for (int y = 0; y < bitmap.Height; y++)
                for (int x = 0; x < bitmap.Width; x++)
                    if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb())
                        return y;
            return bitmap.Height;
        }

        [Fact]
        public void LineChart_ScalesYToTheSetLimitAndToTheLargestSum()
        {
            // Limits set by hand with AutoScale off: the sums (at most 30) stay in the lower
            // third of a Y range that reaches 100.
            var chart = new DateLineWebChart
            {
                Width = 300, Height = 200,
                MarginLeft = 40, MarginRight = 20, MarginTop = 40, MarginBottom = 30,
                AutoScale = false, ShowLegend = false,
                MinLimitX = 1, MaxLimitX = 3, MinLimitY = 0, MaxLimitY = 100
            };
            chart.AddItem("Alunos", 1, 10);
            chart.AddItem("Alunos", 2, 30);
            chart.AddItem("Alunos", 3, 20);
            using (var image = LoadImageOf(chart.RenderToHtml()))
                Assert.True(TopmostRow(image, chart.getLightColor(chart.Colors[0], 55)) > 40 + 130 / 2);

            // Two items at the same X sum to 35, above every single Y; a Y step set by hand does
            // not keep the line from reaching that sum inside the area.
            chart = new DateLineWebChart
            {
                Width = 300, Height = 200,
                MarginLeft = 40, MarginRight = 20, MarginTop = 40, MarginBottom = 30,
                AutoScale = true, ShowLegend = false, ScaleDivisionY = 50
            };
            chart.AddItem("Alunos", 1, 10);
            chart.AddItem("Alunos", 1, 25);
            chart.AddItem("Alunos", 2, 5);
            using (var image = LoadImageOf(chart.RenderToHtml()))
                Assert.True(TopmostRow(image, chart.getLightColor(chart.Colors[0], 55)) > 40 - 5);
        }

        [Fact]
        public void PieChart_DrawsEachItemAsASliceOfItsShare()
        {
            // Set up as the pupils report does it.
            var hwc = new HtmlWebChart();
            hwc.Chart.Type = WebChart.ChartType.pie;
            hwc.Chart.Title = "";
            hwc.Chart.Width = Unit.Pixel(600);
            hwc.Chart.Height = Unit.Pixel(300);
            hwc.Chart.ShowValues = true;
            hwc.Chart.WebChartItems.Add(new WebChartItem("Ativos", 3));
            hwc.Chart.WebChartItems.Add(new WebChartItem("Inativos", 1));

            using (var image = LoadImageOf(hwc.RenderToHtml()))
            {
                Assert.Equal(new Size(600, 300), image.Size);
                // The pie fills the height left of the legend, starting at the top and turning
                // clockwise: the first item takes three quarters, the second the upper left one.
                int side = 300 - 2 * 10, centre = 10 + side / 2, quarter = side / 4;
                Color first = hwc.Chart.Colors[0], second = hwc.Chart.Colors[1];
                Assert.Equal(first.ToArgb(), image.GetPixel(centre + quarter, centre - quarter).ToArgb());
                Assert.Equal(first.ToArgb(), image.GetPixel(centre + quarter, centre + quarter).ToArgb());
                Assert.Equal(first.ToArgb(), image.GetPixel(centre - quarter, centre + quarter).ToArgb());
                Assert.Equal(second.ToArgb(), image.GetPixel(centre - quarter, centre - quarter).ToArgb());
                // The legend right of the pie has a swatch for each item.
                Assert.Equal(first.ToArgb(), image.GetPixel(side + 2 * 10 + 5, 10 + 7).ToArgb());
            }
        }
    }
}
