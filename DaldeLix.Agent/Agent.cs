using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using DaldeLix.Common;
using DaldeLix.Common.Factories;
using DaldeLix.Common.PluginSource;
using DaldeLix.Interfaces;
using Microsoft.Win32;

namespace DaldeLix.Agent
{
    /// <summary>
    /// The agent: loads the agent plug-ins (from its own program, the folder's wildcards and the registry key
    /// SOFTWARE\Company\Product\AgentPlugins), creates each with (IAgent), starts and stops them through the
    /// configured loader, and hands them events, messages, secure storage and the user process.
    /// </summary>
    public class Agent : IAgent, IDisposable
    {
        private const string SecureDataFolder = "SecureData";
        private readonly IAgentConfig config;
        private readonly LogFile logFile;
        private readonly Log log;
        private readonly EventManager eventManager = new EventManager();
        private readonly PluginLoaderBase pluginLoader;
        private readonly ManualResetEvent stopEvent = new ManualResetEvent(false);
        private readonly ConcurrentDictionary<string, object> dynamicValues = new ConcurrentDictionary<string, object>();
        private readonly List<IFrameworkPlugin> startedPlugins = new List<IFrameworkPlugin>();
        private readonly object stateLock = new object();
        private IAgentUserServiceHost userServiceHost;
        private UserProcessRequestFilter userProcessRequestFilter;
        private bool disposed;
#if NET
        private Torritix.UnifiedAgent.Common.PluginPublisher publisher;
#endif

        public Agent(IAgentConfig config)
        {
            this.config = config ?? throw new ArgumentNullException(nameof(config));
            logFile = new LogFile(config.LogPrefixName, config.ProductName, config.LogDirectory) { Scheme = config.LogFileScheme };
            log = new Log("Agent", logFile, RegPathAppProduct);
            RebootSettings = new RebootSettings();

            var pluginManagerConfig = new PluginManagerConfig(CreatePlugin, () => stopEvent.WaitOne(0), null, StartAgentPlugin, null, StopAgentPlugin)
            {
                ValidationSchema = config.PluginValidationSchema,
                AdditionalTrustedCertificateHashes = config.ValidCertificateHashes,
                CertificateStores = config.CertificateStores,
                AllowPluginIsolation = config.AllowPluginIsolation,
                PluginIsolationExclusions = config.PluginIsolationExclusions
            };
            pluginLoader = PluginManagerLoaderFactory.Create(config.AgentPluginLoaderType, pluginManagerConfig, log);
            pluginLoader.PluginsLoaded += (s, e) => Notify(global::AgentNotification.PluginsLoaded, Common.AgentNotification.PluginsLoaded);
            pluginLoader.PluginsStarted += OnPluginsStarted;
            pluginLoader.PluginsStopped += OnPluginsStopped;
            State = AgentState.Created;
        }

        public event EventHandler<Common.AgentNotification> AgentNotificationsEventHandler;

        #region Properties

        public IPluginManager PluginManager => pluginLoader;

        public IAgentConfig AgentConfig => config;

        /// <summary>No settings store is configured for this agent.</summary>
        public IApplicationSettings ApplicationSettings => null;

        /// <summary>No out-of-box-experience detection is configured for this agent; consumers handle its absence.</summary>
        public IOobeDetection OobeDetection => null;

        public IRegistryWrapper ApplicationRegistry => RegistryWrapper.LocalMachine;

        public string AgentAssemblyBuildDate => System.IO.File.GetLastWriteTime(typeof(Agent).Assembly.Location).ToString("u");

        public string AgentAssemblyFileVersion => FileVersionInfo.GetVersionInfo(typeof(Agent).Assembly.Location).FileVersion;

        public string AgentDataDirectory => config.AgentDataDirectory;

        public string CompanyName => config.CompanyName;

        public string ProductName => config.ProductName;

        public string ProductVersion => config.ProductVersion;

        public string ServiceName => config.ServiceName;

        public Guid AgentUniqueGuid => config.AgentUniqueGuid;

        public Guid UserProcessMutexGuid => config.UserProcessMutexGuid;

        public AgentState State { get; private set; }

        public bool IsStarted => State == AgentState.Started;

        public bool IsRebootDialogActive => userServiceHost?.IsRebootDialogActive ?? false;

        public bool IsUserProcessRunning => userServiceHost?.IsUserProcessRunning(UserProcessMutexGuid) ?? false;

