namespace Torritix.TrustedDevice.Agent.Plugin.KernelMsgLog.Interfaces
{
    using System;
    using System.IO;
    using System.Text;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Reflection;
    using DaldeLix.Interfaces;
    using DaldeLix.Common;
    using DaldeLix.Common.Annotations;
    using Common;
    using Common.Interfaces;
    using Common.Constants;
    using Common.Enums;
    using Common.DataObjects;
    using Common.Helpers;
    using PolicyManager.Interfaces;
    using SelCrypt;
    using SelCrypt.Interfaces;
    using Sel.Interfaces;
    using Sel.Common.DataElements;
    using Common.Events;
    using TorritixBVInterface;
    using TorritixBVInterface.Interfaces;
    using SecureEventLog;
    using SecureEventLog.Interfaces;
    using BiosEventCapture;
    using IPC;

    /// <summary>
    /// The GUID and name in this attribute must match PluginId and PluginName below, because the
    /// constructors build the plugin identity from PluginId.
    /// </summary>
    [Plugin("A154F288-3C15-4706-97F0-4473ECAA5C46", "Kernel Msg Log", Version = "1.0")]
    public class KernelMsgLogPlugin : TrustedDevicePluginBase
    {
        #region Constants

        /// <summary>
        ///     Constant plugin name value
        /// </summary>
        private const string PluginName = "Kernel Msg Log";

        /// <summary>
        ///     Constant plugin id value
        /// </summary>
        private const string PluginId = "A154F288-3C15-4706-97F0-4473ECAA5C46";

        /// <summary>
        ///     Constant plugin version value
        /// </summary>
        private const string PluginVersion = "1.0";

        /// <summary>
        ///     Plugin log in id value
        /// </summary>
        private const string PluginLogId = "KRNMSGLG";

        #endregion Constants

        #region Private Fields

        // Legacy kernel message event queue.
        private IEventQueue _kernelMsgsLogLegacy;
        /// <summary>
        /// The legacy queue uses its own name, signing key name and GUID, so it is opened or
        /// created separately from the current queue and never shares its records.
        /// </summary>
        private const string KernelMsgsQueueNameLegacy = "Kernel Msg Events";
        private const int KernelMsgsQueueRecordLengthLegacy = 512;
        private const string KernelMsgsQueueKeyNameLegacy = "KernelMsgsSigningKey";
        private const int KernelMsgsQueueKeyLengthLegacy = 1024;         
        private readonly Guid _kernelMsgsQueueIdLegacy = new Guid("{1B90B123-477D-4BB4-9226-762BA1EE5DA9}");

        /// <summary>
        /// The current queue is opened first with the creation flag set to true. Received log-full
        /// events are posted only to this queue.
        /// </summary>
        private IEventQueue _kernelMsgsLog;
        private const string KernelMsgsQueueName = "Kernel Msg Events2";
        /// <summary>
        /// The record and key lengths are passed to the queue helper together with the name and
        /// GUID, so a queue already on disk is looked up by those identifiers.
        /// </summary>
        private const int KernelMsgsQueueRecordLength = 1024;
        private const string KernelMsgsQueueKeyName = "KernelMsgsSigningKey2";
        private const int KernelMsgsQueueKeyLength = 4096;
        private readonly Guid _kernelMsgsQueueId = new Guid("{495B20F8-A58D-45E8-B56B-AAA7F995CDA9}");

        private ISecureStorage _secureStorage;
        private IRegistryKeyFactory _registryKeyFactory;
        private ulong _portId;
        private DtdSelInterface _dtdSelInterfaceObject = null;
        private IWindowsEventLogger _windowsEventLogger;
        private IDriver _driver;
        private IKernelEtwEventWrapper _kernelEtwEventWrapper;

        // Synchronous locker object to lock processing the command queue
        private readonly object _syncObject = new object();

        // Used to detect redundant dispose state calls.
        private bool _localDisposedValue = false;

        // Static key storage file path
        private static string EventLogKeyStorageFile => Path.Combine(SecureLogConfig.TorritixDataFolder, "TrustedDevice", "KernelMsg", "private.xml");

        #endregion Private Fields

        #region Constructors

