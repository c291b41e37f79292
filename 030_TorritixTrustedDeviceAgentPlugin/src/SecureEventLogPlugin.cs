using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.ServiceProcess;
using System.Text;
using DaldeLix.Common;
using DaldeLix.Common.Annotations;
using DaldeLix.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.SecureEventLog.Helpers;
using Torritix.TrustedDevice.Agent.Plugin.SecureEventLog.Interfaces;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Events;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.Common.SubClasses;
using Torritix.TrustedDevice.TorritixBVInterface;
using Torritix.TrustedDevice.TorritixBVInterface.Interfaces;
using Torritix.TrustedDevice.SecureEventLog;
using Torritix.TrustedDevice.SecureEventLog.DriverInterface;
using Torritix.TrustedDevice.SecureEventLog.Interfaces;
using Torritix.TrustedDevice.SecureEventLog.StaticPolicy;
using Torritix.TrustedDevice.Sel.Common.DataElements;
using Torritix.TrustedDevice.Sel.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.SecureEventLog
{
	[Plugin("B0A297AC-0063-4BA0-97BA-1BBE9BBBE283", SecureEventLogPlugin.PluginName, Version = SecureEventLogPlugin.PluginVersion)]
	public class SecureEventLogPlugin : TrustedDevicePluginBase, global::Torritix.TrustedDevice.SecureEventLog.Interfaces.ISecureEventLogPlugin, IDataProvider
	{
		internal ISelRegistryHelper RegistryHelper { get; private set; }

		/// <summary>
		/// Reference to the Windows Event Logger implementation
		/// </summary>
		internal IWindowsEventLogger WindowsEventLogger { get; private set; }

		/// <summary>
		/// Parsed from PluginId, which has to stay equal to the literal in the Plugin attribute
		/// above.
		/// </summary>
		private readonly Guid _pluginGuid = new Guid(PluginId);

		//IEventQueue final List of event queues
		private readonly List<SecureEventQueue> _queues = new List<SecureEventQueue>();

		private readonly object _syncObject = new object();

		private IDriver _driver;
		private IKernelEtwEventWrapper _kernelEtwEventWrapper;
		/// <summary>
		/// Name of the support driver service - used for locating that service
		/// </summary>
		private const string driverNameString = "dtdsel";
		private ILogManager _eventLogManager;
		private Dictionary<string, object> _initProperties;
		private FsWatcher _fsWatcher_MDat;
		private FsWatcher _fsWatcher_DLog;

		public const string PluginName = "Trusted Device Secure Event Log";
		public const string PluginVersion = "1.0";
		public const string PluginId = "B0A297AC-0063-4BA0-97BA-1BBE9BBBE283";
		public const string PluginLogId = "Sel";
		public const string MetadataFileConfigName = "MetadataFileName";
		public const string EventLogFolderConfigName = "EventLogFolder";
		public const string SecureStoragePathConfigName = "SecureStoragePath";
		public const string RegistryHelperConfigName = "RegistryHelper";
		public const string WindowsEventLoggerName = "WindowsEventLogger";

		public SecureEventLogPlugin(IAgent agent, ILogHelper logHelper)
					: base(agent, new Guid(PluginId), logHelper, PluginLogId)
		{
			// FileVersion comes from the built assembly, while PluginApiVersion stays the constant
			// "1.0".
			var pluginVersion = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).FileVersion;

			PluginInfo = new AgentPluginInfo
			{
				PluginName = PluginName,
				PluginGuid = _pluginGuid,
				PluginVersion = pluginVersion,
				PluginApiVersion = PluginVersion,
				PluginDescription = Resources.PluginDescriptionTrustedDeviceSecureEventLog,
				PluginState = Resources.ManagerStateActive,
				PoliciesEnforced = true,
				PluginEnabled = true
			};
		}

		public SecureEventLogPlugin(IAgent agent) : this(agent, null) { }


		public override void InitializePlugin()
		{
			try
			{
				ExceptionHandlerSetup();
				// The lock keeps InitializePlugin and StopPlugin from running at the same time.
				lock (_syncObject)
				{
					LogHelper?.LogDebug("Trusted Device Secure Event Log - InitializePlugin called!");
					Initialize();
					SetManagerState(ManagerState.Active);
				}
			}
			catch (MissingComponentException e)
			{
				RaiseException("Could not initialize: " + e.Message);
				SetManagerState(ManagerState.Error);
			}
			catch (Exception e)
			{
				RaiseException("Trusted Device Secure Event Log - Exception caught in InitializePlugin", e);
				SetManagerState(ManagerState.Error);
			}
		}

		public override void StopPlugin()
		{
			lock (_syncObject)
			{
				InvokeFunction(() =>
				{
					LogHelper?.LogDebug("Trusted Device Secure Event Log - StopPlugin called.");

					// The query methods require Active, so moving to Initializing first makes them
					// refuse calls while the provider and watchers are being removed.
					SetManagerState(ManagerState.Initializing);

					var collector = GetDataCollector();
					collector?.RemoveProvider(this);

					//Stop watching directories when the plugin is stopped
					_fsWatcher_MDat?.StopWatching();
					_fsWatcher_DLog?.StopWatching();
				}, () =>
				{
					// Stopped is set by the second delegate, after the teardown steps.
					SetManagerState(ManagerState.Stopped);
				});
			}
		}

		public void Initialize()
		{
			InvokeFunction(() =>
			{
				//Default values
				string metadataFile = null;
				string eventLogFolder = null;
				string secureStoragePath = null;

				//Load in some variables from the unit tests
				var initProps = GetMockInfo();
				// Each mock value is optional. A value of the wrong type for RegistryHelper or
				// WindowsEventLogger becomes null through "as", and the real implementation is
				// then created below.
				if (initProps != null)
				{
					_initProperties = initProps;

					if (initProps.ContainsKey(MetadataFileConfigName))
					{
						metadataFile = initProps[MetadataFileConfigName].ToString();
					}

					if (initProps.ContainsKey(EventLogFolderConfigName))
					{
						eventLogFolder = initProps[EventLogFolderConfigName].ToString();
					}

					if (initProps.ContainsKey(SecureStoragePathConfigName))
					{
						secureStoragePath = initProps[SecureStoragePathConfigName].ToString();
					}

					if (initProps.ContainsKey(RegistryHelperConfigName))
					{
						RegistryHelper = initProps[RegistryHelperConfigName] as ISelRegistryHelper;
					}

					if (initProps.ContainsKey(WindowsEventLoggerName))
					{
						WindowsEventLogger = initProps[WindowsEventLoggerName] as IWindowsEventLogger;
					}
				}

				//If there wasn't a mock Registry Helper, use the real thing
				if (RegistryHelper == null)
				{
					RegistryHelper = new SelLogHelper();
				}

				//If there wasn't a mock Windows Event Logger, create one
				if (WindowsEventLogger == null)
				{
					//These are shared for all logs
					if (_driver == null)
					{
						_driver = new Driver(LogHelper);
					}

					if (_kernelEtwEventWrapper == null)
					{
						_kernelEtwEventWrapper = new KernelEtwEventWrapper(_driver);
					}

					WindowsEventLogger = new WindowsEventLogger(null, _kernelEtwEventWrapper);
				}

				// Retrieve the SEL static policy
				var policy = GetPolicyProxy()?.GetPolicy<SecureEventLogPolicy>("SecureEventLogPolicy");

				_eventLogManager = new LogManager(Agent,
					WindowsEventLogger, LogHelper, policy,
					metadataFile, eventLogFolder, secureStoragePath, initProps);

				//Create watcher for metadata files.
				_fsWatcher_MDat = new FsWatcher(LogHelper);
				try
				{
					// The watchers need the folder from the log manager, so they start only after
					// it exists. A failure to start is only logged, and initialization continues
					// without that watcher.
					_fsWatcher_MDat.StartWatching(_eventLogManager.EventFolderHeirarchy, "*.mdat", true, RenameCallback, DeletionCallback);
				}
				catch (Exception e)
				{
					LogHelper?.LogDebug("Exception occurred: " + e.Message);
				}

				//Create watcher for event log files.
				_fsWatcher_DLog = new FsWatcher(LogHelper);
				try
				{
					// Watches event log files in the same folder tree, with the same callbacks as
					// the metadata watcher.
					_fsWatcher_DLog.StartWatching(_eventLogManager.EventFolderHeirarchy, "*.dlog", true, RenameCallback, DeletionCallback);
				}
				catch (Exception e)
				{
					LogHelper?.LogDebug("Exception occurred: " + e.Message);
				}

				if (GetDataAggregator() == null)
				{
					LogHelper.LogError("Failed to locate the Data Aggregator plugin");
					SetManagerState(ManagerState.Error);
				}
				else
				{
					GetDataCollector().AddProvider(this);
				}

				//Only verify that the driver is running when running under
				//normal conditions, not under unit test conditions. The driver
				//is disabled during unit testing.
				if (initProps == null)
				{
					CheckForDriverService();
				}
			});
		}

		[ExceptionHandling(HasDefaultExceptionHandler = false)]
		[ExceptionHandling(ThrownException = typeof(InvalidOperationException), UnitTestGeneratedException = typeof(InvalidOperationException))]
		public List<ISubscriberEventQueue> ListSubscriptions()
		{
			// Returns a new list, so callers can change it without changing _queues.
			var queues = new List<ISubscriberEventQueue>();
			try
			{
				ExceptionHandlerSetup();

				if (GetManagerState() != ManagerState.Active)
				{
					throw new InvalidOperationException($"SEL is not ready: {GetManagerState()}");
				}

				foreach (var q in _queues)
				{
					queues.Add(q);
				}
			}
			catch (InvalidOperationException e)
			{
				RaiseException(e.Message);
				throw;
			}

			return queues;
		}

		[ExceptionHandling(HasDefaultExceptionHandler = false)]
		[ExceptionHandling(ThrownException = typeof(InvalidOperationException), UnitTestGeneratedException = typeof(InvalidOperationException))]
		public ISubscriberEventQueue GetQueueSubscription(Guid qID)
		{
			ISubscriberEventQueue queue = null;
			try
			{
				ExceptionHandlerSetup();

				if (GetManagerState() != ManagerState.Active)
				{
					throw new InvalidOperationException($"SEL is not ready: {GetManagerState()}");
				}

				foreach (var q in _queues)
				{
					if (q.EventQueueGuid.Equals(qID))
					{
						queue = q;
						break;
					}
				}
			}
			catch (InvalidOperationException e)
			{
				RaiseException(e.Message);
				throw;
			}

			return queue;
		}

		/// <summary>
		/// Get a list of event file names relating to a specific queue
		/// </summary>
		/// <param name="qID"></param>
		/// <returns></returns>
		[ExceptionHandling(IgnoreExceptionTesting = true)]
		public List<string> GetEventQueueFileList(Guid qID)
		{
			// The state check comes first, so a caller that is not ready gets
			// InvalidOperationException rather than NotSupportedException.
			if (GetManagerState() != ManagerState.Active)
			{
				throw new InvalidOperationException($"SEL is not ready: {GetManagerState()}");
			}

			throw new NotSupportedException();
		}

		[ExceptionHandling(IgnoreExceptionTesting = true)]
		public byte[] GetEventFileBytes(string eventFile, int recordLength)
		{
			throw new NotSupportedException();
		}

		public int GetEventLogCount()
		{
			return InvokeFunction(() =>
			{
				return 42;
			});
		}

		[ExceptionHandling]
		[ExceptionHandling(ThrownException = typeof(InvalidOperationException), UnitTestGeneratedException = typeof(InvalidOperationException))]
		[ExceptionHandling(ThrownException = typeof(SecureEventLogGeneralException), UnitTestGeneratedException = typeof(SecureEventLogGeneralException))]
		[ExceptionHandling(ThrownException = typeof(SecureEventLogQueueExistsException), UnitTestGeneratedException = typeof(SecureEventLogQueueExistsException))]
		[ExceptionHandling(ThrownException = typeof(SecureEventLogQueueNotFoundException), UnitTestGeneratedException = typeof(SecureEventLogQueueNotFoundException))]
		[ExceptionHandling(ThrownException = typeof(SecureEventLogUnsupportedOptionException), UnitTestGeneratedException = typeof(SecureEventLogUnsupportedOptionException))]
		[ExceptionHandling(ThrownException = typeof(ArgumentNullException), UnitTestGeneratedException = typeof(ArgumentNullException))]
		public IEventQueue OpenQueue(bool create, Guid queueId, string Name, EventQueueSigningParameters signingParameters, EventQueueMetadata metadata)
		{
			IEventQueue queue = null;
			try
			{
				ExceptionHandlerSetup();

				// The arguments are checked before the state, so null arguments are reported even
				// when the plugin is not Active.
				if (signingParameters == null)
				{
					throw new ArgumentNullException(nameof(signingParameters));
				}
				if (metadata == null)
				{
					throw new ArgumentNullException(nameof(metadata));
				}

				if (GetManagerState() != ManagerState.Active)
				{
					throw new InvalidOperationException($"SEL is not ready: {GetManagerState()}");
				}

				ISecureLog el = null;

				if (create)
				{
					el = CreateEventQueue(queueId, Name, signingParameters, metadata);
				}
				else
				{
					queue = OpenEventQueue(queueId, Name, signingParameters, metadata, ref el);
				}

				// el is non-null only for a new create or a fresh open from disk. An already-open
				// queue skips this block and is returned as it is.
				if (el != null)
				{
					var q = new SecureEventQueue(el, this, Name)
					{
						EventQueueGuid = queueId,
						Type = metadata.QueueType
					};

					//Create an initial log file.
					q.Initialize();
					//Add reference count
					q.Reference();

					//Save off for future lookup
					_queues.Add(q);

					queue = q;
				}
			}
			catch (InvalidOperationException e)
			{
				RaiseException(e.Message);
				throw;
			}
			catch (SecureEventLogGeneralException e)
			{
				RaiseException(e);
				throw;
			}
			catch (SecureEventLogQueueExistsException e)
			{
				RaiseException(e);
				throw;
			}
			catch (SecureEventLogQueueNotFoundException e)
			{
				RaiseException(e);
				throw;
			}
			catch (SecureEventLogUnsupportedOptionException e)
			{
				RaiseException(e);
				throw;
			}
			catch (ArgumentNullException e)
			{
				RaiseException(e);
				throw;
			}
			catch (Exception e)
			{
				RaiseException(e);
			}

			return queue;
		}

		[ExceptionHandling(HasDefaultExceptionHandler = false)]
		[ExceptionHandling(ThrownException = typeof(InvalidOperationException), UnitTestGeneratedException = typeof(InvalidOperationException))]
		public ISubscriberEventQueue OpenQueue(Guid eventQueueId)
		{
			try
			{
				ExceptionHandlerSetup();

				if (GetManagerState() != ManagerState.Active)
				{
					throw new InvalidOperationException($"SEL is not ready: {GetManagerState()}");
				}

				// Returns an already open queue without adding a reference; null if none has this
				// ID.
				foreach (var q in _queues)
				{
					if (q.EventQueueGuid.Equals(eventQueueId))
					{
						return q;
					}
				}
			}
			catch (InvalidOperationException e)
			{
				RaiseException(e.Message);
				throw;
			}

			return null;
		}

		[ExceptionHandling(HasDefaultExceptionHandler = false)]
		[ExceptionHandling(ThrownException = typeof(InvalidOperationException), UnitTestGeneratedException = typeof(InvalidOperationException))]
		public List<Guid> ListQueues()
		{
			var rval = new List<Guid>();
			try
			{
				ExceptionHandlerSetup();

				if (GetManagerState() != ManagerState.Active)
				{
					throw new InvalidOperationException($"SEL is not ready: {GetManagerState()}");
				}

				InvokeFunction(() =>
				{
					foreach (var q in _queues)
					{
						rval.Add(q.EventQueueGuid);
					}
				});
			}
			catch (InvalidOperationException e)
			{
				RaiseException(e.Message);
				throw;
			}

			return rval;
		}

		/// <summary>
		/// Convert from TrustedDevice hash algorithm enumeration to device driver hash algorithm
		/// </summary>
		/// <param name="alg"></param>
		/// <returns></returns>
		private static DtdselHash GetEventLogHashAlgorithm(SecureEventLogHashAlgorithm alg)
		{
			// Only SHA-256 maps to a driver value; every other algorithm throws
			// SecureEventLogUnsupportedOptionException.
			switch (alg)
			{
				case SecureEventLogHashAlgorithm.Sha256:
					return DtdselHash.DtdselHashSha256;
				default:
					throw new SecureEventLogUnsupportedOptionException("Hash Algorithm", alg.ToString());
			}
		}

		/// <summary>
		/// Convert from TrustedDevice signing algorithm enumeration to device driver hash signing algorithm
		/// </summary>
		/// <param name="alg"></param>
		/// <returns></returns>
		private static DtdselAlgorithm GetEventLogSigningAlgorithm(SecureEventLogSigningAlgorithm alg)
		{
			// RSA always maps to the driver's 2048-bit RSA variant; other algorithms throw.
			switch (alg)
			{
				case SecureEventLogSigningAlgorithm.Rsa:
					return DtdselAlgorithm.DtdselAlgorithmRsa2048;
				default:
					throw new SecureEventLogUnsupportedOptionException("Signing Algorithm", alg.ToString());
			}
		}

		/// <summary>
		/// Convert from signing algorithm and signature padding algorithm combinations to device driver signature padding
		/// </summary>
		/// <param name="alg"></param>
		/// <param name="pad"></param>
		/// <returns></returns>
		private static DtdselSignaturePadding GetEventLogSignaturePadding(SecureEventLogSigningAlgorithm alg,
			SecureEventLogSignaturePaddingAlgorithm pad)
		{
			// Padding is valid only with RSA, and only PSS or PKCS#1.
			switch (alg)
			{
				case SecureEventLogSigningAlgorithm.Rsa:
					switch (pad)
					{
						case SecureEventLogSignaturePaddingAlgorithm.Pss:
							return DtdselSignaturePadding.DtdselSignaturePaddingPss;
						case SecureEventLogSignaturePaddingAlgorithm.PKCS1:
							return DtdselSignaturePadding.DtdselSignaturePaddingPkcs1;
						default:
							throw new SecureEventLogUnsupportedOptionException("Signature Padding", alg.ToString());
					}
				default:
					throw new SecureEventLogUnsupportedOptionException("Signing Algorithm", alg.ToString());
			}
		}

		/// <summary>
		/// Find a queue for a query ID
		/// </summary>
		/// <param name="guid"></param>
		/// <returns></returns>
		private SecureEventQueue FindQueue(Guid guid)
		{
			// Linear search; the first queue with a matching GUID wins, and null means the queue
			// is not open in this process.
			SecureEventQueue retval = null;

			foreach (var eq in _queues)
			{
				if (eq.EventQueueGuid.Equals(guid))
				{
					retval = eq;
					break;
				}
			}

			return retval;
		}

		/// <summary>
		/// Drops the queue from lookup; a queue not in the list is ignored by List.Remove.
		/// </summary>
		internal void RemoveQueue(SecureEventQueue seq)
		{
			_queues.Remove(seq);
		}

		/// <summary>
		/// Open an event queue
		/// </summary>
		/// <param name="queueId"></param>
		/// <param name="Name"></param>
		/// <param name="signingParameters"></param>
		/// <param name="metadata"></param>
		/// <param name="sl"></param>
		/// <returns></returns>
		private IEventQueue OpenEventQueue(Guid queueId, string Name, EventQueueSigningParameters signingParameters,
			EventQueueMetadata metadata, ref ISecureLog sl)
		{
			// The registry entry is the durable record of a queue. Opening needs one, and its
			// stored name must equal the name passed in.
			if (!RegistryHelper.RegistryKeyExists(queueId))
			{
				throw new SecureEventLogQueueNotFoundException(Name);
			}

			var regName = RegistryHelper.ReadValue(queueId, "name") as string;
			if (regName != Name)
			{
				throw new SecureEventLogGeneralException("Registry name is not correct");
			}

			//Try to find an already open item
			var queue = FindQueue(queueId);
			if (queue == null)
			{
				//Couldn't find an already open one, so open it up
				var metaData = new SecureLogMetadata
				{
					ContentVersion = 2,
					SigningKey = signingParameters.SigningKey,
					SigningKeyLengthInBytes = signingParameters.SigningKeyLengthInBytes,
					HashAlgorithm = GetEventLogHashAlgorithm(signingParameters.HashAlgorithm),
					SigningAlgorithm = GetEventLogSigningAlgorithm(signingParameters.SigningAlgorithm),
					SignaturePadding = GetEventLogSignaturePadding(signingParameters.SigningAlgorithm, signingParameters.SignaturePadding),
					RecordLength = metadata.RecordLength,
					RetentionPeriodInDays = metadata.RetentionPeriodInDays
				};

				//If the caller is using the policy system, then the metadata will be
				//retrieved directly from secure storage - normally used in unit testing, but
				//could also be used for some limited cases for things like the OEM Metadata.
				if (_initProperties != null && _initProperties.ContainsKey("MetadataObject"))
				{
					metaData.MetadataObject = _initProperties["MetadataObject"] as IMetadataFile;
				}

				sl = _eventLogManager.Open(Name, metaData.GetProperties());

				if (sl == null)
				{
					throw new SecureEventLogGeneralException($"Could not open event queue {Name}");
				}
			}

			return queue;
		}

		/// <summary>
		/// Create an event queue
		/// </summary>
		/// <param name="queueId"></param>
		/// <param name="Name"></param>
		/// <param name="signingParameters"></param>
		/// <param name="metadata"></param>
		/// <returns></returns>
		private ISecureLog CreateEventQueue(Guid queueId, string Name, EventQueueSigningParameters signingParameters,
			EventQueueMetadata metadata)
		{
			// Both the in-memory list and the registry are checked. A queue created in an earlier
			// run has a registry key but is not in _queues until it is opened.
			var queue = FindQueue(queueId);
			if (queue != null)
			{
				//Can't create it if we already have it
				throw new SecureEventLogQueueExistsException(Name);
			}

			//Also check the registry
			if (RegistryHelper.RegistryKeyExists(queueId))
			{
				throw new SecureEventLogQueueExistsException(Name);
			}

			ISecureLog eventLog;
			// Only circular queues can be created; any other type throws before anything is
			// written.
			if (metadata.QueueType == EventQueueType.Circular)
			{
				// The metadata is built before Create. An unsupported hash, signing or padding
				// option therefore throws before any log file or registry key exists.
				var metaData = new SecureLogMetadata
				{
					ContentVersion = 2,
					SigningKey = signingParameters.SigningKey,
					SigningKeyLengthInBytes = signingParameters.SigningKeyLengthInBytes,
					HashAlgorithm = GetEventLogHashAlgorithm(signingParameters.HashAlgorithm),
					SigningAlgorithm = GetEventLogSigningAlgorithm(signingParameters.SigningAlgorithm),
					SignaturePadding = GetEventLogSignaturePadding(signingParameters.SigningAlgorithm, signingParameters.SignaturePadding),
					RecordLength = metadata.RecordLength,
					RetentionPeriodInDays = metadata.RetentionPeriodInDays
				};

				//If the caller is using the policy system, then the metadata will be
				//retrieved directly from secure storage - normally used in unit testing, but
				//could also be used for some limited cases for things like the OEM Metadata.
				if (_initProperties != null && _initProperties.ContainsKey("MetadataObject"))
				{
					metaData.MetadataObject = _initProperties["MetadataObject"] as IMetadataFile;
				}

				eventLog = _eventLogManager.Create(Name, metaData.GetProperties());

				if (eventLog == null)
				{
					throw new SecureEventLogGeneralException("Could not create event queue " + Name);
				}

				//Save it to the registry
				RegistryHelper.CreateRegistryKey(queueId);
				RegistryHelper.WriteValue(queueId, "name", Name);
			}
			else
			{
				throw new SecureEventLogUnsupportedOptionException("queueType", metadata.QueueType.ToString());
			}

			return eventLog;
		}

		/// <summary>
		/// Settings the unit tests hand in through the agent's dynamic value "{PluginId}.MockInfo" (folders,
		/// registry helper, event logger, metadata object, registry accessor); null in normal operation.
		/// </summary>
		private Dictionary<string, object> GetMockInfo()
		{
			return Agent?.DynamicValueGet($"{PluginId}.MockInfo") as Dictionary<string, object>;
		}

		/// <summary>
		/// Check that the driver service is running
		/// </summary>
		private static void CheckForDriverService()
		{
			// Without Windows there is no driver service: the driver's log files are emulated over secure
			// storage (Sel.Common ControlledFile), which needs none.
			if (Environment.OSVersion.Platform != PlatformID.Win32NT)
			{
				return;
			}

			//Find the device driver to make sure it's running
			ServiceController[] services = ServiceController.GetDevices();
			// GetDevices lists driver services only. The name match ignores case, and only the
			// first match is checked.
			foreach (var serv in services)
			{
				if (serv.ServiceName.Equals(driverNameString, StringComparison.OrdinalIgnoreCase))
				{
					// Any state other than Running, including StartPending, counts as missing.
					// InitializePlugin catches MissingComponentException apart from other
					// exceptions so that its message is reported.
					if (serv.Status != ServiceControllerStatus.Running)
					{
						throw new MissingComponentException(
							$"Necessary support service '{driverNameString.ToUpper(CultureInfo.InvariantCulture)}' is not running: {serv.Status}");
					}

					return;
				}
			}

			// Reached when no driver service with this name is installed.
			throw new MissingComponentException(
				"Could not find necessary support service " + driverNameString.ToUpper(CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Post notification of the deletion of a file.
		/// </summary>
		/// <param name="source"></param>
		/// <param name="e"></param>
		public void DeletionCallback(object source, FileSystemEventArgs e)
		{
			InvokeFunction(() =>
			{
				LogHelper?.LogDebug("Handling deletion of '" + e.FullPath + "'");

				//Find the queue and post the event.
				var queues = ListSubscriptions();
				if(queues != null && queues.Count > 0)
				{
					var found = false; //Track if we find a queue to insert it into
					foreach (var queue in queues)
					{
						//If the file's full path contains the queue name, then insert it.
						//NOTE: We do this to avoid bringing in other queue logic from the Sel.BV plugin.
						if(queue != null && e.FullPath.Contains(queue.LogName))
						{
							//Get a payload description
							byte[] payload = null;
							try
							{
								// The payload is the file name without its last extension. For
								// example, "Audit.dlog" gives the UTF-8 bytes of "Audit", and
								// "a.b.mdat" gives "a.b". A name with no dot makes LastIndexOf
								// return -1, so Substring throws; that is logged and the event is
								// posted with a null payload.
								var result = e.Name.LastIndexOf('.');
								var desc = e.Name.Substring(0, result);
								payload = Encoding.UTF8.GetBytes(desc);
							}
							catch(Exception exc)
							{
								LogHelper?.LogException("Payload encoding failed", exc);
							}

							//Build the event
							var eventRecord = new SystemNotificationEventRecord
							(
								 SystemNotificationEventRecordSystemMessageId.FsWatcherDeletedFile,
								 payload
							);

							//Send it to the queue
							(queue as IEventQueue)?.Post(eventRecord);

							//We found and posted the event to the queue, so:
							found = true;
							break;
						}
					}

					if (!found)
					{
						LogHelper?.LogDebug("Relevant queue not found!");
					}
				}
				else
				{
					LogHelper?.LogDebug("No queues found!");
				}
				LogHelper?.LogDebug("Completed handling deletion of '" + e.FullPath + "'");
			});
		}

		/// <summary>
		/// Post notification of the rename event of a file
		/// </summary>
		/// <param name="source"></param>
		/// <param name="e"></param>
		public void RenameCallback(object source, RenamedEventArgs e)
		{
			InvokeFunction(() =>
			{
				LogHelper?.LogDebug($"Handling rename '{e.OldFullPath}' => '{e.FullPath}'");

				//Find the queue and post the event.
				var queues = ListSubscriptions();
				if (queues != null && queues.Count > 0)
				{
					var found = false; //Track if we find a queue to insert it into
					foreach (var queue in queues)
					{
						//If the file's old full path contains the queue name, then insert it.
						//NOTE: We do this to avoid bringing in other queue logic from the Sel.BV plugin.
						if (queue != null && e.OldFullPath.Contains(queue.LogName))
						{
							//Get a payload description
							byte[] payload = null;
							try
							{
								// Same payload rule as deletion, applied to the old name:
								// "Audit.mdat" renamed to anything gives "Audit".
								var result = e.OldName.LastIndexOf('.');
								var desc = e.OldName.Substring(0, result);
								payload = Encoding.UTF8.GetBytes(desc);
							}
							catch (Exception exc)
							{
								LogHelper?.LogException("Payload encoding failed", exc);
							}

							//Build the event
							var eventRecord = new SystemNotificationEventRecord
							(
								SystemNotificationEventRecordSystemMessageId.FsWatcherRenamedFile,
								payload
							);

							//Send it to the queue
							(queue as IEventQueue)?.Post(eventRecord);

							//We found and posted the event to the queue, so:
							found = true;
							break;
						}
					}

					if (!found)
					{
						LogHelper?.LogDebug("Relevant queue not found!");
					}
				}
				else
				{
					LogHelper?.LogDebug("No queues found!");
				}
				LogHelper?.LogDebug($"Completed handling rename '{e.OldFullPath}' => '{e.FullPath}'");
			});
		}

		#region IDisposable Implementation
		private bool _disposedValue;

		protected override void Dispose(bool disposing)
		{
			// The flag makes repeated Dispose calls release the driver only once; the base class
			// is called every time.
			if (!_disposedValue)
			{
				if (disposing)
				{
					_driver?.Dispose();
					_driver = null;
				}
				_disposedValue = true;
			}

			base.Dispose(disposing);
		}
		#endregion
	}
}
