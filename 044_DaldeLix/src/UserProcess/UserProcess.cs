/*
 * Hosts the per-user agent process: it loads plugins from assemblies, a directory and the
 * registry, connects to the service through a UserServiceClient, and turns service requests into
 * UserRequestProcessor threads. Run takes a session-scoped named mutex, then calls Start,
 * ProcessQueuedRequests and Stop in that order, and ProcessQueuedRequests blocks on syncEvent
 * until bAbort is set. Synchronous requests go through the shared requests list, which that loop
 * drains, while other requests start their own processor, tracked in processors until it reports
 * completion. Shutdown has two phases: OnStop from the service marks the state Stopping and
 * notifies lifecycle plugins, and the loop ends only after every such plugin reports Stopped.
 */
using DaldeLix.Common;
using DaldeLix.Common.PluginSource;
using DaldeLix.Common.Services;
using DaldeLix.UserProcess.Plugins;

using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Threading;

namespace DaldeLix.UserProcess
{
    /// <summary>
    /// Single instance per run; plugins receive this object through their constructor and call back
    /// into it for logging, events and plugin lookup.
    /// </summary>
    public sealed class UserProcess : IUserProcess, IDisposable
    {

        #region Constants

        /// <summary>
        /// Fallback mutex identity, used when the configuration supplies an empty GUID and by the
        /// deprecated RunningMutexName property.
        /// </summary>
        private const string defaultUserProcessMutex = "{AC3E86E9-E313-4D17-903E-19E9B1D2C221}";
        /// <summary>
        /// Registry value under ProductRegKey, read as a boolean defaulting to false; when true,
        /// OverrideDesiredBinding clears the requested binding type.
        /// </summary>
        private const string BindingDowngradeRegName = "BindingDowngrade";

        /// <summary>
        /// Value under the key the agent names on the command line: its configuration as XML (root "Config").
        /// </summary>
        internal const string AgentConfigRegValueName = "AgentConfig";

        #endregion


        #region Private Members

        /// <summary>
        /// Holds the loaded plugins; every lookup and every PluginInfo used in log messages goes
        /// through it.
        /// </summary>
        private readonly PluginManager pluginManager;
        private readonly EventManager eventManager;
        private readonly UserServiceClient userServiceClient;
        private readonly Log log;
        private readonly LogFile logFile;
        private readonly IAgentConfig config;
        /// <summary>
        /// Synchronous requests waiting for the main loop; all access is under lock(requests)
        /// because service callbacks add to it from other threads.
        /// </summary>
        private readonly List<UserRequestData> requests;
        /// <summary>
        /// Asynchronous processors that are still running; added in RunAsynchronousRequest and
        /// removed in OnProcessComplete, always under lock(processors).
        /// </summary>
        private readonly List<UserRequestProcessor> processors;
        /// <summary>
        /// Manual-reset event that wakes ProcessQueuedRequests; it is set by new requests, by Stop,
        /// by OnStop and by plugin property changes.
        /// </summary>
        private readonly ManualResetEvent syncEvent;
        /// <summary>
        /// Set only by Stop; once true, the main loop finishes its current pass and exits.
        /// </summary>
        private bool bAbort;
        /// <summary>
        /// Serializes closing and restarting the service client across suspend and resume
        /// notifications.
        /// </summary>
        private readonly object suspendResumeObject;

        /// <summary>
        /// Starts at the enum's default value; SetUserProcessState moves it through Starting,
        /// Running and Stopping, and AllowedToShutdown acts only on Stopping.
        /// </summary>
        private UserProcessState userProcessState;

        /// <summary>
        /// Used by OverrideDesiredBinding, so it must be assigned before the service client is
        /// built in the constructor.
        /// </summary>
        private IRegistryWrapper registryWrapper;
        #endregion


        #region Constructors

