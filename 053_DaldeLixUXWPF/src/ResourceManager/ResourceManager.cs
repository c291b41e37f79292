/*
 * Keeps track of which WPF resource dictionaries the manager should hold for control base styles,
 * color themes and custom styles. It does this by writing ResourceDictionaryInfo entries, keyed by
 * dictionary name, into the shared StyleResourceDictionaries and ColorResourceDictionaries
 * collections. Public methods pass a ResourceAction to a private AddOr... method and return this,
 * so calls can be chained. A removal is usually stored as an entry whose action is Remove rather
 * than by deleting the key. Color-theme entries of the requested type are the exception: they are
 * deleted first and then written again. Most state is static and shared by every instance, and the
 * base-style, custom-style, installed-theme and swap methods take
 * ResourceManagerSharedResourceLock.
 */
using DaldeLix.UX.WPF.ResourceManager.Classes;
using DaldeLix.UX.WPF.ResourceManager.CustomExceptions;
using DaldeLix.UX.WPF.ResourceManager.Enums;
using DaldeLix.UX.WPF.ResourceManager.HelperMethods;
using DaldeLix.UX.WPF.ResourceManager.Interfaces;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;

namespace DaldeLix.UX.WPF.ResourceManager
{
    public sealed partial class ResourceManager : IResourceManager, IResourceStyleManager, IResourceColorManager, IResourceFontManager, IDisposable
    {
            #region Private Properties

        // Dictionary that holds resource dictionaries for every UxControl that has a base style
        internal static Dictionary<UXControlName, ResourceDictionary> UxControlBaseStyleDictionary;

        // Dictionary that hold resource dictionaries for every UxControl that hold the default control styles
        internal static Dictionary<UXControlName, ResourceDictionary> UxDefaultControlStyleDictionary;

        #endregion

        #region Private Fields

        /// <summary>
        /// Static, so one count is shared by every ResourceManager instance in the process rather
        /// than kept per object.
        /// </summary>
        private static int _numberOfActiveResourceManagerInstances = 0;

        /// <summary>
        /// Nullable and static: one installed type, or none, shared by all instances.
        /// </summary>
        private static ColorThemeType? _currentlyInstalledColorUIThemeType;
        private static FontThemeType? _currentlyInstalledFontThemeType;

        private static bool _resourcesLoaded;

        /// <summary>
        /// Each theme flag is a static, shared value paired with a staged value kept per instance.
        /// Both are nullable, so each flag can be true, false or unset.
        /// </summary>
        private static bool? _useAppTheme;
        private bool? _stagedUseAppTheme;

        private static bool? _useLightTheme;
        private bool? _stagedUseLightTheme;

        private static bool? _useDarkTheme;
        private bool? _stagedUseDarkTheme;

        /// <summary>
        /// Kept per instance, unlike the installed color theme type, which is static.
        /// </summary>
        private ColorThemeType?  _previousColorThemeType;

        private ResourceDictionary[] _toBeRemovedFromAllExtraPreDefined;
        private PreDefinedColorType _toBeRemovedPreDefinedColorType;
        #endregion

        #region Cyberel ResourceManager URIs

        // Fonts URIs - can be added or removed

        private const string CyberelRobotoFontResourceDictionaryUriString = "pack://application:,,,/LORVENIA.UX.WPF;component/Resources/Fonts/ResourceDictionaries/RobotoFontResourceDictionary.xaml";
        private const string CyberelUxControlDefaultFontsUriString = "pack://application:,,,/LORVENIA.UX.WPF;component/Resources/Fonts/ResourceDictionaries/UXControlDefaultFonts.xaml";
        private const string CyberelUxControlSystemFontsUriString = "pack://application:,,,/LORVENIA.UX.WPF;component/Resources/Fonts/ResourceDictionaries/UXControlSystemFonts.xaml";

        // Colors URIs - can be added or removed - URIs of predefined UI Color Themes

