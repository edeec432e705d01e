using System;

namespace WebChartsLib
{
    /// <summary>
    /// One value of a chart: a slice of a pie or a point of a line.
    /// </summary>
    [Serializable]
    public class WebChartItem
    {
        public WebChartItem(string label, float value)
        {
            Label = label;
            Value = value;
        }

        public string Label { get; set; }

        public float Value { get; set; }
    }
}