        /// <summary>
        ///     Constructor that accepts the helper instances to use
        /// </summary>
        /// <param name="agent">LORVENIA agent interface.</param>
        /// <param name="logHelper">Log helper instance</param>
        /// <param name="secureStorage">Secure storage instance</param>
        /// <param name="registryKeyFactory">Registry key helper instance</param>
        public KernelMsgLogPlugin(IAgent agent, ILogHelper logHelper, ISecureStorage secureStorage, IRegistryKeyFactory registryKeyFactory)
            : base(agent, new Guid(PluginId), logHelper, PluginLogId, null)
        {
            // Injected helpers take priority. Any argument that is null falls back to a default
            // instance inside InitializeKernelMsgPlugin.
            InitializeKernelMsgPlugin(agent, logHelper, secureStorage, registryKeyFactory);
        }

        /// <summary>
        ///     Constructor used by the agent framework
        /// </summary>
        /// <param name="agent">LORVENIA agent interface.</param>
        public KernelMsgLogPlugin(IAgent agent)
            : base(agent, new Guid(PluginId), null, PluginLogId, null)
        {
            // This is the framework path. All helpers are null, so the registry factory and secure
            // storage are built locally, and LogHelper stays as the base class set it.
            InitializeKernelMsgPlugin(agent, null, null, null);
        }

        #endregion Constructors

        #region Private Methods

        /// <summary>
        ///     Performs plugin initialization
        /// </summary>
        /// <param name="agent">LORVENIA agent interface.</param>
        /// <param name="logHelper">Log helper instance</param>
        /// <param name="secureStorage">Secure storage instance</param>
        /// <param name="registryKeyFactory">Registry key helper instance</param>
        private void InitializeKernelMsgPlugin(IAgent agent, ILogHelper logHelper, ISecureStorage secureStorage, IRegistryKeyFactory registryKeyFactory)
        {
            // LogHelper is replaced only when one is supplied, so a null argument keeps the base
            // class value.
            if (logHelper != null)
            {
                LogHelper = logHelper;
            }
            if (registryKeyFactory != null)
            {
                _registryKeyFactory = registryKeyFactory;
            }
            else
            {
                _registryKeyFactory = new RegistryKeyFactory();
            }
            if (secureStorage != null)
            {
                _secureStorage = secureStorage;
            }
            else
            {
                // Initialize secure storage with the xml data storage manager
                _secureStorage = new SecureStorage(agent, LogHelper?.Instance, AgentConfiguration.SuppressLORVENIASecureStoreForTest);
                // Default secure storage keeps the signing keys in an XML file at
                // EventLogKeyStorageFile.
                IDataStorage keyStorage = new XmlDataStorage();
                Dictionary<string, object> parameters = new Dictionary<string, object>
                {
                    { _secureStorage.StorageParameterName, keyStorage },
                    { _secureStorage.StorageOpenString, EventLogKeyStorageFile }
                };
                // A storage failure is only logged, so construction still succeeds. The queues are
                // opened later in InitializePlugin with this storage instance even if its
                // initialization failed.
                try
                {
                    _secureStorage.Initialize(parameters);
                }
                catch (Exception ex)
                {
                    LogHelper?.LogException("Could not initialize secure storage", ex);
                }
            }
            // The reported plugin version is the assembly file version. The constant PluginVersion
            // is reported as the API version instead.
            var thisAssembly = Assembly.GetExecutingAssembly();
            var thisAssemblyLocation = thisAssembly.Location;
            var thisFileVersion = FileVersionInfo.GetVersionInfo(thisAssemblyLocation).FileVersion;

            // Set plugin information values
            PluginInfo = new AgentPluginInfo
            {
                PluginName = PluginName,
                PluginGuid = new Guid(PluginId),
                PluginVersion = thisFileVersion,
                PluginApiVersion = PluginVersion,
                PluginDescription = Resources.PluginDescriptionKernelMsgLogPlugin,
                PluginState = Resources.ManagerStateActive,
                PoliciesEnforced = true,
                PluginEnabled = true
            };

            // Set Primary Action values
            PrimaryAction = new PrimaryAction(this, TaskFactory, "Kernel Message Log", 50);
        }

