using System;
using System.Collections.Generic;
using Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.Records;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Sel.Interfaces;
using Torritix.TrustedDevice.SMBiosTableLib.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture
{
    /// <summary>
    /// Posts a record for every PLDM setting that is new or whose JSON text differs from the last
    /// seen text for that name.
    /// </summary>
    public class EventLoggingAllPldmChangeHandler : IAttributeChangeHandler
    {
        #region Private Fields

        private readonly IEventQueue EventLog;

        /// <summary>
        /// Replaced wholesale after each check, so a setting missing from the newest reading counts
        /// as first seen when it returns.
        /// </summary>
        private IDictionary<string, string> LastSeenPldmAttributeValues;

        private readonly ILogHelper LogHelper;

        #endregion Private Fields

        #region Public Properties

        /// <summary>
        ///     If true log records will be placed in the secureEventLog after every check that isn't due
        ///     to a change in LastSeenBiosAttributeValues/LastSeenPldmAttributeValues.  If False (default)
        ///     a log record will only be placed there when there has been a change.
        /// </summary>
        public bool LogWhenUnchanged { get; set; }

        /// <summary>
        ///     Print a string to the LogHelper when an event is detected with a debug level.  Disable this property
        ///     to prevent these strings from being sent at all (to either the LogHelper or the secureEventLog).
        /// </summary>
        public bool LogPrettyEventChange { get; set; }

        #endregion Public Properties

        #region Public Constructors

        /// <summary>
        ///     Specify an IEventQueue for logging entries to for each ushort entry in the dictionary.
        ///     You can duplicate entries in the dictionary, they will simply be overwritten. Changes found
        ///     between the submitted dictionary will be logged to the IEventQueue if they match a known
        ///     event type identifier. To protect against repeated calls to AttributesChanged eliding required
        ///     log entries no log entries will be created unless there was a change detected between the
        ///     previous and new values.
        /// </summary>
        /// <param name="eventLogQueue"></param>
        /// <param name="pldmAttribValuePairs"></param>
        /// <param name="logHelper"></param>
        public EventLoggingAllPldmChangeHandler(IEventQueue eventLogQueue, IDictionary<string, string> pldmAttribValuePairs, ILogHelper logHelper)
        {
            EventLog = eventLogQueue ?? throw new ArgumentNullException("eventLogQueue");
            LastSeenPldmAttributeValues = pldmAttribValuePairs ?? throw new ArgumentNullException("pldmAttribValuePairs");
            LogHelper = logHelper ?? throw new ArgumentNullException("logHelper");
        }

        #endregion Public Constructors

        #region Public Methods

        public void AttributesChanged(IDictionary<ushort, ushort> attributeValuePairs)
        {
            // nop
        }

        /// <summary>
        /// A null dictionary throws here. A null value inside it throws at ToJson, before the
        /// stored state is replaced.
        /// </summary>
        public void AttributesChanged(IDictionary<string, IPldmConsolidatedValue> attributeValuePairs)
        {
            Dictionary<string, string> updatedEvents = [];

            foreach (var attribute in attributeValuePairs)
            {
                var pldmValue = attribute.Value;
                var found = LastSeenPldmAttributeValues.TryGetValue(attribute.Key, out var lastValue);
                // Values are compared as JSON strings, so any change in serialized form counts as
                // a change even if the value means the same.
                var newValue = pldmValue.ToJson();
                var oldValue = lastValue;

                var rec = new PldmEventRecord(attribute.Key, newValue);

                if (!found)
                {
                    if (LogPrettyEventChange)
                    {
                        LogHelper?.LogDebug($"Initial PLDM value for '{attribute.Key}' is '{newValue}'");
                    }
                    
                    EventLog.Post(rec);
                }
                else if (newValue != oldValue)
                {
                    if (LogPrettyEventChange)
                    {
                        // This interpolates the record, not the name, so the text depends on the
                        // record's ToString.
                        LogHelper?.LogDebug($"PLDM value for '{rec}' changed from '{oldValue}' to '{newValue}'");
                    }

                    EventLog.Post(rec);
                }
                else if (LogWhenUnchanged)
                {
                    // This message is gated by LogWhenUnchanged, not LogPrettyEventChange.
                    LogHelper?.LogDebug($"Skipping PLDM value '{rec}' because it was not changed from '{oldValue}'");
                }

                // Add throws on a duplicate name. With a normal dictionary input the names are
                // unique.
                updatedEvents.Add(rec.PldmName, rec.ValueJson);
            }

            // State moves only after the whole loop finishes. An exception partway leaves the
            // previous values, and the next call posts the same records again.
            LastSeenPldmAttributeValues = updatedEvents;
        }

        #endregion Public Methods
    }
}