        private const string CyberelColorsUriString = "pack://application:,,,/LORVENIA.UX.WPF;component/Resources/Cyberel/ColorThemes/CyberelColors.xaml";
        /// <summary>
        /// The Cyberel theme URIs live under Resources/Cyberel, apart from the Default theme set
        /// below.
        /// </summary>
        private const string CyberelThemeLightUiUriString = "pack://application:,,,/LORVENIA.UX.WPF;component/Resources/Cyberel/ColorThemes/CyberelThemeLightUI.xaml";
        private const string CyberelThemeDarkUiUriString = "pack://application:,,,/LORVENIA.UX.WPF;component/Resources/Cyberel/ColorThemes/CyberelThemeDarkUI.xaml";
        private const string CyberelHighContrastUiUriString = "pack://application:,,,/LORVENIA.UX.WPF;component/Resources/Cyberel/ColorThemes/CyberelThemeHighContrastUI.xaml";

        // Other Default Styles URIs - can be added or removed

        private const string CyberelCommonStylesUriString = "pack://application:,,,/LORVENIA.UX.WPF;component/Resources/Cyberel/Styles/CommonStyles.xaml";
        private const string CyberelFocusVisualUriString = "pack://application:,,,/LORVENIA.UX.WPF;component/Resources/Cyberel/Styles/FocusVisual.xaml";
        private const string CyberelGeometriesUriString = "pack://application:,,,/LORVENIA.UX.WPF;component/Resources/Cyberel/Styles/Geometries.xaml";

        // UxControl Specific Default Base Styles

        private const string CyberelControlBaseStyleURIPrefixString = "pack://application:,,,/LORVENIA.UX.WPF;component/Resources/Cyberel/BaseStyles/";

        // UxControl Specific Default Control Styles

        private const string CyberelControlDefaultStyleURIPrefixString = "pack://application:,,,/LORVENIA.UX.WPF;component/Resources/DefaultControlStyles/";

        #endregion

        #region Default ResourceManager URIs
        ////////////////////////////////////////////
        //  ****  Default URI's  ****
        ////////////////////////////////////////////

        // Fonts URIs - can be added or removed
        private const string DefaultRobotoFontResourceDictionaryUriString = "pack://application:,,,/LORVENIA.UX.WPF;component/Resources/Fonts/ResourceDictionaries/RobotoFontResourceDictionary.xaml";
        /// <summary>
        /// These three font URIs are the same strings as the Cyberel font URIs, so both URI sets
        /// point at one set of font dictionaries.
        /// </summary>
        private const string DefaultUxControlDefaultFontsUriString = "pack://application:,,,/LORVENIA.UX.WPF;component/Resources/Fonts/ResourceDictionaries/UXControlDefaultFonts.xaml";
        private const string DefaultUxControlSystemFontsUriString = "pack://application:,,,/LORVENIA.UX.WPF;component/Resources/Fonts/ResourceDictionaries/UXControlSystemFonts.xaml";

        // Colors URIs - can be added or removed - Primary predefined UI Color Themes
        private const string DefaultColorsUriString = "pack://application:,,,/LORVENIA.UX.WPF;component/Resources/ColorThemes/Colors.xaml";
        /// <summary>
        /// The Default theme URIs sit under Resources/ColorThemes, without the Cyberel folder.
        /// </summary>
        private const string DefaultThemeDarkUiUriString = "pack://application:,,,/LORVENIA.UX.WPF;component/Resources/ColorThemes/ThemeDarkUI.xaml";
        private const string DefaultThemeLightUiUriString = "pack://application:,,,/LORVENIA.UX.WPF;component/Resources/ColorThemes/ThemeLightUI.xaml";
        private const string DefaultThemeHighContrastUiUriString = "pack://application:,,,/LORVENIA.UX.WPF;component/Resources/ColorThemes/ThemeHighContrastUI.xaml";

        // Other Default Styles URIs - can be added or removed

        private const string DefaultCommonStylesUriString = "pack://application:,,,/LORVENIA.UX.WPF;component/Resources/Styles/CommonStyles.xaml";
        /// <summary>
        /// Unlike the Cyberel style URIs, these paths leave out the Cyberel folder.
        /// </summary>
        private const string DefaultFocusVisualUriString = "pack://application:,,,/LORVENIA.UX.WPF;component/Resources/Styles/FocusVisual.xaml";
        private const string DefaultGeometriesUriString = "pack://application:,,,/LORVENIA.UX.WPF;component/Resources/Styles/Geometries.xaml";

