/*
 * Fluent contract for color resources: every method returns an IResourceManager, so calls chain
 * and can end in that type's stage and commit steps. Extra dictionaries are declared or removed
 * per predefined color theme, user-defined dictionaries per user-defined color type, and non-theme
 * color dictionaries with no theme key; each group accepts dictionaries either as objects or as
 * URIs and has a remove-all. Themes are added or removed by ColorThemeType, light and dark can be
 * swapped, and explicit light, dark or app theme usage can be chosen or reset.
 */
using DaldeLix.UX.WPF.ResourceManager.Enums;
using System;
using System.Windows;

namespace DaldeLix.UX.WPF.ResourceManager.Interfaces;

public interface IResourceColorManager
{
    IResourceManager DeclareExtraPreDefinedColorUIResourceDictionaries(PreDefinedColorType preDefinedColorType, ResourceDictionary[] resourceDictionaries);
    IResourceManager DeclareExtraPreDefinedColorUIResourceDictionaries(PreDefinedColorType preDefinedColorType, Uri[] resourceDictionaryUriArray);
    IResourceManager RemoveExtraPreDefinedColorUIResourceDictionaries(PreDefinedColorType preDefinedColorType, ResourceDictionary[] resourceDictionaries);
    IResourceManager RemoveExtraPreDefinedColorUIResourceDictionaries(PreDefinedColorType preDefinedColorType, Uri[] resourceDictionaryUriArray);
    IResourceManager RemoveAllExtraPreDefinedColorUIResourceDictionaries(PreDefinedColorType preDefinedColorType);

    IResourceManager AddColorUITheme(ColorThemeType colorThemeType);
    IResourceManager RemoveColorUITheme(ColorThemeType colorThemeType);
    IResourceManager SwapDarkAndLightThemes();
    IResourceManager RemoveInstalledColorUITheme();

    IResourceManager DeclareUserDefinedColorUIResourceDictionaries(UserDefinedColorType userDefinedColorType, ResourceDictionary[] resourceDictionaries);
    IResourceManager DeclareUserDefinedColorUIResourceDictionaries(UserDefinedColorType userDefinedColorType, Uri[] resourceDictionaryUriArray);
    IResourceManager RemoveUserDefinedColorUIResourceDictionaries(UserDefinedColorType userDefinedColorType, ResourceDictionary[] resourceDictionaries);
    IResourceManager RemoveUserDefinedColorUIResourceDictionaries(UserDefinedColorType userDefinedColorType, Uri[] resourceDictionaryUriArray);
    IResourceManager RemoveAllUserDefinedColorUIResourceDictionaries(UserDefinedColorType userDefinedColorType);

    /// <summary>
    /// Because these take params arrays, callers can pass any number of dictionaries or URIs,
    /// including none, without building an array.
    /// </summary>
    IResourceManager AddNonThemeColorResourceDictionaries(params ResourceDictionary[] resourceDictionaries);
    IResourceManager AddNonThemeColorResourceDictionaries(params Uri[] resourceDictionaryUriArray);
    IResourceManager RemoveNonThemeColorResourceDictionaries(params ResourceDictionary[] resourceDictionaries);
    IResourceManager RemoveNonThemeColorResourceDictionaries(params Uri[] resourceDictionaryUriArray);
    IResourceManager RemoveAllNonThemeColorResourceDictionaries();

    IResourceManager UseLightTheme();
    IResourceManager UseDarkTheme();
    IResourceManager UseAppTheme();
    IResourceManager ResetExplicitThemeUsage();
}