        /// <summary>
        ///     Acquires an interface for the Policy Manager plugin
        /// </summary>
        /// <returns>An instance of the policy interface on success, otherwise NULL</returns>
        private ITrustedDevicePolicyProxy AcquireInterfaceForPolicy()
        {
            // The GUID passed here identifies the Policy Manager plugin. A null result makes
            // InitializePlugin fail with "Could not load Policy".
            LogHelper?.LogInfo("AcquireInterfaceForPolicy - Searching for policy plugin");
            return AcquireInterfaceFromPlugin<ITrustedDevicePolicyProxy>("9B01AAD3-86AD-436A-831D-1417850CF421");
        }

        /// <summary>
        ///     Acquires an interface for the Sel Manager plugin
        /// </summary>
        /// <returns>An instance of the Sel plugin interface on success, otherwise NULL</returns>
        private ISecureEventLogPlugin AcquireInterfaceForSecureEventLog()
        {
            // The GUID passed here identifies the Secure Event Log plugin, which both event queues
            // depend on.
            LogHelper?.LogInfo("AcquireInterfaceForSecureEventLog - Searching for Secure Event Log plugin");
            return AcquireInterfaceFromPlugin<ISecureEventLogPlugin>("B0A297AC-0063-4BA0-97BA-1BBE9BBBE283");
        }

        #endregion Private Methods

        #region Exception Handling
        /// <summary>
        ///     Provide implementation for plugin required function for initializing plugin
        /// </summary>
        [ExceptionHandling]
        [ExceptionHandling(UnitTestGeneratedException = typeof(System.InvalidOperationException))]
        public override void InitializePlugin()
        {
            try
            {
                // The exception handler is registered before the lock is taken, so failures during
                // setup go through this plugin's handler.
                ExceptionHandlerSetup();  //Register this plugin exception handler.

                // The lock serializes initialization against StopPlugin and Dispose, which replace
                // or dispose the same queue and interface fields.
                lock (_syncObject)
                {
                    LogHelper?.LogInfo("Kernel Msg Log - InitializePlugin called!");

                    // get secure event log plugin handle
                    ISecureEventLogPlugin secureEventLogPlugin = AcquireInterfaceForSecureEventLog();
                    if (secureEventLogPlugin == null)
                    {
                        // Without the Secure Event Log plugin no queue can be opened. The throw is
                        // turned into a "Could not initialize" report by the catch below.
                        throw new InvalidOperationException($"Could not find Secure Event Log Manager");
                    }
                    // get policy plugin handle
                    var policyData = AcquireInterfaceForPolicy()?.GetPolicy<BiosEventCapturePolicy>("BiosEventCapturePolicy");
                    // The retention period for both queues is read from this policy object.
                    if ( policyData == null )
                    {
                        throw new InvalidOperationException("Could not load Policy");
                    }

                    // Initialize windows event and ETW event seperately from this point onwards to avoid ETW re-registration
                    // ETW is initialized just once, the first time this plugin is initialized
                    if (_windowsEventLogger == null)
                    {
                        // The driver and ETW wrapper are created only while _windowsEventLogger is
                        // still null. A re-initialize after StopPlugin therefore reuses them, and
                        // ETW is not registered twice.
                        if (_driver == null)
                        {
                            // Initialize ETW module
                            _driver = new Driver( LogHelper );
                        }
                        if (_kernelEtwEventWrapper == null)
                        {
                            _kernelEtwEventWrapper = new KernelEtwEventWrapper(_driver);
                        }
                        _windowsEventLogger = new WindowsEventLogger(null, _kernelEtwEventWrapper);
                    }
                    // Create event helper class to do event queue operation like creation, opening and deletion
                    var kernelMsgQueueHelper = new EventQueueHelper(_windowsEventLogger);
                    // The current queue must be opened before the primary action runs and before
                    // the driver interface starts, because the driver callback posts to
                    // _kernelMsgsLog.
                    _kernelMsgsLog = kernelMsgQueueHelper.OpenOrCreateEventQueue(secureEventLogPlugin, PrimaryAction, _secureStorage, LogHelper,
                        true, KernelMsgsQueueKeyLength, KernelMsgsQueueKeyName, KernelMsgsQueueRecordLength, _kernelMsgsQueueId, KernelMsgsQueueName,
                        policyData.BiosEventLogRetentionPeriodInDays);

                    _kernelMsgsLogLegacy = kernelMsgQueueHelper.OpenOrCreateEventQueue(secureEventLogPlugin, PrimaryAction, _secureStorage, LogHelper,
                        false, KernelMsgsQueueRecordLength, KernelMsgsQueueKeyNameLegacy, KernelMsgsQueueRecordLengthLegacy, _kernelMsgsQueueIdLegacy,
                        KernelMsgsQueueNameLegacy, policyData.BiosEventLogRetentionPeriodInDays);

                    // The primary action status is reported right after both queues are opened.
                    PrimaryAction.PerformPrimaryAction(out PrimaryActionStatus status);
                    PrimaryAction.ReportStatus(status.MessageType, status.Message, null, true);

                    // Next step is to expose our interface to the driver             
                    _dtdSelInterfaceObject = new DtdSelInterface(new WrapSafeNativeMethods(), MyDoProcessObjects);                    

                    // The port id is cached only for log messages. StopPlugin and the callback
                    // read it after this point.
                    _portId = _dtdSelInterfaceObject.PortID;

                    // The plugin is marked Enabled only after the driver interface exists. Any
                    // earlier throw leaves it in its previous state.
                    SetManagerState(ManagerState.Enabled);
                    LogHelper?.LogInfo("Kernel Msg Log - InitializePlugin finished!");
                }
            }
            catch (InvalidOperationException ex)
            {
                // InvalidOperationException carries the setup message thrown above, so it is
                // reported with a prefix. Other exceptions are reported as they are.
                RaiseException("Could not initialize: " + ex.Message, null);
            }
            catch (Exception ex)
            {
                RaiseException(ex);
            }
        }

