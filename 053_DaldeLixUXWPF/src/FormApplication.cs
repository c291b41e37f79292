namespace DaldeLix.UX.WPF
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.ServiceProcess;
    using System.Threading;
    using System.Threading.Tasks;

    using DaldeLix.Common;
    using DaldeLix.Common.Annotations;
    using DaldeLix.Common.Exceptions;
    using DaldeLix.Common.Interfaces;
    using DaldeLix.Common.PluginSource;
    using Microsoft.Win32;
    using Security;

    /// <summary>
    /// <see cref="IFormApplication"/>
    /// </summary>
    internal sealed class FormApplication : IFormApplication, IDisposable
    {
        //*****************************************************************************
        //*****************************************************************************

        internal const string WebCacheUserDataEnvironmentVariable = "WEBVIEW2_USER_DATA_FOLDER";

        //*****************************************************************************
        //*****************************************************************************

        /// <summary>
        /// <see cref="IFormApplication.PluginsLoadedEvent"/>
        /// </summary>
        public event EventHandler PluginsLoadedEvent;

        //*****************************************************************************

        /// <summary>
        /// Log sub-system this <see cref="FormApplication"/> belongs to.
        /// </summary>
        private const string logSubSystem = "UXFormApp";

        private readonly object syncObject = new object();

        private readonly IList<IPluginSource> pluginSources;

        private readonly IPluginLoader pluginLoader;

        private readonly IConsoleConfig consoleConfig;

        private readonly IFormPluginManagerConfig pluginManagerConfigWindows;

        private readonly IDispatcherWrapper dispatcherWrapper;

        private readonly IOobeDetection oobeDetection;

        private bool disposedValue;

        private bool homePagePluginLoaded;

        private bool abortPluginManager;

        private const string webCacheLoc = "WebCache";

        private readonly RegistrySourceWatcher<IConsolePlugin> registrySourceWatcher;
        private readonly CancellationTokenSource abortStartCancellationSource = new CancellationTokenSource();

        /// <summary>
        /// log field
        /// </summary>
        private readonly ILog log;

        /// <summary>
        /// Initializes a new instance of the <see cref="FormApplication"/> class.
        /// </summary>
        /// <param name="pluginSources">List of plugin sources</param>
        /// <param name="pluginLoader">Plugin loader</param>
        /// <param name="consoleConfig">console config</param>
        /// <param name="uXFormLogCreator">The UX Form application log handler.</param>
        /// <param name="pluginManagerConfigWindows">plugin manager config on windows</param>
        /// <param name="formBuilderSettings">Build UX application settings</param>
        /// <param name="dispatcherWrapper">IDispatcherWrapper wrapper around Dispatcher thread</param>
        /// <param name="oobeDetection">oobeDetection</param>
        public FormApplication(
            IList<IPluginSource> pluginSources,
            IPluginLoader pluginLoader,
            IConsoleConfig consoleConfig,
            ILogFactory uXFormLogCreator,
            IFormPluginManagerConfig pluginManagerConfigWindows,
            IFormBuilderSettings formBuilderSettings,
            IDispatcherWrapper dispatcherWrapper,
            IOobeDetection oobeDetection)
        {
            Microsoft.Requires.NotNullOrEmpty(pluginSources, "pluginSources");
            Microsoft.Requires.NotNull(pluginLoader, "pluginLoader");
            Microsoft.Requires.NotNull(consoleConfig, "consoleConfig");
            Microsoft.Requires.NotNull(pluginManagerConfigWindows, "pluginManagerConfigWindows");
            Microsoft.Requires.NotNull(uXFormLogCreator, "uXFormLogCreator");
            Microsoft.Requires.NotNull(formBuilderSettings, "formBuilderSettings");
            Microsoft.Requires.NotNull(dispatcherWrapper, "dispatcherWrapper");
            this.dispatcherWrapper = dispatcherWrapper;
            this.oobeDetection = oobeDetection;

            log = uXFormLogCreator.CreateLogger(logSubSystem, typeof(FormApplication));
            AppDomain.CurrentDomain.UnhandledException += UnhandledException;
            this.consoleConfig = consoleConfig;
            log?.Info("Constructing FormApplication");
            LogStartInfo();

            // Plugin manager callbacks
            this.pluginManagerConfigWindows = pluginManagerConfigWindows;
            this.pluginManagerConfigWindows.CreatePluginProc = LoadPluginCallback;
            this.pluginManagerConfigWindows.AbortCallbackProc = Abort;
            this.pluginManagerConfigWindows.StartPluginProc = StartPlugin;
            this.pluginManagerConfigWindows.StartPluginsProc = StartPlugins;
            this.pluginManagerConfigWindows.StopPluginProc = StopPlugin;
            this.pluginManagerConfigWindows.StopPluginsProc = StopPlugins;

            if (consoleConfig.AutoLoadPlugins && formBuilderSettings.ExternalRegistryPluginKey != null)
            {
                this.registrySourceWatcher = new RegistrySourceWatcher<IConsolePlugin>(this.log, new RegistrySourceData(formBuilderSettings.ExternalRegistryPluginKey, consoleConfig.ExternalConsolePluginType));
                this.registrySourceWatcher.NewRegistrationDetected += this.RegistrySourceWatcher_NewRegistrationDetected;
                pluginSources.Add(this.registrySourceWatcher);
            }
            else
            {
                this.log?.Info("AutoLoadPlugins is false or ExternalRegistryPluginKey value is null. registrySourceWatcher won\'t be enabled");
            }

            this.pluginSources = pluginSources;
            this.pluginLoader = pluginLoader;
            this.pluginLoader.PluginsLoaded += this.PluginLoader_PluginsLoaded;
            this.pluginLoader.PluginsStarted += this.PluginLoader_PluginsStarted;
            this.pluginLoader.PluginsStopped += this.PluginLoader_PluginsStopped;

            SystemEvents.PowerModeChanged += SystemEvents_PowerModeChanged;

            this.ProductRegKey = FormHelper.GetProductRegKey(consoleConfig);
            this.RegKeyAppProduct = FormHelper.GetRegKeyAppProduct(this.ProductRegKey);

            #region For storing console data - WebCache

            var localAppData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            if (string.IsNullOrWhiteSpace(consoleConfig.SuiteName))
            {
                this.ConsoleDataDirectory = Path.Combine(localAppData, consoleConfig.CompanyName, consoleConfig.ProductName);
            }
            else
            {
                this.ConsoleDataDirectory = Path.Combine(localAppData, consoleConfig.CompanyName, consoleConfig.SuiteName, consoleConfig.ProductName);
            }

            // If the directory doesn't exist, then create the directory
            this.CreateConsoleDataDirectory();

            // Create WebCache dir under the console data dir. Create Environment Variable WEBVIEW2_USER_DATA_FOLDER with
            // path of WebCache dir
            var webCacheDirectory = Path.Combine(this.ConsoleDataDirectory, webCacheLoc);
            if (this.CreateWebCacheSubDirectory(webCacheDirectory))
            {
                Environment.SetEnvironmentVariable(FormApplication.WebCacheUserDataEnvironmentVariable, webCacheDirectory);
            }
            #endregion For storing console data - WebCache
        }

        private void RegistrySourceWatcher_NewRegistrationDetected(object sender, EventArgs e)
        {
            pluginLoader.SetupPluginsFromSources(new RegistrySourceWatcher<IConsolePlugin>[] { sender as RegistrySourceWatcher<IConsolePlugin> });
        }

        /// <summary>
        /// Do activities when unhandled exception are triggred
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="eventArgs">The <see cref="UnhandledExceptionEventArgs"/> instance containing the event data.</param>
        private void UnhandledException(object sender, UnhandledExceptionEventArgs eventArgs)
        {
            Exception ex = (Exception)eventArgs.ExceptionObject;
            this.log?.Error(ex, $"{nameof(this.UnhandledException)} - Unhandled Exception");
        }

        #region Plugin Loader Callback
        private void PluginLoader_PluginsStopped(object sender, PluginsStoppedEventArgs pluginsStoppedEventArgs)
        {
            try
            {
                if (pluginsStoppedEventArgs == null)
                {
                    return;
                }

                this.log?.Info($"Stopped {pluginsStoppedEventArgs.ChangedPlugins.Count} plugins");
            }
            catch (Exception e)
            {
                this.log?.Error(e, $"PluginLoader_PluginsStopped - error");
            }
        }

        private IConsolePlugin LoadPluginCallback(Type t)
        {
            var sw = Stopwatch.StartNew();
            IConsolePlugin consolePlugin = (IConsolePlugin)this.pluginManagerConfigWindows.IocCreatePluginProc(t);
            sw.Stop();

            this.log?.Info("Constructed plugin \"{0}\" in {1} ms", t.Name, sw.ElapsedMilliseconds == 0 ? "<1" : sw.ElapsedMilliseconds.ToString());

            if (consolePlugin is IConsoleHomePagePlugin)
            {
                this.LoadHomePagePluginCallback((IConsoleHomePagePlugin)consolePlugin);
            }
            else if (consolePlugin is IConsolePagePlugin)
            {
                LoadPagePluginCallback((IConsolePagePlugin)consolePlugin);
            }

            return consolePlugin;
        }

        private void LoadHomePagePluginCallback(IConsoleHomePagePlugin plugin)
        {
            this.log?.Info($"{nameof(this.LoadHomePagePluginCallback)} - Loaded HomePagePlugin{plugin}");

            if (this.homePagePluginLoaded)
            {
                throw new ApplicationException("Multiple IConsoleHomePagePlugin are not allowed");
            }

            this.homePagePluginLoaded = true;
        }

        private static void LoadPagePluginCallback(IConsolePagePlugin plugin)
        {
            if ((plugin.PageType.BaseType != typeof(System.Windows.Forms.UserControl)) &&
                (plugin.PageType.BaseType != typeof(System.Windows.Controls.UserControl)) &&
                (plugin.PageType.BaseType != typeof(System.Windows.Controls.Page)))
            {
                throw new ApplicationException("Plugin is not a Winform UserControl or WPF UserControl or WPF Page");
            }
        }

        /// <summary>
        /// NotifyPluginsLoadedEvent
        /// </summary>
        private void NotifyPluginsLoadedEvent()
        {
            this.log?.Info("NotifyPluginsLoadedEvent - Invoked");
            try
            {
                if (this.PluginsLoadedEvent != null)
                {
                    this.PluginsLoadedEvent(this, EventArgs.Empty);
                }
            }
            catch (Exception e)
            {
                this.log?.Error(e, $"{nameof(this.NotifyPluginsLoadedEvent)} - plugin caused an exception");
            }
        }
        #endregion Plugin Loader Callback

        private void PluginLoader_PluginsStarted(object sender, PluginsStartedEventArgs pluginsStartedEventArgs)
        {
            try
            {
                if (pluginsStartedEventArgs == null)
                {
                    return;
                }

                this.log?.Info($"Started {pluginsStartedEventArgs.ChangedPlugins.Count} plugins");
            }
            catch (Exception e)
            {
                this.log?.Error(e, $"PluginLoader_PluginsStarted - error");
            }
        }

        private void PluginLoader_PluginsLoaded(object sender, PluginsLoadedEventArgs pluginsLoadedEventArgs)
        {
            try
            {
                if (pluginsLoadedEventArgs == null)
                {
                    return;
                }

                this.log?.Info($"Loaded {pluginsLoadedEventArgs.ChangedPlugins.Count} plugins");
            }
            catch (Exception e)
            {
                this.log?.Error(e, $"PluginLoader_PluginsLoaded - error");
            }
        }

        private bool Abort()
        {
            lock (this.syncObject)
            {
                return this.abortPluginManager;
            }
        }

        /// <summary>
        /// Start individual plugin
        /// </summary>
        /// <param name="plugin">Plugin to start</param>
        /// <returns>true if started, false otherwise</returns>
        private bool StartPlugin(IFrameworkPlugin plugin)
        {
            if (plugin == null)
            {
                this.log?.Warning($"{nameof(this.StartPlugin)} - Received null plugin");
                return false;
            }

            if (plugin is IConsoleStartStopPlugin startStopPlugin)
            {
                var pluginInfo = this.pluginLoader.GetPluginInfo(startStopPlugin);
                if (pluginInfo == null)
                {
                    this.log?.Warning($"{nameof(this.StartPlugin)} - Invalid Plugin Info");
                    return false;
                }

                var sw = Stopwatch.StartNew();
                try
                {
                    if (startStopPlugin.GetType().Assembly.IsDynamic)
                    {
                        startStopPlugin.OnStartPlugin();
                    }
                    else
                    {
                        this.dispatcherWrapper.Invoke(() =>
                        {
                            startStopPlugin.OnStartPlugin();
                        });
                    }
                }
                catch (Exception e)
                {
                    this.log?.Error(e, "StartPlugin - Exception invoking OnStartPlugin");
                    return false;
                }
                finally
                {
                    sw.Stop();
                    this.log?.Info("started plugin \"{0}\" {1} Id={2} in {3} ms", pluginInfo.Name, pluginInfo.Version, pluginInfo.Id, sw.ElapsedMilliseconds == 0 ? "<1" : sw.ElapsedMilliseconds.ToString());
                }
            }

            return true;
        }

        /// <summary>
        /// Start plugin callback.
        /// </summary>
        /// <param name="plugins">Plugins</param>
        /// <returns>Successfully start plugins</returns>
        private List<IFrameworkPlugin> StartPlugins(List<IFrameworkPlugin> plugins)
        {
            List<IFrameworkPlugin> startedPlugins = new List<IFrameworkPlugin>();

            this.log?.Verbose("starting plugins...");
            foreach (IFrameworkPlugin plugin in plugins)
            {
                try
                {
                    PluginInfo pluginInfo = this.pluginLoader.GetPluginInfo(plugin);
                    if (pluginInfo is PluginAttribute frameworkPluginAttributes)
                    {
                        if (frameworkPluginAttributes.ManualStart)
                        {
                            this.log?.Debug("plugin \"{0}\" is set to manual start", pluginInfo.Name);
                            continue;
                        }
                    }

                    if (this.abortPluginManager)
                    {
                        this.pluginLoader.RemovePlugin(plugin);
                        this.log?.Trace("AbortPluginManager is set to true, the plugin has been removed without starting");
                        continue;
                    }

                    if (this.StartPlugin(plugin))
                    {
                        startedPlugins.Add(plugin);
                    }
                }
                catch (Exception e)
                {
                    this.log?.Error(e, $"{nameof(this.StartPlugins)} - Exception loading plugin {plugin}");
                }
            }

            this.log?.Verbose($"{nameof(this.StartPlugins)} - Started {startedPlugins.Count} - End");
            return startedPlugins;
        }

        /// <summary>
        /// Stop individual plugin
        /// </summary>
        /// <param name="plugin">Plugin to start</param>
        /// <returns>true if stopped, false otherwise</returns>
        private bool StopPlugin(IFrameworkPlugin plugin)
        {
            if (plugin == null)
            {
                this.log?.Warning($"{nameof(this.StopPlugin)} - Received null plugin");
                return false;
            }

            if (plugin is IConsoleStartStopPlugin startStopPlugin)
            {
                var pluginInfo = this.pluginLoader.GetPluginInfo(startStopPlugin);
                if (pluginInfo == null)
                {
                    this.log?.Warning($"{nameof(this.StopPlugin)} - Invalid Plugin Info");
                    return false;
                }

                Stopwatch sw = Stopwatch.StartNew();
                try
                {
                    if (startStopPlugin.GetType().Assembly.IsDynamic)
                    {
                        startStopPlugin.OnStopPlugin();
                    }
                    else
                    {
                        this.dispatcherWrapper.Invoke(() =>
                        {
                            startStopPlugin.OnStopPlugin();
                        });
                    }
                }
                catch (Exception e)
                {
                    this.log?.Error(e, "StopPlugin - Exception invoking OnStopPlugin");
                    return false;
                }
                finally
                {
                    sw.Stop();
                    this.log?.Verbose("stopped plugin \"{0}\" {1} Id={2} in {3} ms", pluginInfo.Name, pluginInfo.Version, pluginInfo.Id, sw.ElapsedMilliseconds == 0 ? "<1" : sw.ElapsedMilliseconds.ToString());
                }
            }

            return true;
        }

        /// <summary>
        /// Stop plugin callback.
        /// </summary>
        /// <param name="plugins">Plugins</param>
        /// <returns>Successfully stopped plugins</returns>
        private List<IFrameworkPlugin> StopPlugins(List<IFrameworkPlugin> plugins)
        {
            List<IFrameworkPlugin> stoppedPlugins = new List<IFrameworkPlugin>();

            this.log?.Verbose("stopping plugins...");
            foreach (IFrameworkPlugin plugin in plugins)
            {
                try
                {
                    if (this.StopPlugin(plugin))
                    {
                        stoppedPlugins.Add(plugin);
                    }
                }
                catch (Exception e)
                {
                    this.log?.Error(e, $"{nameof(this.StopPlugins)} - Exception stopping plugin {plugin}");
                }
            }

            this.log?.Verbose($"{nameof(this.StartPlugins)} - Stopped {stoppedPlugins.Count} - End");
            return stoppedPlugins;
        }

        /// <summary>
        /// Dispose plugins
        /// </summary>
        private void DisposePlugins()
        {
            this.log?.Verbose("disposing plugins...");

            var consolePlugins = this.pluginLoader.FindPluginsByType(typeof(IConsolePlugin));
            for (int i = consolePlugins.Count - 1; i >= 0; i--)
            {
                try
                {
                    IConsolePlugin plugin = (IConsolePlugin)consolePlugins[i];
                    if (!(plugin is IDisposable disposablePlugin))
                    {
                        continue;
                    }

                    var pluginInfo = this.pluginLoader.GetPluginInfo(plugin);

                    var sw = Stopwatch.StartNew();
                    disposablePlugin.Dispose();
                    sw.Stop();

                    this.log?.Trace("disposed plugin \"{0}\" {1} Id={2} in {3} ms", pluginInfo.Name, pluginInfo.Version, pluginInfo.Id, sw.ElapsedMilliseconds == 0 ? "<1" : sw.ElapsedMilliseconds.ToString());
                }
                catch (Exception e)
                {
                    this.log?.Error(e, "DisposePlugins exception");
                }
            }
        }

        /// <summary>
        /// Create subdirectory "WebCache" under ConsoleDataDirectory for purpose of providing Env variable WEBVIEW2_USER_DATA_FOLDER
        /// </summary>
        /// <param name="webCacheDirectory">Cache directory</param>
        /// <returns>true if the directory is available</returns>
        private bool CreateWebCacheSubDirectory(string webCacheDirectory)
        {
            bool createWebCacheDir = false;
            try
            {
                // Cleanup web cache directory
                this.CleanUpWebCacheDirectory(webCacheDirectory);

                // Check whether the specified directory exists before creation
                PathRedirectionReturn pathRedirectionRetVal = PathHelper.CheckPathRedirection(webCacheDirectory);
                switch (pathRedirectionRetVal)
                {
                    case PathRedirectionReturn.NoError:
                        // Create WebCache directory as redirection is not present
                        if (!Directory.Exists(webCacheDirectory))
                        {
                            Directory.CreateDirectory(webCacheDirectory);

                            this.log?.Trace("Created webCacheDirectory - Path Info - " + webCacheDirectory);
                        }

                        createWebCacheDir = true;
                        break;
                    default:
                        throw new RedirectionDetectionException($"Redirection detected along the path {webCacheDirectory}. " +
                            $"Received the following return code: {pathRedirectionRetVal}. Redirection is a potential security" +
                            " risk. You will not be able to write anything until the redirection is mitigated and you restart your process.");
                }
            }
            catch (ArgumentException e)
            {
                this.log?.Error(e, "ArgumentException while creating directory with path - " + webCacheDirectory);
                EventLogHelper.WriteEventLog("FormApplication::CreateWebCacheSubDirectory received ArgumentException - " + e.Message, EventLogEntryType.Information);
            }
            catch (UnauthorizedAccessException e)
            {
                this.log?.Error(e, "UnauthorizedAccessException while creating directory with path - " + webCacheDirectory);
                EventLogHelper.WriteEventLog("FormApplication::CreateWebCacheSubDirectory received UnauthorizedAccessException - " + e.Message, EventLogEntryType.Information);
            }
            catch (IOException e)
            {
                this.log?.Error(e, "IOException while creating directory with path - " + webCacheDirectory);
                EventLogHelper.WriteEventLog("FormApplication::CreateWebCacheSubDirectory received IOException - " + e.Message, EventLogEntryType.Information);
            }
            catch (Exception e)
            {
                this.log?.Error(e, "Exception while creating directory with path - " + webCacheDirectory);
                EventLogHelper.WriteEventLog("FormApplication::CreateWebCacheSubDirectory received Exception - " + e.Message, EventLogEntryType.Information);
            }

            return createWebCacheDir;
        }

        /// <summary>
        /// Clean up the Web Cache directory with all subfolders and files
        /// </summary>
        /// <param name="webCacheDirectory">Cache directory</param>
        private void CleanUpWebCacheDirectory(string webCacheDirectory)
        {
            try
            {
                // Check whether the specified directory exists before deletion
                PathRedirectionReturn pathRedirectionRetVal = PathHelper.CheckPathRedirection(webCacheDirectory);
                switch (pathRedirectionRetVal)
                {
                    case PathRedirectionReturn.NoError:
                        // Delete WebCache directory as redirection is not present
                        if (Directory.Exists(webCacheDirectory))
                        {
                            Directory.Delete(webCacheDirectory, true);

                            this.log?.Trace("Deleted webCacheDirectory - Path Info - " + webCacheDirectory);
                        }

                        break;
                    default:
                        throw new RedirectionDetectionException($"Redirection detected along the path {webCacheDirectory}. " +
                            $"Received the following return code: {pathRedirectionRetVal}. Redirection is a potential security" +
                            " risk. You will not be able to write anything until the redirection is mitigated and you restart your process.");
                }
            }
            catch (Exception e)
            {
                this.log?.Error(e, "CleanUpWebCacheDirectory - Error clearing " + webCacheDirectory);
            }
        }

        /// <summary>
        /// Create Directory for console data
        /// </summary>
        private void CreateConsoleDataDirectory()
        {
            try
            {
                var pathValidationRetVal = PathHelper.ValidateDirectoryPath(this.ConsoleDataDirectory, Security.Interfaces.PathCheckOption.DoNotAllowSpecialCharactersInPath);
                if (pathValidationRetVal != PathCheckErrorCodes.NoError)
                {
                    throw new ArgumentException($"{nameof(this.ConsoleDataDirectory)} is not a valid path. Received the following " +
                        $"error code while validating: {pathValidationRetVal}", nameof(this.ConsoleDataDirectory));
                }

                // Check whether the specified directory exists before creation
                PathRedirectionReturn pathRedirectionRetVal = PathHelper.CheckPathRedirection(this.ConsoleDataDirectory);
                switch (pathRedirectionRetVal)
                {
                    case PathRedirectionReturn.NoError:
                        // Create console data directory as redirection is not present
                        if (!Directory.Exists(this.ConsoleDataDirectory))
                        {
                            Directory.CreateDirectory(this.ConsoleDataDirectory);

                            this.log?.Trace("Created ConsoleDataDirectory - Path Info - " + this.ConsoleDataDirectory);
                        }

                        break;
                    default:
                        throw new RedirectionDetectionException($"Redirection detected along the path {ConsoleDataDirectory}. " +
                            $"Received the following return code: {pathRedirectionRetVal}. Redirection is a potential security" +
                            " risk. You will not be able to write anything until the redirection is mitigated and you restart your process.");
                }
            }
            catch (ArgumentNullException e)
            {
                this.log?.Error(e, "ArgumentNullException while creating directory with path - " + this.ConsoleDataDirectory);
                EventLogHelper.WriteEventLog("FormApplication::CreateConsoleDataDirectory received ArgumentNullException - " + e.Message, EventLogEntryType.Information);
            }
            catch (UnauthorizedAccessException e)
            {
                this.log?.Error(e, "UnauthorizedAccessException while creating directory with path - " + this.ConsoleDataDirectory);
                EventLogHelper.WriteEventLog("FormApplication::CreateConsoleDataDirectory received UnauthorizedAccessException - " + e.Message, EventLogEntryType.Information);
            }
            catch (IOException e)
            {
                this.log?.Error(e, "IOException while creating directory with path - " + this.ConsoleDataDirectory);
                EventLogHelper.WriteEventLog("FormApplication::CreateConsoleDataDirectory received IOException - " + e.Message, EventLogEntryType.Information);
            }
            catch (Exception e)
            {
                this.log?.Error(e, "Exception while creating directory with path - " + this.ConsoleDataDirectory);
                EventLogHelper.WriteEventLog("FormApplication::CreateConsoleDataDirectory received Exception - " + e.Message, EventLogEntryType.Information);
            }
        }

        /// <summary>
        /// Power mode changed for the system
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Power mode changed argument</param>
        private void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            this.log?.Info($"{nameof(this.SystemEvents_PowerModeChanged)} - {e.Mode}");

            switch (e.Mode)
            {
                case PowerModes.Resume:
                    this.oobeDetection?.PowerStatusChanged(PowerBroadcastStatus.ResumeSuspend);
                    break;
                case PowerModes.Suspend:
                    this.oobeDetection?.PowerStatusChanged(PowerBroadcastStatus.Suspend);
                    break;
                case PowerModes.StatusChange:
                    this.oobeDetection?.PowerStatusChanged(PowerBroadcastStatus.PowerStatusChange);
                    break;
            }
        }

        /// <summary>
        /// See <see cref="IFormApplication.StartAsync"/>
        /// </summary>
        public async Task StartAsync()
        {
            this.log?.Info($"FormApplication - StartAsync");

            this.log?.Info($"{nameof(this.StartAsync)} - PluginSource Count {this.pluginSources.Count}");

            foreach (IPluginSource pluginSource in this.pluginSources)
            {
                this.log?.Info($"{nameof(this.StartAsync)} - PluginSource {pluginSource}");
            }

            try
            {
                this.log?.Info($"{nameof(this.StartAsync)} - {nameof(IPluginLoader)} type {this.pluginLoader}");

                this.log?.Info($"Agent main thread sync context not null: {SynchronizationContext.Current}");
                await this.pluginLoader.SetupPluginsFromSourcesAsync<IConsolePlugin>(this.pluginSources, abortStartCancellationSource.Token)
                .ContinueWith(
                    (antecedent) =>
                    {
                        this.log?.Info($"Plugin load task completed! Status: {antecedent.Status}");

                        if (antecedent.Status == TaskStatus.RanToCompletion)
                        {
                            this.log?.Info($"{nameof(this.StartAsync)} - Started {this.pluginLoader.Count} total plugins");

                            if (ShallRaisePluginLoadedEvent())
                            {
                                this.NotifyPluginsLoadedEvent();
                            }
                        }
                        else
                        {
                            this.log?.Error(antecedent.Exception, "StartAsync - Plugin load task did not complete successfully!!");
                        }
                    }).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                this.log?.Error(e, "StartAsync - error in setting up plugins");
            }
        }

        /// <summary>
        /// Find if the plugin loaded event shall be raised
        /// </summary>
        /// <returns>true is raise event</returns>
        private bool ShallRaisePluginLoadedEvent()
        {
            this.log?.Info("FormApplication - ShallRaisePluginLoadedEvent");
            var homePagePlugin = this.pluginLoader.FindPluginByType(typeof(IConsoleHomePagePlugin), PluginResolution.FindFirst);
            if (homePagePlugin != null)
            {
                this.log?.Info($"{nameof(this.ShallRaisePluginLoadedEvent)} - Found HomePagePlugin");
                return true;
            }

            var plugins = this.pluginLoader.FindPluginsByType(typeof(ISurrogateHomePagePlugin), PluginResolution.FindFirst);
            if (plugins == null || plugins.Count == 0)
            {
                return true;
            }

            if (plugins.Count > 1)
            {
                throw new ApplicationException("Multiple ISurrogateHomePagePlugin are not allowed");
            }

            this.log?.Info($"{nameof(this.ShallRaisePluginLoadedEvent)} - Found SurrogateHomePagePlugin");
            if (plugins[0] is ISurrogateHomePagePlugin surrogateHomePagePlugin)
            {
                surrogateHomePagePlugin.OnSurrogateHomePage();
            }

            return true;
        }

        /// <summary>
        /// See <see cref="IFormApplication.Stop"/>
        /// </summary>
        public void Stop()
        {
            this.abortStartCancellationSource.Cancel();

            lock (this.syncObject)
            {
                this.abortPluginManager = true;
            }

            if (this.pluginLoader != null)
            {
                // Find all the plugins that are a IConsoleStartStopPlugin
                // then stop all the plugins
                this.pluginLoader.StopPlugins(this.pluginLoader.FindPluginsByType(typeof(IConsoleStartStopPlugin)));
            }

            // Then dispose the plugins
            this.DisposePlugins();

            //  Frees all the resources
            this.pluginLoader.RemoveAllPlugins();

            this.log?.Info("Stop - " + this.consoleConfig.ProductName + " stopped");
        }

        private static bool IsDebugBuild
        {
            get
            {
                #if DEBUG
                return true;
                #else
                return false;
                #endif
            }
        }

        /// <summary>
        /// See <see cref="IFormApplication.ProductRegKey"/>
        /// </summary>
        public string ProductRegKey
        {
            get;
            private set;
        }

        /// <summary>
        /// See <see cref="IFormApplication.RegKeyAppProduct"/>
        /// </summary>
        public RegistryKey RegKeyAppProduct
        {
            get;
        }

        /// <summary>
        /// See <see cref="IFormApplication.ConsoleDataDirectory"/>
        /// </summary>
        public string ConsoleDataDirectory
        {
            get;
            private set;
        }

        private void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                if (disposing)
                {
                    if (this.registrySourceWatcher != null)
                    {
                        this.registrySourceWatcher.NewRegistrationDetected -= RegistrySourceWatcher_NewRegistrationDetected;
                        this.registrySourceWatcher.Dispose();
                    }

                    lock (this.syncObject)
                    {
                        this.abortPluginManager = true;
                    }

                    this.pluginLoader.PluginsLoaded -= this.PluginLoader_PluginsLoaded;
                    this.pluginLoader.PluginsStarted -= this.PluginLoader_PluginsStarted;
                    this.pluginLoader.PluginsStopped -= this.PluginLoader_PluginsStopped;

                    this.pluginLoader.Dispose();
                    SystemEvents.PowerModeChanged -= SystemEvents_PowerModeChanged;
                }

                this.disposedValue = true;
            }
        }

        /// <summary>
        /// Log start up information
        /// </summary>
        private void LogStartInfo()
        {
            try
            {
                Assembly assembly = Assembly.GetExecutingAssembly();

                var fileInfo = assembly.GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false);
                string fileVersion = fileInfo.Length > 0 ? ((AssemblyFileVersionAttribute)fileInfo[0]).Version : assembly.GetName().Version.ToString();

                DateTime buildDateTime = new FileInfo(assembly.Location).LastWriteTime;
                string buildDate = buildDateTime.ToString("s");

                this.log?.Info("product name is \"{0}\"", this.consoleConfig.ProductName);
                this.log?.Info("framework version is \"{0} {1}\"", fileVersion, buildDate);
                this.log?.Info("running {0} build as {1}", IsDebugBuild ? "debug" : "release", ProcessSecurityHelperWrapper.IsCurrentProcessRunningElevated() ? "admin" : "user");
                this.log?.Info("opsys is \"{0} {1} ({2})\"", OsHelper.FriendlyName, OsHelper.Architecture, OsHelper.GetOpSysType());
                this.log?.Info("platform family is {0}, OS is {1}", Platform.Instance.Family, Platform.Instance.OS);
                this.log?.Info("timezone is \"{0}\"", System.TimeZoneInfo.Local.ToString());
                this.log?.Info("culture is \"{0}\"", System.Globalization.CultureInfo.CurrentCulture.Name);
                this.log?.Info("uiculture is \"{0}\"", System.Globalization.CultureInfo.CurrentUICulture.Name);
                this.log?.Info("process is {0}", Environment.Is64BitProcess ? "64-bit" : "32-bit");

                // log Release or Debug version of forms DLL
                this.log?.Info("Forms library - Release Mode");

                // log Release or Debug version of framework dll
                this.log?.Debug("LORVENIA in Debug Mode");
            }
            catch (Exception ex)
            {
                this.log?.Error(ex, "LogStartInfo error in logging");
            }
        }

        /// <summary>
        /// Dispose the object
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
