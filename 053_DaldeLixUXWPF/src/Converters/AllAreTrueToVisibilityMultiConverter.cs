namespace DaldeLix.UX.WPF.Converters
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Data;
    using System.Windows.Markup;
    using System.Windows;

    /// <summary>
    /// This converter will return the true result when all bool member values are true.
    /// </summary>
    [ValueConversion(typeof(bool), typeof(Visibility))]
    public class AllAreTrueToVisibilityMultiConverter : MarkupExtension, IMultiValueConverter
    {
        /// <summary>
        /// Initializes a new instance of the AllAreTrueToVisibilityMultiConverter class.
        /// </summary>
        public AllAreTrueToVisibilityMultiConverter()
        {
            this.ValueTrueResult = Visibility.Visible;
            this.ValueFalseResult = Visibility.Collapsed;
        }

        /// <summary>
        /// Gets or sets the Result to return when value is true.
        /// </summary>
        public Visibility ValueTrueResult { get; set; }

        /// <summary>
        /// Gets or sets the Result to return when value is false.
        /// </summary>
        public Visibility ValueFalseResult { get; set; }

        /// <summary>
        /// Converts all bool-typed values to a visibility.
        /// </summary>
        /// <param name="values">The values from members.</param>
        /// <param name="targetType">Binding target type</param>
        /// <param name="parameter">Binding Parameter</param>
        /// <param name="culture">Binding Culture</param>
        /// <returns>The converted result.</returns>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var res = false;

            try
            {
                // Values that are not bool are skipped. If every value is non-bool, or the array
                // is empty, the result stays false.
                if (values != null && values.Length > 0)
                {
                    foreach (var v in values)
                    {
                        if (v is bool)
                        {
                            var bv = (bool)v;
                            // The first false value ends the loop with the false result. For
                            // example, (true, "x", true) gives the true result, and (true, false)
                            // gives the false result.
                            if (!bv)
                            {
                                res = false;
                                break;
                            }
                            else
                            {
                                res = true;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure falls back to the false result.
                res = false;
            }

            return res ? this.ValueTrueResult : this.ValueFalseResult;
        }

        /// <summary>
        /// ConvertBack is not supported.
        /// </summary>
        /// <param name="value">Target value</param>
        /// <param name="targetTypes">The type from converted value</param>
        /// <param name="parameter">Binding Parameter</param>
        /// <param name="culture">Binding Culture</param>
        /// <returns>nothing acturally</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Markup Extension Provide Value Interface
        /// </summary>
        /// <param name="serviceProvider">service</param>
        /// <returns>information</returns>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
