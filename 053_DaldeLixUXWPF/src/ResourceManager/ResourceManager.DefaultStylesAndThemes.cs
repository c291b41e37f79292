/*
 * Builds the default control style dictionaries from pack URIs, records the dictionary names the
 * manager reserves for itself, and queues add or remove requests for default control styles, font
 * themes, extra predefined color UI dictionaries and non-theme color dictionaries. Most public
 * methods check their arguments and then hand off to a private AddOrRemove worker. The worker
 * wraps each dictionary in a ResourceDictionaryInfo carrying the requested ResourceAction. It
 * stores that info in StyleResourceDictionaries, ColorResourceDictionaries or
 * ExtraPreDefinedColorUiResourceDictionaries, keyed by dictionary name, so a later request for the
 * same name replaces an earlier one. The initialization helpers fill
 * DefaultResourceManagerDictionaryNames, and AddOrRemoveNonThemeColorResourceDictionaries reads it
 * to reject user dictionaries that reuse a reserved name. Every public method returns the manager
 * so calls can be chained.
 */
using System.Collections.Concurrent;
using System.IO;
using System.IO.Packaging;
using System.Reflection;
using System.Windows;

using DaldeLix.UX.WPF.ResourceManager.Classes;
using DaldeLix.UX.WPF.ResourceManager.CustomExceptions;
using DaldeLix.UX.WPF.ResourceManager.Enums;
using DaldeLix.UX.WPF.ResourceManager.HelperMethods;
using DaldeLix.UX.WPF.ResourceManager.Interfaces;

using Microsoft.Win32;

