/*
 * Runs BIOS verification as an agent plugin. A long-running loop wakes on shutdown, an explicit
 * request, a policy update or the policy's refresh interval. Each validation reads platform
 * identifiers, asks the server plugin for BIOS information, has the driver plugin produce
 * measurement results, posts them back and checks the echoed timestamp. Outcomes are mapped to
 * BIOS return codes and passed, together with a live image capture, through a producer to a chain
 * of result consumers, then fed to a telemetry data source. InitializePlugin must succeed first,
 * because it acquires the driver, server and policy interfaces and starts the loop;
 * DelayedStartupNotification then creates the data source and runs the first validation. A
 * verified BIOS id is cached in the registry, so later runs try that entry before scanning every
 * candidate.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using DaldeLix.Common;
using DaldeLix.Common.Annotations;
using DaldeLix.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.BIOS.DataModel;
using Torritix.TrustedDevice.Agent.Plugin.BIOS.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.BIOS.Policy;
using Torritix.TrustedDevice.Agent.Plugin.ImageCapture.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.ImageStore.Interfaces;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.CommandLine;
using Torritix.TrustedDevice.Common.CustomExtensions;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Events;
using Torritix.TrustedDevice.Common.Exceptions;
using Torritix.TrustedDevice.Common.Factory;
using Torritix.TrustedDevice.Common.Helpers;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.Common.PathIntegrityControl;
using Torritix.TrustedDevice.Common.ProducerConsumer;
using Torritix.TrustedDevice.TorritixBVInterface;
using Torritix.TrustedDevice.TorritixBVInterface.Interfaces;
using Torritix.TrustedDevice.IPC;
using Torritix.TrustedDevice.PolicyManager;
using Torritix.TrustedDevice.PolicyManager.Interfaces;
using Microsoft.Win32;
using Newtonsoft.Json;
using BiosInformation = Torritix.TrustedDevice.Common.DataObjects.BiosInformation;
using BiosInformationResponse = Torritix.TrustedDevice.Common.DataObjects.BiosInformationResponse;
using BiosManagerPolicy = Torritix.TrustedDevice.Agent.Plugin.BIOS.Policy.BiosManagerPolicy;
using BiosPayload = Torritix.TrustedDevice.Common.DataObjects.BiosPayload;
using BiosResults = Torritix.TrustedDevice.Common.DataObjects.BiosResults;
using BiosResultsResponse = Torritix.TrustedDevice.Common.DataObjects.BiosResultsResponse;

namespace Torritix.TrustedDevice.Agent.Plugin.BIOS
{
    /// <summary>
    /// A plugin that verifies the BIOS on the system.
    /// </summary>
    [Plugin("4345CBAD-0910-48C1-B822-901A809A5590", PluginName, Version = PluginVersion)]
    public class BiosManager : TrustedDevicePluginBase, IBiosManager
    {
        /// <summary>
        /// The name of the plugin
        /// </summary>
        public const string PluginName = "BIOS Manager Plugin";

        /// <summary>
        /// The version of the plugin
        /// </summary>
        public const string PluginVersion = "1.0";

        /// <summary>
        /// The id of the plugin
        /// </summary>
        public const string PluginId = "4345CBAD-0910-48C1-B822-901A809A5590";

        /// <summary>
        /// Tag passed to both the network retry helper and the primary action, so their log output
        /// and retry bookkeeping share one label.
        /// </summary>
        private const string TagName = "BIOS Verification";

        /// <summary>
        /// The plugin log ID
        /// </summary>
        public const string PluginLogId = "BIOS";

        /// <summary>
        /// Format for the results query appended to the server API base URL; for a service tag
        /// ABC1234 it yields bios/results?serviceTag=ABC1234, formatted with the invariant culture.
        /// </summary>
        private const string ApiParameter = "bios/results?serviceTag={0}";

        /// <summary>
        /// Parsed once from PluginId so the plugin info and PluginGuid carry the same value as the
        /// Plugin attribute.
        /// </summary>
        private readonly Guid _pluginGuid = new Guid(PluginId);

        /// <summary>
        /// Replaced by CreateDependencies, by DoRefreshConfigProcessing when policy asks for a
        /// refresh, and by ProcessBiosResponse with the caller's config, so the nonce and Run flag
        /// in use depend on which path ran last.
        /// </summary>
        private IBiosAgentConfig _config;

        /// <summary>
        /// Serializes InitializePlugin, DelayedStartupNotification and StopPlugin so start and stop
        /// sequences cannot interleave.
        /// </summary>
        private readonly object _syncObject = new object();

        private readonly IAgent _agent;
        private ISystemInformation _systemInformation;
        private ITrustedDevicePolicyProxy _policyPlugin;
        /// <summary>
        /// Last result produced by ProcessBios or ProcessBiosConsumers; ProcessBios returns it
        /// unchanged when shutdown is requested, so it can still be null if no run has completed.
        /// </summary>
        private Result _cachedResult;

        /// <summary>
        /// Defaults stay in force until GetPolicy succeeds, including the refresh interval the loop
        /// uses on its first wait.
        /// </summary>
        private BiosManagerPolicy _policy = new BiosManagerPolicy();

        /// <summary>
        /// Created only in DelayedStartupNotification; ValidateBios and ProcessBios feed it results
        /// and GetTelemetryData reads its Data.
        /// </summary>
        private BiosVerificationDataSource _dataSource;
        /// <summary>
        /// Handle for the OnThreadStart loop, started in InitializePlugin and cancelled then
        /// awaited in StopPlugin.
        /// </summary>
        private ICancellableTaskWrapper _periodicCheckTask;
        private ISystemInformationFactory _systemInformationFactory;
        private IWindowsEventLogger _windowsEventLogger;
        /// <summary>
        /// Consumers are attached to the producer in list order, so results reach the event log,
        /// file, registry and output writers in that sequence.
        /// </summary>
        private List<IConsumer<IResult>> _consumerList;

        private IBiosDriverPlugin _biosDriverPlugin;
        private IBiosServerPlugin _biosServerPlugin;
        private INetworkRetry _networkRetry;
        private IPathIntegrityImplementationObject _pathIntegrityImplementationObject;
        private IDriver _driver;
        private IKernelEtwEventWrapper _kernelEtwEventWrapper;
        /// <summary>
        /// Guards Dispose so the retry helper and driver are released at most once.
        /// </summary>
        private bool _disposedValue;

        /// <summary>
        /// Accepts exactly four hexadecimal characters: "0A7f" matches, while "0A7" or "0A7FG" fail
        /// and abort verification with UnrecognizedImageIdException.
        /// </summary>
        private readonly Regex ImageIdVerificationRegex = new Regex("^[a-fA-F0-9]{4}$");

        /// <summary>
        /// The numeric values 0 to 3 are the indices WaitHandle.WaitAny returns for the waitHandles
        /// array in OnThreadStart, so reordering either one changes which event triggers which
        /// branch.
        /// </summary>
        private enum WakeupType
        {
            AgentStopping,
            ThreadStopping,
            ValidateBios,
            PerformPolicyUpdate
        }

        /// <summary>
        /// Triggered when a policy update event occurs
        /// </summary>
        private AutoResetEvent PolicyUpdateEvent { get; } = new AutoResetEvent(false);

        /// <summary>
        /// Initializes a new instance of the <see cref="BiosManager"/> class.
        /// </summary>
        /// <param name="config">The configuration for the manager</param>
        /// <param name="systemInformationFactory">An optional parameter used for unit testing to mock the retrieval of system information</param>
        /// <param name="logHelper">The log helper</param>
        /// <param name="agent"> The core agent.</param>
        /// <param name="windowsEventLogger">An optional parameter used for unit testing to mock the windows event logger</param>
        /// <param name="consumerList">An optional parameter used for unit testing to mock the list of action consumers</param>
        /// <param name="networkRetry">The INetworkRetry instance.</param>
        /// <exception cref="ArgumentNullException">Thrown when the <paramref name="config"/> or <paramref name="logHelper"/> is null.</exception>
        public BiosManager(IBiosAgentConfig config, ISystemInformationFactory systemInformationFactory,
            ILogHelper logHelper, IAgent agent,
            IWindowsEventLogger windowsEventLogger, List<IConsumer<IResult>> consumerList, INetworkRetry networkRetry)
            : this(agent)
        {
            // Every injected dependency is mandatory here; only the single-argument constructor
            // builds defaults on its own.
            _config = config ?? throw new ArgumentNullException(nameof(config));
            _systemInformationFactory =
                systemInformationFactory ?? throw new ArgumentNullException(nameof(systemInformationFactory));
            _windowsEventLogger = windowsEventLogger ?? throw new ArgumentNullException(nameof(windowsEventLogger));
            _consumerList = consumerList ?? throw new ArgumentNullException(nameof(consumerList));
            LogHelper = logHelper ?? throw new ArgumentNullException(nameof(logHelper));
            // The chained constructor has already built a default NetworkRetry through
            // CreateDependencies; it is held here so it can be disposed once the injected one
            // replaces it.
            var defaultNetworkRetry = _networkRetry;
            _networkRetry = networkRetry ?? throw new ArgumentNullException(nameof(networkRetry));
            
            // Runs a second time with the injected values in place: the null-coalescing
            // assignments keep the injected factory, logger, consumers and retry helper, while the
            // system information is re-read from the injected factory.
            CreateDependencies(_config);
            // Rebuilt so the primary action wraps the injected retry helper rather than the
            // default one from the chained constructor.
            CreatePrimaryAction();
            // Disposes the default helper only when it differs from the injected one, so a shared
            // instance is not released while still in use.
            if (!ReferenceEquals(defaultNetworkRetry, _networkRetry))
            {
                defaultNetworkRetry?.Dispose();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BiosManager"/> class. This is the only time "agent" can be null.
        /// </summary>
        /// <param name="agent">The core agent.</param>
        public BiosManager(IAgent agent)
            : base(agent, new Guid(PluginId), null, PluginLogId)
        {
            // Stored separately from the base class because VerifyBiosResult raises NewBiosResult
            // events through it.
            _agent = agent;
            // Reported plugin version is the assembly file version, while PluginApiVersion carries
            // the fixed PluginVersion constant.
            var pluginFileVersion =
                System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location)
                    .FileVersion;

            // PluginEnabled starts false and is set true only after dependencies and the primary
            // action exist, so an exception in between leaves the plugin reported as disabled.
            PluginInfo = new AgentPluginInfo
            {
                PluginName = PluginName,
                PluginGuid = _pluginGuid,
                PluginVersion = pluginFileVersion,
                PluginApiVersion = PluginVersion,
                PluginDescription = Resources.PluginDescriptionBiosManager,
                PluginState = Resources.ManagerStateActive,
                PoliciesEnforced = true,
                PluginEnabled = false
            };
            
            // Called with no config, so a default BiosAgentConfig is created along with default
            // collaborators for every field still null.
            CreateDependencies();
            PluginGuid = _pluginGuid;
            CreatePrimaryAction();
            PluginInfo.PluginEnabled = true;
        }

        private void CreatePrimaryAction()
        {
            // Combines this plugin, the task factory, the retry helper and the current policy; it
            // must be rebuilt whenever _networkRetry is swapped.
            PrimaryAction = new PrimaryActionNetworkRetry(this, TaskFactory, _networkRetry, _policy, TagName);
        }

        private void CreateDependencies(IBiosAgentConfig config = null)
        {
            // A null config always yields a fresh default config, discarding any previous _config.
            _config = config ?? new BiosAgentConfig();
            LogHelper.LogInfo("Create dependencies");

            _systemInformationFactory = _systemInformationFactory ?? new SystemInformationFactory(LogHelper);
            // The driver and kernel ETW wrapper are created only when no event logger was
            // supplied, so with an injected logger _driver may stay null, which Dispose tolerates.
            if (_windowsEventLogger == null)
            {
                _driver = _driver ?? new Driver(LogHelper);
                _kernelEtwEventWrapper = _kernelEtwEventWrapper ?? new KernelEtwEventWrapper(_driver);
                _windowsEventLogger = new WindowsEventLogger(kernelEtwEventWrapper: _kernelEtwEventWrapper);
            }
           

            // Shared with the file-writing consumer, which receives this same instance below.
            _pathIntegrityImplementationObject =
                _pathIntegrityImplementationObject ?? new PathIntegrityImplementationObject();

            // Setup result consumer chain
            _consumerList = _consumerList
                            ?? new List<IConsumer<IResult>>
                            {
                                // First consumer - Write to the Windows Event Log
                                new Torritix.TrustedDevice.Agent.Plugin.BIOS.BiosResultConsumers.WriteBiosResultToEventLog(
                                    new BiosWindowsEventLogger(_windowsEventLogger, LogHelper, PluginGuid)),

                                // Second consumer - Write to the disk
                                new Torritix.TrustedDevice.Agent.Plugin.BIOS.BiosResultConsumers.WriteBiosResultToFile(LogHelper, _pathIntegrityImplementationObject),

                                // Third consumer - Write to the Registry
                                new Torritix.TrustedDevice.Agent.Plugin.BIOS.BiosResultConsumers.WriteBiosResultToRegistry(),

                                // Fourth consumer - Write the output
                                new Torritix.TrustedDevice.Agent.Plugin.BIOS.BiosResultConsumers.WriteBiosResultToOutput()
                            };

            // Kept if already set, so the second CreateDependencies call keeps the injected
            // instance.
            _networkRetry = _networkRetry ?? new NetworkRetry(NetworkMonitor.Instance, LogHelper, TagName);
            // Captured once per CreateDependencies call; every later read of image id, BIOS
            // version, service tag and hardware id goes through this snapshot.
            _systemInformation = _systemInformationFactory.Create();
        }

        /// <summary>
        /// Handles the logic for this thread and listens for several kind of events:
        /// 1/ stop agent action
        /// </summary>
        /// <param name="cancellationToken">The cancel token for this task</param>
        protected void OnThreadStart(CancellationToken cancellationToken)
        {
            // Marks the manager active again each time the loop thread starts, independent of the
            // state InitializePlugin sets.
            SetManagerState(ManagerState.Active);

            var waitHandles = new[]
            {
                PluginShutdownCancelToken.WaitHandle,
                cancellationToken.WaitHandle,
                PrimaryAction.PerformActionEvent,
                PolicyUpdateEvent
            };
            while (!cancellationToken.IsCancellationRequested)
            {
                try
                {
                    LogHelper.LogDebug("Waiting for events");

                    // Timeout is in milliseconds and is recomputed from the current policy on each
                    // pass, so a policy update changes the interval from the next wait; for
                    // example 1440 minutes gives 86,400,000 ms, one day.
                    var rWakeup = WaitHandle.WaitAny(waitHandles, _policy.BiosRefreshIntervalInMinutes * 60 * 1000);

                    // Both shutdown handles end the loop immediately, ahead of any pending
                    // validation or policy request.
                    if (rWakeup == (int)WakeupType.AgentStopping || rWakeup == (int)WakeupType.ThreadStopping)
                    {
                        LogHelper.LogInfo("Stop action received");
                        LogHelper.LogTrace("Skipping processing since the plugin is stopping");
                        break;
                    }

                    switch (rWakeup)
                    {
                        case (int)WakeupType.ValidateBios:
                            LogHelper.LogInfo("Validate BIOS action received");
                            PrimaryAction.ReportStatus(PrimaryActionStatusType.PrimaryActionStarted, PrimaryAction.Description + " has started by request");
                            // Runs synchronously on the loop thread, so further requests queue on
                            // their wait handles until it returns.
                            ValidateBios();
                            break;
                        // No handle was signalled within the refresh interval, so the periodic
                        // validation runs.
                        case WaitHandle.WaitTimeout:
                            LogHelper.LogInfo("BIOS refresh timeout occurred");
                            PrimaryAction.ReportStatus(PrimaryActionStatusType.PrimaryActionStarted, PrimaryAction.Description + " has started on timer interval");
                            ValidateBios();
                            break;
                        case (int)WakeupType.PerformPolicyUpdate:
                            LogHelper.LogDebug("Request to perform policy update received");
                            // Reloads policy before telling the server plugin, so the server
                            // plugin works from a policy that has already been refreshed here.
                            GetPolicy();
                            _biosServerPlugin.UpdatePolicy();
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and the loop keeps waiting, so one failed validation does
                    // not stop periodic checks.
                    LogHelper.LogException("Exception caught in OnThreadStart", ex);
                }
            }

            SetManagerState(ManagerState.Stopping);
        }

        /// <summary>
        /// Initializes the plugin
        /// </summary>
        public override void InitializePlugin()
        {
            // The whole initialization runs under the lock, so StopPlugin cannot run until the
            // periodic task has been started or initialization has bailed out.
            lock (_syncObject)
            {
                InvokeFunction(
                    () =>
                    {
                        LogHelper.LogDebug("BIOS Manager Plugin - InitializePlugin called");

                        // Acquire the interface from the BIOS Driver plugin
                        _biosDriverPlugin = AcquireInterfaceFromPlugin<IBiosDriverPlugin>("31B5BCC0-9CC5-4C25-8451-BBCFB83DA8E1");
                        // Each required interface is checked in turn; the first one missing sets
                        // FailedToStart and returns before the loop is started or policy is
                        // loaded.
                        if (_biosDriverPlugin == null)
                        {
                            PrimaryAction.LogAndReportError("Failed to locate the BIOS Driver plugin");
                            SetManagerState(ManagerState.FailedToStart);
                            return;
                        }

                        // Acquire the interface from the BIOS Server plugin
                        _biosServerPlugin = AcquireInterfaceFromPlugin<IBiosServerPlugin>("21D34087-15E2-430F-9B30-1E03036638ED");
                        if (_biosServerPlugin == null)
                        {
                            PrimaryAction.LogAndReportError("Failed to locate the BIOS Server plugin");
                            SetManagerState(ManagerState.FailedToStart);
                            return;
                        }

                        // Validate that we can acquire the Data Aggregator interface
                        var dataAggregator = GetDataAggregator();
                        if (dataAggregator == null)
                        {
                            PrimaryAction.LogAndReportError("Failed to locate the Data Aggregator plugin");
                            SetManagerState(ManagerState.FailedToStart);
                            return;
                        }

                        // Validate that we can acquire the Trusted Device Plugin Manager plugin 
                        var tdpmPlugin = GetTdpmInstance();
                        if (tdpmPlugin == null)
                        {
                            PrimaryAction.LogAndReportError("Failed to locate the Trusted Device Plugin Manager plugin");
                            SetManagerState(ManagerState.FailedToStart);
                            return;
                        }

                        // Validate that we can acquire the Policy interface
                        _policyPlugin = GetPolicyProxy();

                        if (_policyPlugin == null)
                        {
                            PrimaryAction.LogAndReportError("Failed to locate the Policy Proxy plugin");
                            SetManagerState(ManagerState.FailedToStart);
                            return;
                        }

                        // Subscribed before the first GetPolicy, so an update signalled during
                        // startup sets PolicyUpdateEvent and is picked up once the loop runs.
                        _policyPlugin.PolicyUpdate += OnPolicyUpdate;

                        // Load our policy
                        GetPolicy();

                        // Uses the freshly loaded policy's delay, for example 5 gives a
                        // five-minute delay before DelayedStartupNotification is expected.
                        SetDelayedStartNotification(TimeSpan.FromMinutes(_policy.DelayedStartupInMinutes));

                        // Start the periodic check task
                        _periodicCheckTask = TaskFactory.StartTask(OnThreadStart, TaskCreationOptions.LongRunning, TaskScheduler.Current, PluginShutdownCancelToken);

                        // Success, we're done initializing
                        SetManagerState(ManagerState.Active);
                    });
            }
        }

        /// <summary>
        ///     A delayed startup notification indicating the agent and all other initialization is complete,
        ///     and this plugin can now enable any self-periodic actions, and/or start consuming other plugins periodic actions
        /// </summary>
        public override void DelayedStartupNotification(CancellationToken cancellationToken)
        {
            lock (_syncObject)
            {
                InvokeFunction(() =>
                {
                    // The data source is rebuilt on every delayed start, so telemetry from a
                    // previous start is not carried over.
                    _dataSource = new BiosVerificationDataSource(LogHelper);
                    GetDataCollector().AddProvider(this);
                    AddSource(_dataSource);

                    // DelayedStartupNotification is invoked every time TDPM starts. Do PerformPrimaryAction() to run BV.
                    PrimaryAction.PerformPrimaryAction(out var status);
                    PrimaryAction.ReportStatus(status.MessageType, status.Message);
                });
            }
        }

        /// <summary>
        /// Stops the plugin
        /// </summary>
        public override void StopPlugin()
        {
            lock (_syncObject)
            {
                InvokeFunction(() =>
                {
                    LogHelper.LogDebug("BIOS Manager Plugin - StopPlugin called.");

                    // Set the state to STOPPING while we're cleaning up.
                    SetManagerState(ManagerState.Stopping);

                    // The data source exists only if a delayed start already ran, hence the check
                    // before removing it.
                    if (_dataSource != null)
                    {
                        RemoveSource(_dataSource);
                    }

                    GetDataCollector()?.RemoveProvider(this);
                    // Cancel then Wait: the loop observes cancellation on its wait handles and
                    // exits, and Wait blocks until it has fully stopped before the plugin is
                    // marked stopped.
                    _periodicCheckTask?.Cancel();
                    _periodicCheckTask?.Wait();
                },
                () =>
                {
                    // These are the last operations to occur and they are used to deal with the chance
                    // that we crashed before setting the manager state to STOPPED in the code above

                    // Trigger any events that are on wait
                    SetManagerState(ManagerState.Stopped);
                });
            }
        }

        private IBiosResultsResponse VerifyBiosResult(BiosResults biosResults, bool runValidation)
        {
            // Posts one set of measurements; the retry helper is told about the call right after
            // so its network state reflects this attempt.
            var srvResponse = _biosServerPlugin.PostBiosResults(biosResults);
            ((IPrimaryActionNetworkRetry)PrimaryAction).HandleNetworkRetry();
            // An invalid response aborts with InvalidBiosDataException, which ProcessBiosResponse
            // maps to the invalid-data return code.
            if (!srvResponse.IsValid)
            {
                throw new InvalidBiosDataException("BIOS results response contains invalid information");
            }

            var requestTimeStamp = biosResults.TimeStamp;
            var responseTimeStamp = srvResponse.ClientTimeStamp;

            // Some of the endpoints we communicate with do not use standard ISO 8601 formatted datetimes.
            // They use the version that omits the time zone.  We need to be consistent about that so that
            // we can compare apples-apples.
            if (!biosResults.TimeStamp.EndsWith("Z", true, CultureInfo.InvariantCulture))
            {
                requestTimeStamp = biosResults.TimeStamp.ParseDate().ToIso8601();
            }

            if (!srvResponse.ClientTimeStamp.EndsWith("Z", true, CultureInfo.InvariantCulture))
            {
                responseTimeStamp = srvResponse.ClientTimeStamp.ParseDate().ToIso8601();
            }

            // Any mismatch between the timestamp sent and the one echoed back rejects the response
            // as not belonging to this request.
            if (string.Compare(requestTimeStamp, responseTimeStamp) != 0)
            {
                throw new InvalidBiosDataException("The time reflected by the server does not match with the time" +
                                                   $"sent up with the bios measurements. ({requestTimeStamp} != {responseTimeStamp})");
            }

            LogHelper.LogVerbose("Received valid BIOS results response");
            LogHelper.LogInfo("Verified endpoint ids between results and response");

            // When validation is off the response is returned without raising an event or
            // reporting an error.
            if (runValidation)
            {
                if (srvResponse.Validate())
                {
                    // A response that passes Validate is published to other plugins as a
                    // NewBiosResult event carrying its string form.
                    _agent.RaiseEvent(BiosEvents.NewBiosResult, this, new BiosResultEvent(srvResponse.ToString()));
                }
                else
                {
                    // A failed validation is reported but the response is still returned, so
                    // callers decide from ValidatedVerificationResult.
                    PrimaryAction.LogAndReportError($"Invalid or invalidated result detected! - {srvResponse}");
                }
            }

            return srvResponse;
        }

        [ExceptionHandling(ThrownException = typeof(DriverErrorException), UnitTestGeneratedException = typeof(DriverErrorException))]
        [ExceptionHandling(ThrownException = typeof(InvalidBiosDataException), UnitTestGeneratedException = typeof(InvalidBiosDataException))]
        [ExceptionHandling(ThrownException = typeof(PlatformErrorException), UnitTestGeneratedException = typeof(PlatformErrorException))]
        [ExceptionHandling(ThrownException = typeof(ServerResponseErrorException), UnitTestGeneratedException = typeof(ServerResponseErrorException))]
        [ExceptionHandling(ThrownException = typeof(UnrecognizedImageIdException), UnitTestGeneratedException = typeof(UnrecognizedImageIdException))]
        [ExceptionHandling]
        public Tuple<BiosResultsResponse, ulong, string> ProcessBiosToServer(bool runValidation = true)
        {
            // Returns a tuple of the server response, the BIOS start address of the matched
            // information entry and the results API URL; it stays null if processing ends in an
            // exception that is swallowed below.
            Tuple<BiosResultsResponse, ulong, string> response = null;

            try
            {
                // The Exception handle setup MUST be called inside a try/catch loop
                ExceptionHandlerSetup();

                // Get the image ID and validate that it is valid
                var imageId = CheckStringForPlatformErrorException(_systemInformation.ImageId, "ImageId");
                var biosVersion = CheckStringForPlatformErrorException(_systemInformation.BiosVersion, "Bios Version");
                var serviceTag = CheckStringForPlatformErrorException(_systemInformation.ServiceTag, "Service Tag");
                // Hardware id is only checked for presence here; the value itself is read again
                // when measurements are requested from the driver.
                CheckStringForPlatformErrorException(_systemInformation.HardwareId, "Hardware Id");

                // Checked after the empty-string checks, so a blank image id raises
                // PlatformErrorException rather than UnrecognizedImageIdException.
                if (!ImageIdVerificationRegex.IsMatch(imageId))
                {
                    // No need to continue if we can't generate a proper requestString for the backend. This is a special
                    // exception and needs to be processed differently later.
                    throw new UnrecognizedImageIdException("The platform string is not in the correct format. The validation process will be aborted.");
                }

                LogHelper.LogInfo($"Processing BIOS with information: ImageId={imageId}, BiosVersion={biosVersion}, ServiceTag={serviceTag}");

                var biosInformation = new BiosInformation(imageId, biosVersion, serviceTag);

                // Fetches the candidate BIOS information entries for this platform, BIOS version
                // and service tag; its AdditionalAuthData and Pem are passed on to the driver for
                // every measurement request.
                var biosInfoRspList = _biosServerPlugin.GetBiosInformationListRequest(biosInformation);
                ((IPrimaryActionNetworkRetry)PrimaryAction).HandleNetworkRetry();
                if (!biosInfoRspList.IsValid)
                {
                    throw new InvalidBiosDataException("BIOS information response contains invalid information");
                }

                // For service tag ABC1234 the URL becomes the server API base followed by
                // bios/results?serviceTag=ABC1234.
                var parameters = string.Format(CultureInfo.InvariantCulture, ApiParameter, serviceTag);
                var apiUrl = _biosServerPlugin.GetServerApiUrl() + parameters;
                LogHelper.LogVerbose("Received valid BIOS information response");

                var isVerified = false;

                // Zero means no cached id, either because the registry value is absent or it was
                // never written.
                var biosId = RetrieveCachedBiosId();
                if (biosId != 0)
                {
                    // Tries only the previously verified entry first, avoiding a full scan when
                    // the BIOS has not changed.
                    response = RetrieveMeasurementsForCachedId(biosId, biosInfoRspList, runValidation, apiUrl,
                        out isVerified);
                }

                // Falls back to checking every candidate when there was no cached id, no matching
                // entry, or the cached entry did not verify.
                if (!isVerified)
                {
                    response = RetrieveMeasurements(biosInfoRspList, runValidation, apiUrl);
                }

            }
            catch (DriverErrorException ex)
            {
                // These known exception types are raised for reporting and then rethrown so
                // ProcessBiosResponse can map each to its own return code.
                RaiseException(ex);
                throw;
            }
            catch (InvalidBiosDataException ex)
            {
                RaiseException(ex);
                throw;
            }
            catch (PlatformErrorException ex)
            {
                RaiseException(ex);
                throw;
            }
            catch (UnrecognizedImageIdException ex)
            {
                RaiseException(ex);
                throw;
            }
            catch (ServerResponseErrorException sre)
            {
                var serverResponse = sre.ResponseError;
                // A 204 or 404 response is rethrown without being raised here; any other status,
                // or a missing response error, is raised first.
                if (serverResponse?.StatusCode != System.Net.HttpStatusCode.NoContent
                    && serverResponse?.StatusCode != System.Net.HttpStatusCode.NotFound)
                {
                    RaiseException("Server Response Error ", sre);
                }
                throw;
            }
            catch (Exception ex)
            {
                // Any other exception is raised but not rethrown, so the method returns the null
                // response and ProcessBiosResponse then reports invalid data.
                RaiseException(ex);
            }

            return response;
        }

        /// <summary>
        /// Processes the BIOS image using the specified config object.
        /// </summary>
        /// <param name="config">The configuration to use to retrieve BIOS verification data.</param>
        /// <param name="commandParseResult">The result of parsing the command-line arguments.</param>
        /// <param name="imageCapture">The image capture plugin.</param>
        /// <param name="imageStoreFactory">The image store factory.</param>
        /// <returns>The result of performing BIOS verification.</returns>
        public Result ProcessBios(IBiosAgentConfig config, int commandParseResult, IBiosImageCapture imageCapture,
            IImageStoreFactory imageStoreFactory)
        {
            return InvokeFunction(() =>
            {
                // A shutdown already in progress returns the previous result without running
                // consumers or touching the data source.
                if (PluginShutdownCancelToken.IsCancellationRequested)
                {
                    LogHelper.LogInfo("Skipping the manual BIOS validation since the service is shutting down");
                    return _cachedResult; // Skip processing if shutting down
                }

                var args = new ProcessBiosArgs(config, commandParseResult, imageCapture, imageStoreFactory);

                // The helper runs ProcessBiosConsumers with the packed arguments and reports
                // failures through ExceptionCaught instead of letting them escape.
                var helper =
                    new PluginExceptionHelper<ProcessBiosArgs, Result>(ProcessBiosConsumers);
                helper.ExceptionCaught += ProcessBiosHelperOnExceptionCaught;

                _cachedResult = helper.Execute(args, PluginName);
                
                // Checked again because shutdown may have started during the run; the fresh result
                // is kept in _cachedResult but not published.
                if (PluginShutdownCancelToken.IsCancellationRequested)
                {
                    LogHelper.LogInfo("Skipping the manual BIOS processing since the service is shutting down");
                    return _cachedResult; // Skip repeating steps below if shutting down
                }

                LogHelper.LogInfo("Send notification that manual BIOS Verification telemetry data is available");
                // Publishes the result to telemetry and then signals that data is available, in
                // that order so listeners read the new result.
                _dataSource.Process(_cachedResult);
                _dataSource.NotifyDataAvailable();

                PrimaryAction.PrimaryActionCompleted(out var status);
                // The full result is attached to the completion report as indented JSON.
                var resultsAsJson = JsonConvert.SerializeObject(_cachedResult, Formatting.Indented);
                PrimaryAction.ReportStatus(status.MessageType, status.Message, resultsAsJson);

                return _cachedResult;
            });
        }

        private void ProcessBiosHelperOnExceptionCaught(object sender, PluginException e)
        {
            // A failure inside the helper marks the manager FailedToStart, which the message text
            // ties to a restart request.
            PrimaryAction.LogAndReportError($"ProcessBiosHelperOnExceptionCaught - exception: {e} - requesting restart with TDPM.");
            SetManagerState(ManagerState.FailedToStart);
        }

        [ExceptionHandling]
        private Result ProcessBiosConsumers(ProcessBiosArgs args)
        {
            // Starts as a processing error so that, if the work delegate fails early, the stored
            // result still carries an error code.
            var result = new Result {ReturnCode = BiosReturnCodes.BIOS_RETURN_CODE_PROCESSING_ERROR};
            InvokeFunction(() =>
            {
                // The incoming parse code becomes the result unless it is success, in which case
                // the server round trip replaces the whole result below.
                result.ReturnCode = args.CommandParseResult;
                // Create the producers and consumers
                var producer = new Producer<IResult>("BiosResultsResponseProducer");

                foreach (var consumer in _consumerList)
                {
                    producer.AddConsumer(consumer);
                }

                // Create the image capture request
                var imageStore = args.ImageCapture.GetImageStore();
                // Capture results are reported through the Windows event logger via this handler's
                // callback.
                var resultsHandler = new ImageCaptureResultsHandler(_windowsEventLogger);
                var captureRequest = new TriggerLiveImageCapture(imageStore,
                    resultsHandler.OnImageCaptureInService, _biosDriverPlugin, LogHelper);

                if (args.CommandParseResult == BiosReturnCodes.BIOS_RETURN_CODE_SUCCESS)
                {
                    result = ProcessBiosResponse(args);
                }

                // Update the result with the latest capture information
                captureRequest.Capture(result);
                result.CapturedImageFilePath = captureRequest.ImageCaptured?.FilePath;
                result.CapturedImageIsNew = captureRequest.ImageCaptured?.IsNewCapture ?? false;
                result.CapturedImageSha256Hash = captureRequest.ImageCaptured?.Sha256Hash;
                result.BiosVersion = _systemInformation.BiosVersion;
                // A missing or unparsable server timestamp leaves date at DateTime.MinValue.
                DateTime.TryParse(result.ServerResponseData?.TimeStamp, out var date);
                // The MinValue check skips the file-time round trip, since file times cannot
                // represent dates before 1601 and ToFileTimeUtc would throw; parsed dates come
                // back with Kind set to Utc.
                date = date != DateTime.MinValue ? DateTime.FromFileTimeUtc(date.ToFileTimeUtc()) : DateTime.MinValue;
                result.CorrelationId = Result.GetCorrelationID(result, date);
                result.ImageId = _systemInformation.ImageId;

                // Signal to the consumers that the producer has results and are waiting for validation or update
                producer.Produce(result);
            }, () =>
            {
                // The second delegate stores the result in _cachedResult, which is what this
                // method returns.
                _cachedResult = result;
            });
            return _cachedResult;
        }

        /// <summary>
        /// Sends the BIOS measurements to the server and builds the result from its response.
        /// </summary>
        [ExceptionHandling]
        [ExceptionHandling(UnitTestGeneratedException = typeof(PlatformErrorException))]
        [ExceptionHandling(UnitTestGeneratedException = typeof(ServerResponseErrorException))]
        [ExceptionHandling(UnitTestGeneratedException = typeof(DriverErrorException))]
        [ExceptionHandling(UnitTestGeneratedException = typeof(InvalidBiosDataException))]
        private Result ProcessBiosResponse(ProcessBiosArgs args)
        {
            // Starts as a processing error; any exception type not matched below keeps that code.
            var result = new Result {ReturnCode = BiosReturnCodes.BIOS_RETURN_CODE_PROCESSING_ERROR};

            try
            {
                // The Exception handle setup MUST be called inside a try/catch loop
                ExceptionHandlerSetup();

                // The caller's config replaces the shared one for this and later runs; a null
                // config becomes a fresh default.
                _config = args.Config ?? new BiosAgentConfig();

                var serverResponseData = ProcessBiosToServer();

                // A null tuple or response comes from ProcessBiosToServer swallowing an unexpected
                // exception, and is treated as invalid data.
                if (serverResponseData?.Item1 == null)
                {
                    throw new InvalidBiosDataException("Received invalid BIOS results response");
                }

                result.ServerResponseData = serverResponseData.Item1;
                result.BiosStartAddress = serverResponseData.Item2;
                result.ApiUrl = serverResponseData.Item3;

                LogHelper.LogInfo($"Set Result.ApiUrl to {result.ApiUrl}");

                // Only a response that passes Validate can yield success or verification failure;
                // otherwise the stage-3 error code is used.
                if (result.ServerResponseData.Validate())
                {
                    result.ReturnCode = !result.ServerResponseData.VerificationResult
                        ? BiosReturnCodes.BIOS_RETURN_CODE_VERIFICATION_FAILED
                        : BiosReturnCodes.BIOS_RETURN_CODE_SUCCESS;
                }
                else
                {
                    LogHelper.LogError("Failed to validate the server response data");
                    result.ReturnCode = BiosReturnCodes.BIOS_RETURN_CODE_STAGE3_ERROR;
                }

                // Version lookup failures return null from BiosLatestVersion and are recorded as
                // -1 versions behind, without changing the return code.
                result.BiosLatestVersion = BiosLatestVersion() as BiosLatestVersion; 
                if (result.BiosLatestVersion == null)
                {
                    result.NumberOfVersionsBehind = -1;
                    LogHelper.LogWarning("No BIOS versions found");
                }
                else
                {
                    UpdateOutOfDateBiosVersionData(result);
                    LogHelper.LogInfo($"Found {result.BiosLatestVersion.VersionList.Count} BIOS versions");
                }
            }
            catch (PlatformErrorException pee)
            {
                RaiseException("Caught platform error exception", pee);
                result.ReturnCode = BiosReturnCodes.BIOS_RETURN_CODE_PROCESSING_ERROR;
            }
            catch (UnrecognizedImageIdException pee)
            {
                RaiseException("Caught unrecognized image id exception", pee);
                result.ReturnCode = BiosReturnCodes.BIOS_RETURN_CODE_PLATFORM_UNKNOWN_ID;
            }
            catch (ServerResponseErrorException sre)
            {
                var mevError = Resources.MEVErrorPrefix;
                // ErrorKind values not listed in this switch leave the initial processing-error
                // code.
                switch (sre.ErrorKind)
                {
                    case ServerResponseErrorKind.PlatformNotSupported:
                        mevError += Resources.UnsupportedPlatform;
                        LogHelper.LogError(Resources.BiosVerification + " " + mevError);
                        result.ReturnCode = BiosReturnCodes.BIOS_RETURN_CODE_UNSUPPORTED_PLATFORM;
                        break;
                    case ServerResponseErrorKind.VersionNotSupported:
                        mevError += Resources.UnsupportedVersion;
                        LogHelper.LogError(Resources.BiosVerification + " " + mevError);
                        result.ReturnCode = BiosReturnCodes.BIOS_RETURN_CODE_UNSUPPORTED_VERSION;
                        break;
                    case ServerResponseErrorKind.None:
                        // Other failed responses
                        switch (sre.ResponseError?.StatusCode)
                        {
                            // Can't verify the BIOS with the server, but this is expected.
                            case System.Net.HttpStatusCode.OK:
                            // OK and NoContent here mean the server had no usable verification for
                            // this BIOS, so both are reported as an unsupported platform.
                            case System.Net.HttpStatusCode.NoContent:
                                mevError += Resources.UnsupportedPlatform;
                                LogHelper.LogError(Resources.BiosVerification + " " + mevError);
                                result.ReturnCode = BiosReturnCodes.BIOS_RETURN_CODE_UNSUPPORTED_PLATFORM;
                                break;
                            // We also might encounter a 404 NotFound if the image id weren't found.
                            case System.Net.HttpStatusCode.NotFound:
                                mevError += Resources.NetworkError;
                                LogHelper.LogError(Resources.BiosVerification + " " + mevError);
                                // A 404 is treated as a communications error and handed to the
                                // retry helper; the inner exception is passed only if it is a
                                // WebException, otherwise null.
                                result.ReturnCode = BiosReturnCodes.BIOS_RETURN_CODE_NETWORK_COMM_ERROR;
                                ((IPrimaryActionNetworkRetry)PrimaryAction).HandleNetworkRetry(sre.InnerException as System.Net.WebException);
                                break;
                                
                            case System.Net.HttpStatusCode.InternalServerError:
                                // A server error sets the error-response code without raising an
                                // exception report.
                                result.ReturnCode = BiosReturnCodes.BIOS_RETURN_CODE_ERROR_RESPONSE;
                                break;

                            // Some communications issue occurred
                            default:
                                RaiseException(
                                    $"Caught server response error exception (server response code: {(System.Net.HttpStatusCode?)sre.ResponseError?.StatusCode ?? 0}, description: {sre.ResponseError?.Description ?? string.Empty}, internal error: {sre.ResponseError?.InternalError ?? 0})",
                                    sre);
                                result.ReturnCode = BiosReturnCodes.BIOS_RETURN_CODE_ERROR_RESPONSE;
                                break;
                        }

                        break;
                }
            }
            catch (DriverErrorException ex)
            {
                RaiseException($"Caught driver error exception (driver error: {ex.ErrorCode})", ex);
                result.ReturnCode = BiosReturnCodes.BIOS_RETURN_CODE_DRIVER_COM_ERROR;
            }
            catch (InvalidBiosDataException ex)
            {
                RaiseException("Caught invalid BIOS data exception", ex);
                result.ReturnCode = BiosReturnCodes.BIOS_RETURN_CODE_INVALID_DATA;
            }
            catch (Exception ex)
            {
                RaiseException("Caught unknown exception", ex);
                result.ReturnCode = BiosReturnCodes.BIOS_RETURN_CODE_PROCESSING_ERROR;
            }

            return result;
        }

        private void UpdateOutOfDateBiosVersionData(Result result)
        {
            // System.Version parses dotted numeric strings; a BIOS version in another format
            // throws, which ProcessBiosResponse catches as a processing error.
            var systemVersion = new Version(_systemInformation.BiosVersion);
            var behind = 0;
            foreach (var version in result.BiosLatestVersion.VersionList)
            {
                // Counts only strictly newer versions, compared numerically: for system 1.2.0 and
                // list 1.1.0, 1.2.0, 1.3.0, 1.10.0 the count is 2, because 1.10.0 is newer than
                // 1.3.0.
                if (new Version(version) > systemVersion)
                {
                    ++behind;
                    // Set only when at least one newer version exists; otherwise the flag keeps
                    // whatever value the result already had.
                    result.OutOfDateBiosVersion = true;
                }
            }

            result.NumberOfVersionsBehind = behind;
        }

        private static string CheckStringForPlatformErrorException(string value, string valueName)
        {
            // Null, empty and whitespace-only values are all rejected, and the message names the
            // field that failed.
            if (string.IsNullOrWhiteSpace(value))
            {
                throw new PlatformErrorException($"The {valueName} cannot be empty.  The validation process will now be aborted.");
            }

            return value;
        }

        private void DoRefreshConfigProcessing(bool refreshConfig, ref Result result)
        {
            if (refreshConfig)
            {
                // Parsing an empty argument list builds a config purely from the parser's
                // defaults.
                var commandLineArgs = Array.Empty<string>();
                var retVal = CommandLineParser.PopulateConfigFromCommandLineArgs(commandLineArgs, LogHelper, out var biosAgentConfig, out _);
                // The parser's return code becomes the result code, so a non-success value stops
                // ValidateBios from running verification.
                result.ReturnCode = retVal;

                // Update the bios manager configuration settings
                _config = biosAgentConfig;
            }
        }

        private void LocateRequiredPlugins(ref IBiosImageCapture imageCapturePlugin, ref IImageStoreFactory imageStoreFactoryPlugin, ref Result result)
        {
            // Acquire the interface from the Image Capture plugin
            imageCapturePlugin = AcquireInterfaceFromPlugin<IBiosImageCapture>("58864B0B-F455-40A1-B71F-209FC8346C0E");

            // Acquire the interface from the Image Store Factory plugin
            imageStoreFactoryPlugin = AcquireInterfaceFromPlugin<IImageStoreFactory>("2D802626-B862-4FC1-BBDC-AC495FA9FCAA");
            if (imageStoreFactoryPlugin == null)
            {
                PrimaryAction.LogAndReportError("Failed to locate the Image Store Factory plugin");
                result.ReturnCode = BiosReturnCodes.BIOS_RETURN_CODE_ERROR_PLUGINS;
            }

            if (imageCapturePlugin == null)
            {
                PrimaryAction.LogAndReportError("Failed to locate Image Capture plugin");
                result.ReturnCode = BiosReturnCodes.BIOS_RETURN_CODE_ERROR_PLUGINS;
            }
        }

        private void ServerSuccessProcessing(ref Result result)
        {
            if (result.ServerResponseData.Validate())
            {
                // The response's nonce must equal the configured nonce; a null on either side
                // counts as a mismatch and gives the stage-3 error.
                if (_config.NonceString != null && result.ServerResponseData.Nonce != null && result.ServerResponseData.Nonce.Equals(_config.NonceString))
                {
                    // The code is recomputed only while still success, so an earlier error code is
                    // never overwritten by the verification result.
                    if (result.ReturnCode == BiosReturnCodes.BIOS_RETURN_CODE_SUCCESS)
                    {
                        result.ReturnCode = !result.ServerResponseData.VerificationResult
                            ? BiosReturnCodes.BIOS_RETURN_CODE_VERIFICATION_FAILED
                            : BiosReturnCodes.BIOS_RETURN_CODE_SUCCESS;
                    }
                }
                else
                {
                    PrimaryAction.LogAndReportError("Failed to validate BIOS data due to invalid nonce");
                    result.ReturnCode = BiosReturnCodes.BIOS_RETURN_CODE_STAGE3_ERROR;
                }
            }
            else
            {
                PrimaryAction.LogAndReportError("Failed to validate BIOS data due to invalid server response data");
                result.ReturnCode = BiosReturnCodes.BIOS_RETURN_CODE_STAGE3_ERROR;
            }
        }

        private void ServerFailureProcessing(ref Result result)
        {
            // Fills in a minimal payload with the service tag and the current UTC time in ISO 8601
            // so later telemetry always has a response to read.
            if (result.ServerResponseData == null)
            {
                result.ServerResponseData = new BiosResultsResponse
                {
                    Payload = new BiosPayload
                    {
                        ServiceTag = _systemInformation.ServiceTag,
                        TimeStamp = DateTimeExtensions.ToIso8601(DateTime.UtcNow)
                    }
                };
            }

            // Unsupported platforms are an expected outcome, so only other failures log the
            // warning.
            if (result.ReturnCode != BiosReturnCodes.BIOS_RETURN_CODE_UNSUPPORTED_PLATFORM)
            {
                LogHelper.LogWarning("Unable to validate BIOS data due to failed retrieval");
            }
        }

        private void ProcessBiosValidation(ref IBiosImageCapture imageCapturePlugin, ref IImageStoreFactory imageStoreFactoryPlugin, ref Result result)
        {
            // The current return code, always success on this path, is passed as the parse result,
            // so ProcessBiosConsumers performs the server round trip.
            var args = new ProcessBiosArgs(_config, result.ReturnCode, imageCapturePlugin, imageStoreFactoryPlugin);

            var results = ProcessBiosConsumers(args);

            // Copies each field from the consumer result onto the caller's result object so the
            // ref result the caller holds reflects this run.
            result.ReturnCode = results.ReturnCode;
            result.ServerResponseData = results.ServerResponseData;
            result.CapturedImageIsNew = results.CapturedImageIsNew;
            result.CapturedImageFilePath = results.CapturedImageFilePath;
            result.CapturedImageSha256Hash = results.CapturedImageSha256Hash;
            result.ApiUrl = results.ApiUrl;
            result.BiosStartAddress = results.BiosStartAddress;
            result.BiosVersion = results.BiosVersion;
            result.CorrelationId = results.CorrelationId;
            result.ImageId = results.ImageId;
            result.BiosLatestVersion = results.BiosLatestVersion;
            result.OutOfDateBiosVersion = results.OutOfDateBiosVersion;
            result.NumberOfVersionsBehind = results.NumberOfVersionsBehind;

            // Success goes on to nonce and verification checks; any other code gets a placeholder
            // response if none exists.
            if (result.ReturnCode == BiosReturnCodes.BIOS_RETURN_CODE_SUCCESS)
            {
                ServerSuccessProcessing(ref result);
            }
            else
            {
                ServerFailureProcessing(ref result);
            }
        }

        /// <summary>
        /// Performs the BIOS validation and reports the result.
        /// </summary>
        [ExceptionHandling(UnitTestGeneratedException = typeof(CommunicationException))]
        [ExceptionHandling]
        public Result ValidateBios()
        {
            // Starts as success; each later step may replace the code, and only a still-successful
            // code lets verification run.
            var result = new Result {ReturnCode = BiosReturnCodes.BIOS_RETURN_CODE_SUCCESS};

            try
            {
                // The Exception handle setup MUST be called inside a try/catch loop
                ExceptionHandlerSetup();

                // Load any configurations from the command line that should be a priority
                DoRefreshConfigProcessing(_policy.RefreshConfig, ref result);

                IBiosImageCapture imageCapturePlugin = null;
                IImageStoreFactory imageStoreFactoryPlugin = null;

                LocateRequiredPlugins(ref imageCapturePlugin, ref imageStoreFactoryPlugin, ref result);

                // Verification needs both the config's Run flag and a success code from the
                // earlier steps; otherwise processing is skipped but telemetry is still published.
                if (_config.Run && result.ReturnCode == BiosReturnCodes.BIOS_RETURN_CODE_SUCCESS)
                {
                    if (PluginShutdownCancelToken.IsCancellationRequested)
                    {
                        LogHelper.LogInfo("Skipping the BIOS validation since the service is shutting down");
                        // Returns before the completion status is reported, since the service is
                        // stopping.
                        result.ReturnCode = BiosReturnCodes.BIOS_RETURN_CODE_CANCELLATION;
                        return result; // Skip processing if shutting down
                    }

                    ProcessBiosValidation(ref imageCapturePlugin, ref imageStoreFactoryPlugin, ref result);
                }
                else
                {
                    // We don't want to do the rest of the BIOS stuff if we can't communicate with the server
                    LogHelper.LogWarning("Skipping processing of BIOS data");
                }

                LogHelper.LogInfo("Send notification that BIOS Verification telemetry data is available");
                // Feeds the result to the data source before signalling availability, as
                // ProcessBios does.
                _dataSource.Process(result);
                _dataSource.NotifyDataAvailable();
            }
            catch (CommunicationException ce)
            {
                RaiseException("Caught service communications exception while processing BIOS", ce);
                // A service communication failure is recorded with the cancellation code rather
                // than the processing-error code.
                result.ReturnCode = BiosReturnCodes.BIOS_RETURN_CODE_CANCELLATION;
            }
            catch (Exception ex)
            {
                RaiseException(ex);
                result.ReturnCode = BiosReturnCodes.BIOS_RETURN_CODE_PROCESSING_ERROR;
            }

            // Reached after every path except the early shutdown return, so each completed run
            // reports its JSON result.
            PrimaryAction.PrimaryActionCompleted(out var status);
            var resultsAsJson = JsonConvert.SerializeObject(result, Formatting.Indented);
            PrimaryAction.ReportStatus(status.MessageType, status.Message, resultsAsJson);

            return result;
        }

        /// <summary>
        /// Callback that occurs when policy update event is signaled.
        /// </summary>
        /// <param name="sender">The object that triggered the event.</param>
        /// <param name="e">Policy argument</param>
        private void OnPolicyUpdate(object sender, GlobalPolicyUpdateEventArgs e)
        {
            // Only signals the loop thread, which performs the reload; repeated updates before it
            // wakes collapse into one reload because the event auto-resets.
            PolicyUpdateEvent.Set();
        }

        /// <summary>
        /// Retrieves the policy for the BIOS Manager plugin
        /// </summary>
        private void GetPolicy()
        {
            LogHelper.LogInfo("Updating policy...");
            // When no policy is available the current policy, possibly the defaults, stays in
            // effect.
            if (!_policyPlugin.PolicyAvailable)
            {
                LogHelper.LogInfo("Policy is not available");
                return;
            }

            var retrievedPolicy = _policyPlugin.GetPolicy<BiosManagerPolicy>("BiosManagerPolicy");
            if (retrievedPolicy == null)
            {
                PrimaryAction.LogAndReportError("Failed to retrieve policy");
                return;
            }

            LogHelper.LogInfo("Successfully retrieved policy");
            // The new policy is pushed to the primary action so its retry behaviour follows the
            // same values.
            _policy = retrievedPolicy;
            (PrimaryAction as IPrimaryActionNetworkRetry)?.UpdatePolicy(_policy);

            _policy.LogPolicyValues(LogHelper);
            LogHelper.LogInfo("Policy update has completed");
        }

        #region IDataProvider

        /// <summary>
        /// Gets the verification data.
        /// </summary>
        public IEnumerable<object> GetTelemetryData()
        {
            return InvokeFunction(() =>
            {
                // Returns the data source's current data as a single-item list.
                var rList = new List<object> { _dataSource.Data };
                return rList;
            });
        }

        #endregion

        private Tuple<BiosResultsResponse, ulong, string> RetrieveMeasurementsForCachedId(int cachedBiosId, IBiosInformationResponseList biosInfoRspList,
            bool runValidation, string apiUrl, out bool validatedVerified)
        {
            Tuple<BiosResultsResponse, ulong, string> response = null;
            // Stays false, and the method returns null, when no information entry carries the
            // cached id, so the caller falls back to a full scan.
            validatedVerified = false;

            // Retrieve BIOS result corresponding to previously cached result item
            var bInfo = biosInfoRspList.ParameterBiosInformation.FirstOrDefault(x => x.BiosId == cachedBiosId);
            if (bInfo != null)
            {
                // Wraps the one matching entry in a new list so the driver measures only that
                // candidate.
                var bInfoList = new BiosInformationResponseList {ParameterBiosInformation = new List<BiosInformationResponse>{ bInfo }};
                // Only the first result returned for the single entry is checked.
                var biosResult = _biosDriverPlugin.GetBiosResults(bInfoList, _systemInformation.ImageId, _systemInformation.BiosVersion, _systemInformation.ServiceTag, _systemInformation.HardwareId, biosInfoRspList.AdditionalAuthData, biosInfoRspList.Pem, _config.NonceString).ResultsList.FirstOrDefault();

                if (!biosResult.IsValid)
                {
                    throw new InvalidBiosDataException($"Cached BIOS result '{cachedBiosId}' item contains invalid information");
                }

                LogHelper.LogVerbose($"Retrieved valid cached BIOS result item '{cachedBiosId}'");

                var srvResponse = VerifyBiosResult(biosResult, runValidation);
                // Only a validated and verified response counts; otherwise null is returned and
                // every candidate is tried.
                validatedVerified = srvResponse.ValidatedVerificationResult;

                if (validatedVerified)
                {
                    response = new Tuple<BiosResultsResponse, ulong, string>(srvResponse as BiosResultsResponse, bInfo.BiosStartAddress, apiUrl);
                    LogHelper.LogVerbose($"Verified '{cachedBiosId}' against cached BIOS result item");
                }
            }

            return response;
        }

        private Tuple<BiosResultsResponse, ulong, string> RetrieveMeasurements(IBiosInformationResponseList biosInfoRspList, bool runValidation, string apiUrl)
        {
            Tuple<BiosResultsResponse, ulong, string> response = null;
            var validatedVerified = false;

            // The driver may return several results for the full candidate list, one set of
            // measurements per possible BIOS image.
            var biosResultsList = _biosDriverPlugin.GetBiosResults(biosInfoRspList, _systemInformation.ImageId, _systemInformation.BiosVersion, _systemInformation.ServiceTag, _systemInformation.HardwareId, biosInfoRspList.AdditionalAuthData, biosInfoRspList.Pem, _config.NonceString);

            if (!biosResultsList.IsValid)
            {
                throw new InvalidBiosDataException("Bios results contains invalid information");
            }

            LogHelper.LogVerbose("Retrieved valid BIOS results");

            // Unlike FlashReader, GetBiosResults may return more than 1 result depending on the BIOS image
            // Check the results until one returns true
            var index = 0;
            // Each result is posted and verified in turn until one passes.
            foreach (var biosResult in biosResultsList.ResultsList)
            {
                var srvResponse = VerifyBiosResult(biosResult, runValidation);
                validatedVerified = srvResponse.ValidatedVerificationResult;
                // Validation is performed in VerifyBiosResult. If we pass (validate against the server) then we are
                // golden, otherwise execution will continue until all bios results are checked or we validate
                if (response == null || validatedVerified)
                {
                    // The start address comes from the information entry at the same index, or
                    // from entry 0 when there are more results than entries; with 3 results and 2
                    // entries, index 2 uses entry 0.
                    response = new Tuple<BiosResultsResponse, ulong, string>(srvResponse as BiosResultsResponse,
                        biosInfoRspList.ParameterBiosInformation.Count > index
                            ? biosInfoRspList.ParameterBiosInformation[index].BiosStartAddress
                            : biosInfoRspList.ParameterBiosInformation[0].BiosStartAddress,
                        apiUrl);

                    if (validatedVerified)
                    {
                        // Only a verified entry is cached, so the next run tries that id first.
                        UpdateCachedBiosId(biosInfoRspList, index);
                        break;
                    }
                }

                index++;
            }

            if (!validatedVerified)
            {
                LogHelper.LogVerbose("No BIOS result item was verified");
            }
            return response;
        }

        private static int RetrieveCachedBiosId()
        {
            var bId = 0;
            try
            {
                // Reads the 64-bit registry view; a missing value yields the default 0.
                using (var key = RegistryAccess.Factory.OpenKey(BiosAppConsts.ApplicationRegistryPath, RegistryView.Registry64))
                {
                    bId = key.QueryValue(AgentConfiguration.CachedBiosIdRegistryValueName, 0);
                }
            }
            catch (KeyNotFoundException)
            {
            }

            return bId;
        }

        private void UpdateCachedBiosId(IBiosInformationResponseList biosInfoRspList, int index)
        {
            // Cache result's BIOS id 
            var biosId = biosInfoRspList.ParameterBiosInformation.Count > index
                ? biosInfoRspList.ParameterBiosInformation[index].BiosId
                : biosInfoRspList.ParameterBiosInformation[0].BiosId;
            try
            {
                // The 64-bit view is used, matching RetrieveCachedBiosId, so the written value is
                // the one read back.
                var appReg = RegistryAccess.Factory.CreateKey(BiosAppConsts.ApplicationRegistryPath, null, RegistryView.Registry64);
                appReg.SetValue(AgentConfiguration.CachedBiosIdRegistryValueName, biosId);
                LogHelper.LogVerbose($"Caching verified BIOS result item '{biosId}'");
            }
            catch (Exception ex)
            {
                // Failure to cache is logged only; the verified result is still returned.
                LogHelper.LogException($"Failed caching BIOS ID: '{biosId}'", ex);
            }
        }

        private void NetworkReconnectCallback(object sender, EventArgs args)
        {
            LogHelper.LogInfo("Performing BIOS Verification again after a network change");
            // Re-runs the primary action, which performs verification again, and reports its
            // status.
            PrimaryAction.PerformPrimaryAction(out var status);
            PrimaryAction.ReportStatus(status.MessageType, status.Message);
        }

        private IBiosLatestVersion BiosLatestVersion()
        {
            IBiosLatestVersion biosLatestVersion = null;
            try
            {
                LogHelper.LogInfo("Retrieving latest BIOS version for " + _systemInformation.ImageId);

                // Any failure is logged and null returned, which ProcessBiosResponse records as -1
                // versions behind.
                biosLatestVersion = _biosServerPlugin.BiosLatestVersion(_systemInformation.ImageId);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("Error retrieving latest BIOS version " + ex.Message);
            }

            return biosLatestVersion;
        }

        #region IDisposable Support
        protected override void Dispose(bool disposing)
        {
            // Managed resources are released once, and only when called with disposing true; the
            // base class is called on every call.
            if (!_disposedValue)
            {
                if (disposing)
                {
                    _networkRetry?.Dispose();
                    
                    _driver?.Dispose();
                    // Cleared after disposal so no later code uses the released driver.
                    _driver = null;
                }

                _disposedValue = true;
            }

            base.Dispose(disposing);
        }
        #endregion
    }
}
