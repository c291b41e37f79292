using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using Microsoft;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Win32;
using DaldeLix.Common;
using DaldeLix.Common.Exceptions;
using DaldeLix.Common.Extensions;
using DaldeLix.Common.Factories;
using DaldeLix.Common.Interfaces;
using DaldeLix.Common.PluginSource;
using DaldeLix.Security;
using DaldeLix.UX.WPF.Console;
using DaldeLix.UX.WPF.Extensions;
using DaldeLix.UX.WPF.FrameNavigation;
using DaldeLix.UX.WPF.FrameNavigation.Interfaces;
using DaldeLix.UX.WPF.Notification;
using DaldeLix.UX.WPF.Notification.Interfaces;
using IFilesystem = DaldeLix.Common.IFilesystem;

namespace DaldeLix.UX.WPF
{
    /// <summary>
    /// Form builder. It is implemented as fluid interface.
    /// This class is for C# console applications
    /// </summary>
    public sealed class FormBuilder : FormBuilderBase
    {
        private const string USER_MODE_POSTFIX = ".UserMode";

        private static readonly string strSharedRegKey = "SOFTWARE\\Torritix\\LORVENIAShared";

        /// <summary>
        /// This is encapsulating constructor
        /// </summary>
        private FormBuilder()
        {
            // List of locked types that we are trying to register
            _lockedTypes = new List<Type>
            {
                typeof(IPluginLoader),
                typeof(IPluginManager),
                typeof(IFormApplication),
                typeof(IFormPluginManagerConfig),
                typeof(IUWPNotificationsWrapper),
                typeof(IToasterNotification),
                typeof(IShowPluginManager),
                typeof(IOobeDetection),
                typeof(IGearMenu),
                typeof(IFormBuilderSettings),
                typeof(IThreadPoolMonitor),
                typeof(IViewNavigationService),
                typeof(IHomePagePluginPrioritization),
                typeof(IHomePagePluginPrioritizationInternal),
                typeof(IBannerDisplayService),
                typeof(ITakeoverViewNavigationService),
                typeof(IUXFrameEnhancedViewModel),
                typeof(ILoggingSystem),
                typeof(IDispatcherTimerWrapper),
                typeof(IConsoleLaunchInfo),
                typeof(IConsoleLaunchInfoInternal)
            };
        }

