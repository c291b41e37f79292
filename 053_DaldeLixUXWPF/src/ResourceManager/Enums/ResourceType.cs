/*
 * Categories of managed resource, from color themes through control styles to font themes; None is
 * the zero default.
 */
namespace DaldeLix.UX.WPF.ResourceManager.Enums;

internal enum ResourceType
{
    None,

    PreDefinedColorUITheme,

    UserDefinedColorUITheme,

    UserDefinedCustomColorUITheme,

    NonThemeColorDeclaration,

    ControlBaseStyle,

    DefaultControlStyle,

    CustomControlStyle,

    PreDefinedFontTheme,

    UserDefinedFontTheme
}
