/*
 * Runs secured component verification as an agent plugin. It connects a policy proxy, a REST
 * provider, a device-registration primary action and TPM-backed core logic, then keeps a
 * long-running worker that verifies on request, on a policy-defined timer, or from the
 * delayed-start notification. InitializePlugin must run first: it builds these parts in dependency
 * order and starts the worker only when every required plugin is found. Each run reports the core
 * result and the registration data as indented JSON, and writes an encrypted passport to a secure
 * store if none is stored yet. Policy update events wake the worker, which fetches and validates
 * the policy again and passes it to the core logic, the server communication and the registration
 * action.
 */
using DaldeLix.Common;
using DaldeLix.Common.Annotations;
using DaldeLix.Plugin.DeviceManager.Interfaces;
using DaldeLix.Plugin.SecureStorage.Interfaces;
using Torritix.Scv.Measurement;
using Torritix.TrustedDevice.Agent.Plugin.SecuredComponentVerification.Data;
using Torritix.TrustedDevice.Agent.Plugin.SecuredComponentVerification.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.SecuredComponentVerification.Policy;
using Torritix.TrustedDevice.Agent.Plugin.SecuredComponentVerification.Rest;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Events;
using Torritix.TrustedDevice.Common.Exceptions;
using Torritix.TrustedDevice.Common.Factory;
using Torritix.TrustedDevice.Common.Helpers;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.TorritixBVInterface;
using Torritix.TrustedDevice.TorritixBVInterface.Interfaces;
using Torritix.TrustedDevice.IPC;
using Torritix.TrustedDevice.PolicyManager.Interfaces;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Tpm2Lib;
using Assembly = System.Reflection.Assembly;
using IAgent = DaldeLix.Interfaces.IAgent;
using IPluginManagerExposer = DaldeLix.Interfaces.IPluginManagerExposer;

namespace Torritix.TrustedDevice.Agent.Plugin.SecuredComponentVerification
{
    /// <summary>
    /// Id, name and version repeat the PluginId, PluginName and PluginVersion constants below, and
    /// the base constructor builds the plugin Guid from PluginId, so keep the two in step.
    /// </summary>
    [Plugin("7178FB8E-2667-4A00-B16F-FB7A5F5C1937", "Secured Component Verification Plugin", Version = "1.0")]
    public class ScvPlugin : TrustedDevicePluginBase, ISecuredComponentVerificationPlugin
    {
        public const string PluginName = "Secured Component Verification Plugin";
        public const string PluginVersion = "1.0";
        public const string PluginId = "7178FB8E-2667-4A00-B16F-FB7A5F5C1937";
        public const string PluginLogId = "SCV";
        private const string TagName = "Secured Component Verification";
        private const string PassportStoreName = "SCVPassport";
        /// <summary>
        /// Equals 60,000, which turns the policy interval in minutes into the wait timeout in
        /// milliseconds; for example, 15 minutes becomes 900,000 ms.
        /// </summary>
        private const int MinutesToMilliseconds = 1000 * 60;
        private readonly IAgent _agent;
        /// <summary>
        /// Starts as a default ScvPolicy so every reader has values before the proxy supplies a
        /// policy; GetPolicy replaces the whole object, while GetRegistryOverrides edits BaseUri in
        /// place.
        /// </summary>
        private IScvPolicy _policy;
        private IScvLogic _coreLogic;
        private IDeviceRegistrationRestProvider _restProvider;
        private IServerCommunication _serverCommunication;
        private INetworkRetry _networkRetry;
        /// <summary>
        /// Stays null until InitializePlugin passes every check, which is why StopPlugin uses
        /// null-conditional calls on it.
        /// </summary>
        private ICancellableTaskWrapper _workerThread;
        /// <summary>
        /// Serializes InitializePlugin, DelayedStartupNotification, StopPlugin and Dispose; neither
        /// the worker loop nor PerformSecuredComponentVerification takes this lock.
        /// </summary>
        private readonly object _syncObject = new object();
        private readonly ITpmDeviceFactory _tpmDeviceFactory;
        private ISecureDataStorageAsync _secureDataStorage;
        private SecurityContext _secureStoreContext;
        private IDriver _driver;
        private readonly IKernelEtwEventWrapper _kernelEtwEventWrapper;
        private ITrustedDevicePolicyProxy _policyPlugin;
        private readonly IWindowsEventLogger _windowsEventLogger;

