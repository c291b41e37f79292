/*
 * Expander style, Primary or Secondary. The default is Primary.
 */
namespace DaldeLix.UX.WPF.Controls
{
    public enum UXExpanderType
    {
        Primary,
        Secondary
    }
}
