using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using DaldeLix.Common;
using DaldeLix.Common.Annotations;
using DaldeLix.Interfaces;
using DaldeLix.Plugin.DeviceManager.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.MEServer.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.MEServer.Policy;
using Torritix.TrustedDevice.Agent.Plugin.MEServer.Rest;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Exceptions;
using Torritix.TrustedDevice.Common.Factory;
using Torritix.TrustedDevice.Common.Helpers;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.IPC;
using Torritix.TrustedDevice.PolicyManager.Interfaces;
using Microsoft.Win32;

namespace Torritix.TrustedDevice.Agent.Plugin.MEServer
{
    /// <summary>
    /// The core class of the ME Server plugin
    /// </summary>
    [Plugin(PluginId, "ME Server Plugin", Version = PluginVersion)]
    public class MEServerPlugin : TrustedDevicePluginBase, IMEServerPlugin
    {
        /// <summary>
        /// ME Server REST provider - made public for testing
        /// </summary>
        public IMERestProvider RestProvider { get; set; }

        #region Constructor and public methods

        /// <summary>
        /// Default constructor of the ME Server plugin
        /// </summary>
        /// <param name="agent">A reference to the Torritix agent</param>
        public MEServerPlugin(IAgent agent)
            : base(agent, new Guid(PluginId), null, PluginLogId)
        {
            // PluginVersion carries the file version of the running assembly, while
            // PluginApiVersion carries the constant declared on the plugin attribute.
            var fileVersionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            var version = fileVersionInfo.FileVersion;
            PluginInfo = new AgentPluginInfo
            {
                PluginName = PluginName,
                PluginGuid = PluginGuid,
                PluginVersion = version,
                PluginApiVersion = PluginVersion,
                PluginDescription = Resources.PluginDescriptionMEServer,
                PluginState = Resources.ManagerStateActive,
                PoliciesEnforced = true,
                PluginEnabled = true
            };
            // A default policy is set so that the registry override and the REST provider have
            // values to work from even when the policy plugin supplies no policy.
            _policy = new MEServerPolicy();
        }

        /// <summary>
        /// Test constructor of the ME Server plugin
        /// </summary>
        /// <param name="agent">agent A reference to the Torritix agent</param>
        /// <param name="coreLogic">core logic</param>
        /// <param name="restProvider">An MERestProvider (Azure Function Rest Provider instance), injected for testing</param>
        /// <param name="sysInfoFactory">A SystemInformationFactory instance, injected for testing</param>
        /// <param name="networkRetry">A NetworkRetry instance, injected for testing</param>
        public MEServerPlugin(IAgent agent, IMEServerLogic coreLogic, IMERestProvider restProvider, ISystemInformationFactory sysInfoFactory, INetworkRetry networkRetry) : this(agent)
        {
            // Injected values are only kept here. InitializePlugin creates any that are still null
            // and leaves the injected ones in place.
            _coreLogic = coreLogic;
            RestProvider = restProvider;
            _sysInfoFactory = sysInfoFactory;            
            _networkRetry = networkRetry;
        }

        #endregion

        #region Plugin initialization

        /// <summary>
        /// Initializes the ME Server plugin.
        /// </summary>
        public override void InitializePlugin()
        {
            InvokeFunction(() =>
            {
                LogHelper.LogDebug($"{nameof(InitializePlugin)} - (begin)");
                // Without the policy proxy nothing else can be configured, so initialization stops
                // in the Error state before any provider or core logic is created.
                _policyPlugin = GetPolicyProxy();
                if (_policyPlugin == null)
                {
                    LogHelper.LogError("Failed to locate the Policy Proxy plugin");
                    SetManagerState(ManagerState.Error);
                    return;
                }
                // The order matters. The policy is loaded first so that the registry override can
                // replace its BaseUri, and both must be settled before the REST provider is
                // created, because AzureServerCommunication is built from _policy.
                GetPolicy();
                GetRegistryOverrides();
                InitializeNetworkRetry();
                InitializeRestProvider();
                _sysInfoFactory = _sysInfoFactory ?? new SystemInformationFactory(LogHelper);
                var sysInfo = _sysInfoFactory.Create();
                // Get device management plugin
                var deviceManagerCustom = Agent.PluginManager.FindPluginByType<IEnhancedDeviceManagerCustom>();
                if (deviceManagerCustom == null)
                {
                    // PrimaryAction has not been assigned in this call yet, so the error is
                    // logged directly.
                    LogHelper.LogError("Failed to locate the Device Management Controller plugin");
                    SetManagerState(ManagerState.Error);
                    return;
                }
                IRegistryInformation registryInfo = new RegistryInformation();
                PrimaryAction = new PrimaryActionDeviceRegistration(this, TaskFactory, _networkRetry,
                    _policy, _serverCommunication, deviceManagerCustom, registryInfo, TagName);

                // Core logic is created only once PrimaryAction and RestProvider exist; an
                // instance injected through the test constructor is kept as it is.
                _coreLogic = _coreLogic ?? new MEServerLogic(LogHelper, RestProvider, (PrimaryAction as IPrimaryActionDeviceRegistration), sysInfo);
                SetManagerState(ManagerState.Initialized);
                LogHelper.LogDebug($"{nameof(InitializePlugin)} - (end)");
            });
        }