        /// <inheritdoc />
        public IDeviceRegistrationRestProvider RestProvider
        {
            get => _restProvider;
            set => _restProvider = value;
        }

        /// <summary>
        /// Starts unsignaled. Because it resets automatically, several policy notifications that
        /// arrive before the worker waits again collapse into one GetPolicy call.
        /// </summary>
        private AutoResetEvent PolicyUpdateEvent { get; } = new AutoResetEvent(false);
        /// <summary>
        /// Goes with PassportStoreName on every exists, open and create call, so both must stay the
        /// same to reach a store made earlier.
        /// </summary>
        private Guid PassportStoreId = new Guid("BA20BA2A-B358-465E-8F96-90A7139B0F34");
        /// <summary>
        /// Becomes false only inside InitializeCoreLogic's branch that builds the core logic, and
        /// only before that logic is created, so a false value means _coreLogic is null.
        /// </summary>
        public bool TpmAvailable { get; private set; } = true;

        /// <summary>
        /// The values are the indices of the handle array in OnThreadStart, in the same order;
        /// reordering either one breaks the mapping of WaitAny's result.
        /// </summary>
        private enum WakeupType
        {
            AgentStopping,
            ThreadStopping,
            PerformPrimaryAction,
            PerformPolicyUpdate
        }

        /// <summary>
        /// Builds only defaults: a placeholder primary action, a TPM factory, a driver, and an
        /// event logger built on that driver. Anything that needs other plugins waits for
        /// InitializePlugin.
        /// </summary>
        public ScvPlugin(IAgent agent) : base(agent, new Guid(PluginId), null, PluginLogId, null)
        {
            // Set plugin information
            var version = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
            PluginInfo = new AgentPluginInfo
            {
                PluginName = PluginName,
                PluginGuid = PluginGuid,
                PluginVersion = version,
                PluginApiVersion = PluginVersion,
                PluginDescription = Resources.PluginDescriptionSCVPlugin,
                PluginState = Resources.ManagerStateActive,
                PoliciesEnforced = true,
                PluginEnabled = true
            };
            _agent = agent;

            // Set initial policy
            _policy = new ScvPolicy();

            // Create Primary Action.
            // This will be replaced once we have all data needed for DeviceRegistration primary action.
            PrimaryAction = new PrimaryAction(this, TaskFactory, TagName, 50);

            // The field is still null at this point in this constructor, so a TpmDeviceFactory is
            // always created; the six-argument constructor replaces it afterwards.
            _tpmDeviceFactory = _tpmDeviceFactory ?? new TpmDeviceFactory();

            if (_driver == null)
            {
                _driver = new Driver(LogHelper);
            }

            if (_kernelEtwEventWrapper == null)
            {
                // The wrapper wraps the driver created just above, and the logger below wraps this
                // wrapper, so the three must be created in this order.
                _kernelEtwEventWrapper = new KernelEtwEventWrapper(_driver);
            }

            _windowsEventLogger = _windowsEventLogger ?? new WindowsEventLogger(null, _kernelEtwEventWrapper);
        }

        /// <summary>
        /// Runs the one-argument constructor first and then overrides its defaults. A null factory
        /// or logger throws ArgumentNullException, while a null core logic, retry or REST provider
        /// is allowed and is built later in InitializePlugin.
        /// </summary>
        public ScvPlugin(IAgent agent, IScvLogic coreLogic, INetworkRetry networkRetry, IDeviceRegistrationRestProvider restProvider, ITpmDeviceFactory tpmDeviceFactory, IWindowsEventLogger windowsEventLogger) : this(agent)
        {
            _coreLogic = coreLogic;
            _networkRetry = networkRetry;
            RestProvider = restProvider;
            _tpmDeviceFactory = tpmDeviceFactory ?? throw new ArgumentNullException(nameof(tpmDeviceFactory));
            _windowsEventLogger = windowsEventLogger ?? throw new ArgumentNullException(nameof(windowsEventLogger));
        }

