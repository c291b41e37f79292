/*
 * Runs a BIOS event capture plugin. It rebuilds the last recorded BIOS attribute state from signed
 * event queues, then samples the current state on a timer or on request and passes it to change
 * handlers that write new records. InitializePlugin must run first: it gets the secure event log
 * plugin and the policy, opens five queues, and starts a long-running task. That task reads the
 * queue fields and policy when it starts. The task reuses its collectors across restarts, and a
 * fault continuation restarts it a limited number of times. StopPlugin and Dispose take the same
 * lock as initialization, then cancel the task and close the queues.
 */
using DaldeLix.Common.Annotations;
using DaldeLix.Interfaces;
using Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture;
using Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;
using Torritix.TrustedDevice.Agent.Plugin.BiosAttributes;
using Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.Records;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.Constants;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Events;
using Torritix.TrustedDevice.Common.Helpers;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.TorritixBVInterface;
using Torritix.TrustedDevice.TorritixBVInterface.Interfaces;
using Torritix.TrustedDevice.IPC;
using Torritix.TrustedDevice.PolicyManager.Interfaces;
using Torritix.TrustedDevice.Sel.Interfaces;
using Torritix.TrustedDevice.SecureEventLog;
using Torritix.TrustedDevice.SecureEventLog.Interfaces;
using Torritix.TrustedDevice.SelCrypt;
using Torritix.TrustedDevice.SelCrypt.Interfaces;
using Torritix.TrustedDevice.SMBiosTableLib.TorritixCommand;
using Torritix.TrustedDevice.SMBiosTableLib.Implementations;
using Torritix.TrustedDevice.SMBiosTableLib.Interfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security;
using System.Threading;
using System.Threading.Tasks;
using Configuration = Torritix.TrustedDevice.Common.AgentConfiguration;
namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture
{
    [Plugin("C7BD74F0-52B2-4DD4-9356-A893A2700BE3", "BIOS Event Capture", Version = "1.0")]
    public partial class BiosEventCapturePlugin : TrustedDevicePluginBase
    {
        /// <summary>
        /// The constructors pass the plugin name, id, description, version and log id as literals
        /// with these same values, so a change here must be repeated there.
        /// </summary>
        private const string PluginName = "BIOS Event Capture";

        private const string PluginId = "C7BD74F0-52B2-4DD4-9356-A893A2700BE3";

        private const string PluginDescription = "BIOS Event Capture Plugin";

        private const string PluginVersion = "1.0";

        private const string PluginLogId = "BIOSEVTC";

        /// <summary>
        /// Loaded in InitializePlugin. It supplies the retention period for each queue and the PLDM
        /// attribute list given to the legacy PLDM collector.
        /// </summary>
        private BiosEventCapturePolicy _biosEventCapturePolicy;

        /// <summary>
        /// Serializes InitializePlugin, StopPlugin and Dispose against each other. The synthesis
        /// task does not take this lock.
        /// </summary>
        private readonly object _syncObject = new object();

        /// <summary>
        /// Queue for the current-format BIOS events. It is created if absent, and the
        /// EventLoggingChangeHandler writes to it.
        /// </summary>
        private IEventQueue _eventDALog;

        /// <summary>
        /// Opened with allowCreate false, so an existing legacy events queue is opened but none is
        /// created. In this file it is only opened, closed and disposed.
        /// </summary>
        private IEventQueue _eventDALogLegacy;

        /// <summary>
        /// Queue for the current-format attribute records. It is read twice at task start, once for
        /// numeric token state and once for PLDM state, and the AttributeLoggingChangeHandler
        /// writes to it.
        /// </summary>
        private IEventQueue _attributeDALog;

        private IEventQueue _attributeDALogLegacy;

        /// <summary>
        /// Queue for full PLDM records keyed by attribute name. It is read at task start, and the
        /// EventLoggingAllPldmChangeHandler writes to it.
        /// </summary>
        private IEventQueue _fullPldmEventLog;

        /// <summary>
        /// Replaced each time StartSynthesisTask runs, including restarts after a fault. StopPlugin
        /// cancels and waits on whichever task is current.
        /// </summary>
        private ICancellableTaskWrapper _synthesizeEventsTask;

        /// <summary>
        /// Counts faults over the whole life of the plugin and is compared with
        /// MaxSynthesisFaultCount in EventFaultedFunc.
        /// </summary>
        private int _synthesizeTaskFaultCount;

        private const int MaxSynthesisFaultCount = 3;

        /// <summary>
        /// Each queue id is passed to CreateEventQueue together with its matching name, key name,
        /// key length and record length constants below.
        /// </summary>
        private readonly Guid _biosEventsQueueId = new Guid("{B69D5E24-14C9-428A-B62E-CCDCCB20DDB1}");

        private readonly Guid _biosAttributesQueueId = new Guid("{64B75BDF-64C8-42B7-B6B8-07A560358C9A}");

        private readonly Guid _biosEventsQueueIdLegacy = new Guid("{56EA5450-60C1-4C3C-B2AE-E19A371F7EFB}");

        private readonly Guid _biosAttributesQueueIdLegacy = new Guid("{55A160A2-71D8-46C5-A681-B6290528F221}");

        private readonly Guid _fullPldmEventsQueueId = new Guid("{3A5218ED-B63B-4600-8948-9292C8DE176B}");

        /// <summary>
        /// Path of the XML file that backs the secure storage. Only the IAgent-only constructor
        /// uses it.
        /// </summary>
        private static string EventLogKeyStorageFile => Path.Combine(SecureLogConfig.TorritixDataFolder, "TrustedDevice", "BiosEvents", "private.xml");

        /// <summary>
        /// Set by InitializePlugin, which throws if the secure event log plugin cannot be found.
        /// CreateEventQueue needs it to open every queue.
        /// </summary>
        private ISecureEventLogPlugin _eventLogManager;

        /// <summary>
        /// Built in InitializePlugin only when still null, from the driver and the kernel ETW
        /// wrapper, each of which is also created only if null.
        /// </summary>
        private IWindowsEventLogger _windowsEventLogger;

        private IDriver _driver;

        private IKernelEtwEventWrapper _kernelEtwEventWrapper;

        /// <summary>
        /// Acquired on the synthesis task's first run if still null, and kept for later restarts.
        /// </summary>
        private IBiosAttributePlugin AttributePlugin { get; set; }

        /// <summary>
        /// Created on the first task run and kept afterwards, so a restarted task reuses the same
        /// collector instances and their settings.
        /// </summary>
        private IAttributeStateCollector AttributeStateCollector { get; set; }

        private IPldmStateCollector LegacyPldmStateCollector { get; set; }

        /// <summary>
        /// Unlike LegacyPldmStateCollector, this collector is built with null in place of the
        /// policy's PLDM attribute list.
        /// </summary>
        private IPldmStateCollector FullPldmStateCollector { get; set; }

        /// <summary>
        /// 43200 s is 12 hours; the minimum of 3600 s is 1 hour and the maximum of 172800 s is 48
        /// hours. The TimeSpan fields below hold the same limits.
        /// </summary>
        public const int DefaultTimeToWaitBetweenAttributeSweepsInSeconds = 43200;

        public const int MinimumTimeToWaitBetweenAttributeSweepsInSeconds = 3600;

        public const int MaximumTimeToWaitBetweenAttributeSweepsInSeconds = 172800;

        /// <summary>
        /// These TimeSpan fields refer to constants declared further down; that is valid because
        /// const values are fixed at compile time.
        /// </summary>
        private readonly TimeSpan _timeToWaitBetweenAttributeReadsMax = TimeSpan.FromMilliseconds(MaximumTimeToWaitBetweenAttributeReadsInMilliseconds);

        private readonly TimeSpan _timeToWaitBetweenAttributeReadsMin = TimeSpan.FromMilliseconds(MinimumTimeToWaitBetweenAttributeReadsInMilliseconds);

        private readonly TimeSpan _timeToWaitBetweenAttributeReadsDefault = TimeSpan.FromMilliseconds(DefaultTimeToWaitBetweenAttributeReadsInMilliseconds);

        private readonly TimeSpan _timeToWaitBetweenAttributeSweepsMax = TimeSpan.FromSeconds(MaximumTimeToWaitBetweenAttributeSweepsInSeconds);

        private readonly TimeSpan _timeToWaitBetweenAttributeSweepsMin = TimeSpan.FromSeconds(MinimumTimeToWaitBetweenAttributeSweepsInSeconds);

        private readonly TimeSpan _timeToWaitBetweenAttributeSweepsDefault = TimeSpan.FromSeconds(DefaultTimeToWaitBetweenAttributeSweepsInSeconds);

        /// <summary>
        /// Delay between reading single attributes. The default is 1 ms, the minimum is 0, and the
        /// maximum is 2000 ms (2 seconds).
        /// </summary>
        public const int DefaultTimeToWaitBetweenAttributeReadsInMilliseconds = 1;

        public const int MinimumTimeToWaitBetweenAttributeReadsInMilliseconds = 0;

        public const int MaximumTimeToWaitBetweenAttributeReadsInMilliseconds = 2000;

        /// <summary>
        /// Legacy queues use 512-byte records and 1024-bit signing keys. The current queues below
        /// add a "2" suffix to their names and key names and use 1024-byte records with 4096-bit
        /// keys.
        /// </summary>
        private const string BiosAttributesQueueNameLegacy = "BIOS Attributes";

        private const string BiosEventsQueueNameLegacy = "BIOS Events";

        private const int BiosEventsQueueRecordLengthLegacy = 512;

        private const int BiosAttributesQueueRecordLengthLegacy = 512;

        private const string EventBiosEventsQueueKeyNameLegacy = "BIOSEventSigningKey";

        private const int BiosEventsQueueKeyLengthLegacy = 1024;

        private const string BiosAttributesQueueKeyNameLegacy = "BIOSAttributeSigningKey";

        private const int BiosAttributesQueueKeyLengthLegacy = 1024;

        private const string BiosAttributesQueueName = "BIOS Attributes2";

        private const string BiosEventsQueueName = "BIOS Events2";

        private const int BiosEventsQueueRecordLength = 1024;

        private const int BiosAttributesQueueRecordLength = 1024;

        private const string EventBiosEventsQueueKeyName = "BIOSEventSigningKey2";

        private const int BiosEventsQueueKeyLength = 4096;

        private const string BiosAttributesQueueKeyName = "BIOSAttributeSigningKey2";

        private const int BiosAttributesQueueKeyLength = 4096;

        /// <summary>
        /// The full PLDM queue uses 4096-byte records and 4096-bit keys, which leaves room for a
        /// JSON value per attribute.
        /// </summary>
        private const string FullPldmBiosEventsQueueName = "BIOS PLDM Events";

        private const int FullPldmBiosEventsQueueRecordLength = 4096;

        private const string FullPldmBiosEventsQueueKeyName = "PLDMEventSigningKey";

        private const int FullPldmBiosEventsQueueKeyLength = 4096;

        /// <summary>
        /// Both constructors set this to EveryChange. The collectors built in the synthesis task
        /// pass EveryPass on their own and do not read this property.
        /// </summary>
        public LogFrequencySetting SupportedAttributeLogFrequency { get; }

        private readonly IRegistryKeyFactory _registryKeyFactory;

        private readonly ISecureStorage _secureStorage;

        /// <summary>
        /// Clamps desired into the range min to max, inclusive. For example, a desired 30 minutes
        /// with the sweep limits of 1 hour and 48 hours returns 1 hour, and 50 hours returns 48
        /// hours.
        /// </summary>
        private static TimeSpan RestrictTimeSpan(TimeSpan desired, TimeSpan min, TimeSpan max)
        {
            if (desired < min)
            {
                return min;
            }
            if (desired > max)
            {
                return max;
            }
            return desired;
        }

        /// <summary>
        /// Replays the attribute queue into a map from token to value. A later record for the same
        /// token overwrites an earlier one, so the value last seen in fetch order wins: token 0x10
        /// with value 1 and then value 2 ends as 2. A null queue or null fetch result gives an
        /// empty map.
        /// </summary>
        private IDictionary<ushort, ushort> ReadLastBiosAttributeStateFromEventLog(IConsumerEventQueue attributeEventQueue, CancellationToken cancellationToken)
        {
            IDictionary<ushort, ushort> dictionary = new Dictionary<ushort, ushort>();
            base.LogHelper?.LogVerbose("Reading event entries");
            IEnumerable<IEventData> events = attributeEventQueue?.Fetch(null, SeverityLevel.Information);
            if (events != null)
            {
                foreach (IEventData item in events)
                {
                    // Cancellation stops the replay early and returns whatever has been gathered
                    // so far.
                    if (cancellationToken.IsCancellationRequested)
                    {
                        break;
                    }
                    try
                    {
                        // This queue also holds PLDM records, which are logged here by type name
                        // and skipped. ReadLastPldmAttributeStateFromEventLog picks those up.
                        if (!(item is BiosAttributeEventRecord biosAttributeEventRecord))
                        {
                            base.LogHelper?.LogInfo("Event of type " + item.GetType().Name);
                            continue;
                        }
                        // Only records whose MessageId is 0 count as stored values. Other message
                        // ids are skipped.
                        if (biosAttributeEventRecord.MessageId != 0)
                        {
                            continue;
                        }
                        dictionary[biosAttributeEventRecord.Token] = biosAttributeEventRecord.Value;
                        base.LogHelper?.LogVerbose($"Bios Attribute Event 0x{biosAttributeEventRecord.Token:x} = {biosAttributeEventRecord.Value}");
                    }
                    catch (Exception ex)
                    {
                        // A record that fails to decode is logged and skipped, and the loop moves
                        // on to the next record.
                        base.LogHelper?.LogException("Error decoding existing BIOS event record", ex);
                    }
                }
            }
            base.LogHelper?.LogVerbose("Read all BIOS event entries");
            return dictionary;
        }

        /// <summary>
        /// Replays PLDM integer, enumeration and string records from the same attribute queue into
        /// a map keyed by attribute name. The last record for a name wins. Any other record type,
        /// including numeric token records, falls through with no branch and is ignored.
        /// </summary>
        private IDictionary<string, IPldmConsolidatedValue> ReadLastPldmAttributeStateFromEventLog(IConsumerEventQueue attributeEventQueue, CancellationToken cancellationToken)
        {
            IDictionary<string, IPldmConsolidatedValue> dictionary = new Dictionary<string, IPldmConsolidatedValue>();
            base.LogHelper?.LogVerbose("Reading PLDM event entries");
            IEnumerable<IEventData> events = attributeEventQueue?.Fetch(null, SeverityLevel.Information);
            if (events != null)
            {
                foreach (IEventData eventData in events)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        break;
                    }
                    try
                    {
                    if (eventData is BiosAttributePldmIntegerRecord biosAttributePldmIntegerRecord)
                    {
                        // The record's numeric token is turned back into the attribute name
                        // through the BIOSGeneratedEventCode mapping, which becomes the dictionary
                        // key.
                        string attributeName = PldmAttributeNameMap.NameForCode((BIOSGeneratedEventCode)biosAttributePldmIntegerRecord.Token);
                        PldmConsolidatedValue pldmConsolidatedValue = new PldmConsolidatedValue
                        {
                            AttributeName = attributeName,
                            AttributeType = PldmAttributeType.BiosInteger,
                            IntegerValue = biosAttributePldmIntegerRecord.Value
                        };
                        // Each rebuilt value is validated the same way as a freshly collected one.
                        // A stored record that fails validation throws here, and the record is
                        // logged and skipped.
                        pldmConsolidatedValue.Validate();
                        dictionary[attributeName] = pldmConsolidatedValue;
                        base.LogHelper?.LogVerbose($"PLDM Integer Attribute Event {attributeName} = {biosAttributePldmIntegerRecord.Value}");
                    }
                    else if (eventData is BiosAttributePldmEnumRecord biosAttributePldmEnumRecord)
                    {
                        string attributeName = PldmAttributeNameMap.NameForCode((BIOSGeneratedEventCode)biosAttributePldmEnumRecord.Token);
                        // Enumeration values are stored as one comma-joined string and split back
                        // into a list: "A,B" becomes ["A","B"]. An empty stored value becomes a
                        // single empty element.
                        string[] enumValues = biosAttributePldmEnumRecord.Value.Split(',');
                        PldmConsolidatedValue pldmConsolidatedValue = new PldmConsolidatedValue
                        {
                            AttributeName = attributeName,
                            AttributeType = PldmAttributeType.BiosEnumeration,
                            EnumerationValues = new List<string>(enumValues)
                        };
                        pldmConsolidatedValue.Validate();
                        dictionary[attributeName] = pldmConsolidatedValue;
                        base.LogHelper?.LogVerbose("PLDM Enumeration Attribute Event " + attributeName + " = " + biosAttributePldmEnumRecord.Value);
                    }
                    else if (eventData is BiosAttributePldmStringRecord biosAttributePldmStringRecord)
                    {
                        string attributeName = PldmAttributeNameMap.NameForCode((BIOSGeneratedEventCode)biosAttributePldmStringRecord.Token);
                        PldmConsolidatedValue pldmConsolidatedValue = new PldmConsolidatedValue
                        {
                            AttributeName = attributeName,
                            AttributeType = PldmAttributeType.BiosString,
                            StringValue = biosAttributePldmStringRecord.Value
                        };
                        pldmConsolidatedValue.Validate();
                        dictionary[attributeName] = pldmConsolidatedValue;
                        base.LogHelper?.LogVerbose("PLDM String Attribute Event " + attributeName + " = " + biosAttributePldmStringRecord.Value);
                    }
                    }
                    catch (Exception ex)
                    {
                        base.LogHelper?.LogException("Error decoding existing PLDM event record", ex);
                    }
                }
            }
            base.LogHelper?.LogVerbose("Read all event entries");
            return dictionary;
        }

        /// <summary>
        /// Replays the full PLDM queue into a map from PLDM name to the stored JSON text, which is
        /// kept unparsed. The last record per name wins. This reader has no per-record try/catch,
        /// so an exception while reading a record leaves the method.
        /// </summary>
        private IDictionary<string, string> ReadLastFullPldmAttributeStateFromEventLog(IConsumerEventQueue fullPldmEventQueue, CancellationToken cancellationToken)
        {
            IDictionary<string, string> dictionary = new Dictionary<string, string>();
            base.LogHelper?.LogVerbose("Reading Full PLDM event entries");
            IEnumerable<IEventData> events = fullPldmEventQueue?.Fetch(null, SeverityLevel.Information);
            if (events != null)
            {
                foreach (IEventData item in events)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        break;
                    }
                    if (item is PldmEventRecord pldmEventRecord)
                    {
                        dictionary[pldmEventRecord.PldmName] = pldmEventRecord.ValueJson;
                        base.LogHelper?.LogVerbose("PLDM Event " + pldmEventRecord.PldmName + " = " + pldmEventRecord.ValueJson);
                    }
                }
            }
            base.LogHelper?.LogVerbose("Read all Full PLDM event entries");
            return dictionary;
        }

        /// <summary>
        /// Used only to put a method name into log messages. Any reflection failure yields null,
        /// and the message then has no name in it.
        /// </summary>
        private static string? GetMethodNameOfFunc(Func<bool> func)
        {
            try
            {
                return func.Method.Name;
            }
            catch (Exception)
            {
                // This failing has no impact on this code being run, just for debug messages
                return null;
            }
        }

        /// <summary>
        /// Runs a configuration getter. A SecurityException or any other exception is logged and
        /// turned into false, so a setting that cannot be read counts as off.
        /// </summary>
        private bool GetRegValueWrapper(Func<bool> func)
        {
            try
            {
                return func();
            }
            catch (SecurityException ex)
            {
                base.LogHelper?.LogException($"Failed to read registry value while determining {GetMethodNameOfFunc(func)} due to security settings", ex);
                return false;
            }
            catch (Exception ex)
            {
                base.LogHelper?.LogException("Failed to read registry value while determining " + GetMethodNameOfFunc(func) + " due to unknown reason", ex);
                return false;
            }
        }

        /// <summary>
        /// Body of the long-running synthesis task. It rebuilds stored state, builds the handlers
        /// and collectors, then loops once per sweep until cancelled or until no attribute plugin
        /// is available. An exception outside the inner try faults the task and triggers
        /// EventFaultedFunc.
        /// </summary>
        private void SynthesizeBiosAttributeEventsThread(CancellationToken threadCancellationToken)
        {
            base.LogHelper?.LogVerbose("EventThread running");
            base.LogHelper?.LogVerbose("Reading any events from BIOS attribute event log");
            // Stored state is read before the handlers are built, so the first comparison runs
            // against what was last logged rather than against an empty state.
            IDictionary<ushort, ushort> eventState = ReadLastBiosAttributeStateFromEventLog(_attributeDALog as IConsumerEventQueue, threadCancellationToken);
            IDictionary<string, IPldmConsolidatedValue> eventStatePldm = ReadLastPldmAttributeStateFromEventLog(_attributeDALog as IConsumerEventQueue, threadCancellationToken);
            IDictionary<string, string> fullPldmEventState = ReadLastFullPldmAttributeStateFromEventLog(_fullPldmEventLog as IConsumerEventQueue, threadCancellationToken);
            // The same eventState and eventStatePldm dictionaries go to both this handler and the
            // attribute handler. The flags are read from configuration once per task start, so
            // changed settings take effect only when the task is restarted.
            EventLoggingChangeHandler eventLoggingChangeHandler = new EventLoggingChangeHandler(_eventDALog, eventState, eventStatePldm, base.LogHelper)
            {
                LogPrettyEventChange = GetRegValueWrapper(() => Configuration.ShouldLogEventLogPrettyMessages),
                LogUndeterminedEventCodes = GetRegValueWrapper(() => Configuration.ShouldLogEventUndeterminedCodes),
                LogWhenUnchanged = GetRegValueWrapper(() => Configuration.ShouldLogEventCodeUnchanged)
            };
            AttributeLoggingChangeHandler attributeLoggingChangeHandler = new AttributeLoggingChangeHandler(_attributeDALog, eventState, eventStatePldm, base.LogHelper)
            {
                LogNewlyMissingAttributes = GetRegValueWrapper(() => Configuration.ShouldLogNewMissingAttributes),
                LogUnchanged = GetRegValueWrapper(() => Configuration.ShouldLogUnchangedAttributes)
            };
            EventLoggingAllPldmChangeHandler eventLoggingAllPldmChangeHandler = new EventLoggingAllPldmChangeHandler(_fullPldmEventLog, fullPldmEventState, base.LogHelper)
            {
                LogPrettyEventChange = GetRegValueWrapper(() => Configuration.ShouldLogEventLogPrettyMessages),
                LogWhenUnchanged = GetRegValueWrapper(() => Configuration.ShouldLogUnchangedAttributes)
            };
            // The full PLDM handler is left out of this list. It gets only the full PLDM state, in
            // a separate call inside the loop.
            IEnumerable<IAttributeChangeHandler> changeHandlers = new List<IAttributeChangeHandler>
            {
                eventLoggingChangeHandler,
                attributeLoggingChangeHandler
            };
            if (AttributePlugin == null)
            {
                AttributePlugin = AcquireInterfaceForBiosAttribute();
            }
            if (AttributeStateCollector == null)
            {
                AttributeStateCollector = new AttributeStateCollector(AttributePlugin, base.LogHelper, LogFrequencySetting.EveryPass, TimeToWaitBetweenAttributeReads);
            }
            if (LegacyPldmStateCollector == null)
            {
                // The legacy PLDM collector is limited to the policy's PldmSupportedAttributes
                // list. Both PLDM collectors use no delay between reads.
                LegacyPldmStateCollector = new PldmStateCollector(AttributePlugin, base.LogHelper, LogFrequencySetting.EveryPass, LogFrequencySetting.EveryPass, TimeSpan.Zero, _biosEventCapturePolicy.PldmSupportedAttributes);
            }
            if (FullPldmStateCollector == null)
            {
                FullPldmStateCollector = new PldmStateCollector(AttributePlugin, base.LogHelper, LogFrequencySetting.EveryPass, LogFrequencySetting.EveryPass, TimeSpan.Zero, null);
            }
            while (!threadCancellationToken.IsCancellationRequested)
            {
                if (AttributePlugin != null)
                {
                    // WaitAny returns 0 when cancelled and 1 when a primary action is requested.
                    // On timeout it returns WaitHandle.WaitTimeout, which takes the default
                    // branch, so a scan runs at least once per TimeToWaitBetweenAttributeSweeps.
                    switch (WaitHandle.WaitAny(new WaitHandle[2]
                            {
                        threadCancellationToken.WaitHandle,
                        base.PrimaryAction.PerformActionEvent
                            }, TimeToWaitBetweenAttributeSweeps))
                    {
                        case 0:
                            base.LogHelper?.LogVerbose("Skipping processing of BIOS Event Capture since the service is stopping");
                            // Continue goes back to the loop condition, which is now false, so the
                            // loop ends.
                            continue;
                        case 1:
                            base.LogHelper?.LogVerbose("Perform requested BIOS Event Capture");
                            base.PrimaryAction.ReportStatus(PrimaryActionStatusType.Running, "Performing BIOS Event Capture scan on request", null, suppressDuplicates: true);
                            break;
                        default:
                            base.LogHelper?.LogVerbose("Perform interval BIOS Event Capture");
                            base.PrimaryAction.ReportStatus(PrimaryActionStatusType.Running, "Performing BIOS Event Capture scan on timed interval", null, suppressDuplicates: true);
                            break;
                    }

                    // The read delay is copied in on every pass, so a new value applies without
                    // rebuilding the collector. This happens only when the collector is the
                    // concrete AttributeStateCollector type.
                    if (AttributeStateCollector is AttributeStateCollector attributeStateCollector)
                    {
                        attributeStateCollector.TimeToWaitBetweenAttributeReads = TimeToWaitBetweenAttributeReads;
                    }
                    try
                    {
                        // Collection runs in a fixed order: full PLDM, then legacy PLDM, then
                        // numeric tokens. A collection that ends with cancellation is not passed
                        // to any handler.
                        IDictionary<string, IPldmConsolidatedValue> fullPldmState = FullPldmStateCollector.GetCurrentState(this, threadCancellationToken);
                        if (threadCancellationToken.IsCancellationRequested)
                        {
                            base.LogHelper?.LogVerbose("Cancelled full PLDM attribute collection");
                            continue;
                        }
                        eventLoggingAllPldmChangeHandler.AttributesChanged(fullPldmState);
                        IDictionary<string, IPldmConsolidatedValue> pldmState = LegacyPldmStateCollector.GetCurrentState(this, threadCancellationToken);
                        if (threadCancellationToken.IsCancellationRequested)
                        {
                            base.LogHelper?.LogVerbose("Cancelled legacy PLDM attribute collection");
                            continue;
                        }
                        // Both handlers receive the legacy PLDM state here and the numeric token
                        // state below, through separate AttributesChanged calls.
                        foreach (IAttributeChangeHandler changeHandler in changeHandlers)
                        {
                            changeHandler.AttributesChanged(pldmState);
                        }
                        IDictionary<ushort, ushort> eventDetailsState = AttributeStateCollector.GetCurrentState(this, threadCancellationToken);
                        if (threadCancellationToken.IsCancellationRequested)
                        {
                            base.LogHelper?.LogVerbose("Cancelled BIOS attribute collection");
                            continue;
                        }
                        foreach (IAttributeChangeHandler changeHandler in changeHandlers)
                        {
                            changeHandler.AttributesChanged(eventDetailsState);
                        }
                        // UpdatedBiosEvents collects entries from both calls in this pass. It is
                        // serialized with enum names as strings for the status detail and then
                        // cleared, so the next report counts only its own pass. For example, three
                        // entries give "Processed 3 events".
                        base.PrimaryAction.PrimaryActionCompleted(out PrimaryActionStatus _);
                        string detail = JsonConvert.SerializeObject(eventLoggingChangeHandler.UpdatedBiosEvents, new StringEnumConverter());
                        base.PrimaryAction.ReportStatus(PrimaryActionStatusType.Success, $"{base.PrimaryAction.Description} has completed - Processed {eventLoggingChangeHandler.UpdatedBiosEvents.Count} events", detail, suppressDuplicates: true);
                        eventLoggingChangeHandler.UpdatedBiosEvents.Clear();
                    }
                    catch (Exception ex)
                    {
                        base.LogHelper?.LogException("Error processing BIOS Event Capture", ex);
                        base.PrimaryAction.ReportStatus(PrimaryActionStatusType.Failed, base.PrimaryAction.Description + " has failed - " + ex.Message, null, suppressDuplicates: true);
                    }
                    base.LogHelper?.LogVerbose("Completed processing all attributes and events");
                    continue;
                }
                // When no attribute plugin is available, the task reports the error and returns
                // normally. Because it does not fault, it is not restarted.
                base.PrimaryAction.LogAndReportError("Failed to locate the BIOS Attribute Plugin");
                break;
            }
            base.LogHelper?.LogVerbose("EventThread stopping");
        }

        /// <summary>
        /// Constructor that takes its storage and registry factory from the caller. Unlike the
        /// IAgent-only constructor, it does not initialize the secure storage. PluginVersion comes
        /// from the file version of the executing assembly.
        /// </summary>
        public BiosEventCapturePlugin(IAgent agent, ILogHelper logHelper, ISecureStorage secureStorage, IRegistryKeyFactory registryKeyFactory)
            : base(agent, new Guid("C7BD74F0-52B2-4DD4-9356-A893A2700BE3"), logHelper, "BIOSEVTC", null)
        {
            base.LogHelper = logHelper;
            _secureStorage = secureStorage;
            _registryKeyFactory = registryKeyFactory;
            SupportedAttributeLogFrequency = LogFrequencySetting.EveryChange;
            string fileVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
            base.PluginInfo = new DaldeLix.Common.AgentPluginInfo
            {
                PluginName = "BIOS Event Capture",
                PluginGuid = new Guid("C7BD74F0-52B2-4DD4-9356-A893A2700BE3"),
                PluginVersion = fileVersion,
                PluginApiVersion = "1.0",
                PluginDescription = "BIOS Event Capture Plugin",
                PluginState = Resources.ManagerStateActive,
                PoliciesEnforced = true,
                PluginEnabled = true
            };
            CreatePrimaryAction();
        }

        /// <summary>
        /// Presets the current-format queues and clears the legacy ones. InitializePlugin assigns
        /// all five queue fields again from CreateEventQueue, so these values last only until it
        /// runs.
        /// </summary>
        public BiosEventCapturePlugin(IAgent agent, ILogHelper logHelper, ISecureStorage secureStorage, IRegistryKeyFactory registryKeyFactory, IEventQueue eventLog, IEventQueue attributeLog)
            : this(agent, logHelper, secureStorage, registryKeyFactory)
        {
            _eventDALog = eventLog;
            _attributeDALog = attributeLog;
            _eventDALogLegacy = null;
            _attributeDALogLegacy = null;
        }

        /// <summary>
        /// Passes no log helper to the base class, so every log call here goes through
        /// null-conditional access. It builds its own registry factory and XML-backed secure
        /// storage at EventLogKeyStorageFile. A failure to initialize storage is logged, and
        /// construction continues.
        /// </summary>
        public BiosEventCapturePlugin(IAgent agent)
            : base(agent, new Guid("C7BD74F0-52B2-4DD4-9356-A893A2700BE3"), null, "BIOSEVTC", null)
        {
            string fileVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
            base.PluginInfo = new DaldeLix.Common.AgentPluginInfo
            {
                PluginName = "BIOS Event Capture",
                PluginGuid = new Guid("C7BD74F0-52B2-4DD4-9356-A893A2700BE3"),
                PluginVersion = fileVersion,
                PluginApiVersion = "1.0",
                PluginDescription = "BIOS Event Capture Plugin",
                PluginState = Resources.ManagerStateActive,
                PoliciesEnforced = true,
                PluginEnabled = true
            };
            if (_registryKeyFactory == null)
            {
                _registryKeyFactory = new RegistryKeyFactory();
            }
            _secureStorage = new SecureStorage(agent, base.LogHelper?.Instance, false);
            SupportedAttributeLogFrequency = LogFrequencySetting.EveryChange;
            Dictionary<string, object> storageParameters = new Dictionary<string, object>
            {
                [_secureStorage.StorageParameterName] = new XmlDataStorage(),
                [_secureStorage.StorageOpenString] = EventLogKeyStorageFile
            };
            try
            {
                _secureStorage.Initialize(storageParameters);
            }
            catch (Exception ex)
            {
                base.LogHelper?.LogException("Could not initialize secure storage", ex);
            }
            CreatePrimaryAction();
        }

        private void CreatePrimaryAction()
        {
            // Every constructor ends here, so PrimaryAction is set before InitializePlugin or the
            // synthesis task uses it.
            base.PrimaryAction = new PrimaryAction(this, base.TaskFactory, "BIOS Event Capture scan", 50);
        }

        /// <summary>
        /// allowCreate decides whether a missing queue is created or just not opened. The helper
        /// gets the event log manager, so _eventLogManager must already be set.
        /// </summary>
        private IEventQueue CreateEventQueue(bool allowCreate, int keyLength, string keyName, int recordLength, Guid queueId, string queueName, uint retentionPeriodInDays, IWindowsEventLogger windowsEventLogger)
        {
            return new EventQueueHelper(windowsEventLogger).OpenOrCreateEventQueue(_eventLogManager, base.PrimaryAction, _secureStorage, base.LogHelper, allowCreate, keyLength, keyName, recordLength, queueId, queueName, retentionPeriodInDays);
        }

        private ITrustedDevicePolicyProxy AcquireInterfaceForPolicy()
        {
            base.LogHelper?.LogInfo("AcquireInterfaceForPolicy - Searching for policy plugin");
            // Looks up the policy plugin by its plugin GUID. A null result leads InitializePlugin
            // to fail with "Could not load Policy".
            return AcquireInterfaceFromPlugin<ITrustedDevicePolicyProxy>("9B01AAD3-86AD-436A-831D-1417850CF421");
        }

        private ISecureEventLogPlugin AcquireInterfaceForSecureEventLog()
        {
            base.LogHelper?.LogInfo("AcquireInterfaceForSecureEventLog - Searching for Secure Event Log plugin");
            return AcquireInterfaceFromPlugin<ISecureEventLogPlugin>("B0A297AC-0063-4BA0-97BA-1BBE9BBBE283");
        }

        private IBiosAttributePlugin AcquireInterfaceForBiosAttribute()
        {
            base.LogHelper?.LogInfo("AcquireInterfaceForSecureEventLog - Searching for BIOS Attribute plugin");
            return AcquireInterfaceFromPlugin<IBiosAttributePlugin>("9A8D9299-AAAB-4749-9B16-8CB91A00746D");
        }

        [ExceptionHandling(UnitTestGeneratedException = typeof(InvalidOperationException))]
        [Torritix.TrustedDevice.Common.DataObjects.ExceptionHandling]
        public override void InitializePlugin()
        {
            try
            {
                base.ExceptionHandlerSetup();
                lock (_syncObject)
                {
                    base.LogHelper?.LogInfo("BIOS Event Capture - InitializePlugin called!");
                    _eventLogManager = AcquireInterfaceForSecureEventLog();
                    if (_eventLogManager == null)
                    {
                        throw new InvalidOperationException("Could not find Secure Event Log Manager");
                    }
                    ITrustedDevicePolicyProxy trustedDevicePolicyProxy = AcquireInterfaceForPolicy();
                    _biosEventCapturePolicy = trustedDevicePolicyProxy?.GetPolicy<BiosEventCapturePolicy>("BiosEventCapturePolicy");
                    if (_biosEventCapturePolicy == null)
                    {
                        throw new InvalidOperationException("Could not load Policy");
                    }

                    if (_windowsEventLogger == null)
                    {
                        if (_driver == null)
                        {
                            _driver = new Driver(base.LogHelper);
                        }
                        if (_kernelEtwEventWrapper == null)
                        {
                            _kernelEtwEventWrapper = new KernelEtwEventWrapper(_driver);
                        }
                        _windowsEventLogger = new WindowsEventLogger(null, _kernelEtwEventWrapper);
                    }
                    // Events queues use BiosEventLogRetentionPeriodInDays and attribute queues use
                    // BiosAttributesLogRetentionPeriodInDays. Only the current-format queues may
                    // be created.
                    _eventDALog = CreateEventQueue(allowCreate: true, BiosEventsQueueKeyLength, EventBiosEventsQueueKeyName, BiosEventsQueueRecordLength, _biosEventsQueueId, BiosEventsQueueName, _biosEventCapturePolicy.BiosEventLogRetentionPeriodInDays, _windowsEventLogger);
                    _eventDALogLegacy = CreateEventQueue(allowCreate: false, BiosEventsQueueKeyLengthLegacy, EventBiosEventsQueueKeyNameLegacy, BiosEventsQueueRecordLengthLegacy, _biosEventsQueueIdLegacy, BiosEventsQueueNameLegacy, _biosEventCapturePolicy.BiosEventLogRetentionPeriodInDays, _windowsEventLogger);
                    _attributeDALog = CreateEventQueue(allowCreate: true, BiosAttributesQueueKeyLength, BiosAttributesQueueKeyName, BiosAttributesQueueRecordLength, _biosAttributesQueueId, BiosAttributesQueueName, _biosEventCapturePolicy.BiosAttributesLogRetentionPeriodInDays, _windowsEventLogger);
                    _attributeDALogLegacy = CreateEventQueue(allowCreate: false, BiosAttributesQueueKeyLengthLegacy, BiosAttributesQueueKeyNameLegacy, BiosAttributesQueueRecordLengthLegacy, _biosAttributesQueueIdLegacy, BiosAttributesQueueNameLegacy, _biosEventCapturePolicy.BiosAttributesLogRetentionPeriodInDays, _windowsEventLogger);
                    _fullPldmEventLog = CreateEventQueue(allowCreate: true, FullPldmBiosEventsQueueKeyLength, FullPldmBiosEventsQueueKeyName, FullPldmBiosEventsQueueRecordLength, _fullPldmEventsQueueId, FullPldmBiosEventsQueueName, _biosEventCapturePolicy.FullPldmEventLogRetentionPeriodInDays, _windowsEventLogger);
                    // Must follow queue creation, because the task reads the queue fields and the
                    // policy as soon as it starts.
                    StartSynthesisTask();
                    // The status of this first action is reported right away, before the plugin is
                    // marked Running.
                    base.PrimaryAction.PerformPrimaryAction(out PrimaryActionStatus status);
                    base.PrimaryAction.ReportStatus(status.MessageType, status.Message, null, suppressDuplicates: true);
                    SetManagerState(ManagerState.Running);
                    base.LogHelper?.LogInfo("BIOS Event Capture - InitializePlugin finished!");
                }
            }
            catch (InvalidOperationException ex)
            {
                RaiseException("Could not initialize: " + ex.Message, null);
            }
            catch (Exception ex)
            {
                RaiseException(ex);
            }
        }

        private void StartSynthesisTask()
        {
            // LongRunning keeps the sweep loop off the shared pool. Shutdown cancellation reaches
            // the loop as threadCancellationToken.
            _synthesizeEventsTask = base.TaskFactory.StartTask(SynthesizeBiosAttributeEventsThread, TaskCreationOptions.LongRunning, TaskScheduler.Current, base.PluginShutdownCancelToken);
            // Only a faulted task triggers a restart. A task that ends normally or is cancelled is
            // not restarted.
            _synthesizeEventsTask.ContinueWith(EventFaultedFunc, TaskContinuationOptions.OnlyOnFaulted, base.PluginShutdownCancelToken);
        }

        /// <summary>
        /// Restarts a faulted scan task up to two times. The third fault stops retrying. The count
        /// is never reset, so the limit applies over the life of the plugin, not to consecutive
        /// faults.
        /// </summary>
        private void EventFaultedFunc(ITaskWrapper faultedTask, CancellationToken cancellationToken)
        {
            if (++_synthesizeTaskFaultCount >= MaxSynthesisFaultCount)
            {
                base.LogHelper?.LogError($"Event synthesis task failed {_synthesizeTaskFaultCount} times, max retries achieved not retrying");
            }
            else if (!base.PluginShutdownCancelToken.IsCancellationRequested)
            {
                base.LogHelper?.LogError($"Event synthesis task failed {_synthesizeTaskFaultCount} times, retrying");
                StartSynthesisTask();
            }
            else
            {
                base.LogHelper?.LogError("Event synthesis task failed and plugin shutdown started, skipping retry");
            }
        }

        /// <summary>
        /// Cancels the task and waits for it before closing any queue, so the sweep loop is no
        /// longer writing when its queues close. Each queue field is set to null, so a later
        /// Dispose skips those queues.
        /// </summary>
        public override void StopPlugin()
        {
            lock (_syncObject)
            {
                InvokeFunction(delegate
                {
                    base.LogHelper?.LogDebug("BIOS Event Capture - StopPlugin called.");
                    SetManagerState(ManagerState.Stopping);
                    _synthesizeEventsTask?.Cancel();
                    _synthesizeEventsTask?.Wait();
                    if (_fullPldmEventLog != null)
                    {
                        _fullPldmEventLog.Close();
                        base.LogHelper?.LogInfo("BIOS Event Capture - PLDM Event log has been closed in StopPlugin");
                        _fullPldmEventLog.Dispose();
                        _fullPldmEventLog = null;
                    }
                    if (_eventDALog != null)
                    {
                        _eventDALog.Close();
                        base.LogHelper?.LogInfo("BIOS Event Capture - Event log has been closed in StopPlugin");
                        _eventDALog.Dispose();
                        _eventDALog = null;
                    }
                    if (_eventDALogLegacy != null)
                    {
                        _eventDALogLegacy.Close();
                        base.LogHelper?.LogInfo("BIOS Event Capture - Legacy Event log has been closed in StopPlugin");
                        _eventDALogLegacy.Dispose();
                        _eventDALogLegacy = null;
                    }
                    if (_attributeDALog != null)
                    {
                        _attributeDALog.Close();
                        base.LogHelper?.LogInfo("BIOS Event Capture - Attribute log has been closed in StopPlugin");
                        _attributeDALog.Dispose();
                        _attributeDALog = null;
                    }
                    if (_attributeDALogLegacy != null)
                    {
                        _attributeDALogLegacy.Close();
                        base.LogHelper?.LogInfo("BIOS Event Capture - Legacy Attribute log has been closed in StopPlugin");
                        _attributeDALogLegacy.Dispose();
                        _attributeDALogLegacy = null;
                    }
                }, delegate
                {
                    SetManagerState(ManagerState.Stopped);
                });
            }
        }

        #region IDisposable Support
        private bool _localDisposedValue = false;

        /// <summary>
        /// Runs the cleanup only once, guarded by _localDisposedValue, but always calls the base
        /// Dispose. It closes every queue that is still open, then disposes the secure storage, the
        /// queues, the task and the driver. The close messages are logged even when a queue is
        /// already null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_localDisposedValue)
            {
                if (disposing)
                {
                    lock (_syncObject)
                    {
                        _fullPldmEventLog?.Close();
                        base.LogHelper?.LogInfo("BIOS Event Capture - PLDM Event log has been closed in Dispose");
                        _eventDALog?.Close();
                        base.LogHelper?.LogInfo("BIOS Event Capture - Event log has been closed in Dispose");
                        _eventDALogLegacy?.Close();
                        base.LogHelper?.LogInfo("BIOS Event Capture - Legacy Event log has been closed in Dispose");
                        _attributeDALog?.Close();
                        base.LogHelper?.LogInfo("BIOS Event Capture - Attribute log has been closed in Dispose");
                        _attributeDALogLegacy?.Close();
                        base.LogHelper?.LogInfo("BIOS Event Capture - Legacy Attribute log has been closed in Dispose");
                        _secureStorage?.Dispose();
                        _fullPldmEventLog?.Dispose();
                        _eventDALog?.Dispose();
                        _attributeDALog?.Dispose();
                        _eventDALogLegacy?.Dispose();
                        _attributeDALogLegacy?.Dispose();
                        _synthesizeEventsTask?.Dispose();
                        _driver?.Dispose();
                        _driver = null;
                    }
                }
                _localDisposedValue = true;
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
