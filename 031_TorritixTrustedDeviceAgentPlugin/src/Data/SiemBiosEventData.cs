using Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;
using Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.Records;
using Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Enums;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Sel.Common.DataElements;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;

namespace Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Data
{
    /// <summary>
    /// the serializable object with all the bios data that we need to send to SIEM
    /// Depending on severity and Message Flag, different Data elemnts will be populted in the event record.
    /// </summary>
    [DataContract(Name = "SIEMBiosEvent")]
    [Newtonsoft.Json.JsonObject]
    [Serializable]
    public class SiemBiosEventData
    {
        /// <summary>
        /// this property represents a non-null shortened event code if the eventCode is valid.
        /// </summary>
        [DataMember]
        [Newtonsoft.Json.JsonProperty]
        public string EventCode { get; set; }

        /// <summary>
        /// this property represents the data after the event took place.
        /// </summary>
        [DataMember]
        [Newtonsoft.Json.JsonProperty]
        public string NewData { get; set; }

        /// <summary>
        /// this property represents the data before the event took place.
        /// </summary>
        [DataMember]
        [Newtonsoft.Json.JsonProperty]
        public string OldData { get; set; }

        /// <summary>
        /// represents the timestamp of the bios event record.
        /// </summary>
        [DataMember]
        [Newtonsoft.Json.JsonProperty]
        public DateTime Timestamp { get; set; }