        /// <inheritdoc />
        public override void InitializePlugin()
        {
            lock (_syncObject)
            {
                InvokeFunction(() =>
                {
                    LogHelper.LogDebug("SvcPlugin - InitializePlugin - (begin)");

                    // Find and subscribe to the policy manager for policy updates
                    _policyPlugin = GetPolicyProxy();
                    // Without the proxy no policy events can arrive, so the plugin goes Inactive
                    // and nothing more is built; in particular, the worker never starts.
                    if (_policyPlugin == null)
                    {
                        PrimaryAction.LogAndReportError("Failed to locate the Policy Proxy plugin");
                        SetManagerState(ManagerState.Inactive);
                        return;
                    }
                    // Subscribing before the first fetch means an update raised from here on
                    // leaves PolicyUpdateEvent signaled, and the worker refetches as soon as it
                    // starts waiting.
                    _policyPlugin.PolicyUpdate += OnPolicyUpdate;

                    // Attempt to get the latest policy
                    GetPolicy();

                    // Get registry overrides
                    GetRegistryOverrides();

                    // Runs after GetPolicy and GetRegistryOverrides because
                    // InitializeRestProvider, next, hands the current _policy, including any
                    // BaseUri override, to the new server communication.
                    _networkRetry = _networkRetry ?? new NetworkRetry(NetworkMonitor.Instance, LogHelper, TagName);

                    // Initialize RestProvider
                    InitializeRestProvider();

                    // Check if our data aggregator is available
                    if (GetDataCollector() == null)
                    {
                        PrimaryAction.LogAndReportError("Failed to locate the Data Aggregator plugin");
                        SetManagerState(ManagerState.Inactive);
                        return;
                    }

                    // Check if our Device Management Controller is available
                    var deviceManagementController = ((IPluginManagerExposer)Agent).PluginManager.FindPluginByType<IEnhancedDeviceManagerCustom>();
                    if (deviceManagementController == null)
                    {
                        PrimaryAction.LogAndReportError("Failed to locate the Device Management Controller plugin");
                        SetManagerState(ManagerState.Inactive);
                        return;
                    }
                    IRegistryInformation registrationData = new RegistryInformation();

                    // Replaces the placeholder. It must come after InitializeRestProvider, which
                    // created _serverCommunication, and before InitializeCoreLogic and the worker
                    // start, because both read PrimaryAction and the worker takes its
                    // PerformActionEvent once, when it starts.
                    PrimaryAction = new PrimaryActionDeviceRegistration(this, TaskFactory,
                        _networkRetry, _policy, _serverCommunication, deviceManagementController,
                        registrationData, TagName, 50);

                    // Finally initialize the core logic
                    InitializeCoreLogic();

                    // Create and start the thread
                    _workerThread = TaskFactory.StartTask(OnThreadStart, TaskCreationOptions.LongRunning, TaskScheduler.Current, PluginShutdownCancelToken);

                    // Register Delayed start
                    SetDelayedStartNotification(TimeSpan.FromMinutes(_policy.DelayedStartupInMinutes));

                    // We are done initializing
                    SetManagerState(ManagerState.Active);
                    LogHelper.LogDebug("SvcPlugin - InitializePlugin - (end)");
                });
            }
        }

