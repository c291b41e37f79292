namespace DaldeLix.UX.WPF.Converters
{
    using DaldeLix.UX.WPF.Controls;
    using DaldeLix.UX.WPF.Extensions;
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Markup;

    /// <summary>
    /// converter to convert breakpoint to preset visibility
    /// </summary>
    public class WidthBreakPointToVisibleConverter : MarkupExtension, IValueConverter
    {
        /// <summary>
        /// Converter to Convert the WidthBreakpoint of groups to Visibility
        /// </summary>
        /// <param name="value">Width Breakpoint of groups.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">Converter Parameter.</param>
        /// <param name="culture">Culture.</param>
        /// <returns>as Visbility</returns>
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
                    // The element is shown only at the threshold breakpoint and above.
                    result = this.CheckGreaterOrEqualToWidthBreakPoint(parentWidthBreakpoint, converterParamWidthBreakpoint);
                }
            }

            // A missing or bad parameter collapses the element.
            return result == true ? Visibility.Visible : Visibility.Collapsed;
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