        /// <summary>
        /// This method creates instance of the FormBuilder 
        /// initialized and setup to be used in the console with default services, settings,...
        /// You can always do new configuration created though direct access to the public properties
        /// </summary>
        /// <param name="config"> This is system config for the runtime</param>
        /// <returns>This is FormBuilder instance</returns> 
        public static IFormBuilderBase  CreateDefaultConsoleBuilder(IConsoleConfig config)
        {
            // A null config fails here, before any registration, because every factory below reads
            // the config from the container.
            Requires.NotNull(config, nameof(config));

            // Create the form builder instance
            var builder = new FormBuilder();

            // Register the FormBuilder config data
            builder.Collection.AddSingleton(config);

            // Register the settings services
            builder.Collection.AddSingleton<IApplicationSettings, JsonFileSettings>(); // Form will always use JSON settings

            // Create and register basic log (after settings and registry registration)
            builder.Collection.AddSingletonAndSubTypes(LogWriterFactory);
            // LoggingSystem is in the locked list, so AddService and ReplaceService cannot swap it
            // after this default is registered.
            builder.Collection.AddSingleton<ILoggingSystem, LoggingSystem>();
            builder.Collection.AddSingletonAndSubTypes<IFormLogCreator, FormLogCreator>();

            // Window layout
            builder.Collection.AddSingleton<IWindowLayout, WindowLayout>();
            builder.Collection.AddSingleton<IEventManager, EventManager>();

            // Register ServiceManagment and LoggingSystem
            builder.Collection.AddSingleton<IServiceManagement, ServiceManagement.ServiceManagement>();

            // Since we have added LogFactory, LogWriterFactory, Registry we can now create PersistObject default instance
            builder.Collection.AddSingleton<IPersistObject>(PersistObjectFactory);

            // View navigation service
            builder.Collection.AddSingleton<IViewNavigationService, ViewNavigationService>();

            // We need to check if we are in the product has sub-component
            RegistryKey? settingsRoot = null;
            // With no suite name the key is SOFTWARE\Company\Product\PluginKey; with a suite name
            // the suite sits between company and product. An empty plugin key name leaves
            // settingsRoot null.
            if (!string.IsNullOrWhiteSpace(config.PluginRegistryKeyName) && string.IsNullOrWhiteSpace(config.SuiteName))
            {
                // OpenSubKey returns null when the key is absent, so FormBuilderSettings must
                // accept a null root.
                settingsRoot = Registry.LocalMachine.OpenSubKey(
                    $"SOFTWARE\\{config.CompanyName}\\{config.ProductName}\\{config.PluginRegistryKeyName}");
            }
            else if(!string.IsNullOrWhiteSpace(config.PluginRegistryKeyName))
            {
                settingsRoot = Registry.LocalMachine.OpenSubKey(
                    $"SOFTWARE\\{config.CompanyName}\\{config.SuiteName}\\{config.ProductName}\\{config.PluginRegistryKeyName}");
            }

            // Create FormConsole settings and register them as singleton
            IFormBuilderSettings settings = new FormBuilderSettings(settingsRoot);
            // The settings are created eagerly here rather than by a factory, so the registry is
            // read while the builder is set up, not when the service is first resolved.
            builder.Collection.AddSingleton(settings);

            // This is the default loader config for Form Console Plugin
            builder.Collection.AddSingleton<IFormPluginManagerConfig>(new FormPluginManagerConfig(builder.CreatePluginWithIoC));

            // Default Plugin loader if the external source forget to provide it. This is supposed
            // to be singleton type because we do not want to run the plugins in parallel
            // When external entity will provide its own plugin loader it will override this type
            builder.Collection.AddSingletonAndSubTypes(PluingLoaderFactory);

            // Plugin manager internal interface
            builder.Collection.AddSingleton<IShowPluginManager, ShowPluginManager>();

            // Prepare the default source which is always the local assembly
            builder.Collection.AddSingleton(PluginSourceFactory);

            // Add main application
            builder.Collection.AddSingleton<IFormApplication, FormApplication>();

            // Add the toaster notification, UWP and compat.
            builder.Collection.AddSingleton<IUWPNotificationsWrapper, UWPNotificationsWrapper>();
            // Two singletons are registered, and the toaster notification interface resolves to
            // the compat implementation.
            builder.Collection.AddSingleton<IToasterNotification, ToasterNotificationCompat>();

            // Add the OOBE detection
            builder.Collection.AddSingleton(OobeDetectionFactory);

            // Console layer
            builder.Collection.AddSingleton<IConsole, ConsoleShim>();

            // Add the gear menu
            builder.Collection.AddSingleton<IGearMenu, GearMenu>();

            // Thread pool monitor. 
            builder.Collection.AddSingleton<IThreadPoolMonitor, ThreadPoolMonitor>();

            // Dispatcher wrapper service. We create this singletton here because we want to get access
            // to teh Dispatcher.Invoke method to call some methods on UI thread like attaching events to 
            // plugins in ShowPluginManager
            builder.Collection.AddSingleton<IDispatcherWrapper, DispatcherWrapper>();

            ///////////////////////////////////////////////////////////////////////////////////
            // Home page plugin priorities
            builder.Collection.AddSingletonAndSubTypes<IHomePagePluginPrioritizationInternal, HomePagePluginPrioritization>();
            
            // Same Home page plugin priorities but luckily exposed as IHomePagePluginPrioritization.
            // The IHomePagePluginPrioritization is restricted only as home page plugin
            // prioritization consumer. This is to be sure that after the prioritization is
            // completed no-one can mess with it.
            builder.Collection.AddSingletonAndSubTypes<IHomePagePluginPrioritization, HomePagePluginPrioritization>();
            ///////////////////////////////////////////////////////////////////////////////////

            ///////////////////////////////////////////////////////////////////////////////////
            // Banner display service
            builder.Collection.AddSingleton<IBannerDisplayService, BannerDisplayService>();

            // Takeover view navigation service
            builder.Collection.AddSingleton<ITakeoverViewNavigationService, TakeoverViewNavigationService>();
            
            // Same services but exposed with the default view navigation interface
            builder.Collection.AddSingletonAndSubTypes<IUXFrameEnhancedViewModel, UXFrameEnhancedViewModel>();

            // Transient, so each consumer gets its own timer wrapper; every other default here is
            // a singleton.
            builder.Collection.AddTransient<IDispatcherTimerWrapper, DispatcherTimerWrapper>();

            // Only the internal interface and its subtypes are registered; IConsoleLaunchInfo is
            // in the locked list as well, so neither can be overridden.
            builder.Collection.AddSingletonAndSubTypes<IConsoleLaunchInfoInternal, ConsoleLaunchInfo>();
            return builder;
        }

