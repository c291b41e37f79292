// Ignore Spelling: JSON Ioa

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Enums;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Interfaces;
using System.Linq;
using System.Globalization;
using Torritix.TrustedDevice.Common.DataObjects;
using System.Text;


namespace Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Data
{
    /// <summary>
    /// Represents a Indicator of Attack chain threat event data that can be written to
    /// or read from as JSON.
    /// </summary>
    [Serializable]
    [DataContract(Name = "SiemIndicatorOfAttackChainData"), JsonObject]
    public class SiemIndicatorOfAttackChainData
    {
        #region Public properties

        /// <summary>
        /// The top level description of the IoA.
        /// </summary>
        [DataMember,
        JsonProperty("Category")]
        public string Category { get; set; }

        /// <summary>
        /// A short description of the IoA.
        /// </summary>
        [DataMember,
        JsonProperty("ChainName")]
        public string ChainName { get; set; }

        /// <summary>
        /// The threat level recommendation.
        /// </summary>
        [DataMember,
        JsonProperty("TriggerType")]
        public string TriggerType { get; set; }

        /// <summary>
        /// The completion percentage of the attack chain.
        /// </summary>
        [DataMember,
        JsonProperty("Percentage")]
        public int Percentage { get; set; }

        /// <summary>
        /// The time the attack chain was last updated.
        /// </summary>
        [DataMember,
        JsonProperty("LastUpdated")]
        public DateTime LastUpdated { get; set; }

        /// <summary>
        /// A map of criteria that have been met for the Indicator of Attack.
        /// </summary>
        [DataMember,
        JsonProperty("ThreatCriteria")]
        public Dictionary<string, bool> ThreatCriteria { get; set; }

        /// <summary>
        /// A space-delimited string containing entries for all relevant triggering events, in which each entry is
        /// composed of the triggering event's Correlation ID followed by a space, followed by a zulu-zone-time timestamp
        /// (see yyyyMMddTHHmmssZ date-time format), followed by another space, followed by the triggering event name (or 
        /// other enumerable of the triggering event), an additional space, then the value (if any) that was condiered acceptable 
        /// in composing the criteria and instigating the triggering event. Adjacent string entries (nested within a broader string)
        /// are delimited by a semi-colon.
        /// </summary>
        [DataMember,
        JsonProperty("ThreatCriteriaEvents")]
        public string ThreatCriteriaEvents { get; set; }

        #endregion

        #region Private variables

        /// <summary>
        /// The semi-colon delimiter used to separate events in the ThreatCriteriaEvents string.
        /// </summary>
        private const char ThreatCriteriaEventsDelimiter = ';';

        /// <summary>
        /// The space delimiter used to separate fields (Correlation ID, Timestamp, Event) in the 
        /// ThreatCriteriaEvents string (for a given event).
        /// </summary>
        private const char ThreatCriteriaEventsFieldDelimiter = ' ';

        #endregion

        #region Constructors

        /// <summary>
        /// Deserializing constructor.
        /// </summary>
        /// <param name="indicatorOfAttackChainData"></param>
        public SiemIndicatorOfAttackChainData(IIndicatorOfAttackChainData indicatorOfAttackChainData)
        {
            if (indicatorOfAttackChainData == null)
            {
                throw new ArgumentNullException(nameof(indicatorOfAttackChainData));
            }

            this.Category = indicatorOfAttackChainData.Category;
            this.ChainName = indicatorOfAttackChainData.ChainName;
            // The enum is stored as its name, for example "Final", not as its numeric value.
            this.TriggerType = indicatorOfAttackChainData.TriggerType.ToString();
            this.Percentage = indicatorOfAttackChainData.Percentage;
            this.LastUpdated = indicatorOfAttackChainData.LastUpdated;
            // ThreatCriteria is always sent as null; the criteria are carried only in
            // ThreatCriteriaEvents.
            this.ThreatCriteria = null;
            StringBuilder sb = new StringBuilder();
            // ThreatCriteriaEvents is enumerated with no null check, so a null dictionary throws
            // here. Null entries are skipped.
            foreach (ThreatEventInfo entry in indicatorOfAttackChainData.ThreatCriteriaEvents.Values)
            {
                if (entry != null)
                {
                    // The separator goes only between entries, so there is none at the start or
                    // end. An empty or all-null map gives an empty string.
                    if (sb.Length > 0)
                    {
                        sb.Append(ThreatCriteriaEventsDelimiter);
                    }
                    sb.Append(entry.CorrelationId);
                    sb.Append(ThreatCriteriaEventsFieldDelimiter);
                    // Example entry: "abc 20240105T093000Z Login 1". Fields are space separated,
                    // so a field that holds a space makes the entry ambiguous to split.
                    sb.Append(entry.Timestamp.ToUniversalTime().ToString(SiemIntegrationRecord.TimestampFormat, CultureInfo.InvariantCulture));
                    sb.Append(ThreatCriteriaEventsFieldDelimiter);
                    sb.Append(entry.Event);
                    sb.Append(ThreatCriteriaEventsFieldDelimiter);
                    sb.Append(entry.UpdatedValue);
                }
            }
            this.ThreatCriteriaEvents = sb.ToString();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Yields one record per chain. In summary mode, chains with TriggerType None are left out.
        /// </summary>
        public static IEnumerable<SiemIntegrationRecord> ProcessData(object data, ILogHelper logHelper, bool summary = false)
        {
            var serializableData = new List<SiemIntegrationRecord>();

            if (logHelper == null)
            {
                throw new ArgumentNullException(nameof(logHelper));
            }
            if (data == null)
            {
                logHelper.LogTrace("Retrieved empty Indicators of Attack data");
                return serializableData;
            }

            if (data is not IIoAData ioaData)
            {
                logHelper.LogError($"Retrieved Indicators of Attack of unexpected type {data.GetType()}");
                return serializableData;
            }

            logHelper.LogTrace("Processing Indicator of Attack data");

            // Each chain is checked on its own, so one chain being skipped does not affect the
            // others.
            foreach (var iocData in ioaData.ChainData)
            {
                //Report only warning or above whenever a summary is requested.
                if (summary && iocData.TriggerType == ThreatState.None)
                    continue;

                var itemTimestamp = iocData.LastUpdated.ToUniversalTime();

                SiemIndicatorOfAttackChainData recordPayload = new(iocData);
                SiemIntegrationSeverity severity;
                // Initial maps to Warning, Final to Error, and any other state, None included, to
                // Info.
                switch (iocData.TriggerType)
                {
                    case ThreatState.Initial:
                        severity = SiemIntegrationSeverity.Warning;
                        break;

                    case ThreatState.Final:
                        severity = SiemIntegrationSeverity.Error;
                        break;

                    default:
                        severity = SiemIntegrationSeverity.Info;
                        break;
                }
                var record = new SiemIntegrationRecord
                {
                    Data = recordPayload,
                    CorrelationId = iocData.CorrelationId,
                    Timestamp = itemTimestamp.ToString(SiemIntegrationRecord.TimestampFormat, CultureInfo.InvariantCulture),
                };
                record.SetSeverity(severity);
                record.SetSource(SiemIntegrationSource.IndicatorsOfAttack, summary);
                serializableData.Add(record);
            }

            return serializableData;
        }

        #endregion
    }
}
