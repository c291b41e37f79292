namespace DaldeLix.UX.WPF.Converters
{
    using DaldeLix.UX.WPF.Controls;
    using DaldeLix.UX.WPF.Extensions;
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using System.Windows.Markup;

    /// <summary>
    /// Converter to convert the width breakpoint for frame header
    /// </summary>
    public class WidthBreakpointToFrameHeaderWidthConverter : MarkupExtension, IValueConverter
    {
        /// <summary>
        /// This matches FrameContentWidth in WidthBreakpointToFrameWidthConverter, so header and
        /// content line up at wide breakpoints.
        /// </summary>
        private const double FrameHeaderWidth = 1328;

        /// <summary>
        /// Converter to Convert the WidthBreakpoint of Frame Content Panel
        /// </summary>
        /// <param name="value">Width Breakpoint of Frame.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">Converter Parameter.</param>
        /// <param name="culture">Culture.</param>
        /// <returns>A width as converted from WidthBreakpoint</returns>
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
                    // The parameter is the smallest breakpoint that gets the fixed width.
                    result = this.CheckGreaterOrEqualToWidthBreakPoint(parentWidthBreakpoint, converterParamWidthBreakpoint);
                }
            }

            // NaN is returned below the threshold or on bad input, which lets the header size
            // itself automatically.
            return result == true ? FrameHeaderWidth : double.NaN;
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
