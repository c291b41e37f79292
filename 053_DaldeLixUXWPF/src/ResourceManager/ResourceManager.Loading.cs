using DaldeLix.UX.WPF.Controls;
using DaldeLix.UX.WPF.ResourceManager.Classes;
using DaldeLix.UX.WPF.ResourceManager.Enums;
using DaldeLix.UX.WPF.ResourceManager.HelperMethods;
using DaldeLix.UX.WPF.ResourceManager.Interfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;


namespace DaldeLix.UX.WPF.ResourceManager
{
    /// <summary>
    /// This class is a singleton manager for loading and caching runtime resources such as color palettes, fonts, common styles and control styles.
    /// </summary>
    public sealed partial class ResourceManager : IResourceManager, IResourceStyleManager, IResourceColorManager, IResourceFontManager, IDisposable
    {
        /// <summary>
        /// Supports the removal of all installed custom control styles.
        /// </summary>
        /// <returns>Interface pointer to this class for cascading method calls.</returns>
        public IResourceManager RemoveAllInstalledCustomStyles()
        {
            // The query and the staging run under one lock, so no other call can install or remove
            // a style between the two steps.
            lock (ResourceManagerSharedResourceLock)
            {
                // Only custom control style entries are selected. Predefined font and color themes
                // stay installed. ToArray takes a snapshot, so the later staging does not
                // enumerate the installed dictionaries while they change.
                var styleResourcesToRemove = InstalledResourceDictionaries
                    .Where(x => x.Value.ResourceType == ResourceType.CustomControlStyle)
                    .Select(x => x.Value.ResourceDictionary)
                    .ToArray();

                // When no custom style is installed, nothing is staged, and the call still returns
                // this for chaining.
                if (styleResourcesToRemove.Any())
                {
                    AddOrRemoveCustomStyles(styleResourcesToRemove, ResourceAction.Remove);
                }

                return this;
            }
        }

        /// <summary>
        /// Private method that associates custom control style ResourceDictionaries to the ResourceManager as staged changes where more than 1 resource dictionary are supplied.
        /// </summary>
        /// <param name="resourceDictionaries">Array of ResourceDictionaries that contain custom control styles for the application.</param>
        /// <param name="resourceAction">The action this method will take on the provided ResourceDictionaries.</param>
        /// <returns>Interface pointer to this class for cascading method calls.</returns>
        /// <exception cref="InvalidDataException">A (null) or custom control style ResourceDictionary already exist.</exception>
        private IResourceManager AddOrRemoveCustomStyles(ResourceDictionary[] resourceDictionaries, ResourceAction resourceAction)
        {
            // The lock can be entered again by the same thread, so calling this from
            // RemoveAllInstalledCustomStyles, which already holds the lock, does not deadlock.
            lock (ResourceManagerSharedResourceLock)
            {
                // A null array is rejected, but an empty array stages nothing and still returns
                // this.
                if (resourceDictionaries is null)
                    throw new ArgumentNullException(nameof(resourceDictionaries));

                foreach (ResourceDictionary styleDictionary in resourceDictionaries)
                {
                    var resourceDictionaryInfo = new ResourceDictionaryInfo(styleDictionary,
                                                                                  ResourceType.CustomControlStyle,
                                                                                  resourceAction);

                    if (resourceAction == ResourceAction.Add)
                    {
                        string? resourceDictionaryName = GetNameOfResourceDictionary(styleDictionary);

                        // A name is checked only when adding. Removing a reserved name is not
                        // rejected here, and a dictionary with no name skips the check entirely.
                        if (resourceDictionaryName is not null &&
                            IsResourceDictionaryNameAlreadyAResourceManagerDefaultDictionareName(resourceDictionaryName))
                        {
                            throw new InvalidDataException(resourceDictionaryName +
                                            " is a resource dictionary name already used by ResourceManager");
                        }
                    }

                    // Entries are keyed by dictionary name, so staging the same name twice keeps
                    // only the last action. For example, Add then Remove on one dictionary leaves
                    // a single pending Remove. The change is only staged here; a later commit
                    // applies it.
                    StyleResourceDictionaries[resourceDictionaryInfo.ResourceDictionaryName] = resourceDictionaryInfo;
                }

                return this;
            }
        }

