using System.Collections.Generic;
using System.Linq;

namespace LORVENIA.Devicecontroller.WebApp.Models.Charts.LineChart
{
    /// <summary>
    /// A line chart: the labels of the x axis and one or more data sets, drawn width x height pixels.
    /// </summary>
    public class LineChartViewModel
    {
        public LineChartViewModel(IEnumerable<string> labels, IEnumerable<LineChartDataSet> datasets, int width, int height)
        {
            Labels = labels?.ToArray() ?? new string[0];
            Datasets = datasets?.ToArray() ?? new LineChartDataSet[0];
            Width = width;
            Height = height;
        }

        public string[] Labels { get; }

        public LineChartDataSet[] Datasets { get; }

        public int Width { get; }

        public int Height { get; }
    }
}
