/*
 * Font theme kinds numbered from zero; UserDefinedDefaultFont is 3 and UserDefinedSystemFont is 4.
 */
namespace DaldeLix.UX.WPF.ResourceManager.Enums;

public enum FontThemeType
{
    PreDefinedRobotoFont,
    PreDefinedDefaultFont,
    PreDefinedSystemFont,

    UserDefinedDefaultFont,
    UserDefinedSystemFont
}