        // UxControl Specific Default Base Styles

        private const string DefaultControlBaseStyleURIPrefixString = "pack://application:,,,/LORVENIA.UX.WPF;component/Resources/BaseStyles/";

        // UxControl Specific Default Control Styles

        private const string DefaultControlDefaultStyleURIPrefixString = "pack://application:,,,/LORVENIA.UX.WPF;component/Resources/DefaultControlStyles/";

        #endregion

        #region Internal Fields

        /// <summary>
        /// Enum.IsDefined compares the numeric value. A value cast from an integer with no matching
        /// member therefore throws InvalidCastException here instead of returning false.
        /// </summary>
        private static bool UXControlHasNoBaseStyle(UXControlName uxControlName)
        {
            if (!Enum.IsDefined(typeof(UXControlName), uxControlName))
            {
                throw new InvalidCastException($"Cast of value {uxControlName} to UXControlName is invalid");
            }

            ArgumentNullException.ThrowIfNull(argument: nameof(UxControlBaseStyleDictionary));

            // True only for controls listed in UxControlsWithNoBaseStyle. Every caller in this
            // file treats true as an error and throws NoControlBaseStyleException.
            return UxControlsWithNoBaseStyle.Contains(uxControlName);
        }

        #endregion

        #region Public Methods

        #region Styles

        // Add the default base style for a specified UXControl 
        public IResourceManager AddControlBaseStyle(UXControlName uxControlName)
        {
            // The check runs here and again inside AddOrRemoveControlBaseStyle under the lock, so
            // a control with no base style fails before any lock is taken.
            if (UXControlHasNoBaseStyle(uxControlName))
            {
                throw new NoControlBaseStyleException(nameof(uxControlName));
            }

            ArgumentNullException.ThrowIfNull(argument: nameof(StyleResourceDictionaries));
            ArgumentNullException.ThrowIfNull(argument: nameof(UxControlBaseStyleDictionary));


            // Only the base style is added; unlike removal, adding does not touch the control's
            // default style.
            AddOrRemoveControlBaseStyle(uxControlName, 
                ResourceAction.Add);
            
            // Returning the same instance lets calls be chained, as every public method here does.
            return this; 
        }

        // Remove the specified default base style
        public IResourceManager RemoveControlBaseStyle(UXControlName uxControlName)
        {
            if (UXControlHasNoBaseStyle(uxControlName))
            {
                throw new NoControlBaseStyleException(nameof(uxControlName));
            }

            ArgumentNullException.ThrowIfNull(argument: nameof(StyleResourceDictionaries));
            ArgumentNullException.ThrowIfNull(argument: nameof(UxControlBaseStyleDictionary));

            // Removal goes through the same private method, which also removes the control's
            // default style.
            AddOrRemoveControlBaseStyle(uxControlName, 
                ResourceAction.Remove);

            return this;
        }

        // Add or remove the default base style of a specific control
        private IResourceManager AddOrRemoveControlBaseStyle(UXControlName uxControlName, ResourceAction resourceAction)
        {
            // Validation and the write below run as one step under
            // ResourceManagerSharedResourceLock, so other callers taking the same lock see either
            // the old entry or the new one.
            lock (ResourceManagerSharedResourceLock)
            {
                if (!Enum.IsDefined(typeof(UXControlName), uxControlName))
                {
                    throw new InvalidCastException($"Cast of value {uxControlName} to UXControlName is invalid");
                }

                if (UXControlHasNoBaseStyle(uxControlName))
                {
                    throw new NoControlBaseStyleException(nameof(uxControlName));
                }

                ArgumentNullException.ThrowIfNull(argument: nameof(StyleResourceDictionaries));
                ArgumentNullException.ThrowIfNull(argument: nameof(UxControlBaseStyleDictionary));

                // The indexer needs an entry for the control in UxControlBaseStyleDictionary. A
                // defined control that is not in the no-base-style list but has no entry there
                // makes it throw KeyNotFoundException. The info is stored under the dictionary's
                // name with the requested action. A Remove therefore overwrites an earlier Add for
                // the same control instead of deleting the key, and a later Add overwrites it
                // back. Font and color theme are left null for base styles.
                var info = new ResourceDictionaryInfo(UxControlBaseStyleDictionary[uxControlName],
                    ResourceType.ControlBaseStyle,
                    resourceAction,
                    colorThemeType: null,
                    fontThemeType: null,
                    isExtraResourceDictionary: false);

                // Update the dictionary entry
                StyleResourceDictionaries[info.ResourceDictionaryName] = info;

                // Removing a base style also removes the control's default style through
                // AddOrRemoveDefaultUXControlStyle, still under the lock; adding leaves the
                // default style alone.
                if (resourceAction == ResourceAction.Remove)
                {
                    AddOrRemoveDefaultUXControlStyle(uxControlName, resourceAction);
                }

                return this;
            }
        }

