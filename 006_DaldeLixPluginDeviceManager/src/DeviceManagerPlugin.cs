namespace DaldeLix.Plugin.DeviceManager
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Security.Cryptography.X509Certificates;
    using System.Threading;
    using System.Threading.Tasks;
    using DaldeLix.Common;
    using DaldeLix.Common.Annotations;
    using DaldeLix.Common.PluginConditions;
    using DaldeLix.Interfaces;
    using DaldeLix.Plugin.Communication;
    using DaldeLix.Plugin.Communication.Interfaces;
    using DaldeLix.Plugin.DeviceManager.Common;
    using DaldeLix.Plugin.DeviceManager.Common.Discovery;
    using DaldeLix.Plugin.DeviceManager.Common.Discovery.Interfaces;
    using DaldeLix.Plugin.DeviceManager.Common.Helpers;
    using DaldeLix.Plugin.DeviceManager.Interfaces;
    using DaldeLix.Plugin.DeviceManager.Helpers;
    using DaldeLix.Plugin.Communication.Interfaces;
    using DaldeLix.Plugin.SecureStorage.Interfaces;
    using DaldeLix.Security;
    using DaldeLix.Security.Interfaces;
    using DaldeLix.Plugin.DeviceManager.Interfaces;
    using Tpm2Lib;
    using Torritix.TrustedDevice.Agent.Plugin.SecuredComponentVerification;

    /// <summary>
    /// Device Manager plugin main class
    /// </summary>
    [Plugin("2e6dc8a0-2976-4fb1-8ec2-53fcf5c56916", "DeviceManagerPlugin", PluginOrderGroupType.None, Category = Category.Security, Version = "1.0")]
    [Descriptor(Description = "Device manager plugin for TPM device registration")]
    [Publisher(Name = "Torritix, Inc", Support = "PluginSupport", Website = "https:/www.publisher.example")]
    [PublishedInterface(typeof(IEnhancedDeviceManagerSimple), typeof(IEnhancedDeviceManagerCustom))]
    public class DeviceManagerPlugin : DeviceManagerBase, IEnhancedDeviceManagerSimple, IFrameworkPlugin, IEnhancedDeviceManagerCustom
    {
        /// <summary>
        /// The registration API version
        /// </summary>
        private const string _apiVersion = "1.0";

        /// <summary>
        /// The _plugin execution state
        /// </summary>
        private PluginExecutionState _pluginExecutionState;

        /// <summary>
        /// The _device properties
        /// </summary>
        private readonly IDeviceProperties _deviceProperties;

        /// <summary>
        /// The tpm2 device
        /// </summary>
        private Tpm2Device _tpm2Device;

        /// <summary>
        /// Device Registration Builder factory
        /// </summary>
        private readonly IDeviceRegistrationBuilderFactory _deviceRegistrationBuilderFactory;

        /// <summary>
        /// The dorranix tenant
        /// </summary>
        private const string _dorranixTenant = "TORRITIX";

        /// <summary>
        /// The dorranix tenant instance
        /// </summary>
        private static DeviceManagerTenantInfo _dorranixTenantInfo => new DeviceManagerTenantInfo(_dorranixTenant);

        /// <summary>
        /// Tpm device factory
        /// </summary>
        private readonly ITpmDeviceFactory _tpmDeviceFactory;

        /// <summary>
        /// The certificate store
        /// </summary>
        private ICertificateStore _certificateStore;

        /// <summary>
        /// The secure storage plugin
        /// </summary>
        private ISecureDataStorageAsync _secureStorage;

        /// <summary>
        /// The Single Instance Secure Storage plugin
        /// </summary>
        private IPublicSecureDataStorageAsync _sissPlugin;

        /// <summary>
        /// The last known condition of the Single Instance Secure Storage plugin
        /// </summary>
        private PluginCondition _sissPluginCondition;

        /// <summary>
        /// Synchronizes access to the TPM device
        /// </summary>
        private readonly object _tpmSyncObject = new object();

        /// <summary>
        /// Cancelled when the plugin stops
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();

        /// <summary>
        /// Event 
        /// </summary>
        public event EventHandler<ResponseEventArgs> RegistrationResponse;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceManagerPlugin"/> class.
        /// </summary>
        /// <param name="agent">The supervisor.</param>
        public DeviceManagerPlugin(IAgent agent)
            : this(agent, new DefaultDeviceProperties(), new SmBiosReader())
        {
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceManagerPlugin" /> class.
        /// This constructor is for internal use only and allows support for the unit testing
        /// of this class.
        /// </summary>
        /// <param name="agent">The instance of <see cref="IAgent" /> instance for this plugin.</param>
        /// <param name="devProperties">Instance of IDeviceProperties to get device-specific properties</param>
        /// <param name="certificateStore">The instance of the <see cref="ICertificateStore"/>.</param>
        /// <param name="tpmDeviceFactory">The instance of the tpm device factory to get the tpm interface.</param>
        /// <param name="deviceRegistrationBuilderFactory">The instance of the device registration builder factory</param>
        /// <param name="dorranixCommunicationProvider">The instance of the device manager's communication provider</param>
        internal DeviceManagerPlugin(
            IAgent agent,
            IDeviceProperties devProperties,
            ISmBiosReader smBiosReader,
            ICertificateStore certificateStore = null,
            ITpmDeviceFactory tpmDeviceFactory = null,
            IDeviceRegistrationBuilderFactory deviceRegistrationBuilderFactory = null,
            ICommunicationProvider dorranixCommunicationProvider = null)
            : base(agent, "DevMgr", smBiosReader)
        {
            this._deviceProperties = devProperties;
            // A null argument falls back to the production implementation, so tests can inject
            // fakes and the agent-facing constructor gets the real store, TPM factory and builder
            // factory.
            this._certificateStore = certificateStore ?? CertificateStoreFactory.Create(new CertificateStoreSettings("DeviceManager"));
            this._tpmDeviceFactory = tpmDeviceFactory ?? new TpmDeviceFactory();
            this._deviceRegistrationBuilderFactory = deviceRegistrationBuilderFactory ?? new DeviceRegistrationBuilderFactory();
            this.PluginState = PluginExecutionState.Stopped;
        }

        /// <summary>
        /// Gets the <see cref="AgentPluginInfo" />. instance for this plugin injected into the framework.
        /// This information is published to the commander framework so that another party can
        /// retrieve version and plugin-specific information about this plugin.
        /// </summary>
        /// <returns><see cref="AgentPluginInfo" /> reflecting specific APIs and versions inside this plugin.</returns>
        public override AgentPluginInfo GetAgentPluginInfo()
        {
            var pluginInfo = typeof(DeviceManagerPlugin).GetCustomAttribute(typeof(PluginAttribute), true) as PluginAttribute;
            if (pluginInfo != null)
            {
                // The reported plugin version is the assembly's file version. The attribute's
                // Version is reported separately as the API version.
                var assemblyVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).FileVersion;

                var agentPluginInfo = new AgentPluginInfo
                {
                    PluginName = pluginInfo?.Name,
                    PluginGuid = new Guid(pluginInfo?.Id),
                    PluginVersion = assemblyVersion,
                    PluginApiVersion = pluginInfo.Version,
                    PluginDescription = pluginInfo?.Description,
                    PluginState = this.GetPluginState(),
                    PluginEnabled = true
                };

                return agentPluginInfo;
            }

            // Reached only if the Plugin attribute is missing from the type.
            throw new InvalidOperationException("Invalid operation - PluginAttribute information could not be found");
        }

        /// <summary>
        /// PluginState property
        /// </summary>
        internal PluginExecutionState PluginState
        {
            get
            {
                // This lock is reentrant, so the property is also read from code already holding
                // SyncObject, such as GetPluginState and OnPluginStarting.
                lock (this.SyncObject)
                {
                    return this._pluginExecutionState;
                }
            }

            set
            {
                lock (this.SyncObject)
                {
                    this._pluginExecutionState = value;
                }
            }
        }

        /// <summary>
        /// Gets the <see cref="AgentPluginInfo" />. instance for this plugin injected into the framework.
        /// This information is published to the commander framework so that another party can
        /// retrieve version and plugin-specific information about this plugin.
        /// </summary>
        protected override string GetPluginState()
        {
            lock (this.SyncObject)
            {
                return this.PluginState.ToString();
            }
        }

        /// <summary>
        /// Plugin starting step 1
        /// </summary>
        protected override void OnPluginStarting()
        {
            try
            {
                // SyncObject is held for the whole start sequence. The PluginState setter locks
                // the same object again, which Monitor allows because the lock is reentrant.
                Monitor.Enter(this.SyncObject);

                if (this._cancellationTokenSource.IsCancellationRequested)
                {
                    this._cancellationTokenSource.Dispose();
                    this._cancellationTokenSource = new CancellationTokenSource();
                }

                this.Agent.PluginManager.PluginsStarted += this.PluginManagerOnPluginsStarted;
                // State goes Starting, then Running, and Running is set only after the base start
                // succeeds. Any exception resets the state to Stopped and is rethrown to the
                // framework.
                this.PluginState = PluginExecutionState.Starting;

                // SISS is resolved before the base start, so its condition is known before any
                // registration runs.
                this.InitializeSissPlugin();

                base.OnPluginStarting();
                this.PluginState = PluginExecutionState.Running;
            }
            catch (Exception)
            {
                this.PluginState = PluginExecutionState.Stopped;
                throw;
            }
            finally
            {
                Monitor.Exit(this.SyncObject);
            }
        }

        /// <summary>
        /// OnPluginStopping 
        /// </summary>
        protected override void OnPluginStopping()
        {
            // Cancel first, so that operations already past their start see
            // IsCancellationRequested and return empty results while the base class stops.
            lock (this.SyncObject)
            {
                // stop anything in progress
                this._cancellationTokenSource.Cancel();

                this.PluginState = PluginExecutionState.Stopping;

                base.OnPluginStopping();

                this.PluginState = PluginExecutionState.Stopped;
            }
        }

        /// <summary>
        /// OnPluginProcess
        /// </summary>
        protected override void OnPluginProcess()
        {
        }

        /// <summary>
        /// Gathers the device properties
        /// </summary>
        /// <returns></returns>
        internal IDeviceProperties GatherDeviceProperties(string server)
        {
            try
            {
                // Gather refreshes the single shared IDeviceProperties instance and returns that
                // same instance, not a copy.
                this._deviceProperties.Gather();
                return this._deviceProperties;
            }
            catch (Exception ex)
            {
                // On failure null is returned and an exception response is raised with its final
                // flag false.
                var error = "Failure gathering device properties: " + ex.Message;
                this.Log.Error(ex, error);
                this.RaiseRegistrationEvent(new ExceptionRegistrationResponse(server, new AggregateException(error, ex), false));
            }

            return null;
        }

        /// <summary>
        /// Connect to the Tpm
        /// </summary>
        /// <param name="server"></param>
        /// <returns></returns>
        private bool ConnectToTpm(string server)
        {
            // TPM access has its own lock, separate from SyncObject. Once a device is obtained it
            // is cached for the plugin's lifetime. A null result is not cached, so the next call
            // tries the factory again.
            lock (this._tpmSyncObject)
            {
                if (this._tpm2Device != null)
                {
                    return true;
                }

                this._tpm2Device = this._tpmDeviceFactory.GetTpm2Device();
                if (this._tpm2Device == null)
                {
                    var responseReason = "Failed to connect to the TPM";
                    this.Log.Error(responseReason);
                    this.RaiseRegistrationEvent(new FailureRegistrationResponse(
                        server,
                        DeviceManagerError.TpmNotFound,
                        responseReason,
                        false));

                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Start Context
        /// </summary>
        /// <param name="communicationProvider"></param>
        /// <param name="tenantInfo"></param>
        /// <param name="builder"></param>
        /// <returns></returns>
        internal IDeviceManagerContext StartContext(
            ICommunicationProvider communicationProvider,
            ITenantInfo tenantInfo,
            IDeviceRegistrationBuilder builder)
        {
            // The whole lookup-or-create sequence runs under SyncObject, so two callers for the
            // same server and tenant cannot both pass the existence check and register twice.
            lock (this.SyncObject)
            {
                // Create DeviceManagerContext
                var (context, validation) = this.StartContextValidation(communicationProvider, tenantInfo);
                // A true flag means "return now". It can carry either an existing context or null,
                // which marks a failure already reported by StartContextValidation.
                if (validation)
                {
                    return context;
                }

                // gather the device properties only after we've determined that this client
                // really, really hasn't been spun up yet
                var deviceProperties = this.GatherDeviceProperties(communicationProvider.ServerInfo.ServerUrl);

                // The service tag is fetched only once per plugin instance. A failure here returns
                // null before anything is added to DeviceManagers, so a later call retries from
                // scratch.
                if (string.IsNullOrEmpty(this.ServiceTag) && this.RetrieveServiceTag(deviceProperties) == false)
                {
                    var responseReason = "Failed to retrieve the service tag";
                    this.Log.Error(responseReason);
                    this.RaiseRegistrationEvent(
                        new FailureRegistrationResponse(
                            communicationProvider.ServerInfo.ServerUrl,
                            DeviceManagerError.UnableToRetrieveServiceTag,
                            responseReason,
                            false));

                    return null;
                }

                // and now create all the smaller objects that makeup the pipeline
                var deviceManager = new DeviceContextManager();

                // publish the device manager.
                this.DeviceManagers.Add(context, deviceManager);

                IDeviceRegistration registration;
                try
                {
                    // save device properties
                    this.SetDeviceProperties(context, deviceProperties);

                    // Register the remote device
                    registration = builder.Build(
                        this.ServiceTag,
                        this._sissPlugin ?? this._secureStorage,
                        this._certificateStore,
                        this.GetDeviceProperties(context),
                        communicationProvider,
                        this.Agent,
                        this.Log);
                }
                catch
                {
                    // A context without a registration must not stay published, or later calls
                    // find it and never build one.
                    this.DeviceManagers.Remove(context);
                    throw;
                }

                // Events raised by the registration are forwarded to this plugin's own
                // subscribers. RegistrationResponse is read at raise time, so subscribers added
                // later still receive them.
                registration.RegistrationResponse += (object sender, ResponseEventArgs args) =>
                {
                    this.RegistrationResponse?.Invoke(sender, args);
                };
                this.SetDeviceRegistration(context, registration);

                return context;
            }
        }

        /// <summary>
        /// Context validation
        /// </summary>
        /// <param name="communicationProvider"></param>
        /// <param name="tenantInfo"></param>
        /// <returns></returns>
        private (IDeviceManagerContext, bool) StartContextValidation(
            ICommunicationProvider communicationProvider,
            ITenantInfo tenantInfo)
        {
            if (communicationProvider == null)
            {
                throw new ArgumentNullException(nameof(communicationProvider));
            }

            if (tenantInfo == null)
            {
                throw new ArgumentNullException(nameof(tenantInfo));
            }

            // The context identity is a Guid built from the server URL and the tenant's registry
            // component, so the same server and tenant pair always maps to the same key in
            // DeviceManagers. A malformed URL throws from the Uri constructor, and a non-Guid
            // record name throws from Guid.Parse.
            var context = new DeviceManagerContext(
                Guid.Parse(
                    CommonFunctionality.UniqueRecordName(
                        new Uri(communicationProvider.ServerInfo.ServerUrl),
                        tenantInfo.GetRegistryKeyUUIDComponent())));

            // check to see if a DeviceManager exists for this server and tenant combination
            foreach (DeviceManagerContext devMgrContext in this.DeviceManagers.Keys)
            {
                if (context.Equals(devMgrContext))
                {
                    this.Log.Debug("A DeviceManager with this context already exists");
                    return (context, true);
                }
            }

            this.InitializeSissPlugin();

            // The fallback storage plugin is looked up only when SISS is absent, and it is looked
            // up once, then kept.
            if (this._sissPlugin == null && this._secureStorage == null)
            {
                this._secureStorage = this.Agent.FindPluginByType(typeof(ISecureDataStorageAsync)) as ISecureDataStorageAsync;
            }

            if (this._sissPlugin == null && this._secureStorage == null)
            {
                var responseReason = "Failed to locate the Secure Storage plugin";
                this.Log.Error(responseReason);
                this.RaiseRegistrationEvent(new FailureRegistrationResponse(communicationProvider.ServerInfo.ServerUrl, DeviceManagerError.InternalError, responseReason, true));
                // A null context paired with true tells StartContext to stop and return null
                // without gathering properties or building a registration.
                return (null, true);
            }

            return (context, false);
        }

        /// <summary>
        /// check secure storage plugin
        /// </summary>
        /// <returns></returns>
        private bool CheckSecureStoragePlugin(string server)
        {
            // Once the plugin is stopping, every operation short-circuits with its empty result,
            // and no failure event is raised.
            if (this._cancellationTokenSource.IsCancellationRequested)
            {
                // Shutting down plugin
                return false;
            }

            if (this._sissPlugin != null)
            {
                // Only an explicit running condition passes. A null, error or any other condition
                // fails the call and raises SissPluginNotAvailable.
                if (this._sissPluginCondition is PluginRunningCondition)
                {
                    // ok sissPlugin is running
                    return true;
                }

                var errorMessage = "The Single Instance Secure Storage plugin is unavailable";
                this.Log.Error(errorMessage);
                this.RaiseRegistrationEvent(new FailureRegistrationResponse(server, DeviceManagerError.SissPluginNotAvailable, errorMessage, true));
                return false;
            }

            // If SISS was never found, the result depends on whether the fallback secure storage
            // plugin was located.
            return this._secureStorage != null;
        }

        /// <summary>
        /// Get JWT token
        /// </summary>
        /// <param name="context"></param>
        /// <param name="server"></param>
        /// <param name="extraClaims"></param>
        /// <returns></returns>
        private Task<string> GetJwt(IDeviceManagerContext context, string server, IDictionary<string, string> extraClaims = null)
        {
            // The context is resolved before the storage check. When the check fails, the result
            // is an empty string, not null.
            var dmContext = this.FindDeviceMangerContext(context);
            if (!this.CheckSecureStoragePlugin(server))
            {
                return Task.FromResult(string.Empty);
            }

            return Task.FromResult(dmContext.GetDeviceClaimJwt(extraClaims));
        }

        /// <summary>
        /// Reregister
        /// </summary>
        /// <param name="context"></param>
        /// <param name="server"></param>
        /// <param name="tenant"></param>
        /// <returns></returns>
        private Task<ReregisterStatus> Reregister(IDeviceManagerContext context, string server, ITenantInfo tenant)
        {
            if (!this.CheckSecureStoragePlugin(server))
            {
                return Task.FromResult(ReregisterStatus.Failed);
            }

            var dmContext = this.FindDeviceMangerContext(context);
            // The true argument is passed to RegisterEndpoint with the supplied tenant. A failed
            // storage check yields Failed without touching the registration.
            return Task.FromResult((dmContext.DeviceRegistration as IEnhancedDeviceRegistration).RegisterEndpoint(tenant, true));
        }

        /// <summary>
        /// Sign
        /// </summary>
        /// <param name="data"></param>
        /// <param name="context"></param>
        /// <param name="server"></param>
        /// <returns></returns>
        private Task<(byte[], byte[])> Sign(byte[] data, IDeviceManagerContext context, string server)
        {
            if (!this.CheckSecureStoragePlugin(server))
            {
                // A failed storage check yields a (null, null) pair rather than throwing.
                return Task.FromResult<(byte[], byte[])>((null, null));
            }

            var dmContext = this.FindDeviceMangerContext(context);
            (dmContext.DeviceRegistration as IEnhancedDeviceRegistration).Sign(data, out byte[] signature, out byte[] publicKeyHandle);

            return Task.FromResult((signature, publicKeyHandle));
        }

        /// <summary>
        /// Decrypt
        /// </summary>
        /// <param name="ciphertext"></param>
        /// <param name="context"></param>
        /// <param name="server"></param>
        /// <returns></returns>
        private Task<byte[]> Decrypt(byte[] ciphertext, IDeviceManagerContext context, string server)
        {
            if (!this.CheckSecureStoragePlugin(server))
            {
                // A failed storage check yields a null key.
                return Task.FromResult<byte[]>(null);
            }

            var dmContext = this.FindDeviceMangerContext(context);
            (dmContext.DeviceRegistration as IEnhancedDeviceRegistration).Decrypt(ciphertext, out byte[] symmetricKey);

            return Task.FromResult(symmetricKey);
        }

        private bool disposedValue;

        /// <summary>
        /// manage resources
        /// </summary>
        /// <param name="disposing"></param>
        protected override  void Dispose(bool disposing)
        {
            // disposedValue makes a second Dispose a no-op for this class's resources, while the
            // base is still called every time.
            if (disposing && !this.disposedValue)
            {
                this.disposedValue = true;

                // One-time usage
                this._tpm2Device?.Dispose();
                this._tpm2Device = null;

                this._certificateStore?.Dispose();
                this._certificateStore = null;

                this._cancellationTokenSource.Dispose();

                foreach (var mgr in this.DeviceManagers)
                {
                    if (mgr.Value?.DeviceRegistration != null)
                    {
                        // Only registrations of the concrete EnhancedDeviceRegistration type are
                        // disposed here. Other registration types are left alone.
                        var devReg = (mgr.Value.DeviceRegistration as EnhancedDeviceRegistration);
                        if (devReg != null)
                        {
                            devReg.Dispose();
                        }
                    }
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Get dorranix Device Manager Context
        /// </summary>
        /// <returns></returns>
        internal IDeviceManagerContext GetDorranixDeviceManagerContext(string server)
        {
            // This method is just to get a context. Validate to check if server url is empty
            if (string.IsNullOrWhiteSpace(server))
            {
                throw new ArgumentNullException(nameof(server));
            }

            // This is DORRANIX specific so create EnhancedRegistrationResourcePaths and ServerInfo with DORRANIX URL
            var serverInfo = new ServerInfo { ServerUrl = server };
            // This path keeps SslCertVerifier's default trust settings and adds no pin list. Only
            // the custom path adds pins and a SAN check.
            var communicationProvider = new DeviceManagerCommunicationProvider(serverInfo, new SslCertVerifier()) { UseTLS12 = true };
            var resourcePaths = new EnhancedRegistrationResourcePaths
            {
                Register = "devicesvc/api/v2/register",
                Challenge = "devicesvc/api/v1/challenge"
            };

            // The TPM must be connected before the builder is created, because the builder factory
            // receives _tpm2Device. On failure the event has already been raised and callers see a
            // null context.
            if (!this.ConnectToTpm(server))
            {
                return null;
            }

            return this.StartContext(communicationProvider, _dorranixTenantInfo, this._deviceRegistrationBuilderFactory.Create(server, resourcePaths, this._tpm2Device));
        }

        /// <summary>
        /// Get custom Device Manager Context
        /// </summary>
        /// <param name="server"></param>
        /// <param name="resourcePaths"></param>
        /// <param name="certPinList"></param>
        /// <returns></returns>
        private IDeviceManagerContext GetCustomDeviceManagerContext(string server, EnhancedRegistrationResourcePaths resourcePaths, List<string> certPinList)
        {
            // This method is just to get a context. Validate required params
            if (string.IsNullOrWhiteSpace(server))
            {
                throw new ArgumentNullException(nameof(server));
            }

            // The URL must be absolute; its host is the name the leaf certificate's SAN must
            // match.
            var relativeUri = new Uri(server);

            var subjectPublicKeyHashes = new SubjectPublicKeyInfoHashes();
            subjectPublicKeyHashes.Add(certPinList);

            var certVerifier = new SslCertVerifier();

            certVerifier.TrustedRootCerts = subjectPublicKeyHashes;

            var constraintsList = new List<IConstraints>();
            constraintsList.Add(new RootCertConstraints(subjectPublicKeyHashes) { RequireAllCerts = false });
            constraintsList.Add(new LeafSANCertConstraint(relativeUri.Host, this.Log));

            // Both the pinned-root constraint and the SAN constraint are combined, and the
            // combined constraint is applied to the server certificate chain.
            certVerifier.Constraints = new AllCertConstraint(constraintsList);

            var serverInfo = new ServerInfo { ServerUrl = server };
            var communicationProvider = new DeviceManagerCommunicationProvider(serverInfo, certVerifier) { UseTLS12 = true };
            var tenantInfo = new DeviceManagerTenantInfo(_dorranixTenant);

            // Same ordering rule as the fixed-server path: no TPM, no registration builder.
            if (!this.ConnectToTpm(server))
            {
                return null;
            }

            return this.StartContext(communicationProvider, tenantInfo, this._deviceRegistrationBuilderFactory.Create(server, resourcePaths, this._tpm2Device));
        }

        /// <summary>
        /// Sends a registration response to the event subscribers
        /// </summary>
        /// <param name="registrationResponse"></param>
        private void RaiseRegistrationEvent(IRegistrationResponse registrationResponse)
        {
            try
            {
                // The handler is copied to a local, so an unsubscribe between the null check and
                // the call cannot cause a null invocation.
                var registrationEvent = this.RegistrationResponse;
                if (registrationEvent == null)
                {
                    this.Log.Warning("RaiseRegistrationEvent - No one listening on other end of event");
                    return;
                }

                var eventArgs = new ResponseEventArgs { Response = registrationResponse };
                registrationEvent(this, eventArgs);
            }
            catch (Exception ex)
            {
                // Subscriber exceptions are logged and swallowed, so a failing listener cannot
                // abort the registration flow that raised the event.
                this.Log.Error(ex, "RaiseRegistrationEvent - Exception raising event");
            }
        }

        /// <summary>
        /// PluginManager's OnPluginsStarted event hander
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PluginManagerOnPluginsStarted(object sender, PluginsStartedEventArgs e)
        {
            // A null, empty or missing change list is ignored.
            if (e == null || e.ChangedPlugins == null || !e.ChangedPlugins.Any())
            {
                return;
            }

            // Try and see if SISS plugin started (or restarted).
            if (e.ChangedPlugins.OfType<IPublicSecureDataStorageAsync>().Any())
            {
                this.InitializeSissPlugin();
            }
        }

        /// <summary>
        /// handle plugin condition changes
        /// </summary>
        private void OnSissPluginConditionChangeHandler(object sender, EventArgs e)
        {
            // The handler blocks its caller's thread until the new condition has been stored.
            this.GetCurrentSissCondition().Wait();
        }

        /// <summary>
        /// InitializeSissPlugin tries to find the SISS plugin, subscribe to it's condition notifications
        /// and gets it's current condition
        /// </summary>
        private void InitializeSissPlugin()
        {
            // After SISS is found it is never re-resolved, so the condition handler is subscribed
            // only once.
            if (this._sissPlugin != null)
            {
                // We're already dealing with the SISS plugin
                return;
            }

            this._sissPlugin = this.Agent.PluginManager.FindPluginByType<IPublicSecureDataStorageAsync>(PluginResolution.ByRequiredType);
            // The condition handler is subscribed and the current condition read only when the
            // plugin supports condition notifications. Otherwise _sissPluginCondition stays null
            // and CheckSecureStoragePlugin rejects calls.
            if (this._sissPlugin is IFrameworkPluginConditionNotification conditionNotification)
            {
                conditionNotification.PluginConditionChangeHandler += this.OnSissPluginConditionChangeHandler;
                // Blocks synchronously, so the first condition is in place before the start or
                // validation continues.
                var sissPluginCondition = conditionNotification.CurrentConditionAsync().GetAwaiter().GetResult();
                lock (this.SyncObject)
                {
                    this._sissPluginCondition = sissPluginCondition;
                }
            }
        }

        /// <summary>
        /// GetCurrentSissCondition takes lock SyncObject before using _sissPluginCondition
        /// </summary>
        private async Task GetCurrentSissCondition()
        {
            // Callers reach this only when _sissPlugin implements
            // IFrameworkPluginConditionNotification, so the awaited task is not null.
            var sissPluginCondition = await ((this._sissPlugin as IFrameworkPluginConditionNotification)?.CurrentConditionAsync()).ConfigureAwait(true);
            // The lock is taken after the await and never held across it. SyncObject only guards
            // the stored condition.
            lock (this.SyncObject)
            {
                this._sissPluginCondition = sissPluginCondition;
                if (sissPluginCondition is PluginErrorCondition)
                {
                    this.Log.Error("SISS Plugin is in an error condition");
                    return;
                }

                if (sissPluginCondition is PluginRunningCondition)
                {
                    this.Log.Trace("SISS Plugin is in a running condition");
                }
            }
        }

        /// <summary>
        /// Gets the JWT.
        /// </summary>
        /// <param name="server"></param>
        /// <param name="extraClaims"></param>
        /// <returns></returns>
        public async Task<string> GetJwt(string server, IDictionary<string, string> extraClaims = null)
        {
            // A null context means the TPM, service tag or storage lookup failed and has already
            // raised an event, so an empty string is returned.
            var context = this.GetDorranixDeviceManagerContext(server);
            if (context == null)
            {
                return Task.FromResult(string.Empty).Result;

            }
            return await this.GetJwt(context, server, extraClaims).ConfigureAwait(true);
        }

        /// <summary>
        /// Reregister to Device Service
        /// </summary>
        /// <param name="server"></param>
        /// <returns></returns>
        public async Task<ReregisterStatus> Reregister(string server)
        {
            var context = this.GetDorranixDeviceManagerContext(server);
            if (context == null)
            {
                return Task.FromResult(ReregisterStatus.Failed).Result;

            }
            // The fixed tenant is passed again here, so re-registration always targets the same
            // tenant as the context key.
            return await this.Reregister(context, server, new DeviceManagerTenantInfo(_dorranixTenant)).ConfigureAwait(true);
        }

        /// <summary>
        /// Sign with ALTID key in device
        /// </summary>
        /// <param name="data"></param>
        /// <returns>signature and public key handle</returns>
        public async Task<(byte[] Digest, byte[] Signature)> Sign(byte[] data, string server)
        {
            var context = this.GetDorranixDeviceManagerContext(server);
            if (context == null)
            {
                return Task.FromResult<(byte[] signature, byte[] publicKeyHandle)>((null, null)).Result;
            }
            return await this.Sign(data, context, server).ConfigureAwait(true);
        }

        /// <summary>
        /// Decrypt
        /// </summary>
        /// <param name="ciphertext"></param>
        /// <returns></returns>
        public async Task<byte[]> Decrypt(byte[] ciphertext, string server)
        {
            var context = this.GetDorranixDeviceManagerContext(server);
            if (context == null)
            {
                return Task.FromResult<byte[]>(null).Result;
            }
            return await this.Decrypt(ciphertext, context, server).ConfigureAwait(true);
        }

        /// <summary>
        /// Get Tenant ID for DORRANIX
        /// </summary>
        /// <param name="server"></param>
        /// <returns></returns>
        public async Task<string> GetTenantId(string server)
        {
            var context = this.GetDorranixDeviceManagerContext(server);
            if (context == null)
            {
                return Task.FromResult(string.Empty).Result;
            }

            var dmContext = this.FindDeviceMangerContext(context);
            // TenantID is read from the registration as it currently stands, and it is not
            // refreshed by this call.
            return await Task.FromResult(dmContext.DeviceRegistration.TenantID).ConfigureAwait(true);
        }

        /// <summary>
        /// Gets the JWT.
        /// </summary>
        /// <param name="server"></param>
        /// <param name="resourcePaths"></param>
        /// <param name="extraClaims"></param>
        /// <returns></returns>
        public async Task<string> GetJwt(string server, EnhancedRegistrationResourcePaths resourcePaths, List<string> certPinList, IDictionary<string, string> extraClaims = null)
        {
            // Each custom call rebuilds the verifier and provider, but reuses the existing context
            // if this server and tenant were already registered. In that case the new pin list is
            // not applied.
            var context = this.GetCustomDeviceManagerContext(server, resourcePaths, certPinList);
            if (context == null)
            {
                return Task.FromResult(string.Empty).Result;

            }
            return await this.GetJwt(context, server, extraClaims).ConfigureAwait(true);
        }

        /// <summary>
        /// Reregister to Device Service
        /// </summary>
        /// <param name="server"></param>
        /// <returns></returns>
        public async Task<ReregisterStatus> Reregister(string server, EnhancedRegistrationResourcePaths resourcePaths, List<string> certPinList)
        {
            var context = this.GetCustomDeviceManagerContext(server, resourcePaths, certPinList);
            if (context == null)
            {
                return Task.FromResult(ReregisterStatus.Failed).Result;

            }
            return await this.Reregister(context, server, new DeviceManagerTenantInfo(_dorranixTenant)).ConfigureAwait(true);
        }

        /// <summary>
        /// Sign with ALTID key in device
        /// </summary>
        /// <param name="data"></param>
        /// <returns>signature and public key handle</returns>
        public async Task<(byte[] Digest, byte[] Signature)> Sign(byte[] data, string server, EnhancedRegistrationResourcePaths resourcePaths, List<string> certPinList)
        {
            var context = this.GetCustomDeviceManagerContext(server, resourcePaths, certPinList);
            if (context == null)
            {
                return Task.FromResult<(byte[] signature, byte[] publicKeyHandle)>((null, null)).Result;
            }
            return await this.Sign(data, context, server).ConfigureAwait(true);
        }

        /// <summary>
        /// Decrypt
        /// </summary>
        /// <param name="ciphertext"></param>
        /// <returns></returns>
        public async Task<byte[]> Decrypt(byte[] ciphertext, string server, EnhancedRegistrationResourcePaths resourcePaths, List<string> certPinList)
        {
            var context = this.GetCustomDeviceManagerContext(server, resourcePaths, certPinList);
            if (context == null)
            {
                return Task.FromResult<byte[]>(null).Result;
            }
            return await this.Decrypt(ciphertext, context, server).ConfigureAwait(true);
        }

        /// <summary>
        /// Get EKRsaCert
        /// Only supported in DORRANIX
        /// </summary>
        public Task<X509Certificate2> GetEkRsaCert()
        {
            var context = this.GetDorranixDeviceManagerContext("https://device-service-preprod.example");
            if (context == null)
            {
                return Task.FromResult<X509Certificate2>(null);
            }

            var dmContext = this.FindDeviceMangerContext(context);
            return Task.FromResult((dmContext.DeviceRegistration as IEnhancedDeviceRegistration).GetEkRsaCert());
        }

        /// <summary>
        /// Get Agent ID 
        /// </summary>
        /// <param name="server"></param>
        /// <returns></returns>
        public Task<string> GetAgentId(string server, EnhancedRegistrationResourcePaths resourcePaths, List<string> certPinList)
        {
            // A missing context yields an empty string; otherwise the value is read straight from
            // the registration.
            var context = this.GetCustomDeviceManagerContext(server, resourcePaths, certPinList);
            if (context == null)
            {
                return Task.FromResult(string.Empty);
            }

            var dmContext = this.FindDeviceMangerContext(context);
            return Task.FromResult(dmContext.DeviceRegistration.AgentID.ToString());
        }

        /// <summary>
        /// Get Tenant ID for DORRANIX
        /// </summary>
        /// <param name="server"></param>
        /// <returns></returns>
        public async Task<string> GetTenantId(string server, EnhancedRegistrationResourcePaths resourcePaths, List<string> certPinList)
        {
            var context = this.GetCustomDeviceManagerContext(server, resourcePaths, certPinList);
            if (context == null)
            {
                return Task.FromResult(string.Empty).Result;
            }

            var dmContext = this.FindDeviceMangerContext(context);
            return await Task.FromResult(dmContext.DeviceRegistration.TenantID).ConfigureAwait(true);
        }

        /// <summary>
        /// Get Tenant Cert Chain
        /// </summary>
        /// <param name="server"></param>
        /// <returns></returns>
        public Task<IEnumerable<string>> GetTenantCertChain(string server, EnhancedRegistrationResourcePaths resourcePaths, List<string> certPinList)
        {
            var context = this.GetCustomDeviceManagerContext(server, resourcePaths, certPinList);
            if (context == null)
            {
                return Task.FromResult<IEnumerable<string>>(Enumerable.Empty<string>());
            }

            var dmContext = this.FindDeviceMangerContext( context );
            return Task.FromResult( dmContext.DeviceRegistration.GetTenantCertificate() );
        }

        /// <summary>
        /// Get device validation flags 
        /// </summary>
        /// <param name="server"></param>
        /// <returns></returns>
        public Task<DeviceValidations> GetDeviceValidationFlags(string server, EnhancedRegistrationResourcePaths resourcePaths, List<string> certPinList)
        {
            var context = this.GetCustomDeviceManagerContext(server, resourcePaths, certPinList);
            if (context == null)
            {
                return Task.FromResult(default(DeviceValidations));
            }

            var dmContext = this.FindDeviceMangerContext(context);
            return Task.FromResult(dmContext.DeviceRegistration.DeviceValidations);
        }

        /// <summary>
        /// Plugin execution states
        /// </summary>
        internal enum PluginExecutionState
        {
            /// <summary>
            /// The numeric values are fixed. GetPluginState reports the name, not the number.
            /// </summary>
            Stopped = 0,
            Starting = 1,
            Running = 2,
            Stopping = 3,
        }
    }
}