        #region Factories

        /// <summary>
        /// Builds the plugin source list. The executing assembly, the entry assembly and the
        /// executing assembly's folder are always included. The registry source is added only when
        /// AutoLoadPlugins is false, and custom sources from the config are appended last.
        /// </summary>
        private static IList<IPluginSource> PluginSourceFactory(IServiceProvider serviceProvider)
        {
            Requires.NotNull(serviceProvider, nameof(serviceProvider));

            var logFactory = serviceProvider.GetService<ILogFactory>();
            var consoleConfig = serviceProvider.GetService<IConsoleConfig>();
            var formSettings = serviceProvider.GetService<IFormBuilderSettings>();

            var log = logFactory.CreateLogger(nameof(PluginSourceFactory), typeof(FormBuilder));
            // A null external registry key is only logged; it is still passed to AddRegistry on
            // the non auto-load path.
            if (formSettings.ExternalRegistryPluginKey == null)
            {
                log?.Info("ExternalRegistryPluginKey is null");
            }

            Assembly? mainAssembly = Assembly.GetExecutingAssembly();
            // GetEntryAssembly can return null, for example under a host that is not managed,
            // hence the null-conditional Location below.
            Assembly? entryAssembly = Assembly.GetEntryAssembly();

            IList<IPluginSource> list = consoleConfig.AutoLoadPlugins
                ? new PluginSourcesBuilder<IConsolePlugin>(log)
                    .AddAssembly(mainAssembly.Location)
                    .AddAssembly(entryAssembly?.Location)
                    .AddDirectory(Path.GetDirectoryName(mainAssembly.Location),
                        consoleConfig.PluginWildcards,
                        consoleConfig.ExternalConsolePluginType)
                    .Build().Cast<IPluginSource>().ToList()
                : new PluginSourcesBuilder<IConsolePlugin>(log)
                    .AddAssembly(mainAssembly.Location)
                    .AddAssembly(entryAssembly?.Location)
                    .AddDirectory(Path.GetDirectoryName(mainAssembly.Location),
                                  consoleConfig.PluginWildcards,
                                  consoleConfig.ExternalConsolePluginType)
                    .AddRegistry(formSettings.ExternalRegistryPluginKey, consoleConfig.ExternalConsolePluginType)
                    .Build().Cast<IPluginSource>().ToList();

            // Custom sources are appended after the built-in ones, so they come last in the list
            // order.
            if (consoleConfig.CustomPluginSources != null)
            {
                foreach (var source in consoleConfig.CustomPluginSources)
                {
                    list.Add(source);
                }
            }

            return list;
        }

