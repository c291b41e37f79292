namespace DaldeLix.UX.WPF.Converters
{
    using DaldeLix.UX.WPF.Controls;
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Markup;

    /// <summary>
    /// This class will convert the WidthBreakpoint and return the corresponding icon margin
    /// If the value is not a width breakpoint, in that case apply left margin
    /// </summary>
    internal class FrameIconMarginConverter : MarkupExtension, IValueConverter
    {
        /// <summary>
        /// Converter to Convert the WidthBreakpoint of Frame to Frame Icon Margin
        /// </summary>
        /// <param name="value">Width Breakpoint of Frame.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">Converter Parameter.</param>
        /// <param name="culture">Culture.</param>
        /// <returns>Frame Icon Margin.</returns>
        public object Convert(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            // Any breakpoint at all gives the same margin, so only whether a breakpoint is present
            // matters, not which one it is.
            if (value is WidthBreakpoints)
            {
                var widthBreakpoint = (WidthBreakpoints)value;

                // There is no left inset whenever a breakpoint is bound.
                return new Thickness(0, 5, 5, 5);
            }

            // A null or non-breakpoint value gets a 45 left inset, while the other sides stay 5.
            return new Thickness(45, 5, 5, 5);
        }

        /// <summary>
        /// ConvertBack method of IValueConverter class, Not used in this converter.
        /// </summary>
        /// <param name="value">Value.</param>
        /// <param name="targetType">The target type.</param>
        /// <param name="parameter">Converter Parameter.</param>
        /// <param name="culture">Culture.</param>
        /// <returns>ConvertBack.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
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
