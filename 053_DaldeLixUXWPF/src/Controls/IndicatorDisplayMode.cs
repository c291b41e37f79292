/*
 * Indicator display mode, In or Out. The default is In.
 */
namespace DaldeLix.UX.WPF.Controls
{
    public enum IndicatorDisplayMode
    {
        In,
        Out,
    }
}
