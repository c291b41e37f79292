namespace Torritix.TrustedDevice.Console.Model
{
    using System.Windows.Media;

    /// <summary>
    /// Pie chart model.
    /// </summary>
    public class PieChartModel
    {
        /// <summary>
        /// Gets or sets on title.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets on value.
        /// </summary>
        public double Value { get; set; }

        /// <summary>
        /// Gets or sets on ColorBrush.
        /// </summary>
        public LinearGradientBrush ColorBrush { get; set; }
    }
}