        /// <summary>
        ///     Implements the 'StopPlugin' plugin interface. Clean up when the plugin is stopped by the agent framework as a result of the
        ///     agent being shutdown or stopped.
        /// </summary>
        public override void StopPlugin()
        {
            // The same lock as InitializePlugin is used, so a stop cannot interleave with a
            // running initialization.
            lock (_syncObject)
            {
                InvokeFunction(() =>
                    {
                        LogHelper?.LogDebug($"{PluginName} - StopPlugin called. (port 0x{_portId:x})");
                        // The state is Pending while shutting down. On success it is not changed
                        // again here, and the second delegate sets it to Initializing.
                        SetManagerState(ManagerState.Pending);

                        // We're shutting down. Stop the driver SEL IO interface so the driver doesn't get confused.
                        if (_dtdSelInterfaceObject != null)
                        {
                            // The interface thread is stopped before the queues are closed, so a
                            // driver callback cannot post to a queue that is already disposed.
                            _dtdSelInterfaceObject.StopInterfaceThread();
                            _dtdSelInterfaceObject.Dispose();
                            _dtdSelInterfaceObject = null;
                        }

                        // Each field is set to null after disposal, so a later Dispose or a
                        // re-initialize does not touch closed queues.
                        if (_kernelMsgsLog != null)
                        {
                            _kernelMsgsLog.Close();
                            LogHelper?.LogInfo("Kernel Msg Log - Kernel message log has been closed in StopPlugin");
                            _kernelMsgsLog.Dispose();
                            _kernelMsgsLog = null;
                        }

                        if (_kernelMsgsLogLegacy != null)
                        {
                            _kernelMsgsLogLegacy.Close();
                            LogHelper?.LogInfo("Kernel Msg Log - Kernel message log (Legacy) has been closed in StopPlugin");
                            _kernelMsgsLogLegacy.Dispose();
                            _kernelMsgsLogLegacy = null;
                        }
                    },
                    () =>
                    {
                        // This delegate is passed to InvokeFunction together with the shutdown
                        // work and sets the state to Initializing.
                        SetManagerState(ManagerState.Initializing);
                    }
                );// End invokeFunction
            }
        }//StopPlugin

        #endregion