        /// <summary>
        /// Loads and caches the entire set of resource dictionaries required for common, control, font and color resources for themes.
        /// </summary>
        /// <param name="startupTheme">Used to append a startup theme in constructor.</param>
        /// <param name="resourceVersion">Used to determine whether to use cyberel or default resouces.</param>
        private void LoadResources(ColorThemeType? startupTheme, ResourceVersion resourceVersion = ResourceVersion.Default)
        {
            // The order matters: fonts first, then the color palette and themes, then common
            // styles, then control styles. Later dictionaries can then resolve the font and color
            // keys that earlier ones define.
            LoadFontResources(resourceVersion);

            LoadColorResources(startupTheme, resourceVersion);

            LoadCommonStyles(resourceVersion);

            LoadControlStyles(resourceVersion);

            // The reserved-name store is created only after every font, color, common and control
            // set has been loaded. Custom styles added before this point, including the color
            // palette and the common styles above, are not checked against reserved names.
            CreateDefaultResourceManagerDictionaryNameStorage();
            // The color and common style dictionaries are registered as reserved names here, so
            // later custom dictionaries cannot reuse their names.
            AddColorResourceDictionariesToDefaultResourceManagerDictionaryNames(resourceVersion);
            AddCommonStylesResourceDictionariesToDefaultResourceManagerDictionaryNames(resourceVersion);
        }

        /// <summary>
        /// Private method that loads and caches the entire set of resource dictionaries required for font.
        /// </summary>
        private void LoadFontResources(ResourceVersion resourceVersion)
        {
            InitializeRobotoFontResourceDictionaries(resourceVersion);

            // Each font set is staged and committed before the next is initialized, so the Roboto
            // resources are installed before the default fonts are set up.
            AddFontTheme(FontThemeType.PreDefinedRobotoFont)
                .StageAndCommitResources();


            // This fills the entries for both the default and the system font, but only the
            // default font theme is installed at startup. The system font stays cached for later
            // use.
            InitializePreDefinedFontResourceDictionaries(resourceVersion);

            AddFontTheme(FontThemeType.PreDefinedDefaultFont)
                .StageAndCommitResources();
        }

        /// <summary>
        /// Private method to initialize the Font Resources for the Application.
        /// </summary>
        private static void InitializeRobotoFontResourceDictionaries(ResourceVersion resourceVersion)
        {
            // Every resource version loads the same Roboto dictionary, so branded and default
            // builds share one font source.
            if (resourceVersion == ResourceVersion.Default || resourceVersion == ResourceVersion.Cyberel)
            {
                PreDefinedFontThemeDictionary[PreDefinedFontThemeType.PreDefinedRobotoFont] = new List<ResourceDictionaryInfo>
                {
                    // Some of these resources need to be available to both the ux control style as well as the app developer. So, we need to have them available at app start up.
                    new ResourceDictionaryInfo(
                        resourceDictionary: ResourceManagerHelper.CreateResourceDictionaryFromXamlFile("pack://application:,,,/LORVENIA.UX.WPF;component/Resources/Fonts/ResourceDictionaries/RobotoFontResourceDictionary.xaml"),
                        resourceType: ResourceType.PreDefinedFontTheme,
                        resourceAction: ResourceAction.Add,
                        fontThemeType: FontThemeType.PreDefinedRobotoFont)
                };
            }
            else
            {
                PreDefinedFontThemeDictionary[PreDefinedFontThemeType.PreDefinedRobotoFont] = new List<ResourceDictionaryInfo>
                {
                    // Some of these resources need to be available to both the ux control style as well as the app developer. So, we need to have them available at app start up.
                    new ResourceDictionaryInfo(
                        resourceDictionary: ResourceManagerHelper.CreateResourceDictionaryFromXamlFile("pack://application:,,,/LORVENIA.UX.WPF;component/Resources/Fonts/ResourceDictionaries/RobotoFontResourceDictionary.xaml"),
                        resourceType: ResourceType.PreDefinedFontTheme,
                        resourceAction: ResourceAction.Add,
                        fontThemeType: FontThemeType.PreDefinedRobotoFont)
                };
            }
        }

