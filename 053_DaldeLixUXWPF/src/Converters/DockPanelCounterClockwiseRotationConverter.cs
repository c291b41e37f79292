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
    /// Rotate the parameter DockPanel property value to Counter Clockwise of WidthBreakpoint to Converter value
    /// </summary>
    public class DockPanelCounterClockwiseRotationConverter : MarkupExtension, IMultiValueConverter
    {
        /// <summary>
        /// The Convert method of IMultiValueConverter that rotate the values to Counter clockwise
        /// </summary>
        /// <param name="values">Values of WidthBreakpoints</param>
        /// <param name="targetType">The target Type</param>
        /// <param name="parameter">Parameter value Dock</param>
        /// <param name="culture">Culture</param>
        /// <returns>The Rotated Dock</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Both the current breakpoint and the threshold must be bound, and a Dock parameter
            // must be supplied; otherwise null is returned to the binding.
            if (values == null || values.Length < 2 || parameter == null)
            {
                return null;
            }

            bool result = false;

            if (values[0] is WidthBreakpoints)
            {
                var currentWidthBreakpoint = (WidthBreakpoints)values[0];

                if (values[1] is WidthBreakpoints)
                {
                    var converterParamWidthBreakpoint = (WidthBreakpoints)values[1];
                    // Rotation applies at or below the threshold, that is when the window is
                    // narrower; wider windows keep the given side.
                    result = this.CheckLessOrEqualToWidthBreakPoint(currentWidthBreakpoint, converterParamWidthBreakpoint);
                }
            }

            if (result)
            {
                if (parameter is Dock)
                {
                    switch ((Dock)parameter)
                    {
                        // The rotation is counter-clockwise: Top becomes Left, Left becomes
                        // Bottom, Bottom becomes Right and Right becomes Top, the mirror of the
                        // clockwise converter.
                        case Dock.Top: return Dock.Left;
                        case Dock.Bottom: return Dock.Right;
                        case Dock.Left: return Dock.Bottom;
                        case Dock.Right: return Dock.Top;
                    }
                }

                // This is reached only when rotation applies and the parameter is not a Dock, so a
                // wrong parameter shows up only at narrow widths.
                throw new ArgumentException("Invalid parameter value");
            }
            else
            {
                // When no rotation applies the parameter is returned as it is, even if it is not a
                // Dock.
                return parameter;
            }
        }

        /// <summary>
        /// The ConvertBack method of IMultiValueConverter that does not used in this class
        /// </summary>
        /// <param name="value">Source value</param>
        /// <param name="targetTypes">The target type</param>
        /// <param name="parameter">Parameter value</param>
        /// <param name="culture">Culture</param>
        /// <returns>ConvertBack</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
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
