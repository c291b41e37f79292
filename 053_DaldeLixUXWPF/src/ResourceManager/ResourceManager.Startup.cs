using DaldeLix.UX.WPF.Controls;
using DaldeLix.UX.WPF.ResourceManager.Classes;
using DaldeLix.UX.WPF.ResourceManager.Enums;
using DaldeLix.UX.WPF.ResourceManager.Interfaces;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using Application = System.Windows.Application;
using CommunityToolkit.Mvvm.Messaging;

namespace DaldeLix.UX.WPF.ResourceManager
{
    public sealed partial class ResourceManager : IResourceManager, IResourceStyleManager, IResourceColorManager, IResourceFontManager, IDisposable
    {
        /// <summary>
        /// Set of most all the resource dictionaries that are going to be used by ResourceManager instances to be fist set to the Application and then which ResourceManager instances are going to refer to see what resources to replace.
        /// </summary>
        internal readonly ConcurrentDictionary<string, ResourceDictionaryInfo>
            StagedResourceDictionaries = new();

        /// <summary>
        /// Set of color and bruse resource dictionaries that are going to be used by ResourceManager instances to be fist set to the Application and then which ResourceManager instances are going to refer to see what resources to replace.
        /// </summary>
        internal readonly ConcurrentDictionary<string, ResourceDictionaryInfo>
            ColorResourceDictionaries = new();

        /// <summary>
        ///  Set of style (all resources outside of Colors and Brushes) resource dictionaries that are going to be used by ResourceManager instances to be fist set to the Application and then which ResourceManager instances are going to refer to see what resources to replace.
        /// </summary>
        internal readonly ConcurrentDictionary<string, ResourceDictionaryInfo>
            StyleResourceDictionaries = new();

        /// <summary>
        /// Set of user defined font (for now this can not be included into resource library) resource dictionaries that are going to be used by ResourceManager instances to be fist set to the Application and then which ResourceManager instances are going to refer to see what resources to replace.
        /// </summary>
        internal readonly ConcurrentDictionary<UserDefinedFontThemeType, ConcurrentDictionary<string, ResourceDictionaryInfo>>
            UserDefinedFontResourceDictionaries = new(new List<KeyValuePair<UserDefinedFontThemeType, ConcurrentDictionary<string, ResourceDictionaryInfo>>>
            {
                new (UserDefinedFontThemeType.DefaultFont, new() ),
                new (UserDefinedFontThemeType.SystemFont, new() )
            });

        /// <summary>
        /// Set of user defined color (for now this can not be included into resource library) resource dictionaries that are going to be used by ResourceManager instances to be fist set to the Application and then which ResourceManager instances are going to refer to see what resources to replace.
        /// </summary>
        internal readonly ConcurrentDictionary<UserDefinedColorType, ConcurrentDictionary<string, ResourceDictionaryInfo>>
            UserDefinedColorUiResourceDictionaries = new(new List<KeyValuePair<UserDefinedColorType, ConcurrentDictionary<string, ResourceDictionaryInfo>>> {
                new (UserDefinedColorType.UserDefinedLightUI, new()),
                new (UserDefinedColorType.UserDefinedDarkUI, new()),
                new (UserDefinedColorType.UserDefinedHighContrastUI, new()),
                new (UserDefinedColorType.UserDefinedCustomColorUI, new())
            });

        /// <summary>
        /// Set of pre defined extra ColorTypes (must be part of the resource library: see <code>Enums\PreDefinedColorType</code>) resource dictionaries that are going to be used by ResourceManager instances to be fist set to the Application and then which ResourceManager instances are going to refer to see what resources to replace.
        /// </summary>
        internal readonly ConcurrentDictionary<PreDefinedColorType, ConcurrentDictionary<string, ResourceDictionaryInfo>>
            ExtraPreDefinedColorUiResourceDictionaries = new(new List<KeyValuePair<PreDefinedColorType, ConcurrentDictionary<string, ResourceDictionaryInfo>>> {
                new (PreDefinedColorType.PreDefinedLightUI, new ()),
                new (PreDefinedColorType.PreDefinedDarkUI, new ()),
                new (PreDefinedColorType.PreDefinedHighContrastUI, new ())
            });
        