        /// <summary>
        /// Private method to initialize the Font Resources for the Application.
        /// </summary>
        private static void InitializePreDefinedFontResourceDictionaries(ResourceVersion resourceVersion)
        {
            // Both branches load the same default and system font files, so the resource version
            // does not change the fonts.
            if (resourceVersion == ResourceVersion.Default || resourceVersion == ResourceVersion.Cyberel)
            {
                PreDefinedFontThemeDictionary[PreDefinedFontThemeType.PreDefinedDefaultFont] = new List<ResourceDictionaryInfo>
                {
                    new ResourceDictionaryInfo(ResourceManagerHelper.CreateResourceDictionaryFromXamlFile("pack://application:,,,/LORVENIA.UX.WPF;component/Resources/Fonts/ResourceDictionaries/UXControlDefaultFonts.xaml"),
                                                ResourceType.PreDefinedFontTheme,
                                                ResourceAction.Add,
                                                fontThemeType: FontThemeType.PreDefinedDefaultFont)
                };

                PreDefinedFontThemeDictionary[PreDefinedFontThemeType.PreDefinedSystemFont] = new List<ResourceDictionaryInfo>
                {
                    new ResourceDictionaryInfo(ResourceManagerHelper.CreateResourceDictionaryFromXamlFile("pack://application:,,,/LORVENIA.UX.WPF;component/Resources/Fonts/ResourceDictionaries/UXControlSystemFonts.xaml"),
                                                ResourceType.PreDefinedFontTheme,
                                                ResourceAction.Add,
                                                fontThemeType: FontThemeType.PreDefinedSystemFont)
                };
            }
            else
            {
                PreDefinedFontThemeDictionary[PreDefinedFontThemeType.PreDefinedDefaultFont] = new List<ResourceDictionaryInfo>
                {
                    new ResourceDictionaryInfo(ResourceManagerHelper.CreateResourceDictionaryFromXamlFile("pack://application:,,,/LORVENIA.UX.WPF;component/Resources/Fonts/ResourceDictionaries/UXControlDefaultFonts.xaml"),
                                                ResourceType.PreDefinedFontTheme,
                                                ResourceAction.Add,
                                                fontThemeType: FontThemeType.PreDefinedDefaultFont)
                };

                PreDefinedFontThemeDictionary[PreDefinedFontThemeType.PreDefinedSystemFont] = new List<ResourceDictionaryInfo>
                {
                    new ResourceDictionaryInfo(ResourceManagerHelper.CreateResourceDictionaryFromXamlFile("pack://application:,,,/LORVENIA.UX.WPF;component/Resources/Fonts/ResourceDictionaries/UXControlSystemFonts.xaml"),
                                                ResourceType.PreDefinedFontTheme,
                                                ResourceAction.Add,
                                                fontThemeType: FontThemeType.PreDefinedSystemFont)
                };
            }
        }

        /// <summary>
        /// Private method that loads and caches the entire set of resource dictionaries required for color palettes.
        /// </summary>
        /// <param name="startupTheme">The color theme ResourceDictionary to use on set up.</param>
        private void LoadColorResources(ColorThemeType? startupTheme, ResourceVersion resourceVersion)
        {
            // First load the base color palette
            InitializeColorPalette(resourceVersion);

            // Next load the rest of the pre-defined color themes
            InitializePreDefinedColorUIResourceDictionaries(resourceVersion);

            // With no startup theme nothing is applied here; the three predefined color themes are
            // still cached so one can be chosen later.
            if (startupTheme.HasValue)
            {
                AddColorUITheme(startupTheme!.Value)
                    .StageAndCommitResources();

                // When the system reports high contrast, the requested startup theme is installed
                // first and then replaced by the high-contrast theme, so the requested theme can
                // be restored when high contrast is turned off.
                if (UXSystemParameters.Instance.HighContrast)
                {
                    // Note: the method after checks the dictionary for the PreDefinedHighContrastUI, if it already exists. So, we need to keep track of the current theme info.
                    if (CurrentlyInstalledColorUIThemeType != ColorThemeType.PreDefinedHighContrastUI)
                    {
                        // The theme being replaced is remembered only when it is not already the
                        // high-contrast theme; otherwise a second pass would record high contrast
                        // as its own predecessor and there would be nothing to return to.
                        _previousColorThemeType = CurrentlyInstalledColorUIThemeType;
                    }

                    AddColorUITheme(ColorThemeType.PreDefinedHighContrastUI)
                        .StageAndCommitResources();
                }
            }
        }

        /// <summary>
        /// Private method to add the base color properties for runtime user to reference.
        /// </summary>
        private void InitializeColorPalette(ResourceVersion resourceVersion)
        {
            ResourceDictionary[] customStyles = null;
            // Any resource version other than Cyberel falls back to the default color palette.
            if (resourceVersion == ResourceVersion.Default)
            {
                customStyles = new ResourceDictionary[]
               {
                    ResourceManagerHelper.CreateResourceDictionaryFromXamlFile(DefaultColorsUriString)
               };
            }
            else if (resourceVersion == ResourceVersion.Cyberel)
            {
                customStyles = new ResourceDictionary[]
               {
                    ResourceManagerHelper.CreateResourceDictionaryFromXamlFile(CyberelColorsUriString)
               };
            }
            else
            {
                customStyles = new ResourceDictionary[]
               {
                    ResourceManagerHelper.CreateResourceDictionaryFromXamlFile(DefaultColorsUriString)
               };
            }
            
            // The base palette is installed as a custom style and committed before the color
            // themes are cached, so theme dictionaries can reference its colors.
            AddCustomStyles(customStyles)
                .StageAndCommitResources();
        }