        /// <inheritdoc />
        [ExcludeFromCodeCoverage]
        public override void DelayedStartupNotification(CancellationToken cancellationToken)
        {
            lock (_syncObject)
            {
                InvokeFunction(() =>
                {
                    LogHelper.LogDebug("Secured Component Verification Plugin - DelayedStartupNotification called!");
                    // InitializePlugin registered this notification with the policy's
                    // DelayedStartupInMinutes; it runs the action under the plugin lock and
                    // reports the status that comes back.
                    PrimaryAction.PerformPrimaryAction(out var status);
                    PrimaryAction.ReportStatus(status.MessageType, status.Message);
                });
            }
        }

        /// <inheritdoc />
        public override void StopPlugin()
        {
            lock (_syncObject)
            {
                InvokeFunction(() =>
                {
                    LogHelper.LogDebug("StopPlugin - (begin)");

                    // Notify plugins that we are stopping
                    SetManagerState(ManagerState.Stopping);

                    // Tell thread to cancel
                    _workerThread?.Cancel();

                    // Set stop event
                    SetCancellation();

                    // Wait for thread to finish shutting down
                    _workerThread?.Wait();

                    // Finally stop the core logic
                    if (_coreLogic != null)
                    {
                        // Comes after the wait on the worker task. The field is set to null so
                        // that Dispose, which checks it, does not stop or dispose the core logic a
                        // second time.
                        _coreLogic.StopCore();
                        _coreLogic.Dispose();
                        _coreLogic = null;
                    }

                    if (_secureStoreContext != null)
                    {
                        // Setting the field to null keeps Dispose from releasing it twice; a later
                        // passport write would build a new context through
                        // SetupSecureDataStorageAndContext.
                        _secureStoreContext.Dispose();
                        _secureStoreContext = null;
                    }

                    LogHelper.LogDebug("StopPlugin - (end)");
                }, () =>
                {
                    // Stopped is set by the second delegate passed to InvokeFunction, apart from
                    // the stop steps above.
                    SetManagerState(ManagerState.Stopped);
                });
            }
        }

        private void OnPolicyUpdate(object sender, GlobalPolicyUpdateEventArgs e)
        {
            // Only signals the event, so the fetch and the push to consumers run on the worker
            // thread rather than on the thread that raised the proxy event.
            PolicyUpdateEvent.Set();
        }

