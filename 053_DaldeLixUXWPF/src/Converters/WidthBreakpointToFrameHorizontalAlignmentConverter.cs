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
    /// Converter to convert the width breakpoint to frame horizontal alignment
    /// </summary>
    public class WidthBreakpointToFrameHorizontalAlignmentConverter : MarkupExtension, IValueConverter
    {
        /// <summary>
        /// Converter to Convert the WidthBreakpoint of Frame Content Panel
        /// </summary>
        /// <param name="value">Width Breakpoint of Frame.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">Converter Parameter.</param>
        /// <param name="culture">Culture.</param>
        /// <returns>A Horizontal Alignment as converted from WidthBreakpoint</returns>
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
                    // The parameter is the smallest breakpoint that centres the frame.
                    result = this.CheckGreaterOrEqualToWidthBreakPoint(parentWidthBreakpoint, converterParamWidthBreakpoint);
                }
            }

            // When wide the frame is centred, which together with a fixed width leaves equal side
            // space; otherwise it stretches to fill.
            return result == true ? HorizontalAlignment.Center : HorizontalAlignment.Stretch;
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
