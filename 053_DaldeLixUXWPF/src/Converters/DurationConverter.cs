namespace DaldeLix.UX.WPF.Converters
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Markup;

    /// <summary>
    /// This converter turns a pair of values into an animation duration.
    /// </summary>
    public class DurationConverter : MarkupExtension, IMultiValueConverter
    {
        /// <summary>
        /// Default Seconds
        /// </summary>
        private const double DefaultSeconds = 5;

        /// <summary>
        /// Default Duration Time
        /// </summary>
        private static readonly Duration DefaultDuration = new(TimeSpan.FromSeconds(DefaultSeconds));

        /// <summary>
        /// Converts the ratio of the two values, plus the parameter seconds, to a duration.
        /// </summary>
        /// <param name="values">The values from members.</param>
        /// <param name="targetType">Binding target type</param>
        /// <param name="parameter">Binding Parameter</param>
        /// <param name="culture">Binding Culture</param>
        /// <returns>The converted result.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (values == null)
                {
                    return DefaultDuration;
                }

                if (values.Length != 2)
                {
                    return DefaultDuration;
                }

                // Parsing follows the current culture. A null entry throws, which ends in the
                // default of 5 seconds.
                if (double.TryParse(values[0].ToString(), out double ponentenValue) &&
                    double.TryParse(values[1].ToString(), out double parentValue))
                {
                    // The result is the ratio values[1] / values[0], times 5 seconds. For example,
                    // 200 and 100 give 2.5 seconds.
                    double seconds = (parentValue / ponentenValue) * DefaultSeconds;

                    // The parameter is an extra number of seconds, read from a string. If it is
                    // missing or cannot be parsed, it counts as 0. With "1", the 2.5 seconds above
                    // becomes 3.5.
                    if (!double.TryParse((string)parameter, out double xcounting))
                    {
                        xcounting = 0;
                    }

                    // If values[0] is 0, the result is infinite, TimeSpan.FromSeconds throws, and
                    // the default of 5 seconds is returned.
                    TimeSpan time = TimeSpan.FromSeconds(seconds + xcounting);

                    return new Duration(time);
                }
            }
            catch
            {
            }

            return DefaultDuration;
        }

        /// <summary>
        /// ConvertBack is not supported.
        /// </summary>
        /// <param name="value">Target value</param>
        /// <param name="targetType">Binding Result</param>
        /// <param name="parameter">Binding Parameter</param>
        /// <param name="culture">Binding Culture</param>
        /// <returns>nothing acturally</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// ConvertBack is not supported.
        /// </summary>
        /// <param name="value">Target value</param>
        /// <param name="targetTypes">The type from converted value</param>
        /// <param name="parameter">Binding Parameter</param>
        /// <param name="culture">Binding Culture</param>
        /// <returns>nothing acturally</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Markup Extension Provide Value Interface
        /// </summary>
        /// <param name="serviceProvider">service</param>
        /// <returns>information</returns>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