namespace DaldeLix.UX.WPF.ResourceManager
{
    public sealed partial class ResourceManager : IResourceManager,
        IResourceStyleManager,
        IResourceColorManager,
        IResourceFontManager,
        IDisposable
    {
        #region ResourceManager Private/internal  Methods

        /// <summary>
        /// Replaces UxDefaultControlStyleDictionary with a fresh dictionary on every call, but only
        /// appends to DefaultResourceManagerDictionaryNames, so a second call keeps the names added
        /// by the first. Controls listed in UxControlsWithNoBaseStyle get no entry here, so a later
        /// lookup of such a control by AddOrRemoveDefaultUXControlStyle fails on the missing key.
        /// </summary>
        private static void InitializeDefaultControlStyles(ResourceVersion resourceVersion)
        {
            // STEP 1:
            // Create the UxDefaultControlStyleDictionary
            UxDefaultControlStyleDictionary = new Dictionary<UXControlName, ResourceDictionary>();

            // STEP 2:
            // Iterate over UXControlName enum
            foreach (UXControlName uxControlName in Enum.GetValues(typeof(UXControlName)))
            {
                // Enum.GetValues returns every declared member, so each control not excluded here
                // gets its XAML loaded during initialization.
                if (!UxControlsWithNoBaseStyle.Contains(uxControlName))
                {
                    // STEP 3:
                    // Create default control styles
                    ResourceDictionary uxDefaultControlStyle = CreateDefaultControlResourceDictionaryFromXamlFile(uxControlName, resourceVersion);
                    // Add throws on a duplicate key, which happens only if two UXControlName
                    // members share the same underlying value, since GetValues would then yield
                    // that value twice.
                    UxDefaultControlStyleDictionary.Add(uxControlName, uxDefaultControlStyle);

                    // STEP 4:
                    // Grab name of the new added ResourceDictionary
                    string defaultDictionaryName = GetNameOfResourceDictionary(uxDefaultControlStyle);

                    // STEP 5:
                    // If default control name is not null, add it to the declared default ResourceDictionaryNames DefaultResourceManagerDictionaryNames 
                    if (defaultDictionaryName != null)
                    {
                        // A dictionary whose name comes back null is loaded and stored above but
                        // not reserved, so user dictionaries are not blocked from using its name.
                        DefaultResourceManagerDictionaryNames.Add(defaultDictionaryName);
                    }
                }
            }
        }

        private static ResourceDictionary CreateDefaultControlResourceDictionaryFromXamlFile(UXControlName uxControlName, ResourceVersion resourceVersion)
        {
            // The file name comes from the enum member's name, not its number; for example, a
            // member named Button would give ButtonDefaultControlStyle and the file
            // ButtonDefaultControlStyle.xaml.
            string fileName = Enum.GetName(typeof(UXControlName), uxControlName) + "DefaultControlStyle";
            string uriString = null;
            // The position of the default label does not matter in C#: Cyberel takes its own case
            // and every other ResourceVersion value falls to default.
            switch (resourceVersion)
            {
                default:
                    // A pack application URI pointing at a XAML component inside a referenced
                    // assembly, so that assembly must be resolvable at run time for the load to
                    // succeed.
                    uriString = "pack://application:,,,/LORVENIA.UX.WPF;component/Resources/DefaultControlStyles/" + $"{fileName}.xaml";
                    break;
                case ResourceVersion.Cyberel:
                    uriString = "pack://application:,,,/LORVENIA.UX.WPF;component/Resources/DefaultControlStyles/" + $"{fileName}.xaml";
                    break;
            }
            // The string is an absolute pack URI, so RelativeOrAbsolute parses it as absolute.
            Uri uxControlStyleUri = new Uri(uriString, UriKind.RelativeOrAbsolute);

            // Setting Source makes WPF load and parse the XAML at this point, so a missing or
            // malformed file surfaces as an exception during initialization rather than at first
            // use.
            return new ResourceDictionary() { Source = uxControlStyleUri };
        }

        /// <summary>
        /// Reserves the names of all predefined font and color theme dictionaries so user-supplied
        /// dictionaries cannot collide with them. PreDefinedFontThemeDictionary and
        /// PreDefinedColorThemeDictionary must already hold an entry for every member of their
        /// enums, because each member is looked up without a check.
        /// </summary>
        private void CreateDefaultResourceManagerDictionaryNameStorage()
        {
            // STEP 1:
            // Iterate over declared FontThemeTypes
            foreach (PreDefinedFontThemeType predefinedFontThemeType in Enum.GetValues(typeof(PreDefinedFontThemeType)))
            {
                // STEP 2:
                // Iterate over PreDefinedFontThemeDictionary List of dictionary resources
                foreach (ResourceDictionaryInfo resourceDictionaryInfo in PreDefinedFontThemeDictionary[predefinedFontThemeType])
                {
                    // STEP 3:
                    // Add each declared font theme ResourceDictionary to DefaultResourceManagerDictionaryNames
                    DefaultResourceManagerDictionaryNames.Add(resourceDictionaryInfo.ResourceDictionaryName);
                }
            }

            // STEP 4:
            // Iterate over declared ColorThemes
            foreach (PreDefinedColorType predefinedColorType in Enum.GetValues(typeof(PreDefinedColorType)))
            {
                // STEP 5:
                // Iterate over PreDefinedColorThemeDictionary List of dictionary resources
                foreach (ResourceDictionaryInfo resourceDictionaryInfo in PreDefinedColorThemeDictionary[predefinedColorType])
                {
                    // STEP 6:
                    // Add each declared color theme ResourceDictionary to DefaultResourceManagerDictionaryNames
                    DefaultResourceManagerDictionaryNames.Add(resourceDictionaryInfo.ResourceDictionaryName);
                }
            }
        }

        // Colors
        private void AddColorResourceDictionariesToDefaultResourceManagerDictionaryNames(ResourceVersion resourceVersion = ResourceVersion.Default)
        {
            // Only one colors dictionary name is reserved: the Cyberel one for
            // ResourceVersion.Cyberel, the default one for every other value.
            // GetFileNameWithoutExtension keeps only the last path segment, so a string ending in
            // /Themes/Colors.xaml would reserve the name Colors.
            switch (resourceVersion)
            {
                default:
                    DefaultResourceManagerDictionaryNames.Add(Path.GetFileNameWithoutExtension(DefaultColorsUriString));
                    break;
                case ResourceVersion.Cyberel:
                    DefaultResourceManagerDictionaryNames.Add(Path.GetFileNameWithoutExtension(CyberelColorsUriString));
                    break;
            }
        }

        // CommonStyles
        private void AddCommonStylesResourceDictionariesToDefaultResourceManagerDictionaryNames(ResourceVersion resourceVersion)
        {
            // Reserves three names per version, the common styles, focus visual and geometries
            // dictionaries, chosen the same way as the colors dictionary above.
            switch (resourceVersion)
            {
                default:
                    DefaultResourceManagerDictionaryNames.Add(Path.GetFileNameWithoutExtension(DefaultCommonStylesUriString));
                    DefaultResourceManagerDictionaryNames.Add(Path.GetFileNameWithoutExtension(DefaultFocusVisualUriString));
                    DefaultResourceManagerDictionaryNames.Add(Path.GetFileNameWithoutExtension(DefaultGeometriesUriString));
                    break;
                case ResourceVersion.Cyberel:
                    DefaultResourceManagerDictionaryNames.Add(Path.GetFileNameWithoutExtension(CyberelCommonStylesUriString));
                    DefaultResourceManagerDictionaryNames.Add(Path.GetFileNameWithoutExtension(CyberelFocusVisualUriString));
                    DefaultResourceManagerDictionaryNames.Add(Path.GetFileNameWithoutExtension(CyberelGeometriesUriString));
                    break;
            }
        }

        #endregion ResourceManager Private/internal Methods

        #region DefaultControlStyles Methods
        /// <summary>
        /// Queues the preloaded default style of one control for addition; nothing is loaded here,
        /// because InitializeDefaultControlStyles already built the dictionary.
        /// </summary>
        public IResourceManager AddDefaultUXControlStyle(UXControlName uxControlName)
        {
            ArgumentNullException.ThrowIfNull(nameof(UxDefaultControlStyleDictionary));

            // The worker's return value is ignored and this instance is returned directly, which
            // is the same object.
            AddOrRemoveDefaultUXControlStyle(uxControlName, ResourceAction.Add);
            return this;
        }

        /// <summary>
        /// Queues the preloaded default style of one control for removal by storing it with
        /// ResourceAction.Remove under its name.
        /// </summary>
        public IResourceManager RemoveDefaultUXControlStyle(UXControlName uxControlName)
        {
            ArgumentNullException.ThrowIfNull(nameof(UxDefaultControlStyleDictionary));

            AddOrRemoveDefaultUXControlStyle(uxControlName, ResourceAction.Remove);
            return this;
        }

        /// <summary>
        /// IsDefined rejects numbers cast into the enum that match no member; for example,
        /// (UXControlName)999 throws InvalidCastException before any lookup.
        /// </summary>
        private IResourceManager AddOrRemoveDefaultUXControlStyle(UXControlName uxControlName, ResourceAction resourceAction)
        {
            // Validate that the value is valid for our Enum
            if (!Enum.IsDefined(typeof(UXControlName), uxControlName))
            {
                throw new InvalidCastException($"Cast of value {uxControlName} to UXControlName is invalid");
            }
            ArgumentNullException.ThrowIfNull(nameof(UxDefaultControlStyleDictionary));

            // Reuses the dictionary loaded during initialization, so repeated add and remove
            // requests share one ResourceDictionary instance rather than reloading the XAML.
            ResourceDictionaryInfo resourceDictionaryInfo = new ResourceDictionaryInfo(UxDefaultControlStyleDictionary[uxControlName], ResourceType.DefaultControlStyle, resourceAction, null, null);
            // Indexer assignment replaces any pending entry with the same name, so calling Add and
            // then Remove for one control leaves only the Remove request.
            StyleResourceDictionaries[resourceDictionaryInfo.ResourceDictionaryName] = resourceDictionaryInfo;

            return this;
        }

        /// <summary>
        /// Queues every preloaded default control style for addition in one call.
        /// </summary>
        public IResourceManager AddAllDefaultUXControlStyles()
        {
            ArgumentNullException.ThrowIfNull(nameof(StyleResourceDictionaries));
            ArgumentNullException.ThrowIfNull(nameof(UxDefaultControlStyleDictionary));

            AddOrRemoveAllDefaultUXControlStyles(ResourceAction.Add);
            return this;
        }

        /// <summary>
        /// Queues every preloaded default control style for removal in one call.
        /// </summary>
        public IResourceManager RemoveAllDefaultUXControlStyles()
        {
            ArgumentNullException.ThrowIfNull(nameof(StyleResourceDictionaries));
            ArgumentNullException.ThrowIfNull(nameof(UxDefaultControlStyleDictionary));

            AddOrRemoveAllDefaultUXControlStyles(ResourceAction.Remove);
            return this;
        }

        /// <summary>
        /// Walks only the controls that received a style during initialization, so controls in
        /// UxControlsWithNoBaseStyle are never touched here.
        /// </summary>
        private IResourceManager AddOrRemoveAllDefaultUXControlStyles(ResourceAction resourceAction)
        {
            ArgumentNullException.ThrowIfNull(nameof(StyleResourceDictionaries));
            ArgumentNullException.ThrowIfNull(nameof(UxDefaultControlStyleDictionary));

            // STEP 1:
            // Iterate over UxDefaultControlStyleDictionary
            foreach (var item in UxDefaultControlStyleDictionary)
            {
                // STEP 2:
                // Add default styles to StyleResourceDictionaries
                ResourceDictionaryInfo resourceDictionaryInfo = new(UxDefaultControlStyleDictionary[item.Key], ResourceType.DefaultControlStyle, resourceAction, null, null);
                // As with the single-control path, the last request per dictionary name wins.
                StyleResourceDictionaries[resourceDictionaryInfo.ResourceDictionaryName] = resourceDictionaryInfo;
            }

            return this;
        }

        #endregion

        #region PreDefinedColorType Extra Resource Dictionaries Methods
        /// <summary>
        /// Checks run in this order: enum member, null array, empty array. Each dictionary is then
        /// stored with ResourceAction.Add under its name in the inner map for this color type.
        /// </summary>
        public IResourceManager DeclareExtraPreDefinedColorUIResourceDictionaries(PreDefinedColorType preDefinedColorType, ResourceDictionary[] resourceDictionaries)
        {
            if (!Enum.IsDefined(typeof(PreDefinedColorType), preDefinedColorType))
            {
                throw new InvalidCastException($"Cast of value {preDefinedColorType} to PreDefinedColorType is invalid");
            }
            if (resourceDictionaries == null)
            {
                throw new ArgumentNullException(nameof(resourceDictionaries));
            }
            if (resourceDictionaries.Length == 0)
            {
                throw new ArgumentException("resourceDictionaries length is zero");
            }

            // Check to see if we have color dictionaries, add as declared
            foreach (ResourceDictionary resourceDictionary in resourceDictionaries)
            {
                // The cast to ColorThemeType goes by underlying number, so the tag is whichever
                // ColorThemeType member has the same value as this PreDefinedColorType.
                ResourceDictionaryInfo resourceDictionaryInfo = new ResourceDictionaryInfo(resourceDictionary, ResourceType.PreDefinedColorUITheme, ResourceAction.Add, (ColorThemeType)preDefinedColorType, null, true);

                // ExtraPreDefinedColorUiResourceDictionaries must already hold an inner map for
                // this color type. A dictionary whose name is already there replaces the earlier
                // declaration.
                ExtraPreDefinedColorUiResourceDictionaries[preDefinedColorType][resourceDictionaryInfo.ResourceDictionaryName] = resourceDictionaryInfo;
            }

            return this;
        }

        /// <summary>
        /// Turns the URIs into dictionaries with the helper and then goes through the array
        /// overload, which runs its own checks again on the result.
        /// </summary>
        public IResourceManager DeclareExtraPreDefinedColorUIResourceDictionaries(PreDefinedColorType preDefinedColorType, Uri[] resourceDictionaryUriArray)
        {
            if (!Enum.IsDefined(typeof(PreDefinedColorType), preDefinedColorType))
            {
                throw new InvalidCastException($"Cast of value {preDefinedColorType} to PreDefinedColorType is invalid");
            }
            ArgumentNullException.ThrowIfNull(resourceDictionaryUriArray, nameof(resourceDictionaryUriArray));
            if (resourceDictionaryUriArray.Length == 0)
            {
                throw new ArgumentException("resourceDictionaryUriArray");
            }

            // The dictionaries are created here, before anything is stored, so a bad URI fails
            // before any entry is stored for this call.
            ResourceDictionary[] resourceDictionariesArray = ResourceManagerHelper.CreateResourceDictionaryArrayFromUriArray(resourceDictionaryUriArray);

            DeclareExtraPreDefinedColorUIResourceDictionaries(preDefinedColorType, resourceDictionariesArray);

            return this;
        }

        /// <summary>
        /// Drops matching pending declarations for this color type by name and remembers the array
        /// so it can also be removed from what is already installed. TryRemove ignores names that
        /// were never declared.
        /// </summary>
        public IResourceManager RemoveExtraPreDefinedColorUIResourceDictionaries(PreDefinedColorType preDefinedColorType, ResourceDictionary[] resourceDictionaries)
        {
            if (!Enum.IsDefined(typeof(PreDefinedColorType), preDefinedColorType))
            {
                throw new InvalidCastException($"Cast of value {preDefinedColorType} to PreDefinedColorType is invalid");
            }
            if (resourceDictionaries == null)
            {
                throw new ArgumentNullException(nameof(resourceDictionaries));
            }
            if (resourceDictionaries.Length == 0)
            {
                throw new ArgumentException("resourceDictionaries length is zero");
            }

            // Do the removal
            foreach (ResourceDictionary resourceDictionary in resourceDictionaries)
            {
                // The lookup key is the name the helper computes, so a dictionary is found only if
                // this matches the name it was stored under when declared.
                string resourceDictionaryName = ResourceManagerHelper.GetResourceDictionaryName(resourceDictionary);

                // Remove from ExtraPreDefinedColorUiResourceDictionaries in case it was added already
                ExtraPreDefinedColorUiResourceDictionaries[preDefinedColorType].TryRemove(resourceDictionaryName, out _);
            }

            // In case "Apply" is not called, We will assign values to store the ResourceDictionaries that need to be removed
            _toBeRemovedPreDefinedColorType = preDefinedColorType;
            // Only the most recent call is remembered. A second removal request before these
            // fields are consumed overwrites both the color type and the array from the first.
            _toBeRemovedFromAllExtraPreDefined = resourceDictionaries;

            return this;
        }

        /// <summary>
        /// URI form of the removal, building dictionaries through the helper and delegating to the
        /// array overload.
        /// </summary>
        public IResourceManager RemoveExtraPreDefinedColorUIResourceDictionaries(PreDefinedColorType preDefinedColorType, Uri[] resourceDictionaryUriArray)
        {
            if (!Enum.IsDefined(typeof(PreDefinedColorType), preDefinedColorType))
            {
                throw new InvalidCastException($"Cast of value {preDefinedColorType} to PreDefinedColorType is invalid");
            }

            ArgumentNullException.ThrowIfNull(resourceDictionaryUriArray, nameof(resourceDictionaryUriArray));

            if (resourceDictionaryUriArray.Length == 0)
            {
                throw new ArgumentException("resourceDictionaryUriArray length is zero");
            }

            ResourceDictionary[] resourceDictionariesArray = ResourceManagerHelper.CreateResourceDictionaryArrayFromUriArray(resourceDictionaryUriArray);

            RemoveExtraPreDefinedColorUIResourceDictionaries(preDefinedColorType, resourceDictionariesArray);

            return this;
        }

        /// <summary>
        /// Clears every pending extra declaration for this color type. Unlike the per-dictionary
        /// removal, it does not set the to-be-removed fields.
        /// </summary>
        public IResourceManager RemoveAllExtraPreDefinedColorUIResourceDictionaries(PreDefinedColorType preDefinedColorType)
        {
            if (!Enum.IsDefined(typeof(PreDefinedColorType), preDefinedColorType))
            {
                throw new InvalidCastException($"Cast of value {preDefinedColorType} to PreDefinedColorType is invalid");
            }

            ExtraPreDefinedColorUiResourceDictionaries[preDefinedColorType].Clear();
            return this;
        }

        #endregion

        #region FontTheme Methods
        /// <summary>
        /// Queues every dictionary of the given font theme for addition, after first dropping any
        /// pending entries tagged with that theme.
        /// </summary>
        public IResourceManager AddFontTheme(FontThemeType fontThemeType)
        {
            AddOrRemoveFontTheme(fontThemeType, ResourceAction.Add);
            return this;
        }

        /// <summary>
        /// Queues every dictionary of the given font theme for removal, after the same purge of
        /// pending entries tagged with that theme.
        /// </summary>
        public IResourceManager RemoveFontTheme(FontThemeType fontThemeType)
        {
            AddOrRemoveFontTheme(fontThemeType, ResourceAction.Remove);
            return this;
        }

        /// <summary>
        /// Common code used to add/remove font theme
        /// </summary>
        /// <exception cref="InvalidCastException"></exception>
        /// <exception cref="NoDeclaredResourceFileException"></exception>
        private IResourceManager AddOrRemoveFontTheme(FontThemeType fontThemeType, ResourceAction resourceAction)
        {
            // The purge, the branch choice and the stores below run under one lock. Monitor locks
            // are reentrant, so RemoveInstalledFontTheme can call in while already holding the
            // same lock.
            lock (ResourceManagerSharedResourceLock)
            {
                if (!Enum.IsDefined(typeof(FontThemeType), fontThemeType))
                {
                    throw new InvalidCastException($"Cast of value {fontThemeType} to FontThemeType is invalid");
                }

                //
                // Remove all resource dictionaries that may have been declared as fontTheme resources and corresponding non themed resoures.
                // This will work for both PreDefined as well as UserDefined
                ((from x in StyleResourceDictionaries
                  where x.Value.FontThemeType == fontThemeType
                  select x.Key).ToList()).ForEach(key => StyleResourceDictionaries.TryRemove(key, out _));

                // If we are adding a predefined font theme, add them all to StyleResourceDictionaries
                if (Enum.IsDefined(typeof(PreDefinedFontThemeType), (PreDefinedFontThemeType)fontThemeType))
                {
                    // Pending entries tagged with this FontThemeType have already been purged at
                    // this point. The value is treated as predefined when its number matches a
                    // PreDefinedFontThemeType member; any other number is treated as a
                    // UserDefinedFontThemeType.
                    foreach (ResourceDictionaryInfo resourceDictionaryInfo in PreDefinedFontThemeDictionary[((PreDefinedFontThemeType)fontThemeType)])
                    {
                        // For Add, the predefined info object is stored as-is, with whatever
                        // action it was created with.
                        ResourceDictionaryInfo resourceDictionaryInfoToStore = resourceDictionaryInfo;

                        // Explicitly set the resourceAction to what was requested
                        if (resourceAction == ResourceAction.Remove)
                        {
                            // For Remove, a copy is built that keeps the dictionary, resource type
                            // and font theme tag but carries ResourceAction.Remove.
                            resourceDictionaryInfoToStore = new(resourceDictionaryInfo.ResourceDictionary, resourceDictionaryInfo.ResourceType, ResourceAction.Remove, null, resourceDictionaryInfo.FontThemeType);
                        }

                        // Keyed by dictionary name, so this replaces any pending request for the
                        // same dictionary from another source.
                        StyleResourceDictionaries[resourceDictionaryInfoToStore.ResourceDictionaryName] = resourceDictionaryInfoToStore;
                    }
                }
                else if (UserDefinedFontResourceDictionaries[(UserDefinedFontThemeType)fontThemeType].Any())
                {
                    // Each user-defined dictionary is re-wrapped with the requested action,
                    // resource type UserDefinedFontTheme, and the font theme tag the purge matches
                    // on.
                    foreach (ResourceDictionaryInfo resourceDictionaryInfo in UserDefinedFontResourceDictionaries[(UserDefinedFontThemeType)fontThemeType].Values)
                    {
                        StyleResourceDictionaries[resourceDictionaryInfo.ResourceDictionaryName] = new(resourceDictionaryInfo.ResourceDictionary, ResourceType.UserDefinedFontTheme, resourceAction, null, fontThemeType);
                    }
                }
                else
                {
                    // FontTheme of type UserDefinedFontThemeType has no resource files declared
                    throw new NoDeclaredResourceFileException(Resources.strUserDefinedFontTypeNoResourceFilesDeclared);
                }

                // If the user-defined theme has no dictionaries, the exception above is thrown
                // after the purge, so a failing call has already removed that theme's pending
                // entries.
                return this;
            }
        }

        /// <summary>
        /// Queues removal of the font theme recorded as installed, and does nothing when none is
        /// recorded.
        /// </summary>
        public IResourceManager RemoveInstalledFontTheme()
        {
            lock (ResourceManagerSharedResourceLock)
            {
                // The null check and the nested call run under the same lock, so the installed
                // type cannot change between them.
                if (CurrentlyInstalledFontThemeType != null)
                {
                    // "bang" operator removes the warnings because we did a null check well above
                    AddOrRemoveFontTheme((FontThemeType)CurrentlyInstalledFontThemeType!, ResourceAction.Remove);
                }
            }
            return this;
        }

        #endregion

        #region ColorTheme Methods

        /// <summary>
        /// Rejects a null or empty array, with the parameter name as the message, before queuing
        /// each dictionary for addition.
        /// </summary>
        public IResourceManager AddNonThemeColorResourceDictionaries(ResourceDictionary[] resourceDictionaries)
        {
            if (resourceDictionaries == null)
            {
                throw new ArgumentNullException(nameof(resourceDictionaries));
            }
            if (resourceDictionaries.Length == 0)
            {
                throw new ArgumentException(nameof(resourceDictionaries));
            }

            AddOrRemoveNonThemeColorResourceDictionaries(resourceDictionaries, ResourceAction.Add);
            return this;
        }

        /// <summary>
        /// URI form of the addition, building the dictionaries through the helper first.
        /// </summary>
        public IResourceManager AddNonThemeColorResourceDictionaries(Uri[] resourceDictionaryUriArray)
        {
            if (resourceDictionaryUriArray == null)
            {
                throw new ArgumentNullException(nameof(resourceDictionaryUriArray));
            }
            if (resourceDictionaryUriArray.Length == 0)
            {
                throw new ArgumentException(nameof(resourceDictionaryUriArray));
            }

            ResourceDictionary[] resourceDictionaries = ResourceManagerHelper.CreateResourceDictionaryArrayFromUriArray(resourceDictionaryUriArray);
            AddOrRemoveNonThemeColorResourceDictionaries(resourceDictionaries, ResourceAction.Add);
            return this;
        }

        /// <summary>
        /// Rejects a null or empty array, then queues each dictionary for removal under its name.
        /// </summary>
        public IResourceManager RemoveNonThemeColorResourceDictionaries(ResourceDictionary[] resourceDictionaries)
        {
            if (resourceDictionaries == null)
            {
                throw new ArgumentNullException(nameof(resourceDictionaries));
            }
            if (resourceDictionaries.Length == 0)
            {
                throw new ArgumentException(nameof(resourceDictionaries));
            }

            AddOrRemoveNonThemeColorResourceDictionaries(resourceDictionaries, ResourceAction.Remove);
            return this;
        }

        /// <summary>
        /// URI form of the removal, building the dictionaries through the helper first.
        /// </summary>
        public IResourceManager RemoveNonThemeColorResourceDictionaries(Uri[] resourceDictionaryUriArray)
        {
            if (resourceDictionaryUriArray == null)
            {
                throw new ArgumentNullException(nameof(resourceDictionaryUriArray));
            }
            if (resourceDictionaryUriArray.Length == 0)
            {
                throw new ArgumentException(nameof(resourceDictionaryUriArray));
            }

            ResourceDictionary[] resourceDictionaries = ResourceManagerHelper.CreateResourceDictionaryArrayFromUriArray(resourceDictionaryUriArray);
            AddOrRemoveNonThemeColorResourceDictionaries(resourceDictionaries, ResourceAction.Remove);

            return this;
        }

        /// <summary>
        /// Collects the installed dictionaries tagged NonThemeColorDeclaration and queues them all
        /// for removal.
        /// </summary>
        public IResourceManager RemoveAllNonThemeColorResourceDictionaries()
        {
            ResourceDictionary[] resourceDictionaries = InstalledResourceDictionaries.Where(x => x.Value.ResourceType == ResourceType.NonThemeColorDeclaration).Select(x => x.Value.ResourceDictionary).ToArray();
            // The call is skipped when nothing is installed because the removal overload throws on
            // an empty array.
            if (resourceDictionaries.Any())
            {
                RemoveNonThemeColorResourceDictionaries(resourceDictionaries);
            }

            return this;
        }

        /// <summary>
        /// Shared by add and remove. An empty array returns without effect, although the public
        /// callers already reject empty input.
        /// </summary>
        private IResourceManager AddOrRemoveNonThemeColorResourceDictionaries(ResourceDictionary[] resourceDictionaries, ResourceAction resourceAction)
        {
            if (resourceDictionaries == null)
            {
                throw new ArgumentNullException(nameof(resourceDictionaries));
            }
            if (resourceDictionaries.Length == 0)
            {
                return this;
            }

            // Add all declared resource files to ColorResourceDictionaries
            foreach (ResourceDictionary resourceDictionary in resourceDictionaries)
            {
                // The name serves both as the key in ColorResourceDictionaries and as the value
                // checked against the reserved names.
                string resourceDictionaryName = ResourceManagerHelper.GetResourceDictionaryName(resourceDictionary);

                // The reserved-name check runs only for non-null names.
                if (resourceDictionaryName != null && IsResourceDictionaryNameAlreadyAResourceManagerDefaultDictionareName(resourceDictionaryName))
                {
                    // Throwing stops the loop midway, so dictionaries earlier in the same array
                    // have already been stored when the exception leaves.
                    throw new InvalidDataException(resourceDictionaryName + " is a resource dictionary name already used by ResourceManager");
                }

                // Replaces any pending entry with the same name and tags it
                // UserDefinedNonThemeColor, so the last add or remove request for a name wins.
                ColorResourceDictionaries[resourceDictionaryName] = new ResourceDictionaryInfo(resourceDictionary,
                    ResourceType.NonThemeColorDeclaration, resourceAction, ColorThemeType.UserDefinedNonThemeColor);
            }

            return this;
        }

        #endregion
    }

}
