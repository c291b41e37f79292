using System;
using System.Collections.Generic;
using System.Linq;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.Sel.Interfaces;
using Microsoft.Win32;

namespace Torritix.TrustedDevice.Sel.Consumer.EventQueueElements
{
    
    /// <summary>
    /// Provides the ability to interact with the Event Queue subsystem.
    /// </summary>
    public class EventQueueController : IEventQueueController, IConsumer, IProvider
    {
        /// <summary>
        /// This lazy singleton has no locking, so concurrent first calls to GetCurrent can create
        /// two controllers.
        /// </summary>
        private static EventQueueController _currentInstance;
        private List<EventQueueSubscriber> _registeredConsumerList = null;

        private readonly Dictionary<Guid, IConsumer> _consumerList;
        private readonly ILogHelper _logHelper;

        /// <summary>
        /// Current instance is returned when class is instantiated.
        /// </summary>
        /// <param name="logHelper">logHelper object</param>
        /// <returns>Current instance of the class</returns>
        public static EventQueueController GetCurrent(ILogHelper logHelper)
        {
            if (_currentInstance == null)
            {
                // The logHelper argument only matters on the first call. Later calls return the
                // existing instance and ignore it.
                _currentInstance = new EventQueueController(logHelper);
            }
            return _currentInstance;
        }

        /// <summary> 
        /// For providing access to the operations on this object, use <see cref="EventQueueController.GetCurrent"/> API.
        /// </summary>
        /// <param name="logHelper">ILogHelper object for logging</param>
        /// <exception cref="ArgumentNullException"><paramref name="logHelper"/> is CurrentInstance is invalid</exception>
        private EventQueueController(ILogHelper logHelper)
        {
            _consumerList = new Dictionary<Guid, IConsumer>();
            _logHelper = logHelper ?? throw new ArgumentNullException(nameof(logHelper));
            // Registry consumers are loaded during construction, so a missing EventQueues key
            // gives an empty list rather than an exception.
            Initialize();
        }