        /// <summary>
        /// Private method to initialize the Color Resources for the Application.
        /// </summary>
        private static void InitializePreDefinedColorUIResourceDictionaries(ResourceVersion resourceVersion)
        {
            // Each theme entry carries its own color theme type, which is how the installed theme
            // is recognized later, for example when checking for high contrast.
            if (resourceVersion == ResourceVersion.Cyberel)
            {
                PreDefinedColorThemeDictionary[PreDefinedColorType.PreDefinedLightUI] = new List<ResourceDictionaryInfo>
                {
                    new ResourceDictionaryInfo(ResourceManagerHelper.CreateResourceDictionaryFromXamlFile(CyberelThemeLightUiUriString),
                                          ResourceType.PreDefinedColorUITheme,
                                          ResourceAction.Add,
                                          colorThemeType: ColorThemeType.PreDefinedLightUI) // All resources must reference their predefined theme type.
                };

                PreDefinedColorThemeDictionary[PreDefinedColorType.PreDefinedDarkUI] = new List<ResourceDictionaryInfo>
                {
                    new ResourceDictionaryInfo(ResourceManagerHelper.CreateResourceDictionaryFromXamlFile(CyberelThemeDarkUiUriString),
                                                ResourceType.PreDefinedColorUITheme,
                                                ResourceAction.Add,
                                                colorThemeType: ColorThemeType.PreDefinedDarkUI) // All resources must reference their predefined theme type.
                };

                PreDefinedColorThemeDictionary[PreDefinedColorType.PreDefinedHighContrastUI] = new List<ResourceDictionaryInfo>
                {
                    new ResourceDictionaryInfo(ResourceManagerHelper.CreateResourceDictionaryFromXamlFile(CyberelHighContrastUiUriString),
                                                ResourceType.PreDefinedColorUITheme,
                                                ResourceAction.Add,
                                                colorThemeType: ColorThemeType.PreDefinedHighContrastUI) // All resources must reference their predefined theme type.
                };
            }
            else
            {
                PreDefinedColorThemeDictionary[PreDefinedColorType.PreDefinedLightUI] = new List<ResourceDictionaryInfo>
                {
                    new ResourceDictionaryInfo(ResourceManagerHelper.CreateResourceDictionaryFromXamlFile(DefaultThemeLightUiUriString),
                                          ResourceType.PreDefinedColorUITheme,
                                          ResourceAction.Add,
                                          colorThemeType: ColorThemeType.PreDefinedLightUI) // All resources must reference their predefined theme type.
                };

                PreDefinedColorThemeDictionary[PreDefinedColorType.PreDefinedDarkUI] = new List<ResourceDictionaryInfo>
                {
                    new ResourceDictionaryInfo(ResourceManagerHelper.CreateResourceDictionaryFromXamlFile(DefaultThemeDarkUiUriString),
                                                ResourceType.PreDefinedColorUITheme,
                                                ResourceAction.Add,
                                                colorThemeType: ColorThemeType.PreDefinedDarkUI) // All resources must reference their predefined theme type.
                };

                PreDefinedColorThemeDictionary[PreDefinedColorType.PreDefinedHighContrastUI] = new List<ResourceDictionaryInfo>
                {
                    new ResourceDictionaryInfo(ResourceManagerHelper.CreateResourceDictionaryFromXamlFile(DefaultThemeHighContrastUiUriString),
                                                ResourceType.PreDefinedColorUITheme,
                                                ResourceAction.Add,
                                                colorThemeType: ColorThemeType.PreDefinedHighContrastUI) // All resources must reference their predefined theme type.
                };
            }
        }