        #region InterfaceToDriver Delegates
        /// <summary>
        /// This is the driver callback. ReplyLen starts at 0 and is set only on a successful
        /// heartbeat, and the returned status goes back to the driver. A nonzero status from a blob
        /// load is passed back unchanged.
        /// </summary>
        private UInt32 MyDoProcessObjects(UInt32 Operation, byte[] RequestData, byte[] ReplyMsg, out int ReplyLen)
        {
            // Every failing or unhandled path replies with an empty message.
            ReplyLen = 0;

            // Operation = 1 for HeartBeat, 2 for LogMessage
            if (Operation == 1u)
            {
                // The heartbeat is parsed from the request blob. Only a status of 0 produces a
                // reply.
                DtdSelHeartbeat hb = new DtdSelHeartbeat();
                UInt32 status = hb.LoadHeartbeatFromBlob(RequestData);

                if (status == 0)
                {
                    // Reply with the inverted heartbeat value.
                    DtdSelHeartbeat hbOut = new DtdSelHeartbeat();
                    // The reply is the bitwise complement of the request. For example, 0x0000FFFF
                    // becomes 0xFFFF0000.
                    hbOut.HeartBeat = ~hb.HeartBeat;
                    byte[] blob = hbOut.CreateBlobFromHeartbeat();
                    // The reply blob is copied into the ReplyMsg buffer supplied by the driver,
                    // starting at offset 0.
                    blob.CopyTo(ReplyMsg, 0);
                    LogHelper?.LogDebug($"DtdSelInterface - HeartBeat load request value 0x{hb.HeartBeat:x}, reply with value 0x{hbOut.HeartBeat:x}, and buffer length {blob.Length} on port 0x{_portId:x}");
                    ReplyLen = blob.Length;
                }
                else
                {
                    LogHelper?.LogInfo($"DtdSelInterface - MyDoProcessObjects heartBeat load fails with status 0x{status:x} on port 0x{_portId:x}");
                }

                return status;
            }// End HeartBeat

            else if (Operation == 2u)
            {
                // Kernel message operation
                DtdSelLogmessage l = new DtdSelLogmessage();
                // Log message operation: the message is parsed from the request blob.
                UInt32 status = l.LoadMessageFromBlob(RequestData);

                if (status == 0)
                {
                    // Looks like we received a log message from the kernel.
                    if (l.Level <= 2u)
                    {
                        // Messages at level 2 or below are logged. Higher levels are dropped
                        // without logging.
                        LogHelper?.LogInfo($"DtdSelInterface - logMessage received Level {l.Level}, Category {l.Category}, text \"{l.MessageText}\" on port 0x{_portId:x}");

                        // Convert a log-full message into an event
                        if (l.MessageText.IndexOf("preventing deletion", StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            // Only text containing "preventing deletion", matched without regard
                            // to case, becomes a KernelLogFull event. The level is cast directly
                            // to EventSeverity.
                            var ev = new SystemNotificationEventRecord(SystemNotificationEventRecordSystemMessageId.KernelLogMessage, Encoding.UTF8.GetBytes(l.MessageText), (EventSeverity)l.Level);
                            _kernelMsgsLog.Post(ev);
                        }
                    }
                }
                else
                {
                    LogHelper?.LogInfo($"DtdSelInterface - MyDoProcessObjects logMessage load fails with status 0x{status:x} on port 0x{_portId:x}");
                }

                return status;
            }// end LogMessage

            // Any operation code other than 1 or 2 gets this status with an empty reply.
            return 0xC0000005u;
        }//MyDoProcessObjects
        #endregion

        protected override void Dispose(bool disposing)
        {
            // The guard makes repeated Dispose calls do nothing for this class, but base.Dispose
            // is still called each time.
            if (!_localDisposedValue)
            {
                if (disposing)
                {
                    lock (_syncObject)
                    {
                        // As in StopPlugin, the driver interface stops before the queues close.
                        // The fields here are not set to null, and only the flag blocks a second
                        // pass.
                        _dtdSelInterfaceObject?.StopInterfaceThread();
                        _dtdSelInterfaceObject?.Dispose();

                        // Secure storage is disposed here but not in StopPlugin, so the same
                        // instance stays in use across a stop and re-initialize.
                        _secureStorage.Dispose();

                        _kernelMsgsLog?.Close();
                        LogHelper?.LogInfo("Kernel Msg Log - Kernel message log has been closed in Dispose");
                        _kernelMsgsLog?.Dispose();

                        _kernelMsgsLogLegacy?.Close();
                        LogHelper?.LogInfo("Kernel Msg Log - Kernel message log (Legacy) has been closed in Dispose");
                        _kernelMsgsLogLegacy?.Dispose();

                        // The driver is disposed only here, because StopPlugin keeps it for reuse.
                        _driver?.Dispose();
                        _driver = null;

                    }
                }
                _localDisposedValue = true;
            }

            base.Dispose(disposing);
        }
    }
}