        public UserProcess(IAgentConfig config, Log log, LogFile logFile)
        {
            // Only config is required; a null log is replaced by a new one and a null logFile
            // simply skips setting the rollover scheme.
            if (config == null)
            {
                throw new ArgumentNullException(nameof(config));
            }

            this.config = config;
            // The fallback log is created before anything else so the rest of construction can log
            // through this.log.
            this.log = log ?? new Log("UserProc", logFile);
            this.logFile = logFile;
            this.log.WriteLogHeader();

            pluginManager = new PluginManager(config.ValidCertificateHashes, config.PluginValidationSchema);
            eventManager = new EventManager();
            syncEvent = new ManualResetEvent(false);

            requests = new List<UserRequestData>();
            processors = new List<UserRequestProcessor>();

            // Only Windows-specific configuration carries a log scheme; any other IAgentConfig
            // gets no rollover.
            var configWindows = config as IAgentConfigWindows;
            if (configWindows != null)
            {
                if (this.logFile != null)
                {
                    this.logFile.Scheme = configWindows.UserProcessLogFileScheme;
                }
            }
            else
            {
                if (this.logFile != null)
                {
                    this.logFile.Scheme = LogFile.RolloverScheme.None;
                }
            }

            // Assigned before the client below because SetupBindingFactoryConfiguration reads the
            // downgrade flag through this wrapper and ProductRegKey.
            registryWrapper = RegistryWrapper.LocalMachine;
            
            // The client is handed OnProcessRequest and OnStop as callbacks, so service messages
            // enter this class through those two methods.
            userServiceClient = new UserServiceClient(log,
                                                      AgentInfo.GetUserServiceAddress(config.ServiceName),
                                                        SetupBindingFactoryConfiguration(config),
                                                      OnProcessRequest,
                                                      OnStop);
            // Created before the power subscription so a suspend or resume notification always
            // finds a lock object.
            suspendResumeObject = new object();
            // Power notifications close the service connection on suspend and restart it on
            // resume.
            Microsoft.Win32.SystemEvents.PowerModeChanged += OnPowerModeChanged;
        }

        private void OnPowerModeChanged(object sender, Microsoft.Win32.PowerModeChangedEventArgs e)
        {
            // Modes other than Resume and Suspend are ignored.
            switch (e.Mode)
            {
                case Microsoft.Win32.PowerModes.Resume:
                    ResumeIPC();
                    break;
                case Microsoft.Win32.PowerModes.Suspend:
                    SuspendIPC();
                    break;
                    // nothing to do here
            }
        }

        private void SuspendIPC()
        {
            try
            {
                // Holding the lock keeps a close from overlapping a restart triggered by a resume.
                lock (suspendResumeObject)
                {
                    userServiceClient?.Close();
                }
                log?.Trace("Suspending IPC userProcess ... it could be as a result of power suspend");
            }
            catch (Exception e)
            {
                // Failures are logged and swallowed so a power notification never throws back into
                // the event source.
                log?.Error("exception in suspending IPC userProcess - " + e.Message);
                log?.Trace(e.ToString());
            }
        }

        private void ResumeIPC()
        {
            try
            {
                lock (suspendResumeObject)
                {
                    // Restarts the client's thread after a suspend closed it; the lock pairs this
                    // with SuspendIPC.
                    userServiceClient?.StartThread();
                }
                log?.Trace("Resuming IPC userProcess ... it could be as a result of power resume");
            }
            catch (Exception e)
            {
                log?.Error("exception in resuming IPC userProcess - " + e.Message);
                log?.Trace(e.ToString());
            }
        }

        #endregion

        #region IDisposable Support

