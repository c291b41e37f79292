/*
 * Bundles a ResourceDictionary with its source URI, a short name taken from that URI, its resource
 * type and action, optional color and font themes and an extra flag. All of these are set once in
 * the constructor and are read-only afterwards.
 */
using DaldeLix.UX.WPF.ResourceManager.Enums;
using System.IO;
using System.Windows;

namespace DaldeLix.UX.WPF.ResourceManager.Classes;

internal class ResourceDictionaryInfo
{
    public ResourceDictionaryInfo(ResourceDictionary resourceDictionary, ResourceType resourceType, ResourceAction resourceAction, ColorThemeType? colorThemeType = null, FontThemeType? fontThemeType = null, bool isExtraResourceDictionary = false)
    {
        // A dictionary without a Source throws here, so the URI and name set below are never null.
        ArgumentNullException.ThrowIfNull(resourceDictionary.Source);
        ResourceDictionary = resourceDictionary;
        ResourceDictionaryUri = ResourceDictionary.Source;
        // The name drops the folders and the extension, so "/Themes/Fonts/Large.xaml" yields
        // "Large".
        ResourceDictionaryName = Path.GetFileNameWithoutExtension(ResourceDictionaryUri.ToString());
        ResourceType = resourceType;
        ResourceAction = resourceAction;
        ColorThemeType = colorThemeType;
        FontThemeType = fontThemeType;
        IsExtraResourceDictionary = isExtraResourceDictionary;
    }

    public ResourceDictionary ResourceDictionary { get; }

    public Uri ResourceDictionaryUri { get; }

    public string ResourceDictionaryName { get; }

    public ResourceType ResourceType { get; }

    public ResourceAction ResourceAction { get; }

    public ColorThemeType? ColorThemeType { get; }

    public FontThemeType? FontThemeType { get; }

    public bool IsExtraResourceDictionary { get; }
}
