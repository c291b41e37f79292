namespace DaldeLix.UX.WPF.Converters
{
    using DaldeLix.UX.WPF.Controls;
    using DaldeLix.UX.WPF.Extensions;
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using System.Windows.Markup;

    /// <summary>
    /// Converter to convert the width breakpoint of frame
    /// </summary>
    public class WidthBreakpointToFrameWidthConverter : MarkupExtension, IValueConverter
    {
        // FrameContentWidth = (Frame Max Width (1388)) minus (Frame Left indent (30)) minus (Frame Right indent (30)) = 1328
        private const double FrameContentWidth = 1328;
        /// <summary>
        /// ExtraSmall always gets this width, whatever threshold is passed.
        /// </summary>
        private const double ExtraSmallFrameWidth = 560;

        /// <summary>
        /// Converter to Convert the WidthBreakpoint of Frame Content Panel
        /// </summary>
        /// <param name="value">Width Breakpoint of Frame.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">Converter Parameter.</param>
        /// <param name="culture">Culture.</param>
        /// <returns>A width as converted from WidthBreakpoint or ExtraSmallFrameWidth if width breakpoint is Extra small</returns>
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

                    // This check runs before the threshold comparison, so an ExtraSmall threshold
                    // can never give FrameContentWidth for ExtraSmall.
                    if (parentWidthBreakpoint == WidthBreakpoints.ExtraSmall)
                    {
                        return ExtraSmallFrameWidth;
                    }

                    result = this.CheckGreaterOrEqualToWidthBreakPoint(parentWidthBreakpoint, converterParamWidthBreakpoint);
                }
            }

            // NaN is returned below the threshold or on bad input, which lets the frame size
            // itself automatically.
            return result == true ? FrameContentWidth : double.NaN;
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
