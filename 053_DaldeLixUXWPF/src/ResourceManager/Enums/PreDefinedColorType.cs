/*
 * The three predefined color themes, numbered 0 to 2 like the first three ColorThemeType members.
 */
namespace DaldeLix.UX.WPF.ResourceManager.Enums;

public enum PreDefinedColorType
{
    PreDefinedLightUI,
    PreDefinedDarkUI,
    PreDefinedHighContrastUI
}
