/*
 * Theme choice whose default value is Unknown at zero; Light and Dark follow AppTheme as 2 and 3.
 */
namespace DaldeLix.UX.WPF.ResourceManager.Enums;

public enum ClientTheme
{
    Unknown = 0,
    AppTheme = 1,
    Light,
    Dark,
}