        // Adds base styles for all supported UXControlName
        public IResourceManager AddAllControlBaseStyles()
        {
            AddOrRemoveAllControlBaseStyles(ResourceAction.Add);

            return this;
        }

        /// <summary>
        /// Every base style is removed, and with each one its default control style, since each
        /// call goes through AddOrRemoveControlBaseStyle.
        /// </summary>
        public IResourceManager RemoveAllControlBaseStyles()
        {
            AddOrRemoveAllControlBaseStyles(ResourceAction.Remove);

            return this;
        }

        // Add or remove base styles for all supported UXControlName
        private IResourceManager AddOrRemoveAllControlBaseStyles(ResourceAction resourceAction)
        {
            // AddOrRemoveControlBaseStyle writes to StyleResourceDictionaries, not to the
            // dictionary being enumerated here. Each control is handled in its own locked call,
            // not under one lock for the whole loop. If any call throws, for example for a key in
            // the no-base-style list, the controls handled before it keep their new entries.
            foreach (var item in UxControlBaseStyleDictionary)
            {
               AddOrRemoveControlBaseStyle(item.Key,
                    resourceAction);
            }
            return this;
        }

        #endregion

        #region Color Themes

        // Possible values are:
        //
        // ColorThemeType:
        // PreDefinedLightUI
        // PreDefinedDarkUI
        // PreDefinedHighContrastUI
        //
        // UserDefinedLightUI
        // UserDefinedDarkUI
        // UserDefinedLightHighContrastUI
        // UserDefinedDarkHighContrastUI

        public IResourceManager AddColorUITheme(ColorThemeType colorThemeType)
        {
            // No lock is taken here; SwapDarkAndLightThemes and RemoveInstalledColorUITheme take
            // ResourceManagerSharedResourceLock before calling in.
            AddOrRemoveColorUITheme(colorThemeType, ResourceAction.Add);
            return this;
        }

        public IResourceManager RemoveColorUITheme(ColorThemeType colorThemeType)
        {
            AddOrRemoveColorUITheme(colorThemeType, ResourceAction.Remove);
            return this;
        }

