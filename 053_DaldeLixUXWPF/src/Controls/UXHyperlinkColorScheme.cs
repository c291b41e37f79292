/*
 * Hyperlink color scheme, Primary or Secondary. The default is Primary.
 */
namespace DaldeLix.UX.WPF.Controls
{
    public enum UXHyperlinkColorScheme
    {
        Primary,
        Secondary
    }
}
