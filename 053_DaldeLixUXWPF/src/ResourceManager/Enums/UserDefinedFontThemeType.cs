/*
 * Short names for the two user-defined fonts, equal to FontThemeType values 3 and 4.
 */
namespace DaldeLix.UX.WPF.ResourceManager.Enums;

public enum UserDefinedFontThemeType
{
    DefaultFont = FontThemeType.UserDefinedDefaultFont,
    SystemFont = FontThemeType.UserDefinedSystemFont
}