        /// <summary>
        /// Each early return keeps the current _policy, so a policy that is missing, null or
        /// invalid never replaces the one in use.
        /// </summary>
        private void GetPolicy()
        {
            LogHelper.LogInfo("Updating policy...");
            if (!_policyPlugin.PolicyAvailable)
            {
                LogHelper.LogInfo("Policy is not available");
                return;
            }
            var newPolicy = _policyPlugin.GetPolicy<ScvPolicy>("SecuredComponentVerificationPolicy");
            if (newPolicy == null)
            {
                LogHelper.LogError("Failed to retrieve policy");
                return;
            }

            // Every returned result is logged; a non-empty list rejects the whole policy. For
            // example, two failed rules log two errors and then "Policy is invalid".
            var results = newPolicy.Validate(null).ToList();
            if (results.Count > 0)
            {
                foreach (var result in results)
                {
                    LogHelper.LogError(result.ErrorMessage);
                }
                LogHelper.LogError("Policy is invalid");
                return;
            }

            // An equal policy is not applied, so consumers are not notified again and its values
            // are not logged again.
            if (newPolicy.Equals(_policy))
            {
                LogHelper.LogInfo("Policy is unchanged");
                return;
            }
            LogHelper.LogInfo("Successfully retrieved policy");

            // Set policy for core logic and server communications
            _policy = newPolicy;
            _policy.LogPolicyValues(LogHelper);
            // Null-conditional because these may not exist yet on the first fetch from
            // InitializePlugin; the server communication and the registration action are given the
            // current _policy when they are built.
            _coreLogic?.SetPolicy(_policy);
            _serverCommunication?.ApplyDeviceRegistrationPolicy(_policy);
            (PrimaryAction as IPrimaryActionDeviceRegistration)?.UpdatePolicy(_policy);

            // We are done updating
            LogHelper.LogInfo("Policy update has completed");
        }
        /// <summary>
        /// Main execution thread function
        /// </summary>
        /// <param name="cancellationToken"></param>
        private void OnThreadStart(CancellationToken cancellationToken)
        {
            LogHelper.LogDebug("OnThreadStart - (begin)");

            // Marks the plugin Active again from the worker side; InitializePlugin also sets
            // Active after starting this task.
            SetManagerState(ManagerState.Active);

            // Setup events
            var eventHandles = new WaitHandle[]
            {
                PluginShutdownCancelToken.WaitHandle,
                cancellationToken.WaitHandle,
                PrimaryAction.PerformActionEvent,
                PolicyUpdateEvent,
            };

            while (!cancellationToken.IsCancellationRequested) // We will end on AgentStopping or ThreadStopping events
            {
                // Our main event loop.
                try
                {
                    LogHelper.LogDebug("Waiting for events");
                    // When several handles are signaled, WaitAny returns the lowest index, so a
                    // stop request beats a pending action or policy update. The timeout is read
                    // from the current policy on every pass; an interval of 30 gives 1,800,000 ms.
                    var result = WaitHandle.WaitAny(eventHandles, _policy.SecuredComponentVerificationIntervalInMinutes * MinutesToMilliseconds);
                    // Either stop source ends the loop at once, even if an action or policy update
                    // is also signaled.
                    if (result == (int)WakeupType.AgentStopping || result == (int)WakeupType.ThreadStopping)
                    {
                        LogHelper.LogInfo("Stop action received");
                        LogHelper.LogTrace("Skipping processing since the plugin is stopping");
                        break;
                    }
                    if (result == (int)WakeupType.PerformPrimaryAction)
                    {
                        LogHelper.LogDebug("Perform action received");
                        PrimaryAction.ReportStatus(PrimaryActionStatusType.Running, $"{PrimaryAction.Description} has started by request");
                        PerformMyPrimaryAction();
                        continue;
                    }
                    // WaitTimeout is a value outside the handle indices 0 to 3, so it cannot be
                    // mistaken for a wakeup.
                    if (result == WaitHandle.WaitTimeout)
                    {
                        LogHelper.LogDebug("Perform timeout occurred");
                        PrimaryAction.ReportStatus(PrimaryActionStatusType.Running, $"{PrimaryAction.Description} has started on timer interval");
                        // A timer run differs from a requested run only in its status text.
                        PerformMyPrimaryAction();
                        continue;
                    }
                    // A policy update does not start a run; a changed interval takes effect from
                    // the next wait.
                    if (result == (int)WakeupType.PerformPolicyUpdate)
                    {
                        LogHelper.LogDebug("Request to perform policy update received");
                        GetPolicy();
                    }
                }
                catch (Exception ex)
                {
                    // An exception from a run or a policy fetch is logged and the loop waits
                    // again; only a stop handle or cancellation ends the worker.
                    LogHelper.LogException("Exception caught in OnThreadStart", ex);
                }
            }
            // Set on every exit from the loop, whether by a stop handle or by cancellation.
            SetManagerState(ManagerState.Stopping);
            LogHelper.LogDebug("OnThreadStart - (end)");
        }

        private void GetRegistryOverrides()
        {
            try
            {
                LogHelper.LogDebug("GetRegistryOverrides - Querying registry overrides...");
                // A missing key is handled by the KeyNotFoundException catch below as the normal
                // no-override case.
                using (var key = RegistryAccess.Factory.OpenKey("Software\\Torritix\\TrustedDevice\\SecuredComponentVerification", RegistryView.Registry64))
                {
                    // QueryValue gets the current BaseUri as its fallback, so when the value is
                    // absent the log line and the assignment keep the same environment; the stored
                    // integer is read as a ServerEnvironment.
                    var baseUri = (ServerEnvironment)key.QueryValue(nameof(IServerCommunicationPolicy.BaseUri), (int)_policy.BaseUri);
                    LogHelper.LogInfo($"Overriding environment from {(ServerEnvironment)_policy.BaseUri} to {baseUri}");
                    _policy.BaseUri = (int)baseUri;
                }
            }
            catch (KeyNotFoundException)
            {
                LogHelper.LogDebug("GetRegistryOverrides - Registry overrides not found");
            }
            catch (RegistryValueTypeException ex)
            {
                LogHelper.LogException("GetRegistryOverrides - Registry overrides contain invalid values", ex);
            }
            catch (Exception ex)
            {
                // Any other failure is only logged, and initialization continues with the policy's
                // own BaseUri.
                LogHelper.LogException("GetRegistryOverrides - Exception caught", ex);
            }
        }

