/*
 * Busy indicator style, Primary or Secondary. The default is Primary.
 */
namespace DaldeLix.UX.WPF.Controls
{
    public enum UXBusyIndicatorType
    {
        Primary,
        Secondary
    }
}