        /// <summary>
        /// The log writer records file info and function calls, reads its registry settings from
        /// HKCU under the product key, and writes to the per-user log folder.
        /// </summary>
        private static LogFileWriter LogWriterFactory(IServiceProvider serviceProvider)
        {
            Requires.NotNull(serviceProvider, nameof(serviceProvider));
            var applicationSettings = serviceProvider.GetService<IApplicationSettings>();
            var consoleConfig = serviceProvider.GetService<IConsoleConfig>();

            LogMsgType msgType = LogMsgType.FileInfo | LogMsgType.FuncCalls;
            var security = LogFileSecurityBuilder.Build();

            return new LogFileWriter(applicationSettings,
                RegistryWrapper.CurrentUser,
                msgType,
                LogRegKeyPath(consoleConfig),
                Filesystem.Instance,
                LogDirectoryPath(consoleConfig),
                LogFileName(consoleConfig),
                security,
                consoleConfig.LogFileScheme);
        }

        /// <summary>
        /// Form log folder path resolves to the user log folder below the
        /// user mode product log folder
        /// </summary>
        /// <returns>Log Directory Path</returns>
        private static string LogDirectoryPath(IConsoleConfig consoleConfig)
        {
            // Defaults to the common application data folder; a non-blank LogRootFolder in the
            // config overrides it.
            string logRootFolder = Platform.Instance.CommonAppDataFolder;

            if (!string.IsNullOrWhiteSpace(consoleConfig.LogRootFolder))
            {
                logRootFolder = consoleConfig.LogRootFolder;
            }

            // The company name gets the ".UserMode" suffix, so user-mode logs are kept apart from
            // other logs of the same product.
            string productLogFolder = ConsoleAppHelper.ConstructRootLogFolder(logRootFolder,
                consoleConfig.ProductName,
                consoleConfig.CompanyName + USER_MODE_POSTFIX,
                consoleConfig.SuiteName);

            // A failed integrity check, including a detected redirection, is written to the event
            // log and never stops startup.
            try
            {
                EnsureLogFolderIntegrity(productLogFolder);
            }
            catch (Exception ex)
            {
                EventLogHelper.WriteEventLog($"{nameof(FormBuilder)} failed to ensure root log folder integrity. {ex}");
            }

            string logFolder = ConsoleAppHelper.ConstructUserLogFolder(productLogFolder);

            // regardless of log folder integrity, continue on since we still need to create an executable log folder
            // for logging code to run, even if log writing doesn't work
            IFilesystem fileSystem = Filesystem.Instance;
            // The user folder is created even when the integrity check failed, so that logging
            // code can run even if nothing gets written.
            if (!fileSystem.DirectoryExists(logFolder))
            {
                fileSystem.DirectoryCreate(logFolder);
            }

            return logFolder;
        }

        /// <summary>
        /// Ensures the integrity of the log folder, including redirection, permissions.
        /// </summary>
        /// <param name="productLogFolder"></param>
        private static void EnsureLogFolderIntegrity(string productLogFolder)
        {
            // Any redirection result other than none throws, and this happens before the existence
            // check, so an existing folder is still checked for redirection.
            PathRedirectionReturn redirectionReturn = PathHelper.CheckPathRedirection(productLogFolder);
            if (PathRedirectionReturn.NoError != redirectionReturn)
            {
                throw new RedirectionDetectionException($"Redirection detected along the path {productLogFolder}. Received the " +
                    $"following return code: {redirectionReturn}. Redirection is a potential security risk. You will not be able to " +
                    "log anything until the redirection is mitigated and you restart your process.");
            }

            // An existing folder is left as is; the security descriptor is applied only when this
            // method creates the folder.
            if (Filesystem.Instance.DirectoryExists(productLogFolder))
            {
                return;
            }

            // Attempt the creation of ProgramData\Torritix\<product>\logs. This folder not existing may simple be a sign that the
            // dpendency files were never (correctly) installed, but that shouldn't stop the plugin from doing what they need to do.
            try
            {
                Filesystem.Instance.DirectoryCreate(productLogFolder);

                // A null descriptor leaves the new folder with its inherited permissions.
                var directorySecurity = LogFolderSecurityBuilder.Build();
                if (directorySecurity is null)
                {
                    return; // cannot set folder security for the product log folder, but the directory exists now, at least
                }

                var directoryInfo = new DirectoryInfo(productLogFolder);
                directoryInfo.SetAccessControl(directorySecurity);
            }
            catch (Exception ex)
            {
                // Creation or ACL failures are only logged, so the caller carries on with the user
                // folder.
                EventLogHelper.WriteEventLog($"{nameof(EnsureLogFolderIntegrity)} Exception thrown when creating directory. {ex}");
            }
        }