        /// <summary>
        /// Creates a new network retry object if it was not injected for testing.
        /// </summary>
        private void InitializeNetworkRetry()
        {
            _networkRetry = _networkRetry ?? new NetworkRetry(NetworkMonitor.Instance, LogHelper, TagName);
        }

        /// <summary>
        /// Queries the Registry to determine if there were any keys that need to override the defaults
        /// </summary>
        private void GetRegistryOverrides()
        {
            const string PluginRegistryPath = @"Software\Torritix\TrustedDevice\IntelMEV";
            try
            {
                LogHelper.LogDebug($"{nameof(GetRegistryOverrides)} - Querying registry overrides...");
                // The key is opened in the 64-bit registry view, so a 32-bit process reads the
                // same key a 64-bit one would.
                using (var registryKey = RegistryAccess.Factory.OpenKey(PluginRegistryPath, RegistryView.Registry64))
                {
                    // The registry value is read as an integer and cast to ServerEnvironment
                    // without a range check. When the value is absent, the current policy value is
                    // the default, so the log line then reports an override to the same
                    // environment.
                    var baseUri = (ServerEnvironment)registryKey.QueryValue("BaseUri", (int)_policy.BaseUri);
                    LogHelper.LogInfo($"Overriding environment from {(ServerEnvironment)_policy.BaseUri} to {baseUri}");
                    _policy.BaseUri = (int)baseUri;
                }
            }
            catch (KeyNotFoundException)
            {
                LogHelper.LogDebug($"{nameof(GetRegistryOverrides)} - Registry overrides not found");
            }
            catch (RegistryValueTypeException ex)
            {
                LogHelper.LogException($"{nameof(GetRegistryOverrides)} - Registry overrides contain invalid values", ex);
            }
            catch (Exception ex)
            {
                LogHelper.LogException($"{nameof(GetRegistryOverrides)} - Exception caught", ex);
            }
        }

        /// <summary>
        /// Initializes the Rest Provider
        /// </summary>
        private void InitializeRestProvider()
        {
            LogHelper.LogDebug("InitializeRestProvider - (begin)");
            _serverCommunication = new AzureServerCommunication(LogHelper, _policy);
            if (RestProvider == null)
            {
                var restProvider = new RestServiceProviderWrapper(Agent, LogHelper);
                RestProvider = new MERestProvider(LogHelper, restProvider, _serverCommunication);                
            }
            LogHelper.LogDebug("InitializeRestProvider - (end)");
        }

        #endregion

        #region IPolicyControl

        /// <summary>
        /// Retrieves updated policy
        /// </summary>
        public void UpdatePolicy()
        {
            InvokeFunction(() =>
            {
                GetPolicy();
            });
        }

