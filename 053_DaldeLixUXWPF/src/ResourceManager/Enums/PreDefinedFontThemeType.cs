/*
 * The three predefined fonts, numbered 0 to 2 like the first three FontThemeType members.
 */
namespace DaldeLix.UX.WPF.ResourceManager.Enums;

public enum PreDefinedFontThemeType
{
    PreDefinedRobotoFont,
    PreDefinedDefaultFont,
    PreDefinedSystemFont
}
