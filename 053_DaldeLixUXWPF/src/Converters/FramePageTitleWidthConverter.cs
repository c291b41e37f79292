namespace DaldeLix.UX.WPF.Converters
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using System.Windows.Markup;

    /// <summary>
    /// Converter for getting the calculated page title width according to given indent value.
    /// </summary>
    public class FramePageTitleWidthConverter : MarkupExtension, IMultiValueConverter
    {
        /// <summary>
        /// Converter to Convert the WidthBreakpoint of Frame to Frame Title Width based on the page title margin
        /// </summary>
        /// <param name="values">Values of Frame Title Width, Left and Right Indent values.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">Converter Parameter.</param>
        /// <param name="culture">Culture.</param>
        /// <returns>Updated Frame Title Width based on the Left and Right Indent value.</returns>
        public object Convert(
            object[] values,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            try
            {
                // In Fixed mode, or when no values are given, NaN is returned so the width falls
                // back to automatic sizing.
                if (ResourceManager.ResourceManager.CurrentResponsiveUIType != ResourceManager.Enums.ResponsiveUIType.None && values != null)
                {
                    // Exactly six values are needed in this order: title width, left indent, right
                    // indent, switch button width, wind down/up width and hitbox width.
                    if (values.Length == 6)
                    {
                        double defaultSpaceBetweenTitleAction = 20;
                        // A direct cast to double throws for any boxed non-double, such as an
                        // unset value or an int, and the catch then gives NaN.
                        double frameTitleWidth = (double)values[0];
                        double frameLeftIndent = (double)values[1];
                        double frameRightIndent = (double)values[2];
                        double resolutionSwitchButtonWidth = (double)values[3];
                        double windDownAndWindUpWidth = (double)values[4];
                        double frameHitboxWidth = (double)values[5];
                        // For example 1000 - (30 + 30 + 18 + 40 + 24 + 20) = 838. The result can
                        // be negative when the parts exceed the title width.
                        return frameTitleWidth - (frameLeftIndent + frameRightIndent + resolutionSwitchButtonWidth + windDownAndWindUpWidth + frameHitboxWidth + defaultSpaceBetweenTitleAction);
                    }
                }

                return double.NaN;
            }
            catch
            {
                // Any failure, including a bad cast, yields NaN rather than an exception in the
                // binding.
                return double.NaN;
            }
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
