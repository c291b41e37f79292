/*
 * Link color scheme, Primary or Secondary. The default is Primary.
 */
namespace DaldeLix.UX.WPF.Controls
{
    public enum UXLinkColorScheme
    {
        Primary,
        Secondary
    }
}
