/*
 * Hosts the BIOS server client as an agent plugin. Its four request methods forward to the core
 * logic with the plugin's current server communication object, then report and rethrow the
 * exceptions the host expects. InitializePlugin must run before them. It wires the policy proxy,
 * applies the BIOS server policy and any registry BaseUri override, and creates the server
 * communication and REST provider. It then locates the device manager and builds the registration
 * action that the core logic uses for every request. The policy object is shared: whenever a
 * valid, changed policy arrives, it replaces the current one and is pushed to the server
 * communication and the registration action.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using DaldeLix.Common;
using DaldeLix.Common.Annotations;
using DaldeLix.Interfaces;
using DaldeLix.Plugin.DeviceManager.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.BIOSServer.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.BIOSServer.Policy;
using Torritix.TrustedDevice.Agent.Plugin.BIOSServer.Rest;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Exceptions;
using Torritix.TrustedDevice.Common.Extensions;
using Torritix.TrustedDevice.Common.Helpers;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.IPC;
using Torritix.TrustedDevice.PolicyManager.Interfaces;
using Microsoft.Win32;

namespace Torritix.TrustedDevice.Agent.Plugin.BIOSServer
{
    [Plugin(PluginId, PluginName, Version = PluginVersion)]
    public class BiosServerPlugin : TrustedDevicePluginBase, IBiosServerPlugin
    {
        /// <summary>
        /// Set either by the second constructor or during InitializePlugin; an instance set by the
        /// constructor is never replaced.
        /// </summary>
        private IBiosServerLogic _coreLogic;
        private IBiosRestProvider _restProvider;

        /// <summary>
        /// InitRestProvider always replaces this, so a value set by the second constructor lasts
        /// only until InitializePlugin runs.
        /// </summary>
        private IServerCommunication _serverCommunication;
        /// <summary>
        /// Starts as a default BiosServerPolicy. GetPolicy swaps in a validated, changed policy,
        /// and RetrieveRegistryOverrides may rewrite its BaseUri.
        /// </summary>
        private BiosServerPolicy _policy;
        /// <summary>
        /// Null until InitializePlugin finds it; GetPolicy dereferences it without a null check.
        /// </summary>
        private ITrustedDevicePolicyProxy _policyPlugin;

        public const string PluginName = "BIOS Server Plugin";
        public const string PluginVersion = "1.0";
        public const string PluginId = "21D34087-15E2-430F-9B30-1E03036638ED";
        public const string PluginLogId = "BIOSSERVER";
        /// <summary>
        /// Label passed to both the network retry helper and the registration action.
        /// </summary>
        private const string TagName = "BIOS Server";

        #region Constructors
        public BiosServerPlugin(IAgent agent)
            : base(
                agent,
                new Guid(PluginId),
                null,
                PluginLogId,
                null)
        {
            // The reported plugin version is this assembly's file version, while the PluginVersion
            // constant is reported as the API version.
            var ver = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).FileVersion;

            PluginInfo = new AgentPluginInfo
            {
                PluginName = PluginName,
                PluginGuid = this.PluginGuid,
                PluginVersion = ver,
                PluginApiVersion = PluginVersion,
                PluginDescription = Resources.PluginDescriptionBIOSServer,
                PluginState = Resources.ManagerStateActive,
                PoliciesEnforced = true,
                PluginEnabled = true
            };

            // The default policy is the baseline for the first equality check in GetPolicy and the
            // fallback BaseUri for the registry override.
            _policy = new BiosServerPolicy();
        }

        /// <summary>
        /// Chains to the main constructor and then sets dependencies. InitializePlugin keeps the
        /// core logic and REST provider given here but builds its own server communication.
        /// </summary>
        public BiosServerPlugin(
            IAgent agent,
            ILogHelper logHelper,
            IBiosServerLogic coreLogic,
            IBiosRestProvider restProvider,
            IServerCommunication serverCommunication)
            : this(agent)
        {
            LogHelper = logHelper;
            _coreLogic = coreLogic;
            _restProvider = restProvider;
            _serverCommunication = serverCommunication;
        }
        #endregion

        #region Base Plugin Overrides
        public override void InitializePlugin()
        {
            InvokeFunction(() =>
            {
                LogHelper.LogDebug("InitializePlugin - (begin)");

                // The policy proxy is required. Without it the plugin enters the Error state and
                // nothing else is built, so the core logic stays null unless it was passed in.
                _policyPlugin = GetPolicyProxy();
                if (_policyPlugin == null)
                {
                    LogHelper.LogError("Failed to locate the Policy Proxy plugin");
                    SetManagerState(ManagerState.Error);
                    return;
                }

                // Policy comes before the registry override, so a BaseUri stored in the registry
                // wins over the policy's value for this run. Both come before InitRestProvider, so
                // the server communication is built from the final policy.
                GetPolicy();

                RetrieveRegistryOverrides();

                INetworkRetry retry = new NetworkRetry(NetworkMonitor.Instance, LogHelper, TagName);

                InitRestProvider();

                // The device manager is found by interface; if it is missing, the plugin again
                // enters the Error state and stops.
                var deviceManager = Agent.PluginManager.FindPluginByType<IEnhancedDeviceManagerCustom>(PluginResolution.ByInterface);

                if (deviceManager == null)
                {
                    LogHelper.LogError("Failed to locate the Device Manager plugin");
                    SetManagerState(ManagerState.Error);
                    return;
                }

                IRegistryInformation registryInfo = new RegistryInformation();

                // The registration action receives the current policy, the server communication
                // just created, the retry helper and the device manager.
                PrimaryAction = new PrimaryActionDeviceRegistration(this,
                                                                TaskFactory,
                                                                retry,
                                                                _policy,
                                                                _serverCommunication,
                                                                deviceManager,
                                                                registryInfo,
                                                                TagName,
                                                                50);

                // Uses the three-argument constructor so the logic has the registration action. If
                // PrimaryAction is not an IPrimaryActionDeviceRegistration, the as-cast yields
                // null and that constructor throws ArgumentNullException.
                if (_coreLogic == null)
                {
                    _coreLogic = new BiosServerLogic(LogHelper, _restProvider, PrimaryAction as IPrimaryActionDeviceRegistration);
                }

                // Active is set only after every dependency above exists.
                SetManagerState(ManagerState.Active);

                LogHelper.LogDebug("InitializePlugin - (end)");
            });
        }

        private void InitRestProvider()
        {
            LogHelper.LogDebug("InitRestProvider - (begin)");
            // Built from the policy as it stands after any registry override.
            _serverCommunication = new AzureServerCommunication(LogHelper, _policy);
            // A REST provider over a RestServiceProviderWrapper for the agent is created only if
            // none was passed in.
            if (_restProvider == null)
            {
                RestServiceProviderWrapper restService = new RestServiceProviderWrapper(Agent, LogHelper);
                _restProvider = new BiosRestProvider(LogHelper, restService);
            }
            LogHelper.LogDebug("InitRestProvider - (end)");
        }

        /// <summary>
        /// Runs only during InitializePlugin. A later policy accepted by UpdatePolicy replaces the
        /// whole policy object, BaseUri included, and the registry is not read again.
        /// </summary>
        private void RetrieveRegistryOverrides()
        {
            try
            {
                LogHelper.LogDebug("RetrieveRegistryOverrides - Querying registry overrides...");

                // Opens the agent's configuration key through the 64-bit registry view.
                using (var key = RegistryAccess.Factory.OpenKey(AgentConfiguration.ConfigRegistryKey, RegistryView.Registry64))
                {
                    // The policy's current BaseUri is passed as the fallback value, and the stored
                    // integer is cast to ServerEnvironment. The log line below is written whenever
                    // the key opens, even if the value equals the policy's.
                    var baseUri = (ServerEnvironment)key.QueryValue("BaseUri", (int)_policy.BaseUri);

                    LogHelper.LogInfo($"Overriding environment from {(ServerEnvironment)_policy.BaseUri} to {baseUri}");

                    _policy.BaseUri = (int)baseUri;
                }
            }
            catch (KeyNotFoundException)
            {
                // A missing key is logged at debug level only; in this and both catches below, the
                // policy keeps its BaseUri.
                LogHelper.LogDebug("RetrieveRegistryOverrides - Registry overrides not found");
            }
            catch (RegistryValueTypeException e)
            {
                LogHelper.LogException("RetrieveRegistryOverrides - Registry overrides contain invalid values", e);
            }
            catch (Exception e)
            {
                // Any other failure is logged and swallowed, so initialization goes on with the
                // policy unchanged.
                LogHelper.LogException("RetrieveRegistryOverrides - Exception caught", e);
            }
        }


        #endregion

        public void UpdatePolicy()
        {
            // Runs through the host's InvokeFunction and depends on InitializePlugin having set
            // the policy proxy.
            InvokeFunction(() =>
            {
                GetPolicy();
            });
        }

        private void GetPolicy()
        {
            LogHelper.LogInfo("Updating policy...");

            // An unavailable policy, or a failed fetch below, leaves the current policy in place.
            if (_policyPlugin.PolicyAvailable == false)
            {
                LogHelper.LogInfo("Policy is not available");
                return;
            }

            var incomingPolicy = _policyPlugin.GetPolicy<BiosServerPolicy>("BIOSServerPolicy");

            if (incomingPolicy == null)
            {
                LogHelper.LogError("Failed to retrieve policy");
                return;
            }

            // Validate is called with a null argument. Any result at all rejects the whole policy:
            // each message is logged and the current policy stays.
            List<ValidationResult> results = incomingPolicy.Validate(null).ToList();
            if (results.Count > 0)
            {
                foreach (var result in results)
                    LogHelper.LogError(result.ErrorMessage);
                LogHelper.LogError("Policy is invalid");
                return;
            }

            // The equality check stops an identical policy from being pushed downstream. During
            // InitializePlugin the comparison is against the default policy built in the
            // constructor.
            if (incomingPolicy.Equals(_policy))
            {
                LogHelper.LogInfo("Policy is unchanged");
                return;
            }

            LogHelper.LogInfo("Successfully retrieved policy");
            // The new policy is then pushed to the server communication and the registration
            // action through null-conditional calls. During InitializePlugin this runs before
            // either has been built, unless the server communication was passed in.
            _policy = incomingPolicy;
            _policy.LogPolicyValues(LogHelper);
       
            //Update the server communicator
            _serverCommunication?.ApplyDeviceRegistrationPolicy(_policy);

            //Update the primary action
            (PrimaryAction as IPrimaryActionDeviceRegistration)?.UpdatePolicy(_policy);
     
            LogHelper.LogInfo("Policy update has completed");
        }

        // BIOS Image information
        [ExceptionHandling]
        [ExceptionHandling(ThrownException = typeof(ArgumentNullException), UnitTestGeneratedException = typeof(ArgumentNullException))]
        [ExceptionHandling(ThrownException = typeof(ArgumentException), UnitTestGeneratedException = typeof(ArgumentException))]
        [ExceptionHandling(ThrownException = typeof(ServerResponseErrorException), UnitTestGeneratedException = typeof(ServerResponseErrorException))]
        public IBiosInformationResponseList GetBiosInformationListRequest(BiosInformation biosInfo)
        {
            // Stays null unless the core call returns; the caller gets null if the last catch
            // handles a failure and RaiseException returns.
            IBiosInformationResponseList response = null;

            try
            {
                ExceptionHandlerSetup();

                // Uses the plugin's current server communication, so the request follows whatever
                // policy was last applied to it.
                response = _coreLogic.GetBiosInformationListRequest(_serverCommunication, biosInfo);
            }
            catch (ArgumentNullException ex)
            {
                // ArgumentNullException must be caught before its base class ArgumentException.
                // Both are reported with the exception itself and rethrown unchanged.
                RaiseException(ex);
                throw;
            }
            catch (ArgumentException ex)
            {
                RaiseException(ex);
                throw;
            }
            catch (ServerResponseErrorException)
            {
                // Server response errors are reported with an empty message and no exception
                // object. They are then rethrown, so the caller still gets the status and kind
                // chosen by the core logic.
                RaiseException(string.Empty, null);
                throw;
            }
            catch (Exception ex)
            {
                // Any other exception is reported but not rethrown here; if RaiseException
                // returns, the method returns null.
                RaiseException("Caught unknown exception", ex);
            }
            return (response);
        }

        // BIOS Post BIOS information
        [ExceptionHandling]
        [ExceptionHandling(ThrownException = typeof(ArgumentNullException), UnitTestGeneratedException = typeof(ArgumentNullException))]
        [ExceptionHandling(ThrownException = typeof(ArgumentException), UnitTestGeneratedException = typeof(ArgumentException))]
        [ExceptionHandling(ThrownException = typeof(ServerResponseErrorException), UnitTestGeneratedException = typeof(ServerResponseErrorException))]
        public IBiosResultsResponse PostBiosResults(BiosResults biosResults)
        {
            // Uses the same handling as GetBiosInformationListRequest: argument and server
            // response errors are rethrown, and anything else can end in a null result.
            IBiosResultsResponse response = null;

            try
            {
                ExceptionHandlerSetup();

                response = _coreLogic.PostBiosResults(_serverCommunication, biosResults);
            }
            catch (ArgumentNullException ex)
            {
                RaiseException(ex);
                throw;
            }
            catch (ArgumentException ex)
            {
                RaiseException(ex);
                throw;
            }
            catch (ServerResponseErrorException)
            {
                RaiseException(string.Empty, null);
                throw;
            }
            catch (Exception ex)
            {
                RaiseException("Caught unknown exception", ex);
            }
            return (response);
        }

        // Get BIOS latest version information
        [ExceptionHandling]
        [ExceptionHandling(ThrownException = typeof(ArgumentNullException), UnitTestGeneratedException = typeof(ArgumentNullException))]
        [ExceptionHandling(ThrownException = typeof(ArgumentException), UnitTestGeneratedException = typeof(ArgumentException))]
        [ExceptionHandling(ThrownException = typeof(ServerResponseErrorException), UnitTestGeneratedException = typeof(ServerResponseErrorException))]
        public IBiosLatestVersion BiosLatestVersion(string imageId)
        {
            // Uses the same exception pattern: argument and server response errors propagate, and
            // other failures can return null.
            IBiosLatestVersion response = null;

            try
            {
                ExceptionHandlerSetup();

                // The image id is forwarded unchanged as the request payload.
                response = _coreLogic.BiosLatestVersion(_serverCommunication, imageId);
            }
            catch (ArgumentNullException ex)
            {
                RaiseException(ex);
                throw;
            }
            catch (ArgumentException ex)
            {
                RaiseException(ex);
                throw;
            }
            catch (ServerResponseErrorException)
            {
                RaiseException(string.Empty, null);
                throw;
            }
            catch (Exception ex)
            {
                RaiseException("Caught unknown exception", ex);
            }
            return (response);
        }

        // Post to BIOS + MT flow
        [ExceptionHandling]
        [ExceptionHandling(ThrownException = typeof(ArgumentNullException), UnitTestGeneratedException = typeof(ArgumentNullException))]
        [ExceptionHandling(ThrownException = typeof(ArgumentException), UnitTestGeneratedException = typeof(ArgumentException))]
        [ExceptionHandling(ThrownException = typeof(ServerResponseErrorException), UnitTestGeneratedException = typeof(ServerResponseErrorException))]
        public CveVerificationResponse GetBiosCveInformation(ISystemInformation systemInformation)
        {
            // Uses the same exception pattern as the other request methods.
            CveVerificationResponse response = null;

            try
            {
                ExceptionHandlerSetup();

                // systemInformation may be null; the core logic then sends a request with only the
                // nonce filled in.
                response = _coreLogic.GetBiosCveInformation(_serverCommunication, systemInformation);
            }
            catch (ArgumentNullException ex)
            {
                RaiseException(ex);
                throw;
            }
            catch (ArgumentException ex)
            {
                RaiseException(ex);
                throw;
            }
            catch (ServerResponseErrorException)
            {
                RaiseException(string.Empty, null);
                throw;
            }
            catch (Exception ex)
            {
                RaiseException("Caught unknown exception", ex);
            }
            return (response);
        }

        public string GetServerApiUrl()
        {
            // Reads ApiUrl through InvokeFunction from the server communication built during
            // initialization.
            return InvokeFunction(() => _serverCommunication.ApiUrl);
        }
    }
}
