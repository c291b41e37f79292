/*
 * Hosts legacy device registration as an agent plugin. Callers open a device manager context for
 * each server and tenant pair, then use that context to set JWT parameters and to request a signed
 * device claim JWT. Starting a context validates the inputs and derives a context GUID from the
 * server URL and the tenant. On first use it also locates the secure storage plugin, then gathers
 * device properties and the service tag and has a registration builder create the registration
 * object tied to that context. The plugin's lifecycle state and changes to the base class's
 * DeviceManagers collection are both guarded by the shared SyncObject lock. The certificate store
 * is created here unless one is injected, and it is released on dispose.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using DaldeLix.Common;
using DaldeLix.Common.Annotations;
using DaldeLix.Interfaces;
using DaldeLix.Plugin.Communication.Interfaces;
using DaldeLix.Plugin.DeviceManager.Common;
using DaldeLix.Plugin.DeviceManager.Common.Discovery;
using DaldeLix.Plugin.DeviceManager.Common.Discovery.Interfaces;
using DaldeLix.Plugin.DeviceManager.Common.Helpers;
using DaldeLix.Plugin.DeviceManager.Interfaces;
using DaldeLix.Plugin.DeviceManager.Legacy.RegistrationBuilders;
using DaldeLix.Plugin.SecureStorage.Interfaces;
using DaldeLix.Security;
using DaldeLix.Security.Interfaces;

namespace DaldeLix.Plugin.DeviceManager.Legacy
{
    /// <summary>
    /// Device manager plugin for legacy non-TPM device registration
    /// </summary>
    [Plugin("57C142BB-8C2B-4F30-AE90-7C648B600412", "DeviceManagerLegacyPlugin",
        Category = Category.Certificates, Version = "1.0")]
    [Descriptor(Description = @"Device manager plugin for legacy non-TPM device registration")]
    [Publisher(Name = "Torritix, Inc", Website = "https:/www.torritix.com", Support = "PluginSupport")]
    public class DeviceManagerLegacyPlugin : DeviceManagerBase, IDeviceManagerPluginLegacy
    {
        #region Fields

        private const string _apiVersion = "1.0";
        /// <summary>
        /// Backing field for PluginState; it is only read and written through that property, which
        /// takes SyncObject each time.
        /// </summary>
        private PluginExecutionState _pluginExecutionState;
        private readonly IDeviceProperties _deviceProperties;
        private readonly IDeviceRegistrationBuilderFactory _deviceRegistrationBuilderFactory;
        /// <summary>
        /// Filled lazily by StartContextValidation from the agent's plugin list and cached. It
        /// stays null until a context start finds the secure storage plugin.
        /// </summary>
        private ISecureDataStorageAsync _secureStorage;
        private ICertificateStore _certificateStore;
        /// <summary>
        /// Set on the first managed dispose so the certificate store is disposed at most once.
        /// </summary>
        private bool disposedValue;

        #endregion

        #region Constructor

        /// <summary>
        /// Production constructor: passes a DefaultDeviceProperties and a SmBiosReader to the other
        /// constructor, which then creates the certificate store and the builder factory itself.
        /// </summary>
        public DeviceManagerLegacyPlugin(IAgent agent)
            : this(agent, new DefaultDeviceProperties(), new SmBiosReader())
        {
        }

        /// <summary>
        /// Injection constructor. A null certificate store falls back to one created from
        /// CertificateStoreSettings("DeviceManager"), and a null builder factory falls back to
        /// DeviceRegistrationBuilderFactory.
        /// </summary>
        public DeviceManagerLegacyPlugin(IAgent agent, IDeviceProperties devProperties, ISmBiosReader smBiosReader,
            ICertificateStore certificateStore = null,
            IDeviceRegistrationBuilderFactory deviceRegistrationBuilderFactory = null,
            ICommunicationProvider mcsgCommunicationProvider = null)
            : base(agent, @"DevMgr", smBiosReader)
        {
            _deviceProperties = devProperties;
            _certificateStore = certificateStore ?? CertificateStoreFactory.Create(new CertificateStoreSettings("DeviceManager"));
            _deviceRegistrationBuilderFactory = deviceRegistrationBuilderFactory ??
                                                new DeviceRegistrationBuilderFactory();
            // Starting in Stopped means GetPluginState reports Stopped until the agent starts the
            // plugin.
            PluginState = PluginExecutionState.Stopped;
        }

        /// <summary>
        /// Builds the agent-facing description from this class's PluginAttribute. PluginVersion is
        /// the file version of the executing assembly, while PluginApiVersion is the attribute's
        /// Version ("1.0" in the attribute above).
        /// </summary>
        public override AgentPluginInfo GetAgentPluginInfo()
        {
            if (typeof(DeviceManagerLegacyPlugin).GetCustomAttribute(typeof(PluginAttribute), true) is PluginAttribute attribute)
            {
                string assemblyFileVersion =
                    FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;

                return new AgentPluginInfo
                {
                    PluginName = attribute?.Name,
                    PluginGuid = new Guid(attribute?.Id),
                    PluginVersion = assemblyFileVersion,
                    PluginApiVersion = attribute.Version,
                    PluginDescription = attribute?.Description,
                    PluginState = GetPluginState(),
                    PluginEnabled = true
                };
            }

            // Reached only when the PluginAttribute cannot be read from the type.
            throw new InvalidOperationException("Invalid operation - PluginAttribute information could not be found");
        }

        #endregion

        #region private/protected methods
        /// <summary>
        /// Device manager plugin service states.
        /// </summary>
        enum PluginExecutionState
        {
            /// <summary>
            /// Plugin service is stopped.
            /// </summary>
            Stopped,
            /// <summary>
            /// Plugin service is starting.
            /// </summary>
            Starting,
            /// <summary>
            /// Plugin service is running.
            /// </summary>
            Running,
            /// <summary>
            /// Plugin service is stopping.
            /// </summary>
            Stopping
        };

        /// <summary>
        /// Monitor locks are reentrant, so callers that already hold SyncObject, such as
        /// OnPluginStarting and OnPluginStopping, can use this property without deadlocking.
        /// </summary>
        private PluginExecutionState PluginState
        {
            get { lock (SyncObject) return _pluginExecutionState; }
            set { lock (SyncObject) _pluginExecutionState = value; }
        }

        protected override string GetPluginState()
        {
            lock (SyncObject)
                return PluginState.ToString();
        }

        /// <summary>
        /// Holds SyncObject for the whole transition, so other threads cannot observe Starting
        /// mid-call. If the base start throws, the state is set back to Stopped before the
        /// exception is rethrown, so a failed start does not stay in Starting.
        /// </summary>
        protected override void OnPluginStarting()
        {
            try
            {
                Monitor.Enter(SyncObject);
                PluginState = PluginExecutionState.Starting;
                base.OnPluginStarting();
                PluginState = PluginExecutionState.Running;
            }
            catch (Exception)
            {
                PluginState = PluginExecutionState.Stopped;
                throw;
            }
            finally
            {
                Monitor.Exit(SyncObject);
            }
        }

        /// <summary>
        /// The whole transition runs under SyncObject. There is no catch here, so if the base stop
        /// throws, the state stays Stopping.
        /// </summary>
        protected override void OnPluginStopping()
        {
            lock (SyncObject)
            {
                PluginState = PluginExecutionState.Stopping;
                base.OnPluginStopping();
                PluginState = PluginExecutionState.Stopped;
            }
        }

        /// <summary>
        /// No periodic work; contexts are driven entirely by the public calls below.
        /// </summary>
        protected override void OnPluginProcess()
        {
        }

        /// <summary>
        /// StartContext
        /// Creates a device manager context using the default device registration builder
        /// </summary>
        /// <param name="communicationProvider"></param>
        /// <param name="tenantInfo"></param>
        /// <returns></returns>
        public IDeviceManagerContext StartContext(ICommunicationProvider communicationProvider,
                                                  ITenantInfo tenantInfo)
        {
            // Asks the factory for a fresh builder on every call. The private overload then
            // decides whether a context is actually built or an existing one is reported.
            return StartContext(communicationProvider, tenantInfo, _deviceRegistrationBuilderFactory.Create());
        }

        /// <summary>
        /// SetJwtParameters
        /// Sets the JWT signature algorithm and authentication source parameters to use when generating JWT request
        /// </summary>
        /// <param name="deviceManagerContext"></param>
        /// <param name="signatureAlgorithm"></param>
        /// <param name="authenticationSource"></param>
        public void SetJwtParameters(IDeviceManagerContext deviceManagerContext, string signatureAlgorithm,
                                     string authenticationSource)
        {
            if (deviceManagerContext == null)
                throw new ArgumentNullException(@"deviceManagerContext");

            // Resolves the caller's context to the manager that StartContext registered for it in
            // DeviceManagers.
            IDeviceContextManager dmContext = FindDeviceMangerContext(deviceManagerContext);
            dmContext.SetJwtParameters(signatureAlgorithm, authenticationSource);
        }

        /// <summary>
        /// GetDeviceClaimJwt
        /// Generates a signed JWT from the claim parameters supplied, device claims information and issuer certificate thumbprint
        /// </summary>
        /// <param name="deviceManagerContext"></param>
        /// <returns>Signed JWT string</returns>
        public string GetDeviceClaimJwt(IDeviceManagerContext deviceManagerContext)
        {
            if (deviceManagerContext == null)
                throw new ArgumentNullException(@"deviceManagerContext");

            IDeviceContextManager dmContext = FindDeviceMangerContext(deviceManagerContext);
            return dmContext.GetDeviceClaimJwt();
        }

        /// <summary>
        /// Refreshes and returns the shared _deviceProperties instance. If gathering throws, the
        /// exception is logged rather than propagated, and null is returned, so StartContext
        /// carries on with null properties.
        /// </summary>
        private IDeviceProperties GatherDeviceProperties()
        {
            try
            {
                _deviceProperties.Gather();
                return _deviceProperties;
            }
            catch (Exception e)
            {
                Log?.Error(e, @"Exception while GatherDeviceProperties");
                return null;
            }
        }

        /// <summary>
        /// StartContext
        /// Given a communication provider and tenant info, create a device manager context and its device registration
        /// </summary>
        /// <param name="communicationProvider"></param>
        /// <param name="tenantInfo"></param>
        /// <param name="builder"></param>
        /// <returns></returns>
        private IDeviceManagerContext StartContext(ICommunicationProvider communicationProvider, ITenantInfo tenantInfo,
            IDeviceRegistrationBuilder builder)
        {
            // Item2 set to true means stop here. Item1 is then either a context equal to one
            // already registered, returned without building anything, or null when the secure
            // storage plugin cannot be found.
            var validation = StartContextValidation(communicationProvider, tenantInfo);
            var dmContext = validation.Item1;
            if (validation.Item2) return dmContext;

            // Serializes property gathering, the service tag lookup and DeviceManagers changes
            // against plugin start/stop and against other context starts.
            lock (SyncObject)
            {
                IDeviceProperties deviceProps = GatherDeviceProperties();

                // The service tag is kept by the base class, so it is fetched only while empty. A
                // failed fetch returns null before the context is added anywhere.
                if (string.IsNullOrEmpty(ServiceTag))
                {
                    if (!RetrieveServiceTag(deviceProps))
                    {
                        Log.Error("Failed to retrieve the service tag");
                        return null;
                    }
                }

                var contextManager = new DeviceContextManager();
                // The context is added before the build because SetDeviceProperties and
                // GetDeviceProperties are keyed by it. The catch removes it again, so a failed
                // build leaves no entry and a later retry is not reported as already existing.
                DeviceManagers.Add(dmContext, contextManager);
                try
                {
                    SetDeviceProperties(dmContext, deviceProps);

                    // build the device registration object to be used with this context
                    var registration = builder.Build(ServiceTag, _secureStorage, _certificateStore, GetDeviceProperties(dmContext), communicationProvider, Agent, Log);
                    SetDeviceRegistration(dmContext, registration);
                }
                catch
                {
                    DeviceManagers.Remove(dmContext);
                    throw;
                }
            }

            return dmContext;
        }

        /// <summary>
        /// validate input parameters and search for a deviceManager object matching the ServerInfo GUID and TenantInfo UUIIDs
        /// </summary>
        /// <param name="communicationProvider"></param>
        /// <param name="tenantInfo"></param>
        /// <returns></returns>
        private (IDeviceManagerContext, bool) StartContextValidation(ICommunicationProvider communicationProvider, ITenantInfo tenantInfo)
        {
            if (communicationProvider == null)
                throw new ArgumentNullException(@"communicationProvider");

            if (tenantInfo == null)
                throw new ArgumentNullException(@"tenantInfo");

            // The GUID is parsed from UniqueRecordName of the server URL and the tenant's
            // registry-key UUID, so repeated starts for one server and tenant feed it the same
            // inputs. new Uri throws for a malformed ServerUrl, and Guid.Parse throws if the name
            // is not a GUID string.
            var context = new DeviceManagerContext(Guid.Parse(CommonFunctionality.UniqueRecordName(serverUrl: new Uri(communicationProvider.ServerInfo.ServerUrl), tenantUUID: tenantInfo.GetRegistryKeyUUIDComponent())));
            // Compares the new context with each existing key using Equals. A match is returned
            // with true so the caller skips building.
            foreach (DeviceManagerContext key in DeviceManagers.Keys)
            {
                if (context.Equals(key))
                {
                    Log?.Info(@"A DeviceManager with this context already exists");
                    return (context, true);
                }
            }

            // Only the first successful lookup searches the agent; later starts reuse the cached
            // plugin.
            if (_secureStorage == null)
            {
                _secureStorage = Agent.FindPluginByType(typeof(ISecureDataStorageAsync)) as ISecureDataStorageAsync;
                if (_secureStorage == null)
                {
                    Log?.Error(@"Failed to locate the Secure Storage plugin");
                    return (null, true);
                }
            }

            return (context, false);
        }
        #endregion

        #region IDisposable Support

        /// <summary>
        /// disposedValue blocks a second disposal of the certificate store, while base.Dispose runs
        /// on every call, whether disposing is true or false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (!disposedValue)
                {
                    disposedValue = true;
                    _certificateStore?.Dispose();
                    _certificateStore = null;
                }
            }

            base.Dispose(disposing);
        }
        #endregion
    }
}