        #region Startup code
        public ResourceManager(PreDefinedColorType? startupTheme, ResourceVersion resourceVersion = ResourceVersion.Default)
        {
            // High contrast can't be chosen as a startup theme. It is applied only from the system
            // setting change handled in UXSystemParametersChanged.
            if (startupTheme != null && startupTheme == PreDefinedColorType.PreDefinedHighContrastUI)
            {
                throw new ArgumentException("The only way to display the app in High Contrast mode is to change the system settings.", nameof(startupTheme));
            }

            // The lock is shared by all instances, so the one-time load and the instance count
            // change together. Two managers built on different threads can't both load resources.
            lock(ResourceManagerSharedResourceLock)
            {
                InstanceId = Guid.NewGuid();
                // Only the first instance loads resources and subscribes to system parameter
                // changes. Later instances reuse what is already loaded, and their startupTheme
                // and resourceVersion have no effect.
                if (!_resourcesLoaded)
                {
                    _cancellationTokenSource = new CancellationTokenSource();
                    UXSystemParameters.Instance.ParameterChangedEvent += UXSystemParametersChanged;

                    // A null theme or an undefined enum value falls back to loading with no
                    // explicit theme.
                    if (startupTheme != null && Enum.IsDefined(typeof(PreDefinedColorType), startupTheme))
                    {
                        // An undefined resourceVersion falls back to Default instead of failing.
                        if (Enum.IsDefined(typeof(ResourceVersion), resourceVersion))
                        {
                            LoadResources((ColorThemeType)startupTheme.Value, resourceVersion);
                        }
                        else
                        {
                            LoadResources((ColorThemeType)startupTheme.Value, ResourceVersion.Default);
                        }
                    }
                    else
                    {
                        LoadResources(null, ResourceVersion.Default);
                    }
                    // This is set only after LoadResources returns. If loading throws, the next
                    // constructor tries the load again.
                    _resourcesLoaded = true;
                }


                // This counts every instance, including those that skipped loading.
                NumberOfActiveResourceManagerInstances++;
            }
        }


        public static ResourceManager CreateAppThemeResourceManager()
        {
            ResourceManager resourceManager = null;
            if(UXSystemParameters.Instance.AppTheme == AppThemeEnum.Dark)
            {
                resourceManager = new ResourceManager(PreDefinedColorType.PreDefinedDarkUI);
            }
            else
            {
                resourceManager = new ResourceManager(PreDefinedColorType.PreDefinedLightUI);
            }

            // This only stages the app-theme choice. Nothing is swapped until StageResources runs.
            resourceManager.UseAppTheme();

            return resourceManager;
        }

        public static ResourceManager CreateAppThemeResourceManager(ResourceVersion resourceVersion = ResourceVersion.Default)
        {
            ResourceManager resourceManager = null;
            if (UXSystemParameters.Instance.AppTheme == AppThemeEnum.Dark)
            {
                resourceManager = new ResourceManager(PreDefinedColorType.PreDefinedDarkUI, resourceVersion);
            }
            else
            {
                resourceManager = new ResourceManager(PreDefinedColorType.PreDefinedLightUI, resourceVersion);
            }

            resourceManager.UseAppTheme();

            return resourceManager;
        }

        /// <summary>
        /// The three staged flags are mutually exclusive, so the last Use call wins. They are read
        /// by StageResources, not applied here.
        /// </summary>
        public IResourceManager UseAppTheme()
        {
            this._stagedUseAppTheme = true;
            this._stagedUseLightTheme = false;
            this._stagedUseDarkTheme = false;
            return this;
        }

        public IResourceManager UseLightTheme()
        {
            this._stagedUseAppTheme = false;
            this._stagedUseLightTheme = true;
            this._stagedUseDarkTheme = false;
            return this;
        }


        public IResourceManager UseDarkTheme()
        {
            this._stagedUseAppTheme = false;
            this._stagedUseLightTheme = false;
            this._stagedUseDarkTheme = true;
            return this;
        }

        /// <summary>
        /// With all staged flags false, StageResources performs no light/dark swap and only moves
        /// the pending dictionaries.
        /// </summary>
        public IResourceManager ResetExplicitThemeUsage()
        {
            this._stagedUseAppTheme = false;
            this._stagedUseLightTheme = false;
            this._stagedUseDarkTheme = false;
            return this;
        }

        /// <summary>
        /// Event to broadcast when a Color Resource is changed.
        /// </summary>
        public static event EventHandler<ColorThemeType?> ColorThemeChanged;