        public OpSysType OsType => Platform.Instance.Family == Platform.Family.Windows ? OsHelper.GetOpSysType() : OpSysType.Unsupported;

        public RebootSettings RebootSettings { get; set; }

        public string RegPathAppProduct => @"SOFTWARE\" + CompanyName + @"\" + ProductName;

        public string RegPathAgentParam => RegPathAppProduct + @"\Parameters";

        public RegistryKey RegKeyAgentParam => OpenLocalMachineKey(RegPathAgentParam);

        public RegistryKey RegKeyAgentData => OpenLocalMachineKey(RegPathAppProduct + @"\AgentData");

        public RegistryKey RegKeyAppProduct => OpenLocalMachineKey(RegPathAppProduct);

        /// <summary>The folder of the agent's program, where the folder's plug-ins are looked for.</summary>
        protected string AgentDirectory => AppDomain.CurrentDomain.BaseDirectory;

        #endregion

        #region Life cycle

        /// <summary>
        /// Starts the agent, runs until StopAgent is called (or, on .NET, Ctrl+C or SIGTERM), then stops the
        /// plug-ins and the agent.
        /// </summary>
        public void RunAndBlock()
        {
#if NET
            // Under Mono AgentService.RunConsole waits for these signals.
            using var interrupt = System.Runtime.InteropServices.PosixSignalRegistration.Create(System.Runtime.InteropServices.PosixSignal.SIGINT, OnStopSignal);
            using var terminate = System.Runtime.InteropServices.PosixSignalRegistration.Create(System.Runtime.InteropServices.PosixSignal.SIGTERM, OnStopSignal);
#endif
            Start();
            stopEvent.WaitOne();
            Stop();
        }

        /// <summary>
        /// Loads the plug-ins (the loader type decides whether it starts them too) and the user process host.
        /// </summary>
        public void Start()
        {
            lock (stateLock)
            {
                if (State != AgentState.Created && State != AgentState.Stopped)
                {
                    return;
                }

                State = AgentState.Starting;
            }

            log.WriteLogHeader();
            log.Info("starting agent \"{0}\" {1} (service {2})", ProductName, ProductVersion, ServiceName);
            if (!config.AllowUnelevatedExecution && !AppHelper.IsRunAsAdmin())
            {
                State = AgentState.Stopped;
                throw new UnauthorizedAccessException("the agent is required to run with elevated privileges");
            }

            stopEvent.Reset();
            var sources = CreatePluginSources();
            pluginLoader.SetupPluginsFromSources<IAgentPlugin>(sources);
            LoadUserServiceHost();
#if NET
            if (config is Torritix.UnifiedAgent.Common.UnifiedAgentConfig unifiedConfig)
            {
                publisher = new Torritix.UnifiedAgent.Common.PluginPublisher(pluginLoader, ServiceName, unifiedConfig.PluginsToPublish, log);
            }
#endif

            State = AgentState.Started;
            AgentNotificationsEventHandler?.Invoke(this, Common.AgentNotification.AgentStarted);
            log.Info("agent started with {0} plug-ins, {1} running", pluginLoader.Count, StartedPluginsSnapshot().Count);
        }

        /// <summary>
        /// Stops the user processes and the started plug-ins (in reverse start order).
        /// </summary>
        public void Stop()
        {
            lock (stateLock)
            {
                if (State != AgentState.Started)
                {
                    return;
                }

                State = AgentState.Stopping;
            }

            log.Info("stopping agent");
#if NET
            publisher?.Dispose();
            publisher = null;
#endif
            Notify(global::AgentNotification.StoppingPlugins, Common.AgentNotification.StoppingPlugins);
            try
            {
                userServiceHost?.StopAllUserProcesses();
            }
            catch (Exception e)
            {
                log.Error("stopping the user processes failed - {0}", e.Message);
            }

            pluginLoader.StopPlugins(StartedPluginsSnapshot());
            State = AgentState.Stopped;
            AgentNotificationsEventHandler?.Invoke(this, Common.AgentNotification.AgentStopped);
            log.Info("agent stopped");
        }

        public void StopAgent()
        {
            stopEvent.Set();
        }
#if NET

        private void OnStopSignal(System.Runtime.InteropServices.PosixSignalContext context)
        {
            context.Cancel = true;
            StopAgent();
        }
#endif

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposed || !disposing)
            {
                return;
            }

