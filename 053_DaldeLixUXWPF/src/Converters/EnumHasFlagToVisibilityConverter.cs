namespace DaldeLix.UX.WPF.Converters
{
    using System;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Markup;

    /// <summary>
    /// Enum Has Flag to Visibility Converter class.
    /// </summary>
    [ValueConversion(typeof(Enum), typeof(Visibility))]
    internal class EnumHasFlagToVisibilityConverter : MarkupExtension, IValueConverter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EnumHasFlagToVisibilityConverter"/> class.
        /// </summary>
        public EnumHasFlagToVisibilityConverter()
        {
            this.TrueResult = Visibility.Visible;
            this.FalseResult = Visibility.Collapsed;
        }

        /// <summary>
        /// Gets or sets the True Result.
        /// </summary>
        public Visibility TrueResult { get; set; }

        /// <summary>
        /// Gets or sets the False Result.
        /// </summary>
        public Visibility FalseResult { get; set; }

        /// <summary>
        /// The Provide Value.
        /// </summary>
        /// <param name="serviceProvider">The serviceProvider.</param>
        /// <returns>The provide value.</returns>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        /// <summary>
        /// The Convert.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">The targetType.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>The Return Value.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var res = false;

            // If we want to bind true->Collapsed and false->Visible then
            // we can set TrueResult to 'Collapsed' and FalseResult to 'Visible'.
            try
            {
                // A value or parameter that is null or not an enum makes the cast or HasFlag
                // throw, which gives the false result. HasFlag also throws when the two are
                // different enum types.
                res = ((Enum)value).HasFlag((Enum)parameter);
            }
            catch (Exception)
            {
            }

            // The two results can be swapped to get inverted visibility.
            return res ? this.TrueResult : this.FalseResult;
        }

        /// <summary>
        /// The Convert Back.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">The targetType.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>The Return Value.</returns>
        /// <exception cref="NotSupportedException">Not Supported Exception.</exception>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
