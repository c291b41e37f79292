namespace DaldeLix.UX.WPF.Converters
{
    using DaldeLix.UX.WPF.Controls;
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Markup;

    /// <summary>
    /// This class will convert the given frame width breakpoint to corresponding frame margin
    /// If current breakpoint is equal or greater than extra small then margin to set is 40, 0, 40, 0
    /// if current breakpoint is          small                       then margin to set is 40, 0, 40, 0
    /// if current breakpoint is          medium                      then margin to set is 40, 0, 40, 0
    /// if current breakpoint is          large                       then margin to set is 44, 0, 44, 0
    /// if current breakpoint is          extra large                 then margin to set is 56, 0, 56, 0
    /// if current breakpoint is          double extra large          then margin to set is 0 , 0, 0, 0
    /// if current breakpoint is          tripple extra large         then margin to set is 0 , 0, 0, 0
    /// </summary>
    public class WidthBreakpointToFrameMarginConverter : MarkupExtension, IMultiValueConverter
    {
        /// <summary>
        /// Converter to Convert the WidthBreakpoint of Frame to corresponding frame margin
        /// set 0, 0, 0, 0 for >= Double Extra Large
        /// set 56, 0, 56, 0 for    Extra Large
        /// set 44, 0, 44, 0 for    Large
        /// set 40, 0, 40, 0 for    Medium
        /// set 40, 0, 40, 0 for    Small
        /// set 40, 0, 40, 0 for    Extra Small
        /// The right margin is reduced by 18 when the resolution switch button is visible.
        /// </summary>
        /// <param name="values">Array of values passed as parameter.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">Converter Parameter.</param>
        /// <param name="culture">Culture.</param>
        /// <returns>A Thickness as converted from WidthBreakpoint</returns>
        public object Convert(
            object[] values,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            // This is the default for breakpoint values outside the seven cases.
            Thickness returnMargin = new Thickness(0);

            if (values != null)
            {
                // Only the first element is required; a non-breakpoint there falls through to the
                // IndentAll resource.
                if (values[0] is WidthBreakpoints)
                {
                    var widthBreakpoint = (WidthBreakpoints)values[0];
                    // The second value is optional; when it is absent or not Visible, the full
                    // symmetric margin is used.
                    bool isResolutionSwitchButtonVisibile = values.Length == 2 && values[1] is Visibility && (Visibility)values[1] == Visibility.Visible;

                    switch (widthBreakpoint)
                    {
                        case WidthBreakpoints.ExtraSmall:
                            // With the switch button visible the right inset is 18 smaller, for
                            // example 40 - 18 = 22.
                            returnMargin = isResolutionSwitchButtonVisibile ? new Thickness(40, 0, 22, 0) : new Thickness(40, 0, 40, 0);
                            break;

                        case WidthBreakpoints.Small:
                            returnMargin = isResolutionSwitchButtonVisibile ? new Thickness(40, 0, 22, 0) : new Thickness(40, 0, 40, 0);
                            break;

                        case WidthBreakpoints.Medium:
                            returnMargin = isResolutionSwitchButtonVisibile ? new Thickness(40, 0, 22, 0) : new Thickness(40, 0, 40, 0);
                            break;

                        case WidthBreakpoints.Large:
                            // With the switch button visible the right inset is 44 - 18 = 26.
                            returnMargin = isResolutionSwitchButtonVisibile ? new Thickness(44, 0, 26, 0) : new Thickness(44, 0, 44, 0);
                            break;

                        case WidthBreakpoints.ExtraLarge:
                            // With the switch button visible the right inset is 56 - 18 = 38.
                            returnMargin = isResolutionSwitchButtonVisibile ? new Thickness(56, 0, 38, 0) : new Thickness(56, 0, 56, 0);
                            break;

                        case WidthBreakpoints.DoubleExtraLarge:
                            // From DoubleExtraLarge upward the margin stays zero whether or not
                            // the button is visible.
                            returnMargin = new Thickness(0);
                            break;

                        case WidthBreakpoints.TripleExtraLarge:
                            returnMargin = new Thickness(0);
                            break;
                    }

                    return returnMargin;
                }
            }

            // With no breakpoint, the application-wide IndentAll thickness is used when it exists;
            // otherwise the margin is zero.
            object frameMarginResource = Application.Current?.TryFindResource("IndentAll");

            if (frameMarginResource != null)
            {
                // This is a direct cast, so an IndentAll resource that is not a Thickness throws
                // here.
                returnMargin = (Thickness)frameMarginResource;
            }

            return returnMargin;
        }

        /// <summary>
        /// ConvertBack method of IMultiValueConverter class, Not used in this converter.
        /// </summary>
        /// <param name="value">Value.</param>
        /// <param name="targetTypes">The target types.</param>
        /// <param name="parameter">Converter Parameter.</param>
        /// <param name="culture">Culture.</param>
        /// <returns>ConvertBack.</returns>
        public object[] ConvertBack(
            object value,
            Type[] targetTypes,
            object parameter,
            CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The ProvideValue method of MarkupExtension that provides the IMultiValueConverter
        /// </summary>
        /// <param name="serviceProvider">Service Provider</param>
        /// <returns>IMultiValueConverter</returns>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
