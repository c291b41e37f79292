namespace Torritix.TrustedDevice.Agent.Plugin.IOA.Implementations
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.IO;
    using System.Text;
    using System.Xml.Serialization;
    using DaldeLix.Interfaces;
    using Agent.Plugin.IOA.EventPayloads;
    using Agent.Plugin.IOA.EventRecords;
    using Agent.Plugin.IOA.Interfaces;
    using Torritix.TrustedDevice.Common;
    using Torritix.TrustedDevice.Common.Enums;
    using Sel.Interfaces;
    using SecureEventLog;
    using Sel.Common.Cryptography;
    using SecureEventLog.Interfaces;
    using SelCrypt;
    using SelCrypt.Interfaces;

    /// <summary>
    /// Provides an implementation of the <see cref="IThreatStateChangeProcessor"/> interface which handles
    /// publishing threat state changes and already-published attacks to Secure Event Log.
    /// </summary>
    public class SecureEventLogThreatStateChangeProcessor : IThreatStateChangeProcessor, IThreatStateChangeFilterer, IDisposable
    {
        /// <summary>
        /// Every use goes through ?., so a null logHelper only turns logging off.
        /// </summary>
        private readonly ILogHelper LogHelper;

        /// <summary>
        /// Provides an <see cref="IEventQueueController"/> instance which handles access to the Secure Event Log queue.
        /// </summary>
        private readonly IEventQueueController EventQueueController;

        /// <summary>
        /// Provides a unique ID for the queue. In this case it is 2EC77609-FF22-4D67-80F6-93B0ED670A38 in curly braces.
        /// </summary>
        private readonly Guid QueueGUID;

        /// <summary>
        /// Provides an <see cref="IEventQueue"/> instance which handles the active queue in Secure Event Log.
        /// </summary>
        private readonly IEventQueue EventQueue;

        /// <summary>
        /// Default record size (8Kb) for a Secure Event Log queue.
        /// </summary>
        private const int _defaultRecordLength = 8192;

        /// <summary>
        /// This is the override key or a 4096-bit RSA key, opened from secure storage or created
        /// there under "IoA Events_SigningKey".
        /// </summary>
        private readonly ISigningKey _signingKey;

        /// <summary>
        /// This is true only when opening the key threw KeyNotFoundException and Create then
        /// returned normally. It makes OpenOrCreateQueue create the queue instead of only opening
        /// it.
        /// </summary>
        private readonly bool _signingKeyWasCreated;

        /// <summary>
        /// The same signing parameters are passed to OpenQueue whether the queue is created or only
        /// opened.
        /// </summary>
        private readonly EventQueueSigningParameters _signingParameters;

        /// <summary>
        /// Queue metadata is a circular queue with 8192-byte records and the retention period given
        /// to the constructor.
        /// </summary>
        private readonly EventQueueMetadata _queueMetadata;

        /// <summary>
        /// This returns the dictionary the caller passed in. It is null when the constructor built
        /// its own, because _configData is assigned before the local is replaced.
        /// </summary>
        public Dictionary<string, object> ConfigData => _configData;

        /// <summary>
        /// Provides the <see cref="ISecureStorage"/> object used for managing the key of the Secure Event Log queue.
        /// </summary>
        public ISecureStorage SecureStorage => _secureStorage;

        /// <summary>
        /// Supplies the name used to reference the Secure Storage object in the config data dictionary.
        /// </summary>
        public const string SecureStorageConfigName = "SecureStorageObject";

        /// <summary>
        /// Provides the file name used for the XML file containing secure data.
        /// </summary>
        private const string _storageFile = "ioadata.xml";

        /// <summary>
        /// Supplies whether the <see cref="_secureStorage"/> field was created by <see cref="SecureEventLogThreatStateChangeProcessor"/>.
        /// If so we will take responsibility for disposing of it; if an external <see cref="ISecureStorage"/> object was provided to our constructor
        /// we will not explicitly attempt to dispose of that object.
        /// </summary>
        private readonly bool _secureStoragedWasCreated;

        /// <summary>
        /// Provides a dictionary containing configuration data relating to the secure storage solution used for IoA signing Key.
        /// </summary>
        private readonly Dictionary<string, object> _configData;

        /// <summary>
        /// Provides an <see cref="ISecureStorage"/> object to be used for managing a key for the Secure Event Log queue.
        /// </summary>
        private readonly ISecureStorage _secureStorage;

        /// <summary>
        /// Provides the fully-qualified name of the Secure Event Log queue.
        /// </summary>
        private readonly string QueueName = "IoA Events";

        /// <summary>
        /// Provides a mechanism for determining whether the serializer has successfully initialized
        /// and is ready to handle threat state changes.
        /// </summary>
        public bool Initialized => EventQueue != null;

        /// <summary>
        /// Provides a constructor for the <see cref="SecureEventLogThreatStateChangeProcessor"/> class.
        /// </summary>
        /// <param name="agent">
        /// Provides an instance of an agent from which to derive file system paths.
        /// </param>
        /// <param name="logHelper">
        /// Supplies an object to be used for logging purposes.
        /// </param>
        /// <param name="evtQueueController">
        /// Supplies a controller object used to create Secure Event Log queues.
        /// </param>
        /// <param name="retentionPeriodInDays">
        /// Supplies the maximum access age (in days) of logs to be retained. Use 0 if logs should never expire.
        /// </param>
        /// <param name="secureStoragePath">
        /// Supplies an optional directory for the secure storage file, taking precedence over the agent's data directory.
        /// </param>
        /// <param name="configData">
        /// Supplies a dictionary containing configuration data for a secure storage solution. This dictionary will be used
        /// if the method is creating its own secure storage object. Alternatively, if there is an existing storage object,
        /// the dictionary *must* contain the secure storage object in an item with the name SecureStorageConfigName.
        /// </param>
        /// <param name="signingKeyOverride">
        /// Supplies an optional <see cref="ISigningKey"/> to be used to override the signing key which will ultimately be used
        /// for IOA Event record signing.  If omitted a new RSA key is used, retrieved from persistent storage.
        /// </param>
        public SecureEventLogThreatStateChangeProcessor(IAgent agent, ILogHelper logHelper, IEventQueueController evtQueueController, uint retentionPeriodInDays, string secureStoragePath = null, Dictionary<string, object> configData = null, ISigningKey signingKeyOverride = null)
        {
            LogHelper = logHelper;
            EventQueueController = evtQueueController;
            QueueGUID = new Guid("{2EC77609-FF22-4D67-80F6-93B0ED670A38}");

            // secureStoragePath is applied second, so it wins over the agent's data directory.
            // With neither given, the path stays empty.
            string storageFilePath = string.Empty;
            if (agent != null)
            {
                storageFilePath = Path.Combine(agent.AgentDataDirectory, _storageFile);
            }

            if (secureStoragePath != null)
            {
                storageFilePath = Path.Combine(secureStoragePath, _storageFile);
            }

            // This is stored before the local configData is swapped for a built dictionary, so the
            // caller's value is kept as given.
            _configData = configData;

            // With no config, this class builds its own XML-backed SecureStorage at
            // storageFilePath and owns it. Dispose releases it only in this case.
            if (configData == null)
            {
                IDataStorage storage = new XmlDataStorage();
                _secureStorage = new SecureStorage(agent, LogHelper?.Instance, false);
                _secureStoragedWasCreated = true;
                configData = new Dictionary<string, object>
                {
                    { _secureStorage.StorageParameterName, storage },
                    { _secureStorage.StorageOpenString, storageFilePath }
                };
            }

            // A caller-supplied dictionary must hold the storage under SecureStorageObject.
            // Otherwise _secureStorage stays null and Initialize below throws. An injected storage
            // is never disposed here.
            if (configData.ContainsKey(SecureStorageConfigName))
            {
                _secureStorage = (ISecureStorage)configData[SecureStorageConfigName];
            }

            _secureStorage.Initialize(configData);

            // Create below builds the same name inline, so both must stay in step.
            string signingKeyName = QueueName + "_SigningKey";
            //
            // If they injected an ISigningKey instance, use it; otherwise start from a new RSA key.
            // Either way the key is then opened from secure storage (or created and saved there).
            //
            if (signingKeyOverride != null)
            {
                _signingKey = signingKeyOverride;
            }
            else
            {
                _signingKey = new RsaSigningKey(4096);
            }

            // Only KeyNotFoundException leads to creating a key. Any other failure is logged and
            // construction goes on with the key that was never opened.
            try
            {
                _signingKey.Open(_secureStorage, signingKeyName);
            }
            catch (KeyNotFoundException ke)
            {
                LogHelper?.LogDebug($"Caught {ke.Message} while retrieving {signingKeyName}");
                // The cause's type is not checked, so the whole inner-exception chain is logged
                // for diagnosis.
                for (Exception ie = ke.InnerException; ie != null; ie = ie.InnerException)
                {
                    LogHelper?.LogDebug($"Inner exception {ie.Message}");
                }

                // ^-- Can't check for inner exception being FileNotFoundException, since it's internal struct :-(
                //     It's a pretty internal detail anyway.  Just recreate the key and put it back in secure storage...

                try
                {
                    _signingKey.Create(_secureStorage, $"{QueueName}_SigningKey");   // save for future retrievals
                    // This is set only after Create returns. If Create throws, the flag stays
                    // false and the queue is only opened.
                    _signingKeyWasCreated = true;   // Just in case we need to know to create a new Secure Event Log queue.  A new key implies a new queue...
                }
                catch (Exception e)
                {
                    LogHelper?.LogException($"Caught exception while creating {signingKeyName}", e);
                }
            }
            catch (Exception e)
            {
                LogHelper?.LogException("Unexpected exception occurred while opening key", e);
            }
            // 
            // Now create data structures needed for the queue (more specifically: signing)
            // 
            _signingParameters = new EventQueueSigningParameters
            {
                SignaturePadding = SecureEventLogSignaturePaddingAlgorithm.PKCS1,
                SigningAlgorithm = SecureEventLogSigningAlgorithm.Rsa,
                SigningKey = _signingKey.GetBytes(),
                SigningKeyLengthInBytes = _signingKey.PrivateKey.Modulus.Length,
                HashAlgorithm = SecureEventLogHashAlgorithm.Sha256
            };

            // A retention period of 0 means records never expire.
            _queueMetadata = new EventQueueMetadata
            {
                QueueType = EventQueueType.Circular,
                RecordLength = _defaultRecordLength,
                RetentionPeriodInDays = retentionPeriodInDays,
            };

            if (retentionPeriodInDays > 0)
            {
                LogHelper?.LogDebug($"Retaining IoA SEL logs for {retentionPeriodInDays} day(s)");
            }
            else
            {
                LogHelper?.LogDebug("Retaining IoA SEL logs forever");
            }

            // The queue is opened last because it needs the signing parameters and metadata above.
            // A null result leaves Initialized false and turns later processing into logged
            // no-ops.
            EventQueue = OpenOrCreateQueue();
        }

        /// <summary>
        /// A destructor for the <see cref="SecureEventLogThreatStateChangeProcessor"/> class.
        /// </summary>
        ~SecureEventLogThreatStateChangeProcessor()
        {
            // The finalizer passes false, so managed members are never touched from the finalizer
            // thread.
            Dispose(disposing: false);
        }

        /// <summary>
        /// Opens or creates the Secure Event Log queue.
        /// </summary>
        private IEventQueue OpenOrCreateQueue()
        {
            // Every failure is caught and logged, so this returns null instead of throwing.
            LogHelper?.LogDebug("OpenOrCreateQueue - (begin)");
            IEventQueue queue = null;

            if (_signingKeyWasCreated)
            {
                //
                // If they created a new key then there was none previously in effect.  Any number of things
                // could have happened (including the removal of a queue) so we will always want to create a
                // new one to be safe.
                //
                LogHelper?.LogDebug("OpenOrCreateQueue - Creating queue...");
                try
                {
                    // The first argument true lets the controller create the queue.
                    queue = EventQueueController.OpenQueue(true, QueueGUID, QueueName, _signingParameters, _queueMetadata);
                }
                catch (Exception e)
                {
                    LogHelper?.LogDebug("OpenOrCreateQueue - Failed to create queue");
                    LogHelper?.LogException($"OpenOrCreateQueue - Exception: {e.Message}", e);
                }
            }
            else
            {
                //
                // Do not attempt to create the queue in this case, it will wipe out existing logs
                // if for some reason the queue had been removed outside the scope of this service
                // (e.g. by another authority). A queue removal-and-recreation thus results in a
                // service disabling operation for further processing of Threat State Changes.
                //
                // So instead: don't create the queue--just open it.  Either it ***is*** there or we won't
                // be able to open it...
                //

                LogHelper?.LogDebug("OpenOrCreateQueue - Opening queue...");
                try

                {
                    // The first argument false only opens an existing queue.
                    queue = EventQueueController.OpenQueue(false, QueueGUID, QueueName, _signingParameters, _queueMetadata);
                }
                catch (Exception e)
                {
                    LogHelper?.LogDebug("OpenOrCreateQueue - Failed to open queue");
                    LogHelper?.LogException($"OpenOrCreateQueue - Exception: {e.Message}", e);
                }
            }

            if (queue == null)
            {
                LogHelper?.LogError("OpenOrCreateQueue - Queue open/creation failed!");
            }

            LogHelper?.LogDebug("OpenOrCreateQueue - (end)");
            return queue;
        }

        /// <summary>
        /// Processes threat state changes and posts these using Secure Event Log.
        /// </summary>
        /// <param name="threatStateChanges">A list of threat state change objects to be processed.</param>
        public void ProcessThreatStateChanges(IEnumerable<IThreatStateChange> threatStateChanges)
        {
            LogHelper?.LogDebug("ProcessThreatStateChanges - (begin)");

            // Without a queue the changes are dropped. Only an error is logged and nothing is
            // thrown.
            if (EventQueue == null)
            {
                LogHelper?.LogError("ProcessThreatStateChanges - Queue is not open");
            }
            else
            {
                List<IEventData> eventsToPost = new List<IEventData>();

                // Convert threat state changes to events to post to SEL
                LogHelper?.LogTrace("ProcessThreatStateChanges - Converting events...");
                try
                {
                    // All items are cast to the concrete ThreatStateChange before the loop. One
                    // item of another IThreatStateChange type, or a null sequence, fails the whole
                    // batch into the outer catch. A single failed conversion inside the loop skips
                    // only that item.
                    foreach (ThreatStateChange stateChange in threatStateChanges.ToList().Cast<ThreatStateChange>().ToList())
                    {
                        try
                        {
                            eventsToPost.Add(ConvertThreatStateChangeToSecureEvent(stateChange));
                        }
                        catch (Exception e)
                        {
                            LogHelper?.LogException("ProcessThreatStateChanges - Event conversion failed", e);
                        }
                    }
                }
                catch (Exception e)
                {
                    LogHelper?.LogException("ProcessThreatStateChanges - Conversion of provided events failed", e);
                }

                // Post new events to queue
                LogHelper?.LogTrace("ProcessThreatStateChanges - Posting events...");
                try
                {
                    // Post is called even when every conversion failed and the list is empty.
                    EventQueue.Post(eventsToPost);
                }
                catch (Exception e)
                {
                    LogHelper?.LogException("ProcessThreatStateChanges - Failed to post events to queue", e);
                }
            }

            LogHelper?.LogDebug("ProcessThreatStateChanges - (end)");
        }

        /// <summary>
        /// Converts a new <see cref="ThreatStateChange "/>object to a new <see cref="IEventData"/> object.
        /// </summary>
        /// <param name="threatStateChange">Threat state change to serialize.</param>
        /// <returns>Serialized Event Data.</returns>
        private IEventData ConvertThreatStateChangeToSecureEvent(ThreatStateChange threatStateChange)
        {
            LogHelper?.LogDebug("ConvertThreatStateChangeToSecureEvent - (begin)");


            // Serialize the Threat State Change
            string serializedData = string.Empty;
            // The message ID starts as V2 and switches only when serialization fails, which picks
            // the record type below.
            IoAEventRecordIoAAttackMessageId messageId = IoAEventRecordIoAAttackMessageId.IoAEventPayloadV2;
            LogHelper?.LogDebug($"ConvertThreatStateChangeToSecureEvent - Serializing threat state changes...");
            try
            {
                IoAEventPayload_V2 payload = new IoAEventPayload_V2
                {
                    AttackType = threatStateChange.AttackType,
                    ChainIdentifier = threatStateChange.ChainIdentifier,
                    PreviousState = (ushort)threatStateChange.PreviousState,
                    CurrentState = (ushort)threatStateChange.CurrentState,
                    ThreatEvents = new SecureEventRecordCollection(Guid.Parse("{B69D5E24-14C9-428A-B62E-CCDCCB20DDB1}"),
                        threatStateChange.Events)
                };
                // ConvertPayloadV2ToThreatStateChange reads these records back with the same type.
                // Changing the payload's XML shape affects reading records already logged.
                XmlSerializer serializer = new XmlSerializer(typeof(IoAEventPayload_V2));
                using (StringWriter writer = new StringWriter())
                {
                    serializer.Serialize(writer, payload);
                    serializedData = writer.ToString();
                }
            }
            catch (Exception e)
            {
                LogHelper?.LogException("ConvertThreatStateChangeToSecureEvent - Event serialization failed", e);
                messageId = IoAEventRecordIoAAttackMessageId.PayloadSerializationException;
                // On failure the exception message becomes the record body, so a record is still
                // posted for this change.
                serializedData = e.Message;
            }


            // Encode the Threat State Change in the format needed for Secure Event Log
            byte[] eventData = null;
            LogHelper?.LogDebug($"ConvertThreatStateChangeToSecureEvent - Building output event...");
            try
            {
                // If encoding fails, eventData stays null and the record is still built with null
                // Data.
                eventData = Encoding.UTF8.GetBytes(serializedData);
            }
            catch (Exception e)
            {
                LogHelper?.LogException("ConvertThreatStateChangeToSecureEvent - Payload encoding failed", e);
            }

            // Create the output event based on the serialized data
            EventSeverity severity = EventSeverity.Information;
            // Partial maps to Warning, Active to Error, and any other state to Informational.
            // Serialization-failure records are always Error.
            switch (threatStateChange.CurrentState)
            {
                case ThreatState.Partial:
                    severity = EventSeverity.Warning;
                    break;

                case ThreatState.Active:
                    severity = EventSeverity.Error;
                    break;
            }

            IEventData event_d = null;
            if (messageId == IoAEventRecordIoAAttackMessageId.PayloadSerializationException)
            {
                event_d = new PayloadSerializationEventRecord
                {
                    Severity = EventSeverity.Error,
                    Data = eventData,
                };
            }
            else
            {
                event_d = new IoAEventRecordV2
                {
                    Severity = severity,
                    Data = eventData,
                };
            }

            LogHelper?.LogInfo($"{nameof(ConvertThreatStateChangeToSecureEvent)} - Event converted successfully: Chain {threatStateChange.ChainIdentifier}, component ID {event_d.ComponentId}, message ID {event_d.MessageId}, timestamp {event_d.Timestamp}, severity {event_d.Severity}");
            LogHelper?.LogDebug("ConvertThreatStateChangeToSecureEvent - (end)");

            // Return final result
            return event_d;
        }

        /// <summary>
        /// Returns the incoming changes that are not already logged, plus logged ones when
        /// republish is true. A null input gives an empty result.
        /// </summary>
        public IEnumerable<IThreatStateChange> FilterAttacks(List<IThreatStateChange> attacksToFilter, bool republish)
        {
            if (attacksToFilter == null)
            {
                return Enumerable.Empty<IThreatStateChange>();
            }

            LogHelper?.LogInfo($"{nameof(FilterAttacks)} - (begin), republish={republish}");

            // The result will be a list
            List<IThreatStateChange> newThreatStateChanges = new List<IThreatStateChange>();

            // Query for existing threat state change events
            List<IEventData> events = null;
            // Only a consumer queue can be read back. A null EventQueue also fails this test.
            if (EventQueue is IConsumerEventQueue queue)
            {
                LogHelper?.LogInfo("FilterAttacks - Fetching existing attacks");

                // Fetch returns the logged records. A null result leaves events null.
                events = queue.Fetch()?.ToList();
            }
            else
            {
                LogHelper?.LogInfo("FilterAttacks - Failed to open valid queue");
            }

            // Filter out threat state changes that are already published
            if (events != null)
                ProcessFilterAttacks(attacksToFilter, republish, newThreatStateChanges, events);

            LogHelper?.LogInfo($"{nameof(FilterAttacks)} - (end), returning {newThreatStateChanges.Count} items");

            return newThreatStateChanges;
        }

        private void ProcessFilterAttacks(List<IThreatStateChange> attacksToFilter, bool republish, List<IThreatStateChange> newThreatStateChanges, List<IEventData> events)
        {
            // Convert all events to ThreatStateChange objects
            LogHelper?.LogTrace($"{nameof(FilterAttacks)} - Converting {events.Count} existing events");

            List<IThreatStateChange> existingThreatStateChanges = new List<IThreatStateChange>();
            // Only V1 and V2 payload records are turned back into state changes.
            // Serialization-failure records and other message IDs are skipped.
            foreach (IEventData eventData in events)
            {
                switch (eventData.MessageId)
                {
                    case (int)IoAEventRecordIoAAttackMessageId.IoAEventPayloadV1:
                        existingThreatStateChanges.Add(ConvertPayloadV1ToThreatStateChange(eventData));
                        break;

                    case (int)IoAEventRecordIoAAttackMessageId.IoAEventPayloadV2:
                        existingThreatStateChanges.Add(ConvertPayloadV2ToThreatStateChange(eventData));
                        break;

                    default:
                        break;
                }
            }

            // Records whose payload could not be read back convert to null and are left out.
            existingThreatStateChanges.RemoveAll(change => change == null);

            // This step only logs both lists and changes neither.
            IdentifyNewAndExistingThreadStateChanges(attacksToFilter, existingThreatStateChanges);
            ExtractThreadStateChanges(attacksToFilter, republish, newThreatStateChanges, existingThreatStateChanges);
        }

        private void IdentifyNewAndExistingThreadStateChanges(List<IThreatStateChange> attacksToFilter, List<IThreatStateChange> existingThreatStateChanges)
        {
            LogHelper?.LogInfo($"FilterAttacks - Existing state changes:");
            foreach (IThreatStateChange item in existingThreatStateChanges)
            {
                string stateChange = $"{item.PreviousState} => {item.CurrentState}";
                string eventDetails = string.Empty;
                foreach (IEventData ev in item.Events)
                {
                    // Existing entries are joined with a comma and line break. Incoming entries
                    // are tab-indented on separate lines.
                    if (eventDetails.Length > 0) eventDetails += ",\r\n";
                    eventDetails += $"{ev.ComponentId}, {ev.MessageId}, {ev.Timestamp}, {ev.Severity}";
                }

                LogHelper?.LogInfo($"{nameof(FilterAttacks)} - {item.AttackType} ({item.ChainIdentifier}): '{item.ChainIdentifier}' => '{stateChange}'\r\n{eventDetails}");
            }

            LogHelper?.LogInfo($"FilterAttacks - Incoming state changes:");
            foreach (IThreatStateChange item in attacksToFilter)
            {
                string stateChange = $"{item.PreviousState} => {item.CurrentState}";
                string eventDetails = string.Empty;
                foreach (IEventData ev in item.Events)
                {
                    if (eventDetails.Length > 0) eventDetails += "\r\n";
                    eventDetails += $"\t\tComp: {ev.ComponentId}, Msg: {ev.MessageId}, Date: {ev.Timestamp}, Sev: {ev.Severity}";
                }

                LogHelper?.LogInfo($"{nameof(FilterAttacks)} - {item.AttackType} ({item.ChainIdentifier}): '{item.ChainIdentifier}' => '{stateChange}'\r\n{eventDetails}");
            }
        }

        private void ExtractThreadStateChanges(List<IThreatStateChange> attacksToFilter, bool republish, List<IThreatStateChange> newThreatStateChanges, List<IThreatStateChange> existingThreatStateChanges)
        {
            // This might also be a good spot to move into Telemetry code.  A telemetry-oriented message would at the
            // very least be more specific and include event-specific data...
            foreach (IThreatStateChange item in attacksToFilter)
            {
                string stateChange = $"{item.PreviousState} => {item.CurrentState}";

                // Matching uses List.Contains, so it depends on how the state-change type defines
                // Equals.
                if (!existingThreatStateChanges.Contains(item))
                {
                    newThreatStateChanges.Add(item);
                    LogHelper?.LogInfo($"{nameof(FilterAttacks)} - New state change '{item.ChainIdentifier}' => '{stateChange}'");
                }
                else
                {
                    // With republish set, every incoming item is returned, and the check above
                    // only affects logging.
                    if (republish)
                    {
                        newThreatStateChanges.Add(item);
                    }

                    LogHelper?.LogInfo($"{nameof(FilterAttacks)} - Existing state change '{item.ChainIdentifier}' => '{stateChange}', republish {republish}");
                }
            }
        }

        private ThreatStateChange ConvertPayloadV1ToThreatStateChange(IEventData secureEvent)
        {
            IoAEventPayload payload = null;

            try
            {
                string serializedPayload = Encoding.UTF8.GetString(secureEvent.Data);
                XmlSerializer deserializer = new XmlSerializer(typeof(IoAEventPayload));
                using (StringReader reader = new StringReader(serializedPayload))
                {
                    payload = (IoAEventPayload)deserializer.Deserialize(reader);
                }
            }
            catch (Exception e)
            {
                LogHelper?.LogException("ConvertPayloadV1ToThreatStateChange - Payload deserialization failed", e);
            }

            if (payload == null)
                return null;

            // V1 payloads store no previous state. It is set to None, and the current state comes
            // from IsPartialAttack (Partial or Active).
            ThreatStateChange retVal = new ThreatStateChange(payload.AttackType, payload.ChainIdentifier, ThreatState.None,
                payload.IsPartialAttack ? ThreatState.Partial : ThreatState.Active, payload.ThreatEvents);

            LogHelper?.LogDebug($"{nameof(ConvertPayloadV1ToThreatStateChange)} - Event converted successfully: chain identifier {retVal.ChainIdentifier}, partial attack {retVal.CurrentState == ThreatState.Partial}");

            return retVal;
        }

        private ThreatStateChange ConvertPayloadV2ToThreatStateChange(IEventData secureEvent)
        {
            IoAEventPayload_V2 payload = null;

            try
            {
                string serializedPayload = Encoding.UTF8.GetString(secureEvent.Data);
                XmlSerializer deserializer = new XmlSerializer(typeof(IoAEventPayload_V2));
                using (StringReader reader = new StringReader(serializedPayload))
                {
                    payload = (IoAEventPayload_V2)deserializer.Deserialize(reader);
                }
            }
            catch (Exception e)
            {
                LogHelper?.LogException("ConvertPayloadV2ToThreatStateChange - Payload deserialization failed", e);
            }

            if (payload == null)
                return null;

            // States are stored as ushort on write and cast back to ThreatState here. Both casts
            // must keep the same numbering.
            ThreatStateChange retVal = new ThreatStateChange(payload.AttackType, payload.ChainIdentifier, (ThreatState)payload.PreviousState,
                (ThreatState)payload.CurrentState, payload.ThreatEvents);

            LogHelper?.LogDebug($"{nameof(ConvertPayloadV2ToThreatStateChange)} - Event converted successfully: chain identifier {retVal.ChainIdentifier}, previous state {retVal.PreviousState}, current state {retVal.CurrentState}");

            return retVal;
        }

        #region IDisposable Support
        /// <summary>
        /// This makes repeated Dispose calls do nothing after the first.
        /// </summary>
        private bool disposedValue = false; // To detect redundant calls

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                // Managed members are released only from Dispose(), never from the finalizer.
                if (disposing)
                {
                    // dispose managed state (managed objects).
                    _signingKey.Dispose();
                    // Storage injected through configData belongs to the caller and is left open.
                    if ((_secureStorage != null) && _secureStoragedWasCreated)
                    {
                        _secureStorage.Dispose();
                    }
                    if (EventQueue != null)
                    {
                        // This will block while there are any background handlers active accessing the queue.  Hopefully these are the only processing related threads that can access it...
                        EventQueue.Close();
                        LogHelper?.LogInfo(@" Event queue has been closed in Dispose");
                        EventQueue.Dispose();
                    }


                }

                disposedValue = true;
            }
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            // The finalizer is suppressed because cleanup has already run.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
