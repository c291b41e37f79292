/*
 * Width bands in ascending order, from below 640 up to 2560 and above.
 */
namespace DaldeLix.UX.WPF.Controls
{
    public enum WidthBreakpoints
    {
        ExtraSmall,
        Small,
        Medium,
        Large,
        ExtraLarge,
        DoubleExtraLarge,
        TripleExtraLarge
    }
}
