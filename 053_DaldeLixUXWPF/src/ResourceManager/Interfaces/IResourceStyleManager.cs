/*
 * Fluent style contract returning IResourceManager from each method: base and default control
 * styles are added or removed per UXControlName or all at once, and custom styles are added or
 * removed as params arrays of dictionaries or URIs, with a remove-all for installed custom styles.
 */
using DaldeLix.UX.WPF.ResourceManager.Enums;
using System;
using System.Windows;

namespace DaldeLix.UX.WPF.ResourceManager.Interfaces;

public interface IResourceStyleManager
{
    IResourceManager AddControlBaseStyle(UXControlName uxControlName);
    IResourceManager RemoveControlBaseStyle(UXControlName uxControlName);
    IResourceManager AddAllControlBaseStyles();
    IResourceManager RemoveAllControlBaseStyles();

    IResourceManager AddDefaultUXControlStyle(UXControlName uxControlName);
    IResourceManager RemoveDefaultUXControlStyle(UXControlName uxControlName);
    IResourceManager AddAllDefaultUXControlStyles();
    IResourceManager RemoveAllDefaultUXControlStyles();

    IResourceManager AddCustomStyles(params ResourceDictionary[] resourceDictionaries);
    IResourceManager AddCustomStyles(params Uri[] resourceDictionaryUriArray);
    IResourceManager RemoveCustomStyles(params ResourceDictionary[] resourceDictionaries);
    IResourceManager RemoveCustomStyles(params Uri[] resourceDictionaryUriArray);
    IResourceManager RemoveAllInstalledCustomStyles();
}