        private void InitializeRestProvider()
        {
            LogHelper.LogDebug("InitializeRestProvider - (begin)");

            // A new server communication is built on every call, even when a RestProvider was
            // injected; only a provider built here is given this instance.
            _serverCommunication = new AzureServerCommunication(LogHelper, _policy);
            if (RestProvider == null)
            {
                var restService = new RestServiceProviderWrapper(Agent, LogHelper);
                RestProvider = new RestProvider(LogHelper, restService, _serverCommunication);
            }

            LogHelper.LogDebug("InitializeRestProvider - (end)");
        }

        private void InitializeCoreLogic()
        {
            LogHelper.LogDebug("SvcPlugin - InitializeCoreLogic - (begin)");
            // Injected core logic skips the TPM connection and platform setup entirely, so
            // TpmAvailable stays true.
            if (_coreLogic == null)
            {
                // The default TpmDeviceFactory returns null whenever creating or connecting the
                // TBS device throws.
                Tpm2Device tpmDevice = _tpmDeviceFactory.GetTpm2Device();
                if (tpmDevice == null)
                {
                    LogHelper.LogError("Error connecting to the TPM");
                    TpmAvailable = false;
                    // Returns before InitializeCore. InitializePlugin still sets Active and starts
                    // the worker, and each run then completes with "TPM is unavailable".
                    return;
                }
                TpmAvailable = true;
                // WMI exists on Windows only; elsewhere its stand-in reads the same data
                var platformData = Environment.OSVersion.Platform == PlatformID.Win32NT ? null : new WmiPlatformData.LinuxPlatformData();
                // On Windows the inspector uses its single-argument form; on other platforms the
                // one LinuxPlatformData object is passed for all three platform-data parameters.
                var inspector = platformData == null ? new ComponentInspector(tpmDevice) : new ComponentInspector(tpmDevice, platformData, platformData, platformData);
                var sysInfo = new SystemInformationFactory(LogHelper);

                // Create core scv logic
                _coreLogic = new ScvLogic(LogHelper, this, GetDataCollector(), RestProvider, PrimaryAction as IPrimaryActionDeviceRegistration, inspector, sysInfo, _windowsEventLogger, PluginGuid);
                LogHelper.LogDebug("SvcPlugin - InitializeCoreLogic - F");
            }
            // Called for both built and injected core logic, but not when the TPM connection
            // failed.
            _coreLogic.InitializeCore();
            LogHelper.LogDebug("SvcPlugin - InitializeCoreLogic - (end)");
        }

        /// <summary>
        /// Returns null when the secure storage plugin is missing or the store cannot be opened or
        /// created. The storage and security context are cached in fields, but the store itself is
        /// opened or created again on every call.
        /// </summary>
        private SecureStoreContext SetupSecureDataStorageAndContext()
        {
            SecureStoreContext passportStore = null;

            if (_secureDataStorage == null)
            {
                // Cached only when the plugin is found; a failed lookup leaves the field null and
                // is retried on the next passport write.
                _secureDataStorage = _agent.FindPluginByType(typeof(ISecureDataStorageAsync)) as ISecureDataStorageAsync;
                if (_secureDataStorage == null)
                {
                    LogHelper.LogError("SetupSecureDataStorageAndContext - Unable to locate the SecureDataStorage plugin");
                }
            }

            if (_secureStoreContext == null && _secureDataStorage != null)
            {
                // Program-data scope with software encryption and no hardware security, reused
                // until StopPlugin or Dispose clears it.
                _secureStoreContext = new SecurityContext(SecurityContextType.ProgramData, EncryptionType.Software, HardwareSecurityType.None);
            }

            if (_secureStoreContext != null)
            {
                // A context exists only if storage had been found when it was made, and the
                // storage field is never reset, so SetupSecureStoreContext can use
                // _secureDataStorage without checking it.
                passportStore = SetupSecureStoreContext();
            }

            if (passportStore == null)
            {
                LogHelper.LogError($"SetupSecureDataStorageAndContext - Store {PassportStoreName} cannot be accessed");
            }

            return passportStore;
        }