        private IResourceManager AddOrRemoveColorUITheme(ColorThemeType colorThemeType, ResourceAction resourceAction)
        {
            // Values with no member in ColorThemeType are rejected before any entry in
            // ColorResourceDictionaries is touched.
            if (!Enum.IsDefined(typeof(ColorThemeType), colorThemeType))
            {
                throw new InvalidCastException($"Cast of value {colorThemeType} to ColorThemeType is invalid");
            }
            
            // Pre-defined UI color themes
            if (Enum.IsDefined(typeof(PreDefinedColorType), (PreDefinedColorType)colorThemeType))
            {
                // Remove the pre-defined UI color theme from the Master list - this will then effectively update the RD list & apply the color updates to RD List
                ColorResourceDictionaries.Where(x => x.Value.ColorThemeType == colorThemeType)
                    .Select(x => x.Key)
                    .ToList()
                    .ForEach(key => { ColorResourceDictionaries.TryRemove(key, out _); });
                
                // The cast keeps the numeric value. A ColorThemeType counts as predefined only
                // when its number is also a defined PreDefinedColorType, and that same number then
                // indexes PreDefinedColorThemeDictionary. Entries of this theme type were deleted
                // just above, so this loop writes them afresh. On Remove it writes a new info
                // whose action is Remove; on Add it writes the stored info.
                foreach (var predefinedColorRd in PreDefinedColorThemeDictionary[(PreDefinedColorType)colorThemeType])
                {
                    if (resourceAction == ResourceAction.Remove)
                    {
                        var info = new ResourceDictionaryInfo(predefinedColorRd.ResourceDictionary,
                            predefinedColorRd.ResourceType,
                            ResourceAction.Remove,
                            predefinedColorRd.ColorThemeType,
                            fontThemeType: null,
                            isExtraResourceDictionary: false);

                        ColorResourceDictionaries[info.ResourceDictionaryName] = info;
                    }
                    else
                    {
                        // High-contrast entries pass through UpdateResourceDictionaryInfo, so the
                        // stored entry holds a new ResourceDictionary built from the same Uri.
                        // Other predefined types store the cached info unchanged.
                        ColorResourceDictionaries[predefinedColorRd.ResourceDictionaryName] =
                        predefinedColorRd.ColorThemeType == ColorThemeType.PreDefinedHighContrastUI
                            ? UpdateResourceDictionaryInfo(predefinedColorRd)
                            : predefinedColorRd;
                    }
                }

                // Extra dictionaries are written only under keys not already present. An entry
                // written by the loop above wins over an extra of the same name. Entries of other
                // theme types that survived the deletion also block the write.
                foreach (var extraColorRd in ExtraPreDefinedColorUiResourceDictionaries[(PreDefinedColorType)colorThemeType])
                {
                    if (!ColorResourceDictionaries.ContainsKey(extraColorRd.Key))
                    {
                        if (resourceAction == ResourceAction.Remove)
                        {
                            var info = new ResourceDictionaryInfo(extraColorRd.Value.ResourceDictionary,
                                extraColorRd.Value.ResourceType,
                                ResourceAction.Remove,
                                extraColorRd.Value.ColorThemeType,
                                fontThemeType: null,
                                isExtraResourceDictionary: false);

                            ColorResourceDictionaries[info.ResourceDictionaryName] = info;
                        }
                        else
                        {
                            ColorResourceDictionaries[extraColorRd.Key] =
                                extraColorRd.Value.ColorThemeType == ColorThemeType.PreDefinedHighContrastUI
                                    ? UpdateResourceDictionaryInfo(extraColorRd.Value)
                                    : extraColorRd.Value;
                        }
                    }
                }

                // The same rule applies to the all-extra dictionaries: they only fill names that
                // nothing already holds. For example, on Add, if both the extra and the all-extra
                // sets contain a dictionary keyed X, the extra one is stored and the all-extra one
                // is skipped.
                foreach (var allExtraColorRd in AllExtraPreDefinedResourceDictionaries[(PreDefinedColorType)colorThemeType])
                {
                    if (!ColorResourceDictionaries.ContainsKey(allExtraColorRd.Key))
                    {
                        if (resourceAction == ResourceAction.Remove)
                        {
                            var info = new ResourceDictionaryInfo(allExtraColorRd.Value.ResourceDictionary,
                                allExtraColorRd.Value.ResourceType,
                                ResourceAction.Remove,
                                allExtraColorRd.Value.ColorThemeType,
                                fontThemeType: null,
                                isExtraResourceDictionary: false);

                            ColorResourceDictionaries[info.ResourceDictionaryName] = info;
                        }
                        else
                        {
                            ColorResourceDictionaries[allExtraColorRd.Key] =
                                allExtraColorRd.Value.ColorThemeType == ColorThemeType.PreDefinedHighContrastUI
                                    ? UpdateResourceDictionaryInfo(allExtraColorRd.Value)
                                    : allExtraColorRd.Value;
                        }
                    }
                }
            }
            // User Defined UI color themes
            else if (UserDefinedColorUiResourceDictionaries[(UserDefinedColorType)colorThemeType].Any())
            {
                // Remove the user defined UI color theme from the Master list - this will then effectively update the RD list & apply the color updates to RD List
                ColorResourceDictionaries.Where(x => x.Value.ColorThemeType == colorThemeType)
                    .Select(x => x.Key)
                    .ToList()
                    .ForEach(key => { ColorResourceDictionaries.TryRemove(key, out _); });
                
                // This branch runs only when the user-defined set for this type has at least one
                // dictionary; the cast to UserDefinedColorType keeps the numeric value, as in the
                // predefined case. Every dictionary is stored as UserDefinedColorUITheme with the
                // requested action and theme type, whatever its own stored info says.
                foreach (var userDefinedColorRd in UserDefinedColorUiResourceDictionaries[(UserDefinedColorType)colorThemeType].Values)
                {
                    ColorResourceDictionaries[userDefinedColorRd.ResourceDictionaryName] =
                        new ResourceDictionaryInfo(userDefinedColorRd.ResourceDictionary,
                            ResourceType.UserDefinedColorUITheme,
                            resourceAction,
                            colorThemeType,
                            fontThemeType: null,
                            isExtraResourceDictionary: false);
                }
            }
            else
            {
                // Reached when the type is not predefined and no user-defined dictionaries are
                // declared for it, so adding or removing an undeclared user theme fails. No entry
                // has been deleted by then, because each branch deletes only after its condition
                // holds.
                throw new NoDeclaredResourceFileException(Resources.strUserDefinedColorUITypeNoResourceFilesDeclared);
            }

            return this;
        }

