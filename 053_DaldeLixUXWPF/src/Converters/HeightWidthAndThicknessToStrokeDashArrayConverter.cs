namespace DaldeLix.UX.WPF.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Markup;
    using System.Windows.Media;

    /// <summary>
    /// Height Width and Thinkness to Stroke DashArray Converter Class.
    /// </summary>
    public class HeightWidthAndThicknessToStrokeDashArrayConverter : MarkupExtension, IMultiValueConverter
    {
        /// <summary>
        /// Height Width and Thinkness to Stroke DashArray Converter object.
        /// </summary>
        private static HeightWidthAndThicknessToStrokeDashArrayConverter _heightWidthAndThicknessToStrokeDashArrayConverter;

        /// <summary>
        /// The Convert method.
        /// </summary>
        /// <param name="values">The values.</param>
        /// <param name="targetType">The targetType.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>The Return Value.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (values == null || values.Length < 3 || !double.TryParse(values[0]?.ToString(), out var height) || !double.TryParse(values[1]?.ToString(), out var width) || !double.TryParse(values[2]?.ToString(), out var thickness))
                {
                    return Binding.DoNothing;
                }

                // The parameter is the filled fraction from 0 to 1, read with the invariant
                // culture. For example, 0.25 strokes a quarter of the ring.
                var value = System.Convert.ToDouble(parameter, CultureInfo.InvariantCulture);
                // The perimeter is taken as pi times the mean of width and height, which is the
                // circumference of a circle for a square ellipse. For 100 by 100, it is about
                // 314.16.
                var perimeter = 3.1415926535897931 * ((width + height) / 2.0);
                var toBeStroked = perimeter * value;
                var toBeBlank = perimeter - toBeStroked;

                // Dash lengths are given in multiples of the stroke thickness, so they are divided
                // by it. With a thickness of 4 and a parameter of 0.25, the dashes are about 19.63
                // and 58.90.
                return new DoubleCollection(new[] { toBeStroked / thickness, toBeBlank / thickness });
            }
            catch (Exception)
            {
                // On any failure the target value is left unchanged instead of being reset.
                return Binding.DoNothing;
            }
        }

        /// <summary>
        /// The Convert Back method.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetTypes">The targetTypes.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>The Return Value.</returns>
        /// <exception cref="NotSupportedException">Not Supported Exception.</exception>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The Provide Value method.
        /// </summary>
        /// <param name="serviceProvider">The service Provider.</param>
        /// <returns>The Return Value.</returns>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Every markup use shares one cached instance, and the converter holds no state of its
            // own.
            return _heightWidthAndThicknessToStrokeDashArrayConverter ?? (_heightWidthAndThicknessToStrokeDashArrayConverter = new HeightWidthAndThicknessToStrokeDashArrayConverter());
        }
    }
}
