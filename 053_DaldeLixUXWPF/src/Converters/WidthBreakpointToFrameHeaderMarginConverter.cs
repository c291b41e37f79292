namespace DaldeLix.UX.WPF.Converters
{
    using DaldeLix.UX.WPF.Controls;
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Markup;

    /// <summary>
    /// This class will convert the given header width breakpoint to corresponding header margin
    /// if current breakpoint is          extra small                 then margin to set is 40, 0, 40, 0
    /// if current breakpoint is          small                       then margin to set is 40, 0, 40, 0
    /// if current breakpoint is          medium                      then margin to set is 40, 0, 40, 0
    /// if current breakpoint is          large                       then margin to set is 44, 0, 44, 0
    /// if current breakpoint is          extra large                 then margin to set is 56, 0, 56, 0
    /// if current breakpoint is          double extra large          then margin to set is 0, 0, 0, 0
    /// if current breakpoint is          triple extra large          then margin to set is 0, 0, 0, 0
    /// </summary>
    internal class WidthBreakpointToFrameHeaderMarginConverter : MarkupExtension, IValueConverter
    {
        /// <summary>
        /// Converter to Convert the WidthBreakpoint of Frame Header to the corresponding header margin
        /// </summary>
        /// <param name="value">Width Breakpoint of Frame.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">Converter Parameter.</param>
        /// <param name="culture">Culture.</param>
        /// <returns>A Thickness as converted from WidthBreakpoint</returns>
        public object Convert(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            // A non-breakpoint value, or a value outside the seven cases, gives zero margin.
            Thickness returnMargin = new Thickness(0);

            if (value is WidthBreakpoints)
            {
                var widthBreakpoint = (WidthBreakpoints)value;

                switch (widthBreakpoint)
                {
                    // ExtraSmall through Medium share a 40 horizontal inset, Large uses 44 and
                    // ExtraLarge uses 56; top and bottom are always 0.
                    case WidthBreakpoints.ExtraSmall:
                        returnMargin = new Thickness(40, 0, 40, 0);
                        break;

                    case WidthBreakpoints.Small:
                        returnMargin = new Thickness(40, 0, 40, 0);
                        break;

                    case WidthBreakpoints.Medium:
                        returnMargin = new Thickness(40, 0, 40, 0);
                        break;

                    case WidthBreakpoints.Large:
                        returnMargin = new Thickness(44, 0, 44, 0);
                        break;

                    case WidthBreakpoints.ExtraLarge:
                        returnMargin = new Thickness(56, 0, 56, 0);
                        break;

                    // At DoubleExtraLarge and above there is no inset; the width is limited
                    // elsewhere, for example by the fixed header width.
                    case WidthBreakpoints.DoubleExtraLarge:
                        returnMargin = new Thickness(0);
                        break;

                    case WidthBreakpoints.TripleExtraLarge:
                        returnMargin = new Thickness(0);
                        break;
                }
            }

            return returnMargin;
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