        /// <summary>
        /// Builds a new info around a new ResourceDictionary whose Source is the original Uri. It
        /// keeps the resource type, action and color theme, but sets the font theme to null and the
        /// extra flag to false.
        /// </summary>
        private static ResourceDictionaryInfo UpdateResourceDictionaryInfo(ResourceDictionaryInfo info)
        {
            ResourceDictionary resource = new ResourceDictionary { Source = info.ResourceDictionaryUri };

            ResourceDictionaryInfo updatedInfo = new ResourceDictionaryInfo(
                resource,
                info.ResourceType,
                info.ResourceAction,
                info.ColorThemeType,
                fontThemeType: null,
                isExtraResourceDictionary: false);

            return updatedInfo;
        }

        // Remove the installed UI color theme
        public IResourceManager RemoveInstalledColorUITheme()
        {
            // The lock covers both the read of CurrentlyInstalledColorUIThemeType and the removal;
            // when no type is installed the call does nothing.
            lock (ResourceManagerSharedResourceLock)
            {
                if (CurrentlyInstalledColorUIThemeType != null)
                {
                    AddOrRemoveColorUITheme((ColorThemeType)CurrentlyInstalledColorUIThemeType, ResourceAction.Remove);
                }
            }

            return this;
        }

        // Swap the dark and light themes

        public IResourceManager SwapDarkAndLightThemes()
        {
            lock (ResourceManagerSharedResourceLock)
            {
                // With no installed theme there is nothing to swap, so the call returns without
                // change.
                if (CurrentlyInstalledColorUIThemeType == null)
                {
                    return this;
                }

                // Each light or dark type is swapped by adding its counterpart; the current theme
                // is not removed here. PreDefinedHighContrastUI, and any type without a case,
                // matches nothing in the switch, and nothing changes.
                switch (CurrentlyInstalledColorUIThemeType)
                {
                    case ColorThemeType.PreDefinedLightUI:
                        {
                            AddColorUITheme(ColorThemeType.PreDefinedDarkUI);
                            break;
                        }
                    case ColorThemeType.PreDefinedDarkUI:
                        {
                            AddColorUITheme(ColorThemeType.PreDefinedLightUI);
                            break;
                        }

                    case ColorThemeType.UserDefinedLightUI:
                        {
                            AddColorUITheme(ColorThemeType.UserDefinedDarkUI);
                            break;
                        }

                    case ColorThemeType.UserDefinedDarkUI:
                        {
                            AddColorUITheme(ColorThemeType.UserDefinedLightUI);
                            break;
                        }

                    case ColorThemeType.UserDefinedLightHighContrastUI:
                        {
                            AddColorUITheme(ColorThemeType.UserDefinedDarkHighContrastUI);
                            break;
                        }

                    case ColorThemeType.UserDefinedDarkHighContrastUI:
                        {
                            AddColorUITheme(ColorThemeType.UserDefinedLightHighContrastUI);
                            break;
                        }
                }
            }

            return this;
        }