        /// <summary>
        /// property that represents the CorrelationID that is in the secure event record metadata
        /// will be the same for all records in the same group.
        /// </summary>
        [DataMember]
        [Newtonsoft.Json.JsonProperty]
        public string CorrelationId { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SiemBiosEventData"/> class.
        /// </summary>
        /// <param name="biosDataRecord">the bios event record captured by the agent.</param>
        /// <param name="oldData">the old data pertaining to the bios event.</param>
        /// <param name="newData">the new data pertaining to the bios event.</param>
        /// <param name="timestamp">user timestamp if oneis needed.</param>
        /// <exception cref="ArgumentNullException">when required params are null.</exception>
        public SiemBiosEventData(IBiosEventRecord biosDataRecord, string oldData, string newData, DateTime timestamp)
        {
            if (biosDataRecord == null)
            {
                throw new ArgumentNullException(nameof(biosDataRecord));
            }

            // EventCode is the enum's name as text, not its numeric value.
            this.EventCode = biosDataRecord.EventCode.ToString();
            this.CorrelationId = biosDataRecord.CorrelationId;
            this.OldData = oldData;
            this.NewData = newData;
            this.Timestamp = timestamp;
        }

        /// <summary>
        /// Processes bios event data object.
        /// </summary>
        /// <param name="data">the bios event data to be processed.</param>
        /// <param name="logHelper">helper object to use for logging.</param>
        /// <param name="summary">flag that determines if this is a summary submission.</param>
        /// <returns>Whether the piece of data was successfully processed.</returns>
        public static IEnumerable<SiemIntegrationRecord> ProcessData(object data, ILogHelper logHelper, bool summary = false)
        {
            if (logHelper is null)
            {
                throw new ArgumentNullException(nameof(logHelper));
            }

            if (data is null)
            {
                logHelper.LogTrace("Retrieved empty BIOS Events data");
                return new List<SiemIntegrationRecord>();
            }

            // Only a List<object> is accepted; any other collection type is logged and yields no
            // records.
            if (!(data is List<object> dataList))
            {
                logHelper.LogError($"Retrieved BIOS Events of unexpected type {data.GetType()}");
                return new List<SiemIntegrationRecord>();
            }

            // The default is per-event processing, so callers must pass summary as true to get one
            // record per event code.
            if (!summary)
            {
                return ProcessCurrentData(dataList, logHelper);
            }

            return ProcessSummaryData(dataList, logHelper);
        }

        /// <summary>
        /// processes a single BiosEventRecord.
        /// </summary>
        /// <param name="record">the bios event record to process.</param>
        /// <param name="summary">flag that determines if this is a summary submission.</param>
        /// <returns>the SiemIntegrationRecord populated data.</returns>
        private static SiemIntegrationRecord ProcessBiosEventRecord(BiosEventRecord record, bool summary = false)
        {
            // GetIoAEventData returns the new value first and the old value second, which is the
            // reverse of the constructor's argument order.
            record.GetIoAEventData(out string newData, out string oldData);
            DateTime dt = record.Timestamp;
            SiemBiosEventData siemBiosEventData = new SiemBiosEventData(record, oldData, newData, dt);
            SiemIntegrationRecord result = new SiemIntegrationRecord()
            {
                Data = siemBiosEventData,
                CorrelationId = record.CorrelationId,
                Timestamp = dt.ToUniversalTime().ToString("yyyyMMddTHHmmssZ", CultureInfo.InvariantCulture),
            };
            result.SetSeverity(SiemIntegrationSeverity.Info);
            // The summary flag is passed on to the source so that summary records can be told
            // apart from per-event records.
            result.SetSource(SiemIntegrationSource.BiosEvents, summary);
            return result;
        }

        /// <summary>
        /// processes bios event data object into a list of SiemIntegrationRecords.
        /// </summary>
        /// <param name="dataList">the bios event data list to be processed.</param>
        /// <param name="logHelper">helper object to use for logging.</param>
        /// <returns>Whether the piece of data was successfully processed.</returns>
        private static IEnumerable<SiemIntegrationRecord> ProcessCurrentData(List<object> dataList, ILogHelper logHelper)
        {
            var records = new List<SiemIntegrationRecord>();

            foreach (var dataListElement in dataList)
            {
                // this if block requires to exclude systemNotificationEventRecord from being processed.
                // These records are driver related and will never have valid bioseventRecord.
                if (dataListElement is SystemNotificationEventRecord)
                {
                    continue;
                }

                // Each bad element is logged and skipped, so one bad element never stops the rest
                // of the list.
                if (!(dataListElement is BiosEventRecord record))
                {
                    logHelper.LogError($"Retrieved BIOS Event of unexpected type {dataListElement.GetType()}");
                    continue;
                }

                logHelper.LogTrace($"Processing BIOS Event data {record.EventCode}");

                SiemIntegrationRecord result = ProcessBiosEventRecord(record, false);
                records.Add(result);
            }

            return records;
        }

        /// <summary>
        /// processes bios event data object into a list of Summary SiemIntegrationRecords.
        /// </summary>
        /// <param name="dataList">the bios event data list to be processed.</param>
        /// <param name="logHelper">helper object to use for logging.</param>
        /// <returns>Whether the piece of data was successfully processed.</returns>
        private static IEnumerable<SiemIntegrationRecord> ProcessSummaryData(List<object> dataList, ILogHelper logHelper)
        {
            var records = new List<SiemIntegrationRecord>();

            // The dictionary is keyed by event code, so the summary holds at most one record per
            // code.
            var summaryData = new Dictionary<BIOSGeneratedEventCode, BiosEventRecord>();
            foreach (var dataListElement in dataList)
            {
                if (dataListElement is SystemNotificationEventRecord)
                {
                    continue;
                }
                if (!(dataListElement is BiosEventRecord record))
                {
                    logHelper.LogError($"Retrieved BIOS Event of unexpected type {dataListElement.GetType()}");
                    continue;
                }

                if (summaryData.TryGetValue(record.EventCode, out BiosEventRecord existing))
                {
                    // The comparison is strictly greater, so on equal timestamps the record seen
                    // first is kept.
                    if (record.Timestamp > existing.Timestamp)
                    {
                        summaryData[record.EventCode] = record;
                    }
                }
                else
                {
                    summaryData.Add(record.EventCode, record);
                }
            }

            // The output follows the dictionary's enumeration order, not timestamp order.
            foreach (var data in summaryData)
            {
                logHelper.LogTrace($"Processing BIOS Event summary data {data.Value.EventCode}");

                SiemIntegrationRecord result = ProcessBiosEventRecord(data.Value, true);
                records.Add(result);
            }

            return records;
        }
    }
}
