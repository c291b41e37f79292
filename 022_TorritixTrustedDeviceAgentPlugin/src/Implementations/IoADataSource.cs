/*
 * Turns threat chains into telemetry records and serves them to data consumers. Process builds an
 * IndicatorOfAttackChainData from each chain and assigns it a correlation id through
 * CorrelationIdHelper and secure storage. It appends the record to IoAData.ChainData under a lock
 * on that list. GetData takes the same lock to copy records out. With filtering on, it keeps only
 * records at or after a high-water mark read from filter.Location by ProcessDataFilter, then
 * writes the advanced mark back into filter.Location. This lets the next call with that filter
 * skip records it has already returned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using Torritix.TrustedDevice.Agent.Plugin.IOA.Common;
using Torritix.TrustedDevice.Agent.Plugin.IOA.Interfaces;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.DataAggregator;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.SecureEventLog;
using Torritix.TrustedDevice.SelCrypt.Interfaces;
using Torritix.TrustedDevice.Sel.Interfaces;
using Newtonsoft.Json;
using System.Collections.Concurrent;

namespace Torritix.TrustedDevice.Agent.Plugin.IOA.Implementations
{
    #region IoA Chain Data

    /// <summary>
    /// The snapshot of one chain at one update, sent as telemetry; the dictionaries are keyed by
    /// the criterion strings of the chain.
    /// </summary>
    [Serializable]
    [DataContract(Name = "IndicatorOfAttackChain")]
    [JsonObject]
    public class IndicatorOfAttackChainData : IIndicatorOfAttackChainData, ICorrelationId
    {
        #region Properties, Indexers

        [DataMember]
        [JsonProperty("Category")]
        public string Category { get; set; }
        [DataMember]
        [JsonProperty("ChainName")]
        public string ChainName { get; set; }
        [DataMember]
        [JsonProperty("TriggerType")]
        public ThreatState TriggerType { get; set; }
        [DataMember]
        [JsonProperty("Percentage")]
        public int Percentage { get; set; }
        [DataMember]
        [JsonProperty("LastUpdated")]
        public DateTime LastUpdated { get; set; }
        [DataMember]
        [JsonProperty("ThreatCriteria")]
        public Dictionary<string, bool> ThreatCriteria { get; set; }
        [DataMember]
        [JsonProperty("ThreatCriteriaEvents")]
        public Dictionary<string, ThreatEventInfo> ThreatCriteriaEvents { get; set; }
        /// <summary>
        /// Carries no DataMember attribute, so DataContract serialization leaves it out.
        /// </summary>
        public string CorrelationId { get; set; }

        #endregion

        #region Constructors, Destructors

        /// <summary>
        /// Both dictionaries start empty so that Process can add to ThreatCriteriaEvents directly.
        /// </summary>
        public IndicatorOfAttackChainData()
        {
            ThreatCriteria = new Dictionary<string, bool>();
            ThreatCriteriaEvents = new Dictionary<string, ThreatEventInfo>();
        }

        #endregion

        #region ICorrelationId Methods

        /// <summary>
        ///     The correlation identifier is kept while the chain stays either open or active.
        /// </summary>
        /// <param name="previousRecord">Previously stored record</param>
        public bool ShouldCorrelationIdRemainSame(ICorrelationId previousRecord)
        {
            // A previous record that is not chain data always forces a new correlation id.
            if (!(previousRecord is IIndicatorOfAttackChainData previousChainData))
            {
                return false;
            }

            // Any state other than Open counts as active, so Open to Open or one active state to
            // another keeps the id, while Open to any active state, or back again, changes it.
            bool isActive = TriggerType != ThreatState.Open;
            bool wasActive = previousChainData.TriggerType != ThreatState.Open;
            return isActive == wasActive;
        }

        #endregion
    }

    #endregion

    #region IoA Data

    /// <summary>
    /// ChainData has only a getter; the list object itself is the lock that GetData and Process
    /// share.
    /// </summary>
    public class IoAData : IIoAData
    {
        #region Properties, Indexers

        public string CorrelationId { get; set; }
        public List<IIndicatorOfAttackChainData> ChainData { get; }

        #endregion

        #region Constructors, Destructors

        public IoAData()
        {
            ChainData = new List<IIndicatorOfAttackChainData>();
        }

        #endregion
    }

    #endregion

    #region IoA Data Source

    public class IoADataSource : DataSource
    {
        #region Fields

        private readonly ISecureStorage _secureStorage;

        #endregion

        #region Constants

        /// <summary>
        /// Filled with category and chain name, for example "A" and "B" give "IoA-A-B", so each
        /// chain keeps its own correlation entry in the storage file.
        /// </summary>
        public const string IndicatorOfAttackCorrelationData = "IoA-{0}-{1}";

        #endregion

        #region Properties, Indexers

        /// <summary>
        /// One file under the data folder holds the correlation entries of every chain, told apart
        /// by the token.
        /// </summary>
        private static string SecureStorageFileName
        {
            get
            {
                return Path.Combine(
                    Torritix.TrustedDevice.Common.Constants.SecureLogConfig.TorritixDataFolder,
                    "TrustedDevice",
                    "CorrelationData",
                    "IoA.xml");
            }
        }
       
        public IIoAData IoAData { get; set; }
        /// <summary>
        /// Compared with the consumer's LastPolicyUpdate in GetData; when newer, every record is
        /// sent regardless of its timestamp.
        /// </summary>
        public DateTime LastPolicyUpdate { get; set; }

        #endregion

        #region Constructors, Destructors

        /// <param name="logHelper">Logging interface</param>
        /// <param name="secureStorage">Secure storage interface</param>
        public IoADataSource(ILogHelper logHelper, ISecureStorage secureStorage)
            : base("IoA", new Guid("D1EED6E3-2EDA-4E36-98E6-1CBD7C9266D1"), DataSourceType.TelemetryPersistent, logHelper)
        {
            _secureStorage = secureStorage ?? throw new System.ArgumentNullException(nameof(secureStorage));

            // The source starts with an empty IoAData, and the three data types are registered
            // before any data is requested.
            IoAData = new IoAData();
            AddDataType(new VelaDataType());
            AddDataType(new SecurityScoreDataType());
            AddDataType(new SiemDataType());
        }

        #endregion

        #region DataSource Methods

        /// <param name="filter">Filter used when collecting the data</param>
        /// <param name="cancellationToken">Cancellation token used to subscribe for cancellation notifications</param>
        /// <param name="applyDataFilter">Flag indicating whether to apply provided data filter to the results</param>
        public override object GetData(IDataFilter filter, CancellationToken? cancellationToken = null, bool applyDataFilter = true)
        {
            if (filter == null)
            {
                throw new System.ArgumentNullException(nameof(filter));
            }

            // A fresh container, so callers get their own list; the records in it are the same
            // objects that IoAData holds.
            IoAData data = new IoAData();

            if (applyDataFilter)
            {
                //  Acquire cutoff date from the provided filter.
                TelemetryDataFilter telemetryFilter = ProcessDataFilter(filter);

                //  Include chain telemetry data when the policy has been updated locally, since the
                //  previous report execution.
                bool bIgnoreTimestamps = false;
                // The policy changed after the consumer's last report, so all records are sent,
                // and the newer policy time travels back in the filter so the next call does not
                // resend them for the same reason.
                if (LastPolicyUpdate > telemetryFilter.LastPolicyUpdate)
                {
                    bIgnoreTimestamps = true;
                    telemetryFilter.LastPolicyUpdate = LastPolicyUpdate;
                }

                //  Determine which data should be sent.
                DateTime highWaterMarkCandidate = telemetryFilter.HighWaterMark;
                // Same lock as Process, so the list cannot change during the loop.
                lock (IoAData.ChainData)
                {
                    foreach (IIndicatorOfAttackChainData chainData in IoAData.ChainData)
                    {
                        //  Skip records updated before the cutoff period.
                        if (chainData.LastUpdated >= telemetryFilter.HighWaterMark || bIgnoreTimestamps)
                        {
                            //  Store the record, so that it can be sent back.
                            data.ChainData.Add(chainData);

                            //  Detect if the current record has the latest timestamp.
                            if (chainData.LastUpdated > highWaterMarkCandidate)
                            {
                                // Tracks the newest LastUpdated among the records sent; with
                                // timestamps ignored, this is the newest of all records.
                                highWaterMarkCandidate = chainData.LastUpdated;
                            }
                        }
                    }
                }

                //  Avoid sending back empty data consisting of telemetry schema version, plus
                //  correlation ID.
                if (data.ChainData.Count == 0)
                {
                    LogHelper.LogInfo($"Skipping IoA Chain telemetry data since all timestamps" +
                        $" are less than the filter cutoff ({telemetryFilter.HighWaterMark.ToString(CultureInfo.InvariantCulture)}) " +
                        $"[Consumer={filter.DataConsumerId}]");
                    // Returning null leaves filter.Location unchanged, so the next call uses the
                    // same cutoff.
                    return null;
                }

                //  On localhost, it may happen that consumer will be sending back reports with
                //  no changes (to be precise, identical timestamps). To avoid sending back the
                //  same data over and over again, we must add a millisecond to the high water
                //  mark. In other words, we will ignore all the timestamps between high water
                //  mark and one millisecond after it.
                telemetryFilter.HighWaterMark = highWaterMarkCandidate.AddMilliseconds(1);
                // For example, a newest record at 10:00:00.000 stores a mark of 10:00:00.001, so a
                // record updated at exactly 10:00:00.000 fails the >= test next time; the filter
                // is written as a JSON object, the form ProcessDataFilter reads in its else
                // branch.
                filter.Location = JsonConvert.SerializeObject(telemetryFilter);
            }
            else
            {
                //  Simply expose all IoA chain sets.
                lock (IoAData.ChainData)
                {
                    // Without filtering, an empty list is still returned rather than null, and
                    // filter.Location is not touched.
                    data.ChainData.AddRange(IoAData.ChainData);
                }
            }

            //  Overall information.
            data.CorrelationId = IoAData.CorrelationId;
            LogHelper.LogInfo($"Transmitting {data.ChainData.Count} IoA Chain telemetry record(s) to the consumed data source " +
                $"[Consumer={filter.DataConsumerId}]");

            return data;
        }

        public void NotifyDataAvailable()
        {
            NotifyDataAvailable("IoA telemetry data");
        }

        public void Process(IThreatChain threatChain)
        {
            if (threatChain != null)
            {
                // Met criteria over all policy criteria, truncated by the int cast: 3 of 4 gives
                // 75, and 2 of 3 gives 66.
                var perc = (int)((float)threatChain.NumberCriteriaMet / (float)threatChain.Policy.ThreatCriteria.Count * 100.0f);

                // ThreatCriteria refers to the chain's own ThreatCriteriaMet dictionary, not a
                // copy.
                var chainData = new IndicatorOfAttackChainData
                {
                    Category = threatChain.Policy.AttackType,
                    ChainName = threatChain.Policy.ChainIdentifier,
                    LastUpdated = threatChain.LastUpdated,
                    Percentage = perc,
                    TriggerType = threatChain.State,
                    ThreatCriteria = threatChain.ThreatCriteriaMet
                };

                // Every key is visited whatever its bool value; a criterion gets an event entry
                // only if some event in the history matches it.
                foreach (var threatCriteria in threatChain.ThreatCriteriaMet.Keys)
                {
                    var criteria = new ThreatCriterion(threatCriteria);
                    IThreatEvent? threatEvent = null;
                    // Keeps the matching event with the latest timestamp; on equal timestamps, the
                    // first one found stays.
                    foreach (var threatEvt in threatChain.ThreatEventHistory)
                    {
                        if(threatEvt.MatchesCriterion(criteria))
                        {
                            if ((threatEvent == null) || (threatEvent.EventData.Timestamp < threatEvt.EventData.Timestamp))
                            {
                                threatEvent = threatEvt;
                            }
                        }
                    }
                    if (threatEvent != null)
                    {
                        // The event name and updated value come from the criterion, while the
                        // correlation id and timestamp come from the chosen event.
                        var eventInfo = new ThreatEventInfo
                        {
                            Event = criteria.AttributeCode.ToString(),
                            UpdatedValue = criteria.UpdatedValue,
                            CorrelationId = CorrelationIdHelper.GenerateCorrelationId(threatEvent.EventData.Timestamp),
                            Timestamp = threatEvent.EventData.Timestamp
                        };
                        // Keys come from one dictionary's key set, so Add never meets a duplicate
                        // here.
                        chainData.ThreatCriteriaEvents.Add(threatCriteria, eventInfo);
                    }
                }

                //  Acquire the correlation identifier of the chain, kept in secure storage.
                var correlationToken = string.Format(CultureInfo.InvariantCulture, IndicatorOfAttackCorrelationData, chainData.Category, chainData.ChainName);
                // The record, as ICorrelationId, is passed with its chain token and the shared
                // storage file.
                CorrelationIdHelper.ProcessCorrelationId(chainData, correlationToken, SecureStorageFileName, _secureStorage, LogHelper);

                //  Store chain data.
                lock (IoAData.ChainData)
                {
                    // Each call appends a new record, so one chain can appear several times with
                    // different LastUpdated values.
                    IoAData.ChainData.Add(chainData);
                }

                //  Correlation identifier for messages comprising the chain.
                IoAData.CorrelationId = Guid.NewGuid().ToString();
            }
            else
            {
                // A null chain is only logged; nothing is stored and no correlation id changes.
                LogHelper.LogWarning("Chain is null");
            }
        }

        #endregion

        #region Private Methods

        /// <param name="filter">Data filter provided by the Data Aggregator API</param>
        private TelemetryDataFilter ProcessDataFilter(IDataFilter filter)
        {
            // A null Location means no cutoff: the result is a new TelemetryDataFilter with its
            // default values, which a whitespace-only Location also gets without a log line.
            TelemetryDataFilter? dataFilter = null;
            if (filter.Location is null)
            {
                LogHelper.LogInfo("Collect all IoA Chain telemetry data");
            }
            else if (!string.IsNullOrWhiteSpace(filter.Location))
            {
                try
                {
                    // A Location that is a JSON string literal, such as a quoted timestamp, is
                    // taken as the high-water mark alone.
                    if (filter.Location.StartsWith("\"", StringComparison.Ordinal) && filter.Location.EndsWith("\"", StringComparison.Ordinal))
                    {
                        dataFilter = new TelemetryDataFilter
                        { 
                            HighWaterMark = JsonConvert.DeserializeObject<DateTime>(filter.Location) 
                        };
                    }
                    else
                    {
                        // Any other Location is read as the full filter object that GetData writes
                        // back.
                        dataFilter = JsonConvert.DeserializeObject<TelemetryDataFilter>(filter.Location);
                    }
                    LogHelper.LogInfo("Collecting IoA Chain telemetry data after " + dataFilter.HighWaterMark.ToString(CultureInfo.InvariantCulture));
                }
                catch (Exception ex)
                {
                    // Any parse failure is logged and leaves dataFilter null, so the default
                    // filter is used.
                    LogHelper.LogError("Failed to parse IoA Chain telemetry data cutoff date (" + filter.Location + ")");
                }
            }
            return dataFilter ?? new TelemetryDataFilter();
        }

        #endregion
    }

    #endregion
}