        /// <summary>
        /// Retrieves the MEServerPolicy from the policy plugin and performs a policy update
        /// </summary>
        private void GetPolicy()
        {
            LogHelper.LogInfo("Updating policy...");
            // Each early return keeps the current policy: when none is available, when it cannot
            // be retrieved, when it fails validation, or when it is unchanged. The constructor's
            // default policy therefore stays in effect until a valid, different policy arrives.
            if (!_policyPlugin.PolicyAvailable)
            {
                LogHelper.LogInfo("Policy is not available");
                return;
            }
            var policy = _policyPlugin.GetPolicy<MEServerPolicy>("MEServerPolicy");
            if (policy == null)
            {
                LogHelper.LogError("Failed to retrieve policy");
                return;
            }
            var invalidClauses = policy.Validate(null).ToList();
            if (invalidClauses.Count > 0)
            {
                foreach (var invalidClause in invalidClauses)
                {
                    LogHelper.LogError(invalidClause.ErrorMessage);
                }
                LogHelper.LogError("Policy is invalid");
                return;
            }
            // An unchanged policy is skipped so that communication and the primary action are not
            // reconfigured for nothing.
            if (policy.Equals(_policy))
            {
                LogHelper.LogInfo("Policy is unchanged");
                return;
            }

            LogHelper.LogInfo("Successfully retrieved policy");
            // The newly fetched policy replaces the object that GetRegistryOverrides changed, so
            // the registry BaseUri override is lost here and is not reapplied after a later
            // update.
            _policy = policy;
            _policy.LogPolicyValues(LogHelper);
            // Null-conditional calls are used because UpdatePolicy can run before initialization
            // has created these objects.
            _serverCommunication?.ApplyDeviceRegistrationPolicy(_policy);
            (PrimaryAction as IPrimaryActionDeviceRegistration)?.UpdatePolicy(_policy);
            LogHelper.LogInfo("Policy update has completed");
        }

        #endregion

        #region IMEServerPlugin implementation

        /// <summary>
        /// Requests ME crypto & firmware info from ME Server
        /// </summary>
        /// <returns>The result of this action</returns>
        /// <remarks>Exposed for use by other plug-ins.</remarks>
        public MECryptoAndFirmwareInfo RequestCryptoAndFirmwareInfo()
        {
            return InvokeFunction(() =>
            {
                LogHelper.LogDebug("Requesting crypto and firmware information from core logic...");
                var result = _coreLogic.RequestCryptoAndFirmwareInfo();
                LogHelper.LogDebug("Core Logic returned crypto and firmware information");
                return result;
            });
        }

        /// <summary>
        /// Requests ME Server to validate the provided sealed ME info
        /// </summary>
        /// <param name="validationRequest">The validation request created by the MEV client</param>
        /// <returns>The result of this validation</returns>
        /// <remarks>Exposed for use by other plug-ins.</remarks>
        public MEValidationResult RequestFirmwareValidation(MEValidationRequest validationRequest)
        {
            return InvokeFunction(() =>
            {
                LogHelper.LogDebug("Sending sealed measurement set to core logic for evaluation...");
                var result = _coreLogic.RequestFirmwareValidation(validationRequest);
                LogHelper.LogDebug("Core Logic returned validation result");
                return result;
            });
        }

        #endregion

        #region Public Constants

        /// <summary>
        /// The name of the plugin
        /// Made public for testing purposes
        /// </summary>
        public const string PluginName = "ME Server Plugin";

        /// <summary>
        /// The version of the Plugin
        /// </summary>
        public const string PluginVersion = "1.0";

        /// <summary>
        /// The unique GUID of this plugin
        /// Made public for testing purposes
        /// </summary>
        public const string PluginId = "75191506-9022-482A-889D-B2F0E4C70D8B";

        /// <summary>
        /// The plugin log Id
        /// </summary>
        public const string PluginLogId = "MESERVER";

        /// <summary>
        /// The tag name of this plugin
        /// </summary>
        private const string TagName = "Intel ME Server";

        #endregion

        #region PrivateVariables

        /// <summary>
        /// Reference to the core ME Server Logic provider
        /// </summary>
        private IMEServerLogic _coreLogic;

        /// <summary>
        /// A reference to a valid system information factory
        /// </summary>
        /// <seealso cref="ISystemInformationFactory"/>
        private ISystemInformationFactory _sysInfoFactory;

        /// <summary>
        /// A reference to a valid network retry object
        /// </summary>
        /// <seealso cref="INetworkRetry"/>
        private INetworkRetry _networkRetry;

        /// <summary>
        /// A reference to a valid ME server policy
        /// </summary>
        private IMEServerPolicy _policy;

        /// <summary>
        /// A reference to a valid server communications instance
        /// </summary>
        private IServerCommunication _serverCommunication;

        /// <summary>
        /// A policy plugin reference
        /// </summary>
        private ITrustedDevicePolicyProxy _policyPlugin;

        #endregion
    }
}
