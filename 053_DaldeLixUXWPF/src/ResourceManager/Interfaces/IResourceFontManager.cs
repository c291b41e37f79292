/*
 * Fluent font contract, with each method returning IResourceManager for chaining: font themes are
 * added or removed by FontThemeType, dictionaries are declared or removed per
 * UserDefinedFontThemeType as objects or URIs with a remove-all per type, and the installed font
 * theme can be removed.
 */
using DaldeLix.UX.WPF.ResourceManager.Enums;
using System;
using System.Windows;

namespace DaldeLix.UX.WPF.ResourceManager.Interfaces;

public interface IResourceFontManager
{
    IResourceManager AddFontTheme(FontThemeType fontThemeType);
    IResourceManager RemoveFontTheme(FontThemeType fontThemeType);

    IResourceManager DeclareUserDefinedFontResourceDictionaries(UserDefinedFontThemeType userDefinedFontThemeType, ResourceDictionary[] resourceDictionaries);
    IResourceManager DeclareUserDefinedFontResourceDictionaries(UserDefinedFontThemeType userDefinedFontThemeType, Uri[] resourceDictionaryUriArray);
    IResourceManager RemoveUserDefinedFontResourceDictionaries(UserDefinedFontThemeType userDefinedFontThemeType, ResourceDictionary[] resourceDictionaries);
    IResourceManager RemoveUserDefinedFontResourceDictionaries(UserDefinedFontThemeType userDefinedFontThemeType, Uri[] resourceDictionaryUriArray);
    IResourceManager RemoveAllUserDefinedFontResourceDictionaries(UserDefinedFontThemeType userDefinedFontThemeType);

    IResourceManager RemoveInstalledFontTheme();

}
