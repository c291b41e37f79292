/*
 * Light and dark application themes. An unset value is Light.
 */
namespace DaldeLix.UX.WPF.Controls
{ 
    public enum AppThemeEnum
    {
        Light, 
        Dark,
    }
}
