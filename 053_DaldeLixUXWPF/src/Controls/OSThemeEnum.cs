/*
 * Operating system theme, light or dark. The default is Light.
 */
namespace DaldeLix.UX.WPF.Controls
{
    public enum OSThemeEnum
    {
        Light,
        Dark,
    }
}
