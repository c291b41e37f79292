using System.Collections.Generic;
using System.Linq;

namespace LORVENIA.Devicecontroller.WebApp.Models.Charts.LineChart
{
    /// <summary>
    /// One line of a chart: its name, its values and its colours.
    /// </summary>
    public class LineChartDataSet
    {
        public LineChartDataSet(string label, IEnumerable<int> data, string borderColor, string backgroundColor)
        {
            Label = label;
            Data = data?.ToArray() ?? new int[0];
            BorderColor = borderColor?.Trim();
            BackgroundColor = backgroundColor?.Trim();
        }

        public string Label { get; }

        public int[] Data { get; }

        public string BorderColor { get; }

        public string BackgroundColor { get; }
    }
}
