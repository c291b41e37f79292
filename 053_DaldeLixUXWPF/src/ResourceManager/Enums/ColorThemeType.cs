/*
 * Every color theme kind, numbered from zero in declaration order, so UserDefinedLightUI is 3 and
 * UserDefinedNonThemeColor is 9; UserDefinedColorType reuses these values.
 */
namespace DaldeLix.UX.WPF.ResourceManager.Enums;

public enum ColorThemeType
{
    PreDefinedLightUI,
    PreDefinedDarkUI,
    PreDefinedHighContrastUI,

    UserDefinedLightUI,
    UserDefinedDarkUI,
    UserDefinedHighContrastUI,
    UserDefinedLightHighContrastUI,
    UserDefinedDarkHighContrastUI,
    UserDefinedCustomColorUI,

    UserDefinedNonThemeColor
}
