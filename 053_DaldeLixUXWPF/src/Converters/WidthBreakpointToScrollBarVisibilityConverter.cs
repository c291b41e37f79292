namespace DaldeLix.UX.WPF.Converters
{
    using DaldeLix.UX.WPF.Controls;
    using DaldeLix.UX.WPF.Extensions;
    using System;
    using System.Globalization;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Markup;

    /// <summary>
    /// class to convert width breapoints to scrollbar visibility
    /// </summary>
    public class WidthBreakpointToScrollBarVisibilityConverter : MarkupExtension, IValueConverter
    {
        /// <summary>
        /// Coverter to Convert the WidthBreakpoint of groups to ScrollBarVisibility
        /// </summary>
        /// <param name="value">Width Breakpoint of groups.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">Converter Parameter.</param>
        /// <param name="culture">Culture.</param>
        /// <returns> Scroll bar visibility as converted from WidthBreakpoint</returns>
        public object Convert(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            bool result = false;
            if (value is WidthBreakpoints)
            {
                var parentWidthBreakpoint = (WidthBreakpoints)value;

                if (parameter is WidthBreakpoints)
                {
                    var converterParamWidthBreakpoint = (WidthBreakpoints)parameter;
                    // This is a less-or-equal test, so scrolling is enabled at the threshold and
                    // below, when the window is narrow.
                    result = this.CheckLessOrEqualToWidthBreakPoint(parentWidthBreakpoint, converterParamWidthBreakpoint);
                }
            }

            // A missing or bad parameter disables scrolling.
            return result == true ? ScrollBarVisibility.Auto : ScrollBarVisibility.Disabled;
        }

        /// <summary>
        /// ConvertBack method of IValueConverter class, Not used in this converter.
        /// </summary>
        /// <param name="value">Value.</param>
        /// <param name="targetType">The target type.</param>
        /// <param name="parameter">Converter Parameter.</param>
        /// <param name="culture">Culture.</param>
        /// <returns>ConvertBack.</returns>
        public object ConvertBack(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The ProvideValue method of MarkupExtension that provides the IValueConverter
        /// </summary>
        /// <param name="serviceProvider">Service Provider</param>
        /// <returns>IValueConverter</returns>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