        private static string LogFileName(IConsoleConfig consoleConfig)
        {
            // A blank or whitespace LogPrefixName falls back to the default prefix.
            string rval = ConsoleWindowConstants.DefaultLogPrefixName;
            if (!string.IsNullOrWhiteSpace(consoleConfig.LogPrefixName))
            {
                rval = consoleConfig.LogPrefixName;
            }

            return rval;
        }

        private static string LogRegKeyPath(IConsoleConfig consoleConfig)
        {
            // Same layout as the plugin key without its last part, for example
            // SOFTWARE\Company\Product or SOFTWARE\Company\Suite\Product.
            return string.IsNullOrWhiteSpace(consoleConfig.SuiteName) ? 
                $"SOFTWARE\\{consoleConfig.CompanyName}\\{consoleConfig.ProductName}" : 
                $"SOFTWARE\\{consoleConfig.CompanyName}\\{consoleConfig.SuiteName}\\{consoleConfig.ProductName}";
        }


        /// <summary>
        /// The loader gets the Form callbacks, so plugins are created through CreatePluginWithIoC
        /// with constructor injection, together with the certificate and schema settings from the
        /// config. ConsolePluginLoaderType selects which loader the factory returns.
        /// </summary>
        private static IPluginLoader PluingLoaderFactory(IServiceProvider serviceProvider)
        {
            Requires.NotNull(serviceProvider, nameof(serviceProvider));

            IConsoleConfig consoleConfig = serviceProvider.GetService<IConsoleConfig>();
            ILogFactory logFactory = serviceProvider.GetService<ILogFactory>();
            IFormPluginManagerConfig formPluginManagerConfig = serviceProvider.GetService<IFormPluginManagerConfig>();

            // Form Creates its own PluginManager configuration replacing for example the "CreatePlugin"
            // callback with its own
            PluginManagerConfig loaderConfig =
                new PluginManagerConfig(
                    formPluginManagerConfig.CreatePlugin,
                    formPluginManagerConfig.AbortCallback,
                    formPluginManagerConfig.StartPlugins,
                    formPluginManagerConfig.StartPlugin,
                    formPluginManagerConfig.StopPlugins,
                    formPluginManagerConfig.StopPlugin);

            // Dynamic resolvers are always on for Form plugins.
            loaderConfig.EnableDynamicPluginResolvers = true;            
            loaderConfig.AdditionalTrustedCertificateHashes = consoleConfig.ValidCertificateHashes;
            loaderConfig.ValidationSchema = consoleConfig.PluginValidationSchema;
            loaderConfig.CertificateStores = consoleConfig.CertificateStores;

            // Create the default plugin loader, which can be replaced later by LoaderType
            return PluginManagerLoaderFactory.Create(consoleConfig.ConsolePluginLoaderType, loaderConfig, logFactory.CreateLogger("PM", typeof(PluginManagerLoaderFactory)));
        }

        private static IPersistObject PersistObjectFactory(IServiceProvider serviceProvider)
        {
            Requires.NotNull(serviceProvider, nameof(serviceProvider));
            // The persisted data is keyed to this machine's GUID, so persisted objects are tied to
            // this machine.
            return new PersistObject(AppHelper.GetWindowsMachineGuid(), HashAlgorithmName.SHA256);
        }