        public void Dispose()
        {
            // Only the client and the wait handle are released here; loaded plugins are not
            // touched.
            if (userServiceClient != null)
            {
                userServiceClient.Dispose();
            }

            if (syncEvent != null)
            {
                syncEvent.Dispose();
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Get the name of the Company (used for registry key paths)
        /// </summary>
        public string CompanyName
        {
            // All product identity properties read straight from the configuration passed to the
            // constructor, so they never change after construction.
            get { return config.CompanyName; }
        }

        /// <summary>
        /// Get the name of the product (used for registry key paths)
        /// </summary>
        public string ProductName
        {
            get { return config.ProductName; }
        }

        /// <summary>
        /// Get the product version (used for debug output)
        /// </summary>
        public string ProductVersion
        {
            get { return config.ProductVersion; }
        }


        /// <summary>
        /// Get the service name (used for communications).
        /// </summary>
        public string ServiceName
        {
            get { return config.ServiceName; }
        }
        /// <summary>
        /// Get the registry key for the product
        /// </summary>
        public string ProductRegKey
        {
            // Example: with CompanyName "C" and ProductName "P" this yields SOFTWARE\C\P, the key
            // the binding downgrade flag is read from.
            get { return @"SOFTWARE" + @"\" + CompanyName + @"\" + ProductName; }
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Create an instance of a log
        /// </summary>
        /// <param name="id">The name to use internally and display on log entries</param>
        /// <returns>A new instance of a Log</returns>
        /// <remarks>
        ///     Log will use the keys in registry path HKEY_LOCAL_MACHINE\Software\{company_name}\{product_name}\Logging.
        /// </remarks>
        public Common.Log CreateLog(string id)
        {
            // A null or empty id returns the process's own log instead of a new instance, so
            // callers share its name and file.
            Common.Log log;

            // create a new instance and return
            if (!String.IsNullOrEmpty(id))
            {
                // New logs share the process log file but carry their own id and the product
                // registry path for their settings.
                log = new Common.Log(id, logFile, @"SOFTWARE\" + CompanyName + @"\" + ProductName);
            }
            else
            {
                // use the existing instance of the internal log
                log = this.log;
            }

            return log;
        }

        public IFrameworkPlugin FindPluginByGuid(Guid guid)
        {
            // These lookups all delegate to the plugin manager and only see plugins loaded by
            // Start.
            return pluginManager.FindPluginByGuid(guid);
        }


        public IFrameworkPlugin FindPluginById(string id)
        {
            return pluginManager.FindPluginById(id);
        }

        public IFrameworkPlugin FindPluginByType(Type interfaceType)
        {
            return pluginManager.FindPluginByType(interfaceType);
        }

        public T FindPluginByType<T>() where T : IFrameworkPlugin
        {
            // The result of the untyped lookup is cast to T; a missing plugin stays null when T is
            // an interface or class.
            return (T)pluginManager.FindPluginByType(typeof(T));
        }

        public List<IFrameworkPlugin> FindPluginsByType(Type interfaceType)
        {
            return pluginManager.FindPluginsByType(interfaceType);
        }

        public void RaiseEvent(string eventName, object sender, EventManagerArgs e)
        {
            // The process log is passed along so the event manager can log while raising the
            // event.
            eventManager.RaiseEvent(eventName, sender, e, log);
        }

        public void RegisterForEvent(string eventName, EventManagerHandler handler)
        {
            eventManager.RegisterForEvent(eventName, handler);
        }

        public void UnregisterForEvent(string eventName, EventManagerHandler handler)
        {
            eventManager.UnregisterForEvent(eventName, handler);
        }
        /// <summary>
        /// The constant is already in braced upper-case form, so this gives the same name as
        /// GetRunningMutexName with an empty GUID.
        /// </summary>
        [Obsolete(
            "This property is DEPRECATED in favor of <see cref=\"GetRunningMutexName(IAgentConfig)\"/> or <see cref=\"GetRunningMutexName(Guid)\"")]
        public static string RunningMutexName
        {
            get { return GetRunningMutexName(new Guid(defaultUserProcessMutex)); }
        }

        // ReSharper disable once InconsistentNaming
        public static string GetRunningMutexName(Guid userProcessMutexGuid = new Guid())
        {
            // The Global\ prefix puts the mutex in the global namespace, so processes in other
            // sessions see it too; the session suffix below keeps one instance per active session.
            string retval;
            if (userProcessMutexGuid == Guid.Empty)
            {
                //  use default value from previous version of the Agent LORVENIA - back compat
                retval = @"Global\" + defaultUserProcessMutex;
            }
            else
            {
                // Format "B" gives the braced form, upper-cased to match the default constant.
                retval = @"Global\" + userProcessMutexGuid.ToString("B").ToUpper();
            }

            // A null session id formats as an empty string, so the name then ends with a bare
            // hyphen.
            uint? activeUserSessionId = Platform.Instance.GetActiveUserSessionId();

            //  "{980701BC-A3EC-4E20-831F-C42C7379F3C1}-1"
            return string.Format("{0}-{1}", retval, activeUserSessionId);
        }

        // ReSharper disable once InconsistentNaming
        public static string GetRunningMutexName(IAgentConfig config)
        {
            // Lets the configuration choose the mutex identity; an empty UserProcessMutexGuid
            // falls back to the default constant.
            return GetRunningMutexName(config.UserProcessMutexGuid);
        }

        /// <summary>
        /// Entry point of "runuserprocess &lt;regKeyDataName&gt;": reads the configuration the agent stored under
        /// HKLM\&lt;regKeyDataName&gt; and runs the user process with it.
        /// </summary>
        public static bool Run(string regKeyDataName)
        {
            // The key is opened read-only and closed before parsing; a missing key makes key null
            // and xml null.
            string xml;
            using (var key = Registry.LocalMachine.OpenSubKey(regKeyDataName))
            {
                xml = key?.GetValue(AgentConfigRegValueName) as string;
            }

            // A missing key and a value that is not a string both end here as an
            // ArgumentException.
            if (xml == null)
            {
                throw new ArgumentException("no agent configuration under HKLM\\" + regKeyDataName);
            }

            // The XML is always deserialized as AgentConfigWindows, so this path gets the
            // Windows-only settings such as buffer sizes and the log scheme.
            var config = (IAgentConfig)XmlHelper.DeserializeObject(typeof(AgentConfigWindows), xml, null, true);
            var logFile = new LogFile(config.LogPrefixName + "_UserProcess", config.ProductName, config.LogDirectory);
            // The log file name is LogPrefixName plus "_UserProcess", for example prefix "Agent"
            // gives "Agent_UserProcess".
            return Run(new Log("UserProc", logFile, @"SOFTWARE\" + config.CompanyName + @"\" + config.ProductName), logFile, config);
        }

        /// <summary>
        /// This is the main user process entry point. It can be called to process user commands.
        /// </summary>
        /// <param name="log"></param>
        /// <param name="logFile"></param>
        /// <param name="config"></param>
        /// <returns></returns>
        public static bool Run(Log log, LogFile logFile, IAgentConfig config)
        {
            // Always returns true, both when another instance already holds the mutex and after a
            // full run.
            if (log != null)
            {
                log.Trace("Run - Enter");
            }

            bool bAllowMultipleUserProcess;
            
            // createdNew is false when another process in the same active session already created
            // this mutex, in which case this call only logs and returns.
            using (var mutex = new Mutex(false, GetRunningMutexName(config), out bAllowMultipleUserProcess))
            {
                if (!bAllowMultipleUserProcess)
                {
                    log?.Info("user process is already running - mutex is {0}", GetRunningMutexName(config));
                }
                else
                {
                    // Start, ProcessQueuedRequests and Stop must run in this order;
                    // ProcessQueuedRequests blocks the calling thread until bAbort is set.
                    var userProcess = new UserProcess(config, log, logFile);
                    userProcess.Start();
                    userProcess.ProcessQueuedRequests();
                    userProcess.Stop();
                }

                if (log != null)
                {
                    log.Trace("Run - Exit");
                }

                return true;
            }
        }

        public void Start()
        {
            // Elevation decides both whether the process may run and which registry hive plugin
            // entries are read from.
            bool bElevated = AppHelper.IsRunAsAdmin();

            log.Info("starting user process");
            Assembly entryAssembly = Assembly.GetEntryAssembly();
            if (entryAssembly != null)
            {
                log.Info("entryassem:        \"{0}\"", entryAssembly.Location);
            }
            log.Info("userName:          \"{0}\"", Environment.UserName);
            log.Info("process sessionId: {0}", Platform.Instance.GetCurrentUserSessionId());
            log.Info("active sessionId:  {0}", Platform.Instance.GetActiveUserSessionId());
            log.Info("serviceName:       \"{0}\"", ServiceName);
            log.Info("productName:       \"{0}\" version {1}", ProductName, ProductVersion);
            log.Info("running elevated?  {0}", bElevated ? "YES" : "NO");

            // Running without elevation is refused unless the configuration allows it.
            if (!bElevated && !config.AllowUnelevatedExecution)
            {
                throw new TypeAccessException("UserProcess is required to run with elevated privileges");
            }
            string keyPath = @"SOFTWARE\" + CompanyName + @"\" + ProductName + @"\AgentPlugins";

            RegistryKey registryKey;
            // Elevated runs read plugin entries from HKLM, unelevated runs from HKCU; OpenSubKey
            // gives null when the key does not exist.
            registryKey = bElevated
                ? Registry.LocalMachine.OpenSubKey(keyPath)
                : Registry.CurrentUser.OpenSubKey(keyPath);

            var uProcAssem = Assembly.GetExecutingAssembly();
            // Plugin sources are, in order, this assembly, the entry assembly, files beside this
            // assembly matching the configured wildcards, and the registry key.
            var plugins = new PluginSourcesBuilder<IUserProcessPlugin>(log)
                .AddAssembly(uProcAssem.Location)
                .AddAssembly(entryAssembly?.Location)
                .AddDirectory(Path.GetDirectoryName(uProcAssem.Location),
                    config.PluginWildcards)
                .AddRegistry(registryKey)
                .Build();

            // Each discovered plugin type is created through CreatePluginCallback, which passes
            // this instance to its constructor.
            pluginManager.LoadPluginsFromSources(plugins, CreatePluginCallback, log);

            // The service client's thread starts only after plugins are loaded, so incoming
            // requests can find their target plugin.
            SetUserProcessState(UserProcessState.Starting);
            userServiceClient.StartThread();
            OnStart();
        }

        public void Stop()
        {
            if (log != null)
            {
                log.Trace("Stop - Enter");
            }

            // bAbort is set before the event so the woken loop sees it and exits instead of
            // processing more requests.
            bAbort = true;
            syncEvent.Set();

            if (log != null)
            {
                log.Trace("Stop - Exit");
            }
        }

        private BindingFactoryConfiguration SetupBindingFactoryConfiguration(IAgentConfig agentConfig)
        {
            if (agentConfig == null)
            {
                throw new ArgumentNullException(nameof(agentConfig));
            }

            // Each size defaults to 65536 bytes and is overridden only by Windows-specific
            // configuration.
            int bufferSize = 65536,
                receivedMsgSize = 65536, 
                bufferPoolSize = 65536;

            var bindingTypeRequested = BindingTypeRequested.None;

            bool onErrorFallback = true;

            // Non-Windows configurations keep the default binding hash collection, no requested
            // binding type, and fallback enabled.
            IEnumerable<string> bindingHashCollection = AgentConfigWindows.DefaultBindingHashCollection;

            var configWindows = agentConfig as IAgentConfigWindows;
            if (configWindows != null)
            {
                bufferSize = configWindows.BufferSize;
                bufferPoolSize = configWindows.BufferPoolSize;
                receivedMsgSize = configWindows.ReceivedMessageSize;
                bindingTypeRequested = configWindows.DesiredBindingTypeRequested;

                onErrorFallback = configWindows.OnBindingErrorFallbackToDefault;
                bindingHashCollection = configWindows.BindingHashCollection;
            }

            // Runs last so the registry downgrade flag wins over whatever the configuration
            // requested.
            OverrideDesiredBinding(ref bindingTypeRequested);

            return new BindingFactoryConfiguration()
            {
                BufferSize = bufferSize,
                BufferPoolSize = bufferPoolSize,
                ReceivedMsgSize = receivedMsgSize,
                DesiredBindingType = bindingTypeRequested,
                OnErrorAllowFallbackToDefault = onErrorFallback,
                BindingHashCollection = bindingHashCollection
            };

        }

        private void OverrideDesiredBinding(ref BindingTypeRequested bindingTypeRequested)
        {
            // The flag is read from ProductRegKey through registryWrapper, which is HKLM as set in
            // the constructor.
            if (registryWrapper.GetRegKeyBoolean(ProductRegKey, BindingDowngradeRegName, false))
            {
                //  leave binding selection to the service
                bindingTypeRequested = BindingTypeRequested.None;
                log?.Warning("OverrideDesiredBinding - BindingDowngradeRegName setting was set downgrading binding to " + bindingTypeRequested.ToString());
            }
        }

        /// <summary>
        /// Instantiate a connector object for each plugin. Each plugin is passed the calling user process instance
        /// so that it may access functionality such as event managemnt and logging to name a few.
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        private IFrameworkPlugin CreatePluginCallback(Type t)
        {
            // Activator picks a constructor that accepts this UserProcess; a plugin type without
            // one fails to load.
            return (IFrameworkPlugin)Activator.CreateInstance(t, this);
        }

        private void OnProcessRequest(UserProcessRequest request, UserProcessRequestData requestData)
        {
            if (log != null)
            {
                // Lookups here only build the log line; a plugin not found is shown by its GUID
                // instead of its name.
                IFrameworkPlugin plugin = pluginManager.FindPluginByGuid(requestData.UserProcessPluginId);
                string pluginName = (plugin == null) ? requestData.UserProcessPluginId.ToString() : pluginManager.GetPluginInfo(plugin).Name;

                //  translate default UP plugins' messages from numbers into descriptions
                string msg = (requestData.UserProcessPluginId == BaseUserProcessPlugin.PluginGuid) ?
                    ((BaseUserProcessPlugin.UserRequest)requestData.Msg).ToString() : requestData.Msg.ToString();

                log.Trace("received request={0} Msg={1} Plugin=\"{2}\"", request, msg, pluginName);
            }

            //  answer through the client's channel to the host (Mono's operation context of a duplex client's
            //  callback has no callback channel)
            var callbackChannel = userServiceClient.Host ?? OperationContext.Current.GetCallbackChannel<IUserServiceHost>();
            // The request keeps the channel so its processor can reply to the host that sent it.
            var data = new UserRequestData(request, requestData, callbackChannel);

            //  synchronous requests are queued and processed one at a time by the main loop,
            //  all other requests are run on their own thread

            if (request == UserProcessRequest.sync)
            {
                QueueSynchronousRequest(data);
            }
            else
            {
                RunAsynchronousRequest(data);
            }
        }

        /// <summary>
        /// Called when the service host process has initialized and is ready to start processing Agent messages.
        /// </summary>
        private void OnStart()
        {
            if (log != null)
            {
                log.Info("OnStart - Enter");
            }

            // Start has already set Starting, so this call changes nothing when reached from
            // Start.
            SetUserProcessState(UserProcessState.Starting);

            List<IFrameworkPlugin> plugins = pluginManager.FindPluginsByType(typeof(ILifecycleManagement));
            if (plugins != null && plugins.Any())
            {
                // Each plugin is cast to ILifecycleManagement; a failure in one plugin is logged
                // and the rest are still started.
                foreach (ILifecycleManagement plugin in plugins)
                {
                    try
                    {
                        //  subscribe to state change events in order to be aware of plugin shutdown states
                        plugin.PropertyChanged += UserProcess_PropertyChanged;
                        // The handler is attached before OnStart so a state change raised during
                        // start still wakes the main loop.
                        plugin.OnStart();
                    }
                    catch (Exception e)
                    {
                        PluginInfo pluginInfo = pluginManager.GetPluginInfo(plugin);

                        log?.Error("OnStart - Plugin \"" + pluginInfo.Name + "\" " + pluginInfo.Version + " Id=" + pluginInfo.Id + " threw an exception - " + e.Message);
                        log?.Trace(e.ToString());
                    }
                }
            }
            else
            {
                log?.Trace("OnStart - Found 0 plugins to notify");
            }

            if (log != null)
            {
                log.Info("OnStart - Exit");
            }
        }

        /// <summary>
        /// Called when the service host is about to be stopped by the system. If the service host is not compatible
        /// with this interface Stop will be called.
        /// </summary>
        private void OnStop()
        {
            if (log != null)
            {
                log.Info("OnStop - Enter");
            }

            //  indicate to main loop (which will be checking) that processors are shutting down
            SetUserProcessState(UserProcessState.Stopping);

            List<IFrameworkPlugin> plugins = pluginManager.FindPluginsByType(typeof(ILifecycleManagement));
            if (plugins != null && plugins.Any())
            {
                foreach (ILifecycleManagement plugin in plugins)
                {
                    try
                    {
                        // A plugin that throws is logged and skipped; AllowedToShutdown will still
                        // wait on it until it reports Stopped.
                        plugin.OnStop();
                    }
                    catch (Exception e)
                    {
                        PluginInfo pluginInfo = pluginManager.GetPluginInfo(plugin);

                        log?.Error("OnStop - Plugin \"" + pluginInfo.Name + "\" " + pluginInfo.Version + " Id=" + pluginInfo.Id + " threw an exception - " + e.Message);
                        log?.Trace(e.ToString());
                    }
                }
            }
            else
            {
                log?.Trace("OnStop - Found 0 plugins to notify");
            }

            //  wake the main loop so it sees the stopping state (plug-ins that report their own stop wake it again)
            syncEvent.Set();
            if (log != null)
            {
                log.Info("OnStop - Exit");
            }
        }

        private void UserProcess_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Stays empty when the sender is not a plugin or its info lookup throws; the wake-up
            // below happens either way.
            string name = string.Empty;

            try
            {
                IFrameworkPlugin plugin = sender as IFrameworkPlugin;
                if (plugin != null)
                {
                    PluginInfo pluginInfo = pluginManager.GetPluginInfo(plugin);

                    name = "\"" + pluginInfo.Name + "\" " + pluginInfo.Version + " Id=" + pluginInfo.Id;
                }

            }
            catch (Exception exc)
            {
                log?.Error("UserProcess_PropertyChanged - Error getting plugin info " + exc.Message);
                log?.Trace(exc.ToString());
            }

            log?.Trace("UserProcess_PropertyChanged - Received change notification from plugin " + name + " waking up the thread");
            // Any property change wakes the main loop, which then re-checks whether all plugins
            // have stopped.
            syncEvent.Set();
        }
        
        private void SetUserProcessState(UserProcessState state)
        {
            // Setting the current state again is a no-op and logs nothing.
            if (state == userProcessState)
            {
                return;
            }

            if (log != null)
            {
                log.Info($"{nameof(SetUserProcessState)} - Switched state from {userProcessState} to {state}");
            }

            userProcessState = state;
        }

        private void OnProcessComplete(object sender, EventArgs e)
        {
            lock (processors)
            {
                // Only UserRequestProcessor senders are removed; any other sender is ignored.
                var processor = sender as UserRequestProcessor;
                if (processor != null)
                {
                    processors.Remove(processor);
                }
            }
        }

        private void ProcessQueuedRequests()
        {
            /*  Switch user process state to running to indicate 
                it is OK for Processors to start running. */
            SetUserProcessState(UserProcessState.Running);

            // Each pass waits, clears the event, checks for shutdown and then drains every queued
            // request.
            while (bAbort == false)
            {
                syncEvent.WaitOne();
                // The event is cleared before draining, so a request queued during the drain is
                // either picked up by this pass or sets the event again for the next.
                syncEvent.Reset();

                if (bAbort == false)
                {
                    // When shutdown is allowed Stop sets bAbort, so the drain below dispatches at
                    // most the first waiting request and the outer loop then ends.
                    if (AllowedToShutdown())
                    {
                        Stop();
                    }

                    // process requests
                    UserRequestData data;
                    do
                    {
                        lock (requests)
                        {
                            // The request is read under the lock but left in the list, so a
                            // duplicate arriving while it is being dispatched is still rejected.
                            data = (requests.Count == 0) ? null : requests[0];
                        }

                        if (data != null)
                        {
                            // Synchronous processors are started without being added to
                            // processors, so OnProcessComplete never tracks them.
                            new UserRequestProcessor(this, data, log, false).StartThread();
                        }

                        lock (requests)
                        {
                            // Removing null when the list was empty does nothing, and a null data
                            // also ends the inner loop.
                            requests.Remove(data);
                        }
                    }
                    while (bAbort == false && data != null);
                }
            }

            // Reached only after bAbort is set; the service client's thread is stopped before Run
            // continues to Stop and returns.
            userServiceClient.StopThread();
        }

        /// <summary>
        /// Queue a synchronous request for the main loop unless an identical request is already waiting.
        /// </summary>
        /// <param name="data"></param>
        private void QueueSynchronousRequest(UserRequestData data)
        {
            lock (requests)
            {
                bool bDuplicate = false;
                // Scans until the first match; IsDuplicate decides what counts as identical.
                for (int i = 0; bDuplicate == false && i < requests.Count; i++)
                {
                    bDuplicate = requests[i].IsDuplicate(data);
                }

                if (bDuplicate == false)
                {
                    requests.Add(data);
                }
            }

            // The event is set even for a dropped duplicate, which just makes the loop drain the
            // existing queue.
            syncEvent.Set();
        }

        private void RunAsynchronousRequest(UserRequestData data)
        {
            var processor = new UserRequestProcessor(this, data, log, true);
            // The completion handler is attached before the thread starts, so a processor that
            // finishes at once is still removed from processors.
            processor.ProcessComplete += OnProcessComplete;
            lock (processors)
            {
                processors.Add(processor);
            }

            processor.StartThread();
        }

        /// <summary>
        /// Allow the user process to shutdown since it has been stopped.
        /// </summary>
        /// <returns></returns>
        private bool AllowedToShutdown()
        {
            log?.Trace("AllowedToShutdown - Enter");

            bool bRetVal = false;

            // Outside the Stopping state this always returns false.
            if (userProcessState == UserProcessState.Stopping)
            {
                // Starts true, so no lifecycle plugins means shutdown is allowed at once; any
                // plugin not Stopped, or one that throws, turns it false.
                bRetVal = true;
                List<IFrameworkPlugin> plugins = pluginManager.FindPluginsByType(typeof(ILifecycleManagement));
                if (plugins != null && plugins.Any())
                {
                    foreach (ILifecycleManagement plugin in plugins)
                    {
                        try
                        {
                            // Example: with one plugin Stopped and another still stopping the
                            // result is false, and the loop waits for that plugin's next property
                            // change.
                            if (plugin.LifecycleManagementState != LifecycleManagementState.Stopped)
                            {
                                PluginInfo pluginInfo = pluginManager.GetPluginInfo(plugin);

                                log?.Info(string.Format("{0} - Plugin \"{1}\" {2} Id={3} left in {4} unable to shutdown yet",
                                                        nameof(AllowedToShutdown), pluginInfo.Name, pluginInfo.Version, pluginInfo.Id,
                                                        plugin.LifecycleManagementState));

                                bRetVal = false;
                            }
                        }
                        catch (Exception e)
                        {
                            PluginInfo pluginInfo = pluginManager.GetPluginInfo(plugin);

                            log?.Error("AllowedToShutdown - Plugin \"" + pluginInfo.Name + "\" " + pluginInfo.Version +
                                      " Id=" + pluginInfo.Id + " threw an exception - " + e.Message);

                            log?.Trace(e.ToString());
                            bRetVal = false;
                        }
                    }
                }
                else
                {
                    log?.Trace("AllowedToShutdown - Found 0 plugins to notify");
                }
            }

            log?.Trace(string.Format("{0} - Exit retval {1}",
                nameof(AllowedToShutdown), bRetVal));

            return bRetVal;
        }

        #endregion
    }
}