        /// <summary>
        /// Opens the store when it exists and creates it otherwise. Each call blocks with
        /// GetAwaiter().GetResult(), which rethrows the task's own exception; that exception passes
        /// through CreateAndStorePassport to the worker loop's handler.
        /// </summary>
        private SecureStoreContext SetupSecureStoreContext()
        {
            SecureStoreContext passportStore;

            if (_secureDataStorage.StoreExistsAsync(PassportStoreName, PassportStoreId).GetAwaiter().GetResult())
            {
                LogHelper.LogInfo($"Store with name: {PassportStoreName}, already exists");
                passportStore = _secureDataStorage.OpenStoreAsync(PassportStoreName, PassportStoreId, _secureStoreContext).GetAwaiter().GetResult();
                if (passportStore != null)
                {
                    LogHelper.LogInfo($"Store {PassportStoreName} opened successfully");
                }
                else
                {
                    LogHelper.LogError($"Cannot open store {PassportStoreName}");
                }
            }
            else
            {
                passportStore = _secureDataStorage.CreateStoreAsync(PassportStoreName, PassportStoreId, _secureStoreContext).GetAwaiter().GetResult();
                if (passportStore != null)
                {
                    LogHelper.LogInfo($"Store {PassportStoreName} created successfully");
                }
                else
                {
                    LogHelper.LogError($"Cannot create store {PassportStoreName}");
                }
            }

            return passportStore;
        }

        /// <summary>
        /// Reached only from the worker loop, which starts after PrimaryAction became the
        /// registration action, so the direct casts below hold there.
        /// </summary>
        private void PerformMyPrimaryAction()
        {
            LogHelper.LogDebug("PerformMyPrimaryAction - (begin)");
            if (!TpmAvailable)
            {
                LogHelper.LogInfo("SCV not supported since the TPM is unavailable");
                // The action is still marked completed, so a device without a TPM ends each run
                // with a Complete status rather than an error.
                PrimaryAction.PrimaryActionCompleted(out var _);
                PrimaryAction.ReportStatus(PrimaryActionStatusType.Complete, "TPM is unavailable");
                return;
            }

            // A null result casts to a null ScvDataInfo; the registration data is read from the
            // current action on each run.
            var result = _coreLogic.PerformSecuredComponentVerification();
            var ipcResults = new ScvIpcData
            {
                ScvDataInfo = (ScvDataInfo)result,
                DeviceRegistrationData = ((IPrimaryActionDeviceRegistration)PrimaryAction).DeviceRegistrationData
            };
            // Cleared before serialization, so the status JSON carries null in place of the
            // certificate.
            if (!string.IsNullOrEmpty(ipcResults.DeviceRegistrationData?.TenantCertificate))
            {
                // Under normal use case, we only need the fingerprint
                ipcResults.DeviceRegistrationData.TenantCertificate = null;
            }

            if (result != null)
            {
                //Check and create scv passport if needed
                if (result.ScvMeasurementsResponse != null)
                {
                    // Runs before PrimaryActionCompleted. If a store call throws, the completion
                    // and status report are skipped and the exception reaches the worker loop's
                    // handler.
                    CreateAndStorePassport(result);
                }

                PrimaryAction.PrimaryActionCompleted(out var status);
                // The indented JSON of the verification result and the registration data goes out
                // as the status payload.
                var jsonData = JsonConvert.SerializeObject(ipcResults, Formatting.Indented);
                PrimaryAction.ReportStatus(status.MessageType, status.Message, jsonData);

            }
            else
            {
                // The completion status is discarded and the error report takes the place of the
                // normal status.
                PrimaryAction.PrimaryActionCompleted(out var status);
                PrimaryAction.LogAndReportError("PerformMyPrimaryAction - SCV result not available");
            }
            LogHelper.LogDebug("PerformMyPrimaryAction - (end)");
        }