        /// <summary>
        /// If a color resource is observed to have been changed from system change, 
        /// make the app adjust accordingly.
        /// </summary>
        private void UXSystemParametersChanged(object sender, PropertyChangedEventArgs e)
        {
            // The app theme is followed only when the committed _useAppTheme flag is set, not the
            // staged one. A system theme change during high contrast is ignored so it can't
            // replace the high contrast colours.
            if (_useAppTheme == true && e.PropertyName == nameof(UXSystemParameters.AppTheme) && !UXSystemParameters.Instance.HighContrast)
            {
                switch (UXSystemParameters.Instance.AppTheme)
                {
                    case AppThemeEnum.Light:
                        // Invoke runs the commit on the UI thread and blocks this handler until it
                        // finishes, because the event may be raised on another thread.
                        Application.Current.Dispatcher.Invoke(() => { return AddColorUITheme(ColorThemeType.PreDefinedLightUI).StageAndCommitResources(); });
                        break;
                    case AppThemeEnum.Dark:
                        Application.Current.Dispatcher.Invoke(() => { return AddColorUITheme(ColorThemeType.PreDefinedDarkUI).StageAndCommitResources(); });
                        break;
                    default:
                        break;
                }
            }

            // Entering and leaving high contrast is handled whether or not the app theme is
            // followed.
            if (e.PropertyName == nameof(UXSystemParameters.HighContrast))
            {
                if (UXSystemParameters.Instance.HighContrast)
                {
                    // The theme in use before high contrast is remembered so it can be restored
                    // later. It is not overwritten when high contrast is already installed, so a
                    // repeated notification keeps the earlier theme.
                    if (CurrentlyInstalledColorUIThemeType != ColorThemeType.PreDefinedHighContrastUI)
                    {
                        _previousColorThemeType = CurrentlyInstalledColorUIThemeType;
                    }
                    Application.Current.Dispatcher.Invoke(() => { return AddColorUITheme(ColorThemeType.PreDefinedHighContrastUI).StageAndCommitResources(); });
                }

                // The theme is restored only if high contrast is actually installed. Turning the
                // setting off while another theme is shown changes nothing.
                if (CurrentlyInstalledColorUIThemeType == ColorThemeType.PreDefinedHighContrastUI && !UXSystemParameters.Instance.HighContrast)
                {
                    // If no theme was ever remembered, GetValueOrDefault gives the zero value of
                    // ColorThemeType.
                    Application.Current.Dispatcher.Invoke(() => { return AddColorUITheme(_previousColorThemeType.GetValueOrDefault()).StageAndCommitResources(); });
                }
            }
        }

        private bool IsResourceDictionaryNameAlreadyAResourceManagerDefaultDictionareName(string resourceDictionaryName)
        {
            return DefaultResourceManagerDictionaryNames.Contains(resourceDictionaryName);
        }

        private static string GetNameOfResourceDictionary(ResourceDictionary resourceDictionary)
        {
            // The dictionary name is the file name of its Source without the extension. For
            // example, ".../Themes/DarkColors.xaml" becomes "DarkColors".
            return resourceDictionary is null ? null : Path.GetFileNameWithoutExtension(resourceDictionary!.Source.ToString());
        }
        #endregion

        public IResourceManager StageResources()
        {
            ArgumentNullException.ThrowIfNull(nameof(StagedResourceDictionaries));
            ArgumentNullException.ThrowIfNull(nameof(StyleResourceDictionaries));
            ArgumentNullException.ThrowIfNull(nameof(ColorResourceDictionaries));

            // No light/dark swap happens while the system is in high contrast, so the high
            // contrast colours stay installed.
            if (!UXSystemParameters.Instance.HighContrast)
            {

                // The order gives explicit light priority over dark, and dark over app theme. Only
                // one swap happens per call.
                if (_stagedUseLightTheme != null && _stagedUseLightTheme == true)
                {
                    if (CurrentlyInstalledColorUIThemeType == ColorThemeType.PreDefinedDarkUI || 
                        CurrentlyInstalledColorUIThemeType == ColorThemeType.UserDefinedDarkUI)
                    {
                        SwapDarkAndLightThemes();
                    }
                }
                else if (_stagedUseDarkTheme != null && _stagedUseDarkTheme == true)
                {
                    if (CurrentlyInstalledColorUIThemeType == ColorThemeType.PreDefinedLightUI || 
                        CurrentlyInstalledColorUIThemeType == ColorThemeType.UserDefinedLightUI)
                    {
                        SwapDarkAndLightThemes();
                    }
                }
                else if (_stagedUseAppTheme != null && _stagedUseAppTheme == true)
                {
                    // The swap happens only when the installed theme is the opposite of the system
                    // app theme. An already matching theme, or a custom theme, is left as it is.
                    if (UXSystemParameters.Instance.AppTheme == AppThemeEnum.Light && (CurrentlyInstalledColorUIThemeType == ColorThemeType.PreDefinedDarkUI ||
                        CurrentlyInstalledColorUIThemeType == ColorThemeType.UserDefinedDarkUI))
                    {
                        SwapDarkAndLightThemes();
                    }
                    else if (UXSystemParameters.Instance.AppTheme == AppThemeEnum.Dark && (CurrentlyInstalledColorUIThemeType == ColorThemeType.PreDefinedLightUI ||
                        CurrentlyInstalledColorUIThemeType == ColorThemeType.UserDefinedLightUI))
                    {
                        SwapDarkAndLightThemes();
                    }
                }
            }

            // Colour dictionaries are merged before style dictionaries. If a key exists in both,
            // the style entry overwrites the colour entry in the staged set.
            foreach(var colorDictKeyPair in ColorResourceDictionaries)
            {
                StagedResourceDictionaries[colorDictKeyPair.Key] = colorDictKeyPair.Value;
            }
            // The pending sets are cleared after they are copied, so the next staging moves only
            // dictionaries added since then. Staged entries with the same key are replaced, not
            // duplicated.
            ColorResourceDictionaries.Clear();
            foreach (var styleDictKeyPair in StyleResourceDictionaries)
            {
                StagedResourceDictionaries[styleDictKeyPair.Key] = styleDictKeyPair.Value;
            }
            StyleResourceDictionaries.Clear();

            return this;
        }
    }
}