        // Create WhatsNew object 
        private static IOobeDetection? OobeDetectionFactory(IServiceProvider serviceProvider)
        {
            Requires.NotNull(serviceProvider, nameof(serviceProvider));
            var consoleConfig = serviceProvider.GetService<IConsoleConfig>();
            var logFactory = serviceProvider.GetService<ILogFactory>();
            var persistObject = serviceProvider.GetService<IPersistObject>();

            // The HKLM shared key may be null when it is absent; OobeDetection receives it as is.
            RegistryKey irisSharedRegKeyHkcu = FormHelper.GetRegKeyAppProduct(FormHelper.GetProductRegKey(consoleConfig));
            RegistryKey irisSharedRegKeyHklm = Registry.LocalMachine.OpenSubKey(strSharedRegKey);

            // Dormant is rejected for either setting, and this happens before any detection object
            // is built, so resolving the service throws.
            if (consoleConfig.OobeAction == OOBEAction.Dormant || consoleConfig.QuietPeriodAction == QuietPeriodAction.Dormant)
            {
                throw new InvalidOperationException("OobeAction or QuietPeriodAction cannot be Dormant");
            }
            ILog? log = logFactory.CreateLogger("OOBE", typeof(OobeDetection));

            // Returns null when both the resolved OOBE action and the quiet period are None.
            // Consumers must then handle a missing IOobeDetection.
            if (ResolveOobeAction(serviceProvider, log) != OOBEAction.None
                || consoleConfig.QuietPeriodAction != QuietPeriodAction.None)
            {
                // The quiet period is set only when QuietPeriodAction is not None, for example 30
                // minutes becomes TimeSpan.FromMinutes(30); otherwise it is null.
                return new OobeDetection(log,
                                   (consoleConfig.QuietPeriodAction != QuietPeriodAction.None) ? TimeSpan.FromMinutes(consoleConfig.OobeQuietPeriodDurationInMinutes)
                                                                                               : default(TimeSpan?),
                                   persistObject,
                                   irisSharedRegKeyHkcu,
                                   irisSharedRegKeyHklm);
            }
            return null;
        }

        /// <summary>
        /// A defined OOBEAction value in HKCU under the product key overrides the config. Undefined
        /// values and read errors keep the config value.
        /// </summary>
        private static OOBEAction ResolveOobeAction(IServiceProvider serviceProvider,
                                                    ILog? log = default,
                                                    IRegistryWrapper? registryWrapper = default)
        {
            var consoleConfig = serviceProvider.GetService<IConsoleConfig>();

            var oobeAction = consoleConfig.OobeAction;

            try
            {
                string productRegkey = FormHelper.GetProductRegKey(consoleConfig);
                const string productRegOOBEAction = "OOBEAction";

                registryWrapper ??= RegistryWrapper.CurrentUser;

                // Check for overridden OobeAction on the Registry
                var registryOobeAction = registryWrapper.GetRegKeyInt(productRegkey, productRegOOBEAction);
                // Enum.IsDefined filters out undefined integers, so an unknown value such as 99 is
                // ignored instead of being cast.
                if (Enum.IsDefined(typeof(OOBEAction), registryOobeAction))
                {
                    log?.Info($"{nameof(ResolveOobeAction)}: Found a valid OOBE Action in the registry: {(OOBEAction)registryOobeAction}");
                    oobeAction = (OOBEAction)registryOobeAction;
                }
                else
                {
                    log?.Debug($"{nameof(ResolveOobeAction)}: No valid OOBE Action found");
                }
            }
            catch (Exception exception)
            {
                log?.Error(exception, $"{nameof(ResolveOobeAction)}: Exception thrown while reading OOBEAction from the registry.");
            }

            return oobeAction;
        }
        #endregion // Factories
    }
}
