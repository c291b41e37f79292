/*
 * User-defined color themes that share ColorThemeType values, so a cast keeps the kind:
 * UserDefinedLightUI is 3, UserDefinedCustomColorUI is 8, and values 6 and 7 have no member here.
 */
namespace DaldeLix.UX.WPF.ResourceManager.Enums;

public enum UserDefinedColorType
{
    UserDefinedLightUI = ColorThemeType.UserDefinedLightUI,
    UserDefinedDarkUI = ColorThemeType.UserDefinedDarkUI,
    UserDefinedHighContrastUI = ColorThemeType.UserDefinedHighContrastUI,

    UserDefinedCustomColorUI = ColorThemeType.UserDefinedCustomColorUI
}
