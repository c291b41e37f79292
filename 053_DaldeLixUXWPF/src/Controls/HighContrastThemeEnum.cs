/*
 * High-contrast theme choice. None is the zero default.
 */
namespace DaldeLix.UX.WPF.Controls
{
    public enum HighContrastThemeEnum
    {
        None,
        Black,
        White,
    }
}