            disposed = true;
            Stop();
            userServiceHost?.Dispose();
            foreach (var plugin in pluginLoader.FindPluginsByType(typeof(IDisposable)))
            {
                try
                {
                    ((IDisposable)plugin).Dispose();
                }
                catch (Exception e)
                {
                    log.Error("disposing plug-in \"{0}\" failed - {1}", pluginLoader.GetPluginInfo(plugin)?.Name, e.Message);
                }
            }

            pluginLoader.Dispose();
            logFile.Dispose();
            stopEvent.Dispose();
        }

        #endregion

        #region Logging

        public ILog CreateLogger(string subSystemName, Type owningType)
        {
            return new Log(subSystemName, logFile, RegPathAppProduct);
        }

        [Obsolete("This method is part of a deprecated LORVENIA logging system. Please use the ILogFactory:CreateLogger() method.", false)]
        public Log CreateLog(string id, Type type = null)
        {
            return new Log(id, logFile, RegPathAppProduct);
        }

        #endregion

        #region Plug-ins

        public IFrameworkPlugin FindPluginByGuid(Guid guid) => pluginLoader.FindPluginByGuid(guid);

        public IFrameworkPlugin FindPluginById(string id) => pluginLoader.FindPluginById(id);

        public IFrameworkPlugin FindPluginByType(Type interfaceType) => pluginLoader.FindPluginByType(interfaceType);

        public T FindPluginByType<T>() => pluginLoader.FindPluginByType<T>();

        public List<IFrameworkPlugin> FindPluginsByType(Type interfaceType) => pluginLoader.FindPluginsByType(interfaceType);

        public List<AgentPluginInfo> GetPluginInformation(Type interfaceType)
        {
            return FindPluginsByType(interfaceType ?? typeof(IAgentPlugin)).OfType<IAgentPlugin>().Select(p => p.GetAgentPluginInfo()).ToList();
        }

        public List<IFrameworkPlugin> LoadPlugins<T>(IEnumerable<IPluginSource> pluginSources) where T : IAgentPlugin
        {
            return pluginLoader.SetupPluginsFromSources<T>(pluginSources);
        }

        public List<IFrameworkPlugin> LoadPlugins<T>(IEnumerable<PluginSource<T>> pluginSources) where T : IAgentPlugin
        {
            return pluginLoader.SetupPluginsFromSources<T>(pluginSources);
        }

        public bool StartPlugin(IAgentPlugin plugin)
        {
            return pluginLoader.StartPlugins(new List<IFrameworkPlugin> { plugin }).Count == 1;
        }

        public bool StopPlugin(IAgentPlugin plugin)
        {
            return pluginLoader.StopPlugins(new List<IFrameworkPlugin> { plugin }).Count == 1;
        }

        public void NotifyPluginStateChanged()
        {
            RaiseEvent(AgentEvents.PluginStatusChangedEvent, this, new AgentEvents.PluginStatusChangedEventArgs(GetPluginInformation(typeof(IAgentPlugin))));
        }

        public object SendAgentPluginMessage(Guid pluginGuid, int msg, object o1)
        {
            return (FindPluginByGuid(pluginGuid) as IReceivesPluginMessages)?.OnAgentPluginMessage(msg, o1);
        }

        #endregion

        #region Events and values

        public void RaiseEvent(string eventName, object sender, EventManagerArgs e, bool broadcast = false)
        {
            eventManager.RaiseEvent(eventName, sender, e ?? new EventManagerArgs(), log);
        }

        public void RegisterForEvent(string eventName, EventManagerHandler handler) => eventManager.RegisterForEvent(eventName, handler);

        public void UnregisterForEvent(string eventName, EventManagerHandler handler) => eventManager.UnregisterForEvent(eventName, handler);

        public object DynamicValueGet(string key) => dynamicValues.TryGetValue(key, out var value) ? value : null;

        public object DynamicValueGet(string key, Type objType)
        {
            var value = DynamicValueGet(key);
            return value != null && objType != null && !objType.IsInstanceOfType(value) ? Convert.ChangeType(value, objType) : value;
        }

        public void DynamicValueSet(string key, object value) => dynamicValues[key] = value;

        public bool GetRegKeyBoolean(string valueName) => ApplicationRegistry.GetRegKeyBoolean(RegPathAgentParam, valueName);

        public int GetRegKeyInt(string valueName) => ApplicationRegistry.GetRegKeyInt(RegPathAgentParam, valueName);

        public string GetRegKeyString(string valueName) => ApplicationRegistry.GetRegKeyString(RegPathAgentParam, valueName);

        #endregion

        #region User process

        public bool SendUserProcessRequest(UserProcessRequest request, UserProcessRequestData data)
        {
            if (userServiceHost == null)
            {
                log.Warning("no user process host - request {0} dropped", request);
                return false;
            }

            if (userProcessRequestFilter != null && !userProcessRequestFilter(request, data))
            {
                log.Info("request {0} ({1}) rejected by the filter", request, data);
                return false;
            }

            return userServiceHost.SendRequest(request, data);
        }

        public UserProcessRequestFilter SetUserProcessRequestFilter(UserProcessRequestFilter proc)
        {
            var previous = userProcessRequestFilter;
            userProcessRequestFilter = proc;
            return previous;
        }

        public bool DisplayToasterMsg(IAgentPlugin plugin, ToasterMsgRequest toasterInfo, bool broadcast = false)
        {
            var agentPluginId = plugin != null && Guid.TryParse(pluginLoader.GetPluginInfo(plugin)?.Id, out var id) ? id : Guid.Empty;
            var data = new UserProcessRequestData(UserProcessConstants.BaseUserProcessPluginID, (int)UserRequest.DisplayToasterMsg, XmlHelper.SerializeObject(toasterInfo), null, agentPluginId);
            return userServiceHost != null && userServiceHost.SendRequest(UserProcessRequest.PluginAsyncMsg, data, broadcast);
        }

        public bool RequestCancelReboot() => SendBaseUserRequest(UserRequest.CancelReboot, null, null);

        public bool RequestSystemLock(string prompt, int numSeconds = 60)
        {
            return SendBaseUserRequest(UserRequest.LockScreen, prompt, numSeconds) || Platform.Instance.SystemLock();
        }

        public bool RequestSystemRestart(string prompt)
        {
            return SendBaseUserRequest(UserRequest.RequestReboot, XmlHelper.SerializeObject(RebootSettings), prompt) || Platform.Instance.SystemRestart();
        }

        public bool RequestSystemShutdown(string prompt)
        {
            return SendBaseUserRequest(UserRequest.RequestShutdown, XmlHelper.SerializeObject(RebootSettings), prompt) || Platform.Instance.SystemShutdown();
        }

        #endregion

        #region Secure data

        public void SecureDataDelete(string identifier) => SecureFileDelete(SecureDataPath(identifier), SecureWipeMethod.Custom);

        [Obsolete("Log is a deprecated class and this method wasn't using it anyway.", false)]
        public void SecureDataDelete(Log log, string identifier) => SecureDataDelete(identifier);

        public object SecureDataLoad(Type t, string identifier) => SecureDataLoad(t, identifier, false);

        public object SecureDataLoad(Type t, string identifier, bool throwExceptions) => SecureFileLoad(t, SecureDataPath(identifier), throwExceptions);

        [Obsolete("Log is a deprecated class and this method wasn't using it anyway.", false)]
        public object SecureDataLoad(Log log, Type t, string identifier) => SecureDataLoad(t, identifier);

        [Obsolete("Log is a deprecated class and this method wasn't using it anyway.", false)]
        public object SecureDataLoad(Log log, Type t, string identifier, bool throwExceptions) => SecureDataLoad(t, identifier, throwExceptions);

        public bool SecureDataSave(object o, string identifier) => SecureDataSave(o, identifier, false);

        public bool SecureDataSave(object o, string identifier, bool throwExceptions) => SecureFileSave(o, SecureDataPath(identifier), throwExceptions);

        [Obsolete("Log is a deprecated class and this method wasn't using it anyway.", false)]
        public bool SecureDataSave(Log log, object o, string identifier) => SecureDataSave(o, identifier);

        [Obsolete("Log is a deprecated class and this method wasn't using it anyway.", false)]
        public bool SecureDataSave(Log log, object o, string identifier, bool throwExceptions) => SecureDataSave(o, identifier, throwExceptions);

        public object SecureFileLoad(Type t, string fileName) => SecureFileLoad(t, fileName, false);

        /// <summary>
        /// Reads an object saved by SecureFileSave: XML, protected for this machine with the agent's id as entropy.
        /// </summary>
        public object SecureFileLoad(Type t, string fileName, bool throwExceptions)
        {
            try
            {
                if (!System.IO.File.Exists(fileName))
                {
                    return null;
                }

                var data = ProtectedData.Unprotect(System.IO.File.ReadAllBytes(fileName), AgentUniqueGuid.ToByteArray(), DataProtectionScope.LocalMachine);
                using (var stream = new MemoryStream(data))
                {
                    return new XmlSerializer(t).Deserialize(stream);
                }
            }
            catch (Exception e)
            {
                log.Error("loading secure file {0} failed - {1}", fileName, e.Message);
                if (throwExceptions)
                {
                    throw;
                }

                return null;
            }
        }

        [Obsolete("Log is a deprecated class and this method wasn't using it anyway.", false)]
        public object SecureFileLoad(Log logFile, Type t, string fileName) => SecureFileLoad(t, fileName);

        [Obsolete("Log is a deprecated class and this method wasn't using it anyway.", false)]
        public object SecureFileLoad(Log logFile, Type t, string fileName, bool throwExceptions) => SecureFileLoad(t, fileName, throwExceptions);

        public bool SecureFileSave(object o, string fileName) => SecureFileSave(o, fileName, false);

        public bool SecureFileSave(object o, string fileName, bool throwExceptions)
        {
            try
            {
                byte[] data;
                using (var stream = new MemoryStream())
                {
                    new XmlSerializer(o.GetType()).Serialize(stream, o);
                    data = stream.ToArray();
                }

                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(fileName)));
                System.IO.File.WriteAllBytes(fileName, ProtectedData.Protect(data, AgentUniqueGuid.ToByteArray(), DataProtectionScope.LocalMachine));
                return true;
            }
            catch (Exception e)
            {
                log.Error("saving secure file {0} failed - {1}", fileName, e.Message);
                if (throwExceptions)
                {
                    throw;
                }

                return false;
            }
        }

        [Obsolete("Log is a deprecated class and this method wasn't using it anyway.", false)]
        public bool SecureFileSave(Log logFile, object o, string fileName) => SecureFileSave(o, fileName);

        [Obsolete("Log is a deprecated class and this method wasn't using it anyway.", false)]
        public bool SecureFileSave(Log logFile, object o, string fileName, bool throwExceptions) => SecureFileSave(o, fileName, throwExceptions);

        [Obsolete("This method has been marked as obsolete and it will be removed in future releases", false)]
        public bool SecureFileDelete(string fileName, SecureWipeMethod method, int nrPasses = 3)
        {
            return SecureFileDeleteAsync(fileName, method, CancellationToken.None, nrPasses).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Overwrites the file with random data nrPasses times, then deletes it.
        /// </summary>
        [Obsolete("This method has been marked as obsolete and it will be removed in future releases", false)]
        public Task<bool> SecureFileDeleteAsync(string fileName, SecureWipeMethod method, CancellationToken token, int nrPasses = 3)
        {
            return Task.Run(() =>
            {
                try
                {
                    if (System.IO.File.Exists(fileName))
                    {
                        var length = new FileInfo(fileName).Length;
                        using (var random = RandomNumberGenerator.Create())
                        {
                            for (var pass = 0; pass < nrPasses; pass++)
                            {
                                token.ThrowIfCancellationRequested();
                                var bytes = new byte[length];
                                random.GetBytes(bytes);
                                System.IO.File.WriteAllBytes(fileName, bytes);
                            }
                        }

                        System.IO.File.Delete(fileName);
                    }

                    return true;
                }
                catch (Exception e) when (!(e is OperationCanceledException))
                {
                    log.Error("deleting secure file {0} failed - {1}", fileName, e.Message);
                    return false;
                }
            }, token);
        }

        #endregion

        #region Windows services

        public bool IsWindowsServiceInstalled(string serviceName)
        {
            try
            {
                return ServiceController.GetServices().Any(s => string.Equals(s.ServiceName, serviceName, StringComparison.OrdinalIgnoreCase));
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool IsWindowsServiceRunning(string serviceName)
        {
            try
            {
                using (var service = new ServiceController(serviceName))
                {
                    return service.Status == ServiceControllerStatus.Running;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool StartWindowsService(string serviceName, int maxSecondsToWait = 5)
        {
            try
            {
                using (var service = new ServiceController(serviceName))
                {
                    if (service.Status != ServiceControllerStatus.Running)
                    {
                        service.Start();
                        service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(maxSecondsToWait));
                    }

                    return true;
                }
            }
            catch (Exception e)
            {
                log.Error("starting service {0} failed - {1}", serviceName, e.Message);
                return false;
            }
        }

        #endregion

        #region Private

        private IFrameworkPlugin CreatePlugin(Type t)
        {
            return (IFrameworkPlugin)Activator.CreateInstance(t, this);
        }

        private bool StartAgentPlugin(IFrameworkPlugin plugin)
        {
            (plugin as IAgentPlugin)?.OnStartPlugin();
            return true;
        }

        private bool StopAgentPlugin(IFrameworkPlugin plugin)
        {
            (plugin as IAgentPlugin)?.OnStopPlugin();
            return true;
        }

        private List<IPluginSource> CreatePluginSources()
        {
            var builder = new PluginSourcesBuilder<IAgentPlugin>(log).AddAssembly(Assembly.GetEntryAssembly()?.Location);
            if (config.AutoLoadPlugins)
            {
                builder.AddDirectory(AgentDirectory, config.PluginWildcards);
            }

            if (config.AllowRegistryPluginLoading)
            {
                builder.AddRegistry(OpenLocalMachineKey(RegPathAppProduct + @"\AgentPlugins"));
            }

            return builder.Build().Cast<IPluginSource>().Concat(config.CustomPluginSources ?? new List<IPluginSource>()).ToList();
        }

        /// <summary>
        /// The host of the user process lives in the user process program (UserProcessExecutable, beside the
        /// agent): it is loaded from there as a trusted plug-in.
        /// </summary>
        private void LoadUserServiceHost()
        {
            if (string.IsNullOrEmpty(config.UserProcessExecutable))
            {
                return;
            }

            var path = Path.Combine(AgentDirectory, config.UserProcessExecutable);
            var manager = new PluginManager(config.ValidCertificateHashes, config.PluginValidationSchema);
            var sources = new PluginSourcesBuilder<IAgentUserServiceHost>(log).AddAssembly(path).Build();
            userServiceHost = manager.LoadPluginsFromSources(sources, CreatePlugin, log).OfType<IAgentUserServiceHost>().FirstOrDefault();
            if (userServiceHost == null)
            {
                log.Error("no trusted user process host in {0}", path);
                return;
            }

            userServiceHost.OnPluginRequestCompleteProc += OnUserProcessRequestComplete;
        }

        private void OnUserProcessRequestComplete(Guid pluginId, int pluginMsg, object parm1)
        {
            (FindPluginByGuid(pluginId) as IReceivesUserProcessRequests)?.OnUserProcessRequestComplete(pluginMsg, parm1);
        }

        private bool SendBaseUserRequest(UserRequest request, object param1, object param2)
        {
            return userServiceHost != null && Platform.Instance.GetActiveUserSessionId() != uint.MaxValue &&
                   userServiceHost.SendRequest(UserProcessRequest.PluginAsyncMsg, new UserProcessRequestData(UserProcessConstants.BaseUserProcessPluginID, (int)request, param1, param2));
        }

        private void OnPluginsStarted(object sender, PluginsStartedEventArgs e)
        {
            lock (startedPlugins)
            {
                startedPlugins.AddRange(e.ChangedPlugins.Where(p => !startedPlugins.Contains(p)));
            }

            Notify(global::AgentNotification.StartedPlugins, Common.AgentNotification.StartedPlugins);
        }

        private void OnPluginsStopped(object sender, PluginsStoppedEventArgs e)
        {
            lock (startedPlugins)
            {
                startedPlugins.RemoveAll(e.ChangedPlugins.Contains);
            }
        }

        private List<IFrameworkPlugin> StartedPluginsSnapshot()
        {
            lock (startedPlugins)
            {
                return new List<IFrameworkPlugin>(startedPlugins);
            }
        }

        private void Notify(global::AgentNotification code, Common.AgentNotification notification)
        {
            foreach (var plugin in pluginLoader.FindPluginsByType(typeof(IReceivesAgentNotifications)).Cast<IReceivesAgentNotifications>())
            {
                try
                {
                    plugin.OnAgentNotify(code);
                }
                catch (Exception e)
                {
                    log.Error("notification {0} to plug-in \"{1}\" failed - {2}", code, pluginLoader.GetPluginInfo(plugin)?.Name, e.Message);
                }
            }

            AgentNotificationsEventHandler?.Invoke(this, notification);
        }

        private static RegistryKey OpenLocalMachineKey(string path)
        {
            try
            {
                return Registry.LocalMachine.OpenSubKey(path);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private string SecureDataPath(string identifier)
        {
            return Path.Combine(AgentDataDirectory, SecureDataFolder, identifier + ".dat");
        }

        #endregion
    }
}