        /// <summary>
        /// Private method that loads and caches the entire set of resource dictionaries required for common styles.
        /// </summary>
        private void LoadCommonStyles(ResourceVersion resourceVersion)
        {
            ResourceDictionary[] customStyles = null;
            // Common styles, focus visuals and geometries are added together as one staged set;
            // unknown versions use the default set.
            if (resourceVersion == ResourceVersion.Default)
            {
                customStyles = new ResourceDictionary[]
               {
                    ResourceManagerHelper.CreateResourceDictionaryFromXamlFile(DefaultCommonStylesUriString),
                    ResourceManagerHelper.CreateResourceDictionaryFromXamlFile(DefaultFocusVisualUriString),
                    ResourceManagerHelper.CreateResourceDictionaryFromXamlFile(DefaultGeometriesUriString)
               };
            }
            else if (resourceVersion == ResourceVersion.Cyberel)
            {
                customStyles = new ResourceDictionary[]
               {
                    ResourceManagerHelper.CreateResourceDictionaryFromXamlFile(CyberelCommonStylesUriString),
                    ResourceManagerHelper.CreateResourceDictionaryFromXamlFile(CyberelFocusVisualUriString),
                    ResourceManagerHelper.CreateResourceDictionaryFromXamlFile(CyberelGeometriesUriString)
               };
            }
            else
            {
                customStyles = new ResourceDictionary[]
              {
                    ResourceManagerHelper.CreateResourceDictionaryFromXamlFile(DefaultCommonStylesUriString),
                    ResourceManagerHelper.CreateResourceDictionaryFromXamlFile(DefaultFocusVisualUriString),
                    ResourceManagerHelper.CreateResourceDictionaryFromXamlFile(DefaultGeometriesUriString)
               };
            }
            
            // These are committed before the control styles load, so control templates can resolve
            // the shared styles and geometries.
            AddCustomStyles(customStyles)
                .StageAndCommitResources();
        }

        /// <summary>
        /// Private method that loads and caches the entire set of resource dictionaries required for control styles.
        /// </summary>
        private void LoadControlStyles(ResourceVersion resourceVersion)
        {
            // Base styles are installed and committed before the default UX control styles, so the
            // default styles can build on the base styles.
            InitializeControlBaseStyles(resourceVersion);

            AddAllControlBaseStyles()
                .StageAndCommitResources();

            InitializeDefaultControlStyles(resourceVersion);

            AddAllDefaultUXControlStyles()
                 .StageAndCommitResources();
        }

        /// <summary>
        /// Method to initialize all UX Control Base Styles
        /// </summary>
        private static void InitializeControlBaseStyles(ResourceVersion resourceVersion)
        {
            // The dictionary is rebuilt from scratch, so each load replaces any earlier set of
            // base styles.
            UxControlBaseStyleDictionary = new Dictionary<UXControlName, ResourceDictionary>();

            foreach (var controlName in Enum.GetValues(typeof(UXControlName)))
            {
                // Controls listed as having no base style are skipped, so they get no entry and no
                // reserved name.
                if (UxControlsWithNoBaseStyle.Contains((UXControlName)controlName))
                    continue;

                var resourceDictionary = CreateControlBaseResourceDictionaryFromXamlFile((UXControlName)controlName, resourceVersion);

                UxControlBaseStyleDictionary.Add((UXControlName)controlName, resourceDictionary);

                var resourceDictionaryName = GetNameOfResourceDictionary(resourceDictionary);

                if (resourceDictionaryName is not null)
                {
                    // This writes into the reserved-name store while the control base styles load,
                    // before LoadResources creates that store. Any store this writes into is
                    // replaced by the one CreateDefaultResourceManagerDictionaryNameStorage builds
                    // afterwards.
                    DefaultResourceManagerDictionaryNames.Add(resourceDictionaryName);
                }
            }
        }

        /// <summary>
        /// Method to access the xaml source based on the requested control and convert it to a resource dictionary
        /// </summary>
        /// <param name="uxControlName">Control for which style needs to be converted to a dictionary</param>
        /// <param name="resourceVersion">Determines whether to use cyberel or default resources.</param>
        /// <returns>Control Style Resource Dictionary</returns>
        private static ResourceDictionary CreateControlBaseResourceDictionaryFromXamlFile(UXControlName uxControlName, ResourceVersion resourceVersion)
        {
            // The file name comes from the enum member name. For example, a member named Button
            // maps to ButtonBaseStyle.xaml. Renaming a member therefore requires renaming its XAML
            // file.
            var xamlFile = Enum.GetName(typeof(UXControlName), uxControlName) + "BaseStyle";

            string URIString = null;
            if (resourceVersion == ResourceVersion.Default)
            {
                URIString = $"{DefaultControlBaseStyleURIPrefixString}{xamlFile}.xaml";
            }
            else if (resourceVersion == ResourceVersion.Cyberel)
            {
                URIString = $"{CyberelControlBaseStyleURIPrefixString}{xamlFile}.xaml";
            }
            else
            {
                URIString = $"{DefaultControlBaseStyleURIPrefixString}{xamlFile}.xaml";
            }

            

            // RelativeOrAbsolute accepts both pack URIs and relative paths. Setting Source loads
            // the XAML at that point, so a missing file fails here.
            Uri resourceURI = new Uri(URIString, UriKind.RelativeOrAbsolute);

            return new ResourceDictionary() { Source = resourceURI };
        }
    }
}
