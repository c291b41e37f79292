namespace DaldeLix.UX.WPF.Extensions
{
    using DaldeLix.UX.WPF.Controls;
    using System.Windows.Data;

    /// <summary>
    /// Extension class for IValueConverter, IMultiValueConverter
    /// </summary>
    public static class WidthBreakPointConverterExtension
    {
        /// <summary>
        /// Check for Given WidthBreakpoint should be greater than or equals to ConverterParamWidthBreakPoint
        /// </summary>
        /// <param name="valueConverter">Source IValueConverter</param>
        /// <param name="widthBreakpoint">Width Breakpoint</param>
        /// <param name="converterParamWidthBreakPoint">Converter parameter WidthBreakpoint</param>
        /// <returns>Result in true(Match width threshold) false(Not Match width threshold)</returns>
        public static bool CheckGreaterOrEqualToWidthBreakPoint(this IValueConverter valueConverter, WidthBreakpoints widthBreakpoint, WidthBreakpoints converterParamWidthBreakPoint)
        {
            return ValidateGreaterOrEqualToWidthBreakPoint(widthBreakpoint, converterParamWidthBreakPoint);
        }

        /// <summary>
        /// Check for Given WidthBreakpoint should be greater than or equals to ConverterParamWidthBreakPoint
        /// </summary>
        /// <param name="multiValueConverter">Source IMultiValueConverter</param>
        /// <param name="widthBreakpoint">Width Breakpoint</param>
        /// <param name="converterParamWidthBreakPoint">Converter parameter WidthBreakpoint</param>
        /// <returns>Result in true(Match width threshold) false(Not Match width threshold)</returns>
        public static bool CheckGreaterOrEqualToWidthBreakPoint(this IMultiValueConverter multiValueConverter, WidthBreakpoints widthBreakpoint, WidthBreakpoints converterParamWidthBreakPoint)
        {
            return ValidateGreaterOrEqualToWidthBreakPoint(widthBreakpoint, converterParamWidthBreakPoint);
        }

        /// <summary>
        /// Check for Given WidthBreakpoint should be less than or equals to ConverterParamWidthBreakPoint
        /// </summary>
        /// <param name="valueConverter">Source IValueConverter</param>
        /// <param name="widthBreakpoint">Width Breakpoint</param>
        /// <param name="converterParamWidthBreakPoint">Converter parameter WidthBreakpoint</param>
        /// <returns>Result in true(Match width threshold) false(Not Match width threshold)</returns>
        public static bool CheckLessOrEqualToWidthBreakPoint(this IValueConverter valueConverter, WidthBreakpoints widthBreakpoint, WidthBreakpoints converterParamWidthBreakPoint)
        {
            return ValidateLessOrEqualToWidthBreakPoint(widthBreakpoint, converterParamWidthBreakPoint);
        }

        /// <summary>
        /// Check for Given WidthBreakpoint should be less than or equals to ConverterParamWidthBreakPoint
        /// </summary>
        /// <param name="multiValueConverter">Source IMultiValueConverter</param>
        /// <param name="widthBreakpoint">Width Breakpoint</param>
        /// <param name="converterParamWidthBreakPoint">Converter parameter WidthBreakpoint</param>
        /// <returns>Result in true(Match width threshold) false(Not Match width threshold)</returns>
        public static bool CheckLessOrEqualToWidthBreakPoint(this IMultiValueConverter multiValueConverter, WidthBreakpoints widthBreakpoint, WidthBreakpoints converterParamWidthBreakPoint)
        {
            return ValidateLessOrEqualToWidthBreakPoint(widthBreakpoint, converterParamWidthBreakPoint);
        }

        /// <summary>
        /// Validate Greater or Equal to WidthBreakPoint
        /// </summary>
        /// <param name="widthBreakpoint">Width Breakpoint</param>
        /// <param name="converterParamWidthBreakPoint">Converter parameter WidthBreakpoint</param>
        /// <returns>Result in true(Match width threshold) false(Not Match width threshold)</returns>
        private static bool ValidateGreaterOrEqualToWidthBreakPoint(WidthBreakpoints widthBreakpoint, WidthBreakpoints converterParamWidthBreakPoint)
        {
            // Any breakpoint value outside the seven cases leaves this false, so converters fall
            // back to their "not matched" output.
            bool result = false;
            // The switch relies on the enum being declared in ascending order from ExtraSmall to
            // TripleExtraLarge; the range checks compare the underlying values.
            switch (converterParamWidthBreakPoint)
            {
                case WidthBreakpoints.ExtraSmall:
                    // With ExtraSmall as the threshold every defined breakpoint matches, for
                    // example Medium >= ExtraSmall gives true.
                    if (widthBreakpoint <= WidthBreakpoints.TripleExtraLarge)
                    {
                        result = true;
                    }

                    break;
                case WidthBreakpoints.Small:
                    // The upper bound TripleExtraLarge keeps out undefined values above the
                    // largest breakpoint; for example Large against Small gives true and
                    // ExtraSmall gives false.
                    if (widthBreakpoint >= WidthBreakpoints.Small && widthBreakpoint <= WidthBreakpoints.TripleExtraLarge)
                    {
                        result = true;
                    }

                    break;
                case WidthBreakpoints.Medium:
                    if (widthBreakpoint >= WidthBreakpoints.Medium && widthBreakpoint <= WidthBreakpoints.TripleExtraLarge)
                    {
                        result = true;
                    }

                    break;
                case WidthBreakpoints.Large:
                    if (widthBreakpoint >= WidthBreakpoints.Large && widthBreakpoint <= WidthBreakpoints.TripleExtraLarge)
                    {
                        result = true;
                    }

                    break;
                case WidthBreakpoints.ExtraLarge:
                    if (widthBreakpoint >= WidthBreakpoints.ExtraLarge && widthBreakpoint <= WidthBreakpoints.TripleExtraLarge)
                    {
                        result = true;
                    }

                    break;
                case WidthBreakpoints.DoubleExtraLarge:
                    if (widthBreakpoint >= WidthBreakpoints.DoubleExtraLarge && widthBreakpoint <= WidthBreakpoints.TripleExtraLarge)
                    {
                        result = true;
                    }

                    break;
                case WidthBreakpoints.TripleExtraLarge:
                    // At the top threshold only an exact match qualifies, because nothing defined
                    // lies above it.
                    if (widthBreakpoint == WidthBreakpoints.TripleExtraLarge)
                    {
                        result = true;
                    }

                    break;
            }

            return result;
        }

        /// <summary>
        /// Validate Less or Equal to WidthBreakPoint
        /// </summary>
        /// <param name="widthBreakpoint">Width Breakpoint</param>
        /// <param name="converterParamWidthBreakPoint">Converter parameter WidthBreakpoint</param>
        /// <returns>Result in true(Match width threshold) false(Not Match width threshold)</returns>
        private static bool ValidateLessOrEqualToWidthBreakPoint(WidthBreakpoints widthBreakpoint, WidthBreakpoints converterParamWidthBreakPoint)
        {
            // Any breakpoint value outside the seven cases leaves this false, so callers keep
            // their "not matched" output.
            bool result = false;
            switch (converterParamWidthBreakPoint)
            {
                case WidthBreakpoints.TripleExtraLarge:
                    // With TripleExtraLarge as the threshold every breakpoint at or below it
                    // matches, for example Small gives true.
                    if (widthBreakpoint <= WidthBreakpoints.TripleExtraLarge)
                    {
                        result = true;
                    }

                    break;
                case WidthBreakpoints.DoubleExtraLarge:
                    if (widthBreakpoint <= WidthBreakpoints.DoubleExtraLarge)
                    {
                        result = true;
                    }

                    break;
                case WidthBreakpoints.ExtraLarge:
                    if (widthBreakpoint <= WidthBreakpoints.ExtraLarge)
                    {
                        result = true;
                    }

                    break;
                case WidthBreakpoints.Large:
                    if (widthBreakpoint <= WidthBreakpoints.Large)
                    {
                        result = true;
                    }

                    break;
                case WidthBreakpoints.Medium:
                    // For example Small against Medium gives true and Large gives false.
                    if (widthBreakpoint <= WidthBreakpoints.Medium)
                    {
                        result = true;
                    }

                    break;
                case WidthBreakpoints.Small:
                    if (widthBreakpoint <= WidthBreakpoints.Small)
                    {
                        result = true;
                    }

                    break;
                case WidthBreakpoints.ExtraSmall:
                    // At the bottom threshold only an exact ExtraSmall match qualifies.
                    if (widthBreakpoint == WidthBreakpoints.ExtraSmall)
                    {
                        result = true;
                    }

                    break;
            }

            return result;
        }
    }
}