        #endregion

        #region Custom Styles

        // Add user provided custom styles
        public IResourceManager AddCustomStyles(ResourceDictionary[] resourceDictionaries)
        {
            // Null and empty arrays are rejected before anything changes. This overload passes the
            // dictionaries on without the reserved-name check that the Uri overload makes.
            lock (ResourceManagerSharedResourceLock)
            {
                if (resourceDictionaries == null)
                {
                    throw new ArgumentNullException(nameof(resourceDictionaries));
                }

                if (resourceDictionaries.Length == 0)
                {
                    throw new ArgumentException(nameof(resourceDictionaries));
                }

                AddOrRemoveCustomStyles(resourceDictionaries, 
                    ResourceAction.Add);

                return this;
            }
        }

        // Add resource dictionaries via uri
        public IResourceManager AddCustomStyles(Uri[] resourceDictionaryUriArray)
        {
            // Same null and empty checks as the array overload, done under the lock before any Uri
            // is loaded.
            lock (ResourceManagerSharedResourceLock)
            {
                if (resourceDictionaryUriArray == null)
                {
                    throw new ArgumentNullException(nameof(resourceDictionaryUriArray));
                }

                if (resourceDictionaryUriArray.Length == 0)
                {
                    throw new ArgumentException(nameof(resourceDictionaryUriArray));
                }

                // The Uris are turned into ResourceDictionary objects first, so that names can be
                // read from them and checked.
                var customResourceDictionaries =
                    ResourceManagerHelper.CreateResourceDictionaryArrayFromUriArray(resourceDictionaryUriArray);

                // Dictionaries with no name are let through. A named one whose name
                // ResourceManager already uses for its own dictionaries throws
                // InvalidDataException. Because this check covers the whole array before
                // AddOrRemoveCustomStyles runs, one clash means none of the array is added.
                foreach (var item in customResourceDictionaries)
                {
                    var resourceDictionaryName = GetNameOfResourceDictionary(item);

                    if (resourceDictionaryName == null) continue;
                    if (!IsResourceDictionaryNameAlreadyAResourceManagerDefaultDictionareName(resourceDictionaryName)) continue;
                    throw new InvalidDataException(resourceDictionaryName + " is a resource dictionary name already used by ResourceManager");
                }

                AddOrRemoveCustomStyles(customResourceDictionaries, 
                    ResourceAction.Add);

                return this;
            }
        }

        // Remove user provided custom styles
        public IResourceManager RemoveCustomStyles(ResourceDictionary[] resourceDictionaries)
        {
            // Removal applies the same null and empty checks as adding, but no name check.
            lock (ResourceManagerSharedResourceLock)
            {
                if (resourceDictionaries == null)
                {
                    throw new ArgumentNullException(nameof(resourceDictionaries));
                }

                if (resourceDictionaries.Length == 0)
                {
                    throw new ArgumentException(nameof(resourceDictionaries));
                }

                AddOrRemoveCustomStyles(resourceDictionaries, 
                    ResourceAction.Remove);

                return this;
            }
        }

        // Remove resource dictionaries via uri
        public IResourceManager RemoveCustomStyles(Uri[] resourceDictionaryUriArray)
        {
            lock (ResourceManagerSharedResourceLock)
            {
                if (resourceDictionaryUriArray == null)
                {
                    throw new ArgumentNullException(nameof(resourceDictionaryUriArray));
                }

                if (resourceDictionaryUriArray.Length == 0)
                {
                    throw new ArgumentException(nameof(resourceDictionaryUriArray));
                }

                // Removal by Uri builds new ResourceDictionary objects from the Uris and hands
                // them to AddOrRemoveCustomStyles without the reserved-name check done when
                // adding.
                var customResourceDictionaries =
                    ResourceManagerHelper.CreateResourceDictionaryArrayFromUriArray(resourceDictionaryUriArray);

                AddOrRemoveCustomStyles(customResourceDictionaries, 
                    ResourceAction.Remove);

                return this;
            }
        }

        #endregion

        #endregion
    }
}