        /// <summary>
        /// Load registered consumers
        /// </summary>
        /// <returns>List of EventQueueSubscriber objects for registered consumers by reading Registry event queue keys.</returns>
        /// <see cref="EventQueueSubscriber"/>
        private List<EventQueueSubscriber> GetRegisteredConsumers()
        {
            List<EventQueueSubscriber> result = new List<EventQueueSubscriber>();
            IEnumerable<IRegistryKey> consumerNames = null;
            try
            {
                using (IRegistryKey eventQueueKey = Torritix.TrustedDevice.Common.Helpers.RegistryAccess.Factory.OpenKey("Software\\Torritix\\TrustedDevice\\EventQueues", RegistryView.Registry64))
                {
                    // The sub-keys are collected before the parent key is disposed and are
                    // released in the finally block below.
                    consumerNames = eventQueueKey.GetSubKeyNames().Select(eventQueueKey.OpenSubKey).ToList();
                }
                ProcessRegisteredConsumers(consumerNames, result);
            }
            catch (KeyNotFoundException)
            {
            }
            finally
            {
                if (consumerNames != null)
                {
                    foreach (IRegistryKey childKey in consumerNames)
                    {
                        childKey.Dispose();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Process the registered consumers
        /// </summary>
        /// <param name="consumerNames">All the registered consumers in the system.</param>
        /// <param name="result">List to hold the consumers.</param>
        private void ProcessRegisteredConsumers(IEnumerable<IRegistryKey> consumerNames, List<EventQueueSubscriber> result)
        {
            // Enumerate the sub-keys in the eventQueues key to get the individual consumers.
            foreach (IRegistryKey childKey in consumerNames)
            {
                // Sub-keys with no name value, or an empty one, are skipped.
                string consumerName = childKey.QueryValue<string>("name", null);
                if (!string.IsNullOrEmpty(consumerName))
                {
                    string childKeyPath = childKey.Name;
                    // Extract the subkey name that should resemble a GUID.
                    string subKeyName = childKeyPath.Substring(childKeyPath.LastIndexOf('\\') + 1);
                    if (!string.IsNullOrEmpty(subKeyName))
                    {
                        // Get the source map for this consumer if it exists
                        Dictionary<string, ushort> sourceMap = ProcessChildKey(childKey);
                        EventQueueSubscriber newConsumer = new EventQueueSubscriber(this, subKeyName, consumerName, sourceMap,
                            _logHelper);
                        result.Add(newConsumer);
                    }
                }
            }
        }

        /// <summary>
        /// Enumerate the subkeys, namely SourceMap, in the eventQueue subkey, if it exists.
        /// </summary>
        /// <param name="childKey">reg key for the specific eventQueue</param>
        /// <returns>Dictionary sourceMap of trusted source Ids to regular source IDs</returns>
        private static Dictionary<string, ushort> ProcessChildKey(IRegistryKey childKey)
        {
            Dictionary<string, ushort> sourceMap = new Dictionary<string, ushort>();
            try
            {
                // Fill the dictionary with the values in the map key.
                foreach (KeyValuePair<string, object> element in childKey.OpenSubKey("SourceMap").EnumValues())
                {
                    if (element.Value is int)
                    {
                        // Add current element to the source map table.
                        try
                        {
                            // Values are narrowed to ushort without a check, so out-of-range
                            // integers keep only their low 16 bits. For example, 65537 becomes 1.
                            // Values that are not integers are skipped by the type check above.
                            sourceMap[element.Key] = (ushort)(int)element.Value;
                        }
                        catch (InvalidCastException)
                        {
                            // Continue, cannot be part of the source map as is.
                        }
                    }
                }
            }
            catch (KeyNotFoundException)
            {
            }
            return sourceMap;
        }

        /// <summary>
        /// Initialize the consumer list
        /// </summary>
        public void Initialize()
        {
            // Calling this again replaces the registered list but never removes entries from
            // _consumerList.
            _registeredConsumerList = GetRegisteredConsumers();

            // Add any new consumer
            _registeredConsumerList.ForEach(item =>
            {
                if (!_consumerList.ContainsKey(item.QueueId))
                {
                    _consumerList.Add(item.QueueId, new EventQueueConsumer(this));
                }
            });
        }

        /// <summary>
        /// Get the list of the registered consumers
        /// </summary>
        /// <returns>List of registered consumers</returns>
        public List<ISubscriberEventQueue> ListSubscriptions()
        {
            return _registeredConsumerList.ToList<ISubscriberEventQueue>();
        }

        /// <summary>
        /// Return a particular event queue based on the Id.
        /// </summary>
        /// <param name="qID">Event queue GUID.</param>
        /// <returns>Return an Event Queue based on qID.</returns>
        /// <exception cref="ArgumentNullException">qId is empty.</exception>
        /// <exception cref="KeyNotFoundException">Queue not found under this controller.</exception>
        public ISubscriberEventQueue GetQueueSubscription(Guid qID)
        {
            if (qID == Guid.Empty)
            {
                throw new ArgumentNullException(nameof(qID));
            }

            EventQueueSubscriber res = _registeredConsumerList.FirstOrDefault(item => item.QueueId == qID);
            if (res == null)
            {
                // The message contains a literal '$' before the GUID.
                throw new KeyNotFoundException($"Event queue for ${qID} not found.");
            }
            return res;
        }

        /// <summary>
        /// Get the list of event log files based on the queue guid.
        /// </summary>
        /// <param name="qID">Event queue guid</param>
        /// <returns>List of the event log files associated with the queue guid.</returns>
        /// <exception cref="NotSupportedException"></exception>
        public List<string> GetEventQueueFileList(Guid qID)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Get the file bytes based on the eventfile name and the Record length of the queue.
        /// </summary>
        /// <param name="eventFile">Event file name</param>
        /// <param name="recordLength">Record length of the Event Queue</param>
        /// <returns>Return the event file bytes for a particular event file name.</returns>
        /// <exception cref="NotSupportedException"></exception>
        public byte[] GetEventFileBytes(string eventFile, int recordLength)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Get the current event log count.
        /// </summary>
        /// <returns>Number of event logs opened.</returns>
        public int GetEventLogCount()
        {
            if (_consumerList == null)
            {
                return 0;
            }
            else
            {
                return _consumerList.Count;
            }
        }

        /// <summary>
        /// Reset the event queue reader based on the Event Queue guid.
        /// </summary>
        /// <param name="qID">Event queue guid, or empty to reset all subscriptions.</param>
        public void ResetEventReader(Guid qID)
        {
            // Only subscriptions that are EventQueueSearcher instances are reset; others are
            // silently skipped. A non-empty unknown ID throws KeyNotFoundException from
            // GetQueueSubscription.
            foreach (EventQueueSearcher eventQueueSearcher in (new List<ISubscriberEventQueue>(
                                         qID == Guid.Empty ? ListSubscriptions().ToArray() : new ISubscriberEventQueue[] { GetQueueSubscription(qID) })).OfType<EventQueueSearcher>())
            {
                eventQueueSearcher?.Reset();
            }
        }

        /// <summary>
        /// Open a queue on the provider based on whether the provider itself can support subscriptions.
        /// Trusted device drivers will return an invalid operation exception.
        /// </summary>
        /// <param name="eventQueueId">EventQueueId whether existing or to be created</param>
        /// <returns>EventQueue interface if the operation was successful, nullptr if not.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="eventQueueId"/> is empty guid.</exception>
        public ISubscriberEventQueue OpenQueue(Guid eventQueueId)
        {
            IConsumer consumer = GetConsumer(eventQueueId);
            // This throws before anything is registered when the queue is not registered, so
            // failed opens never add to _consumerList.
            ISubscriberEventQueue queue = consumer.OpenQueue(eventQueueId);

            // add to the list if it is not there
            if (!_consumerList.ContainsKey(eventQueueId))
            {
                _consumerList.Add(eventQueueId, consumer);
            }

            return queue;
        }

        /// <summary>
        /// Get the ids of the queues that have a consumer
        /// </summary>
        /// <returns>List of queue ids</returns>
        public List<Guid> ListQueues()
        {
            return _consumerList.Keys.ToList();
        }

        /// <summary>
        /// Provide the associated consumer based on the Id.
        /// </summary>
        /// <param name="qID">Queue ID</param>
        /// <returns>identify the consumer object for the specified qID or return a generically configured instance.</returns>
        public IConsumer GetConsumer(Guid qID)
        {
            IConsumer ret = null;
            if (_consumerList.ContainsKey(qID))
            {
                ret = _consumerList[qID];
            }
            if (ret == null)
            {
                // An unknown ID gets a new, unshared consumer bound to the singleton, which
                // OpenQueue then stores.
                ret = new EventQueueConsumer(GetCurrent(_logHelper));
            }
            return ret;
        }

        /// <summary>
        /// unsupported API
        /// </summary>
        /// <param name="create"></param>
        /// <param name="queueId"></param>
        /// <param name="Name"></param>
        /// <param name="signingParameters"></param>
        /// <param name="metadata"></param>
        /// <returns></returns>
        /// <exception cref="NotSupportedException"></exception>
        public IEventQueue OpenQueue(bool create, Guid queueId, string Name, EventQueueSigningParameters signingParameters, EventQueueMetadata metadata)
        {
            throw new NotSupportedException();
        }
    }
}
