namespace Torritix.TrustedDevice.Agent.Plugin.SSDataPublisher
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel.DataAnnotations;
	using System.Diagnostics;
	using System.Linq;
	using System.Reflection;
	using System.Threading;
	using System.Threading.Tasks;
	using DaldeLix.Common;
	using DaldeLix.Common.Annotations;
	using DaldeLix.Interfaces;
	using DaldeLix.Plugin.DeviceManager.Interfaces;
	using DaldeLix.Security.Interfaces;
	using Torritix.TrustedDevice.Agent.Plugin.SSDataPublisher.Data;
	using Torritix.TrustedDevice.Agent.Plugin.SSDataPublisher.Interfaces;
	using Torritix.TrustedDevice.Agent.Plugin.SSDataPublisher.Policy;
	using Torritix.TrustedDevice.Agent.Plugin.SSDataPublisher.Rest;
	using Torritix.TrustedDevice.Common;
	using Torritix.TrustedDevice.Common.DataAggregator;
	using Torritix.TrustedDevice.Common.DataObjects;
	using Torritix.TrustedDevice.Common.Enums;
	using Torritix.TrustedDevice.Common.Events;
	using Torritix.TrustedDevice.Common.Exceptions;
	using Torritix.TrustedDevice.Common.Extensions;
	using Torritix.TrustedDevice.Common.Helpers;
	using Torritix.TrustedDevice.Common.Interfaces;
	using Torritix.TrustedDevice.TorritixBVInterface;
	using Torritix.TrustedDevice.TorritixBVInterface.Interfaces;
	using Torritix.TrustedDevice.IPC;
	using Torritix.TrustedDevice.PolicyManager.Interfaces;
	using Torritix.TrustedDevice.SelCrypt;
	using Torritix.TrustedDevice.SelCrypt.Interfaces;
	using Newtonsoft.Json;

	/// <summary>
	/// Main class for the Security Score Data Publisher Plugin to the Torritix Trusted Device.
	/// </summary>
	[Plugin("D2BD5C2D-3869-4EB7-8723-9E17DFD6A79C", PluginName, Version = PluginVersion)]
	public class SecurityScoreDataPublisherPlugin : TrustedDevicePluginBase, ISSDataPublisherPlugin
	{
		/// <summary>
		/// Name of the Plugin.
		/// </summary>
		public const string PluginName = "Security Score Data Publisher Plugin";

		/// <summary>
		/// Version of the Plugin.
		/// </summary>
		public const string PluginVersion = "1.0";

		/// <summary>
		/// Unique identifier of the plugin.
		/// </summary>
		public const string PluginId = "D2BD5C2D-3869-4EB7-8723-9E17DFD6A79C";

		/// <summary>
		/// Log identifier of the Plugin.
		/// </summary>
		public new const string PluginLogId = "SSDATPUB";

		/// <summary>
		/// The tag name for the Security Score plugin event logging.
		/// </summary>
		private const string TagName = "Security Score";

		/// <summary>
		/// Data consumer used for retrieving data.
		/// </summary>
		private IDataConsumer _dataConsumer;

		/// <summary>
		/// Synchronization object for the data.
		/// </summary>
		private readonly object _syncDataObject = new object();

		/// <summary>
		/// Synchronization object for the plugin operations.
		/// </summary>
		private readonly object _syncObject = new object();

		/// <summary>
		/// The list of data available events.
		/// </summary>
		private readonly List<SourceDataAvailableEventArgs> _dataAvailableList;

		/// <summary>
		/// The Security Score Data policy settings.
		/// </summary>
		private SecurityScorePolicy _policy;

		/// <summary>
		/// Security Score Data Publisher core logic is here.
		/// </summary>
		private ISecurityScoreDataPublisherLogic _coreLogic;

		/// <summary>
		/// The feature flags registry wrapper to access the feature flags.
		/// </summary>
		private readonly IFeatureFlags _featureFlags;

		/// <summary>
		/// The server communication interface wrapper.
		/// </summary>
		private IServerCommunication _serverCommunication;

		/// <summary>
		/// The device registration REST provider.
		/// </summary>
		private IDeviceRegistrationRestProvider _restProvider;

		/// <summary>
		/// Used to convert obtained minutes to milliseconds.
		/// </summary>
		private const int MinutesToMilliseconds = 60 * 1000;

		/// <summary>
		/// The security score update task for the plugin.
		/// </summary>
		private ICancellableTaskWrapper _secScoreUpdateTask;

		/// <summary>
		/// The Wake-up types used by the Security Score plugin.
		/// </summary>
		private enum WakeupType
		{
			/// <summary>
			/// Agent Stopping
			/// </summary>
			AgentStopping = 0,

			/// <summary>
			/// Thread Stopping
			/// </summary>
			ThreadStopping,

			/// <summary>
			/// Perform the Security Score Update action
			/// </summary>
			PerformSecurityScoreUpdate,

			/// <summary>
			/// Perform the policy update action
			/// </summary>
			PerformPolicyUpdate
		}

		/// <summary>
		/// A wrapper interface to the Windows Event Logger.
		/// </summary>
		private IWindowsEventLogger _windowsEventLogger;

		/// <summary>
		/// A secure storage object used to store/retrieve security score value. 
		/// </summary>
		private ISecureStorage _secureStorage;

		/// <summary>
		/// A network retry object used to perform rest API call.
		/// </summary>
		private INetworkRetry _networkRetry;

		/// <summary>
		/// A registry information object used to get the registry value information
		/// </summary>
		private IRegistryInformation _registryInformation;

		/// <summary>
		/// A driver object used to subscribe ETW event
		/// </summary>
		private IDriver _driver;

		/// <summary>
		/// A kernel etw event wrapper object used to create trace session
		/// </summary>
		private IKernelEtwEventWrapper _kernelEtwEventWrapper;

		/// <summary>
		/// A policy proxy plugin object used to get global policy
		/// </summary>
		private ITrustedDevicePolicyProxy _policyPlugin;

		/// <summary>
		/// Gets or sets the Policy Update Event.
		/// </summary>
		private AutoResetEvent PolicyUpdateEvent { get; } = new AutoResetEvent(false);

		/// <summary>
		/// Initializes a new instance of the <see cref="SecurityScoreDataPublisherPlugin" /> class.
		/// </summary>
		/// <param name="agent">The framework agent object.</param>
		public SecurityScoreDataPublisherPlugin(IAgent agent)
			: base(agent, new Guid(PluginId), null, PluginLogId)
		{
			// Get the runtime information
			var version = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;

			PluginInfo = new AgentPluginInfo
			{
				PluginName = PluginName,
				PluginGuid = PluginGuid,
				PluginVersion = version,
				PluginApiVersion = PluginVersion,
				PluginDescription = Resources.PluginDescriptionSSDataPublisher,
				PluginState = Resources.ManagerStateActive,
				PoliciesEnforced = true,
				PluginEnabled = true
			};

			// Initialize the Security Score policy object
			_policy = new SecurityScorePolicy();
			// The list holds queued source events between PerformSecurityScoreUpdate and
			// RetrieveData, and it is only touched under _syncDataObject.
			_dataAvailableList = new List<SourceDataAvailableEventArgs>();

			PrimaryAction = new PrimaryAction(this, TaskFactory, TagName);
			// LogHelper may be null at this point, and then a null log instance is passed to the
			// storage.
			_secureStorage = new SecureStorage(agent, LogHelper?.Instance);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SecurityScoreDataPublisherPlugin" /> class.
		/// </summary>
		/// <param name="agent">The framework agent object.</param>
		/// <param name="featureFlags">The feature flags registry wrapper object.</param>
		/// <param name="windowsEventLogger">A wrapper object to the Windows Event Logger.</param>
		/// <param name="secureStorage">A secure storage object.</param>
		public SecurityScoreDataPublisherPlugin(IAgent agent, IFeatureFlags featureFlags, IDeviceRegistrationRestProvider restProvider, IWindowsEventLogger windowsEventLogger, ISecureStorage secureStorage, INetworkRetry networkRetry, IRegistryInformation registryInformation)
			: this(agent)
		{
			_featureFlags = featureFlags;
			_restProvider = restProvider;
			_windowsEventLogger = windowsEventLogger;
			// Unlike the other injected dependencies, secure storage must not be null. It replaces
			// the instance created by the base constructor chain.
			_secureStorage = secureStorage ?? throw new ArgumentNullException(nameof(secureStorage));
			_networkRetry = networkRetry;
			_registryInformation = registryInformation;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SecurityScoreDataPublisherPlugin" /> class.
		/// </summary>
		/// <param name="agent">The framework agent object.</param>
		/// <param name="coreLogic">the core logic object.</param>
		/// <param name="featureFlags">The feature flags registry wrapper object.</param>
		/// <param name="windowsEventLogger">A wrapper object to the Windows Event Logger.</param>
		/// <param name="secureStorage">A secure storage object.</param>
		public SecurityScoreDataPublisherPlugin(IAgent agent, ISecurityScoreDataPublisherLogic coreLogic, IFeatureFlags featureFlags, IDeviceRegistrationRestProvider restProvider, IWindowsEventLogger windowsEventLogger, ISecureStorage secureStorage, INetworkRetry networkRetry)
			: this(agent)
		{
			_coreLogic = coreLogic;
			_featureFlags = featureFlags;
			_restProvider = restProvider;
			_windowsEventLogger = windowsEventLogger;
			_secureStorage = secureStorage ?? throw new ArgumentNullException(nameof(secureStorage));
			_networkRetry = networkRetry;
		}

		/// <summary>
		/// Manager initialization routine.
		/// </summary>
		public override void InitializePlugin()
		{
			lock (_syncObject)
			{
				InvokeFunction(() =>
				{
					LogHelper.LogDebug("InitializePlugin - (begin)");

					// Initialize policy management
					_policyPlugin = GetPolicyProxy();
					// An early return leaves the plugin in Error with no update thread and no data
					// consumer. Later update paths then skip work because _dataConsumer is null.
					if (_policyPlugin == null)
					{
						PrimaryAction.LogAndReportError("Failed to locate the Policy Proxy plugin");
						SetManagerState(ManagerState.Error);
						return;
					}
					_policyPlugin.PolicyUpdate += OnPolicyUpdate;

					// The central policy is read before the registry overrides so the BaseUri
					// override is applied on top of it. A later policy update replaces _policy
					// with a new object, and the override is not applied to that object again.
					GetPolicy();
					GetRegistryOverrides();

					InitializeNetworkRetry();

					// Initialize the REST provider
					InitializeRestProvider();

					// Get the required interfaces
					var deviceManager = Agent.PluginManager.FindPluginByType<IEnhancedDeviceManagerCustom>();
					// The same early return applies here. By this point the policy subscription
					// and REST provider are already in place.
					if (deviceManager == null)
					{
						PrimaryAction.LogAndReportError("Failed to locate the Device Manager plugin");
						SetManagerState(ManagerState.Error);
						return;
					}

					_registryInformation = _registryInformation ?? new RegistryInformation();
					// PrimaryAction is replaced here by the registration action, so this must come
					// after InitializeNetworkRetry and InitializeRestProvider, which set
					// _networkRetry and _serverCommunication. It must also come before
					// InitializeCoreLogic, which receives this object as
					// IPrimaryActionDeviceRegistration.
					PrimaryAction = new PrimaryActionDeviceRegistration(this, TaskFactory, _networkRetry, _policy, _serverCommunication, deviceManager, _registryInformation, TagName);

					var dataAggregator = GetDataAggregator();
					if (dataAggregator == null)
					{
						PrimaryAction.LogAndReportError("Failed to locate the Data Aggregator plugin");
						SetManagerState(ManagerState.Error);
						return;
					}

					// Initialize the core logic
					InitializeCoreLogic();

					// The consumer is created under the data lock because RetrieveData and Dispose
					// read and reset _dataConsumer under the same lock.
					lock (_syncDataObject)
					{
						// Create a data consumer
						_dataConsumer = dataAggregator.CreateConsumer(new Guid(PluginId));
						_dataConsumer.AddDataSourcesByType(new SecurityScoreDataType().DataTypeId);
					}

					// Start the Security Score update thread task
					_secScoreUpdateTask = TaskFactory.StartTask(OnThreadStart, TaskCreationOptions.LongRunning, TaskScheduler.Current, PluginShutdownCancelToken);

					// The delay comes from the policy as read at this point, including any
					// registry override.
					SetDelayedStartNotification(TimeSpan.FromMinutes(_policy.DelayedStartupInMinutes));
					SetManagerState(ManagerState.Running);

					LogHelper.LogDebug("InitializePlugin - (end)");
				});
			}
		}

		/// <summary>
		/// Manager delayed start notification routine.
		/// </summary>
		/// <param name="cancellationToken">A cancellation token from the manager, so the delay can be cancelled on shutdown.</param>
		public override void DelayedStartupNotification(CancellationToken cancellationToken)
		{
			lock (_syncObject)
			{
				InvokeFunction(() =>
				{
					LogHelper.LogDebug("Security Score Data Publisher Plugin - DelayedStartupNotification called!");
					lock (_syncEventObject)
					{
						// The event lock keeps this action from overlapping a score update that is
						// retrieving data.
						PrimaryAction.PerformPrimaryAction(out var result);
						PrimaryAction.ReportStatus(result.MessageType, result.Message, null, true);
					}
				});
			}
		}

		/// <summary>
		/// Manager stopping routine.
		/// </summary>
		public override void StopPlugin()
		{
			lock (_syncObject)
			{
				InvokeFunction(() =>
				{
					LogHelper.LogDebug("StopPlugin - (begin)");

					SetManagerState(ManagerState.Stopping);

					// The update task is cancelled, then the base cancellation is set, then the
					// task is awaited. This ensures the thread has left its loop before StopCore
					// tears down the core logic it uses.
					_secScoreUpdateTask?.Cancel();

					// Call set cancellation on the generic plugin base to stop core logic internal thread.
					SetCancellation();

					// Wait for the Security Score task
					_secScoreUpdateTask?.Wait();

					_coreLogic?.StopCore();

					LogHelper.LogDebug("StopPlugin - (end)");
				}, // finally
				() =>
				{
					// This runs as the finally action, so the state returns to Ready even when a
					// stop step throws.
					SetManagerState(ManagerState.Ready); // Plugin stopped gracefully
				});
			}
		}

		/// <summary>
		/// A callback to be invoked when Policy gets updated.
		/// </summary>
		/// <param name="sender">A sender in which policy proxy calls back into plugin.</param>
		/// <param name="e">The policy update event details.</param>
		private void OnPolicyUpdate(object sender, GlobalPolicyUpdateEventArgs e)
		{
			// Wake up the waiting thread for get policy update.
			PolicyUpdateEvent.Set();

		}

		/// <summary>
		/// A routine to get the policy update.
		/// </summary>
		private void GetPolicy()
		{
			LogHelper.LogInfo("Updating policy...");

			// Make sure the Policy API is available first before querying the policy values
			if (!_policyPlugin.PolicyAvailable)
			{
				LogHelper.LogInfo("Policy is not available");
				return;
			}

			// Run through the policy and apply settings
			var policy = _policyPlugin.GetPolicy<SecurityScorePolicy>("SecurityScorePolicy");
			if (policy == null)
			{
				LogHelper.LogError("Failed to retrieve policy");
				return;
			}

			// Validate the policy
			var issues = policy.Validate(null).ToList();
			if (issues.Count > 0)
			{
				foreach (var issue in issues)
				{
					LogHelper.LogError(issue.ErrorMessage);
				}
				LogHelper.LogError("Policy is invalid");
				return;
			}

			// Check to see if the policy has changed
			if (policy.Equals(_policy))
			{
				LogHelper.LogInfo("Policy is unchanged");
				return;
			}

			LogHelper.LogInfo("Successfully retrieved policy");

			// Store the new policy
			_policy = policy;
			_policy.LogPolicyValues(LogHelper);
			// These calls are null-conditional because InitializePlugin calls GetPolicy before the
			// core logic and server communication exist. At that point PrimaryAction is still the
			// plain action, so the cast yields null.
			_coreLogic?.SetPolicy(_policy);

			// Update the server communication interface policy
			_serverCommunication?.ApplyDeviceRegistrationPolicy(_policy);

			// Apply policy information
			(PrimaryAction as IPrimaryActionDeviceRegistration)?.UpdatePolicy(_policy);

			LogHelper.LogInfo("Policy update has completed");
		}
		
		/// <summary>
		/// The thread start function for the Update thread.
		/// </summary>
		/// <param name="cancellationToken">The cancellation token object for the thread.</param>
		private void OnThreadStart(CancellationToken cancellationToken)
		{
			LogHelper.LogDebug("OnThreadStart - (begin)");

			SetManagerState(ManagerState.Running);

			// Setup the priority wait handles
			var waitHandles = new WaitHandle[]
			{
				PluginShutdownCancelToken.WaitHandle,                       // 0 = Security Score Plugin Shutdown Complete
				cancellationToken.WaitHandle,                               // 1 = Security Score Publisher Thread Stop
				PrimaryAction.PerformActionEvent,                           // 2 = Perform Data Collection request
				PolicyUpdateEvent                                           // 3 = Management Plugin Policy Update                             
			};

			// Poll for all the information (exit when the wait handle is signaled)
			while (!cancellationToken.IsCancellationRequested)
			{
				// Exceptions are logged per iteration so that one failed update does not end the
				// thread.
				try
				{
					LogHelper.LogDebug("Waiting for events");

					// Wait for the next event to trigger or the poll time to expire (return index is the wait handle that triggered)
					var index = WaitHandle.WaitAny(waitHandles, _policy.SecurityScoreAssessmentIntervalInMinutes * MinutesToMilliseconds);

					// Index 0 and 1 - Wakeup on shutdown request on the Torritix Trusted Device agent or the plugin thread
					if (index == (int)WakeupType.AgentStopping || index == (int)WakeupType.ThreadStopping)
					{
						LogHelper.LogInfo("Stop action received");
						LogHelper.LogTrace("Skipping processing since the plugin is stopping");
						// Break from the loop to trigger shutdown
						break;
					}

					// Index 2 - Request to Perform the Primary Action
					// Index 258 - Timeout over the wait handles
					switch (index)
					{
						case (int)WakeupType.PerformSecurityScoreUpdate:
						{
							LogHelper.LogDebug("Request all data action received");
							PrimaryAction.ReportStatus(PrimaryActionStatusType.Error, PrimaryAction.Description + " has started by request", null, true);

							PerformSecurityScoreUpdate();

							break;
						}
						// WaitHandle.WaitAny returns WaitHandle.WaitTimeout (258) when the
						// interval expires with no handle signalled. PerformSecurityScoreUpdate is
						// 2, so 2 + 256 equals 258 and this case handles the periodic timer run.
						case (int)WakeupType.PerformSecurityScoreUpdate + 256:
						{
							LogHelper.LogDebug("Request all data refresh timeout occurred");
							PrimaryAction.ReportStatus(PrimaryActionStatusType.Error, PrimaryAction.Description + " has started on timer interval", null, true);
							PerformSecurityScoreUpdate();

							break;
						}
						case (int)WakeupType.PerformPolicyUpdate:
						{
							LogHelper.LogDebug("Request to perform policy update received");
							GetPolicy();

							break;
						}
					}
				}
				catch (Exception ex)
				{
					LogHelper.LogException($"Exception caught in OnThreadStart", ex);
				}
			}

			SetManagerState(ManagerState.Stopping);

			LogHelper.LogDebug("OnThreadStart - (end)");
		}

		/// <summary>
		/// Performs high-level security score data retrieve against all data sources.
		/// </summary>
		private void RetrieveData()
		{
			// _dataConsumer is null before initialization finishes, and after Dispose has reset
			// it.
			if (_dataConsumer == null)
			{
				LogHelper.LogWarning("Skipping security score data retrieval since the initialization hasn't been completed yet");
				return;
			}

			LogHelper.LogDebug("RetrieveData - (begin)");

			lock (_syncDataObject)
			{
				// Go ahead and request all the current data
				foreach (var dataAvailableEvent in _dataAvailableList)
				{
					var dataSource = _dataConsumer.Find(dataAvailableEvent);
					if (dataSource != null)
					{
						LogHelper.LogDebug($"Retrieving data [Provider={dataAvailableEvent.DataProviderId}, Source={dataAvailableEvent.DataSourceId}]");

						// A null query result is skipped, so the core logic keeps its previous
						// data for that source.
						var dataResult = dataSource.Query();
						if (dataResult != null)
						{
							_coreLogic.RetrieveData(dataAvailableEvent, dataResult);
						}
					}
				}
				// The list is cleared after processing, so each queued event is queried at most
				// once, even when Find or Query returned nothing.
				_dataAvailableList.Clear();
			}

			LogHelper.LogDebug("RetrieveData - (end)");
		}

		/// <summary>
		/// Perform the security score update.
		/// </summary>
		private void PerformSecurityScoreUpdate()
		{
			if (_dataConsumer == null)
			{
				LogHelper.LogWarning("Skipping security score update since the initialization hasn't been completed yet");
				return;
			}

			LogHelper.LogDebug("PerformSecurityScoreUpdate - (begin)");

			// Action: Get the current data from the aggregator
			// ------------------------------------------------
			LogHelper.LogInfo("Retrieving data from all sources");
			lock (_syncDataObject)
			{
				// Get all the current data
				foreach (var source in _dataConsumer.Sources)
				{
					// One event is queued per registered source, so every update queries all
					// sources, not only those that reported new data.
					var dataAvailableEvent = new SourceDataAvailableEventArgs(source.DataProviderId, source.DataSourceId, source.DataSourceType);
					_dataAvailableList.Add(dataAvailableEvent);
				}
			}

			// The event lock serializes this retrieval with the delayed-start and
			// network-reconnect actions, which take the same lock.
			lock (_syncEventObject)
			{
				RetrieveData();
			}

			PerformSecurityScoreAssessment();

			LogHelper.LogDebug("PerformSecurityScoreUpdate - (end)");
		}

		/// <summary>
		/// Performs the security score assessment.
		/// </summary>
		private void PerformSecurityScoreAssessment()
		{
			LogHelper.LogDebug("PerformSecurityScoreAssessment - (begin)");

			_coreLogic.PerformSecurityScoreAssessment();
			// The completion status is taken before serializing the report, and it is sent
			// together with the report JSON.
			PrimaryAction.PrimaryActionCompleted(out var status);

			var messageData = JsonConvert.SerializeObject(RetrieveSecurityScoreReport(), Formatting.Indented);
			PrimaryAction.ReportStatus(status.MessageType, status.Message, messageData, true);

			LogHelper.LogDebug("PerformSecurityScoreAssessment - (end)");
		}

		/// <summary>
		/// Initializes the Security Score REST provider if there is no existing provider
		/// </summary>
		private void InitializeRestProvider()
		{
			LogHelper.LogDebug("InitializeRestProvider - (begin)");

			// Update server communication interface
			_serverCommunication = new AzureServerCommunication(LogHelper, _policy);

			// An injected REST provider is kept. Server communication is always rebuilt from the
			// current policy.
			if (_restProvider == null)
			{
				var restProviderWrapper = new RestServiceProviderWrapper(Agent, LogHelper);
				_restProvider = new Rest.RestProvider(restProviderWrapper, _serverCommunication, LogHelper);
			}

			LogHelper.LogDebug("InitializeRestProvider - (end)");
		}

		/// <summary>
		/// Initializes the Core to store the latest collected data and to
		/// perform the Security Score checking and assessment.
		/// </summary>
		private void InitializeCoreLogic()
		{
			LogHelper.LogDebug("InitializeCoreLogic - (begin)");

			// Initialize event logger wrapper
			if (_windowsEventLogger == null)
			{
				// Initialize driver object which is soed when subscribing etw event.
				if (_driver == null)
				{
					_driver = new Driver(LogHelper);
				}

				if(_kernelEtwEventWrapper == null)
				{
					_kernelEtwEventWrapper = new KernelEtwEventWrapper(_driver);
				}
				_windowsEventLogger = new WindowsEventLogger(null, _kernelEtwEventWrapper);
			}

			// Initialize the Security Score core logic
			if (_coreLogic == null)
			{
				_coreLogic = new SecurityScoreDataPublisherLogic(LogHelper, _policy, GetDataCollector(), this, _featureFlags ?? new RegistryFeatureFlags(), _serverCommunication, _restProvider, _windowsEventLogger, _secureStorage, PrimaryAction as IPrimaryActionDeviceRegistration);
			}
			_coreLogic.InitializeCore();

			LogHelper.LogDebug("InitializeCoreLogic - (end)");
		}

		/// <summary>
		/// Retrieve overrides of the policy values from a set of registry settings
		/// </summary>
		private void GetRegistryOverrides()
		{
			try
			{
				LogHelper.LogDebug("GetRegistryOverrides - Querying registry overrides...");

				// Apply configuration overrides from the registry
				// 64-bit
				using (var key = RegistryAccess.Factory.OpenKey(@"Software\Torritix\TrustedDevice\SecurityScore", Microsoft.Win32.RegistryView.Registry64))
				{
					// The current policy BaseUri is passed as the default, so an absent value
					// keeps it. The log line is written even when the value is the same.
					var baseUri = (ServerEnvironment)key.QueryValue<int>("BaseUri", _policy.BaseUri);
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
				LogHelper.LogException("GetRegistryOverrides - Exception caught", ex);
			}
		}

		/// <summary>
		/// Initialize network retry object.
		/// </summary>
		private void InitializeNetworkRetry()
		{
			// An injected retry object is reused. Otherwise a new one is bound to the shared
			// network monitor instance.
			_networkRetry = _networkRetry ?? new NetworkRetry(Common.Helpers.NetworkMonitor.Instance, LogHelper, TagName);
		}

		/// <summary>
		/// Callback for network re paired/re connected to perform security score again.
		/// Method signature: DaldeLix.Security.Interfaces.NetworkMonitor.NetworkReconnectionEventHandler
		/// </summary>
		/// <param name="sender">A sender object for the event.</param>
		/// <param name="args">network monitor event arguments.</param>
		private void NetworkReconnectCallback(object sender, EventArgs args)
		{
			LogHelper.LogInfo("Performing Security Score analysis again after a network change");
			lock (_syncEventObject)
			{
				PrimaryAction.PerformPrimaryAction(out var result);
				PrimaryAction.ReportStatus(result.MessageType, result.Message, null, true);
			}
		}

		#region ISSDataPublisherPlugin members

		/// <summary>
		/// Returns the security score report.
		/// </summary>
		/// <returns>The security score report.</returns>
		public SecurityScoreReport RetrieveSecurityScoreReport()
		{
			return InvokeFunction(() =>
			{
				// If the core logic is not available
				// then retrieve it directly from the policy object
				var status = _coreLogic?.IsSecurityScoreEnabled() ?? _policy.SecurityScoreEnabled
					? SecurityScoreReturnValue.Success
					: SecurityScoreReturnValue.DisabledByPolicy;

				// Callers get the literal "Uninitialized" instead of null while the core logic
				// does not exist.
				var content = _coreLogic?.GetSecurityScore() ?? "Uninitialized";

				var report = new SecurityScoreReport()
				{
					SecurityScoreAssessment = _coreLogic?.SecurityScoreAssessment,
					ReturnCode = status,
					Content = content
				};

				LogHelper.LogTrace($"Retrieving security score report. Status = {report.ReturnCode}, Content = {report.Content}");
				return report;
			});
		}

		public IEnumerable<object> GetComponentData(SecurityScoreComponent component)
		{
			return InvokeFunction(() =>
			{
				return _coreLogic.GetComponentData(component);
			});
		}
		
		#endregion

		#region Disposable

		#region IDisposable Support
		
		/// <summary>
		/// To detect redundant calls to dispose.
		/// </summary>
		private bool _disposedValue = false;
		/// <summary>
		/// Synchronization object for event callback.
		/// </summary>
		private readonly object _syncEventObject = new object();

		/// <summary>
		/// A method to make sure resources in the plugin are cleaned up properly.
		/// </summary>
		/// <param name="disposing">If the object is currently being disposed.</param>
		protected override void Dispose(bool disposing)
		{
			// The guard makes repeated Dispose calls no-ops. The base class is disposed only once,
			// inside it.
			if (!_disposedValue)
			{
				if (disposing)
				{
					// Fields are reset under the data lock so that RetrieveData sees either a live
					// consumer or null.
					lock (_syncDataObject)
					{
						if (_dataConsumer != null)
						{
							_dataConsumer.Dispose();
							_dataConsumer = null;
						}

						if (_secureStorage != null)
						{
							_secureStorage.Dispose();
							_secureStorage = null;
						}

						if (_networkRetry != null)
						{
							_networkRetry.Dispose();
							_networkRetry = null;
						}

						_driver?.Dispose();
						_driver = null;
					}
				}
				_disposedValue = true;

				// Dispose the base class.
				base.Dispose(disposing);
			}
		}

		#endregion

		#endregion
	}
}