        /// <summary>
        /// Writes the passport only when nothing is stored under its key, so an existing passport
        /// is never overwritten.
        /// </summary>
        private void CreateAndStorePassport(IScvDataInfo scvDataInfo)
        {
            // The data key is the store name itself, so the store holds a single passport entry.
            string passportStoreName = PassportStoreName;
            SecureStoreContext storeContext = SetupSecureDataStorageAndContext();
            if (storeContext != null)
            {
                // Defaults to false, so a failed existence check still leads to a write attempt.
                bool dataExists = false;
                try
                {
                    dataExists = _secureDataStorage.DataExistsAsync(storeContext, passportStoreName).GetAwaiter().GetResult();
                }
                catch (Exception ex)
                {
                    LogHelper.LogException("PerformMyPrimaryAction - Error checking for stored passport", ex);
                }

                if (!dataExists)
                {
                    if (scvDataInfo.EncryptedPassport != null)
                    {
                        // Passport data is first converted to string then to bytes format as for storing into store string in UTF8 preferred
                        var dataBytesArray = Encoding.UTF8.GetBytes(scvDataInfo.EncryptedPassport);
                        // Stores the passport string as UTF-8 bytes; for example, a 44-character
                        // ASCII string gives 44 bytes.
                        var passportDataInfo = new SecureDataInfo(passportStoreName, dataBytesArray);
                        _secureDataStorage.SetDataAsync(storeContext, passportDataInfo).GetAwaiter().GetResult();
                        LogHelper.LogInfo("Stored SCV passport");
                    }
                    else
                    {
                        LogHelper.LogError("SCV passport unavailable for storage");
                    }
                }
                else
                {
                    LogHelper.LogInfo("SCV passport already exists, skipping creation");
                }
            }
            else
            {
                LogHelper.LogError("Unable to access SCV passport store");
            }
        }

        /// <summary>
        /// A public trigger that does nothing during shutdown. Otherwise it hands the request to
        /// the primary action without taking the plugin lock and reports the status that comes
        /// back.
        /// </summary>
        public void PerformSecuredComponentVerification()
        {
            InvokeFunction(() =>
            {
                if (PluginShutdownCancelToken.IsCancellationRequested)
                {
                    LogHelper.LogDebug("PerformSecuredComponentVerification - Ignoring request due to shutdown");
                    return;
                }
                PrimaryAction.PerformPrimaryAction(out var status);
                PrimaryAction.ReportStatus(status.MessageType, status.Message);
            });
        }

        #region IDisposable Support
        /// <summary>
        /// Guards the release steps only; base.Dispose still runs on every call.
        /// </summary>
        private bool _localDisposedValue;

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            if (!_localDisposedValue)
            {
                if (disposing)
                {
                    // Uses the same lock as StopPlugin, and both set what they release to null, so
                    // whichever runs second finds nothing left to free.
                    lock (_syncObject)
                    {
                        if (_coreLogic != null)
                        {
                            _coreLogic.StopCore();
                            _coreLogic.Dispose();
                            _coreLogic = null;
                        }

                        // The driver is released only here, not in StopPlugin.
                        if (_driver != null)
                        {
                            _driver?.Dispose();
                            _driver = null;
                        }

                        if (_secureStoreContext != null)
                        {
                            _secureStoreContext.Dispose();
                            _secureStoreContext = null;
                        }
                    }
                }
                _localDisposedValue = true;
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
