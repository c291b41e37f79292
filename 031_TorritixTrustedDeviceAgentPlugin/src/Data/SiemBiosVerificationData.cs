using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Enums;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.CommandLine;
using Torritix.TrustedDevice.Common.Interfaces;
using System.Linq;


namespace Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Data
{
    /// <summary>
    /// Represents the BIOS verification data that can be written to or read from
    /// as JSON.
    /// </summary>
    [Serializable]
    [DataContract(Name = "SIEMBiosVerification"), JsonObject]
    public class SiemBiosVerificationData
    {
        #region Public properties

        /// <summary>
        /// The service tag.
        /// </summary>
        [DataMember,
        JsonProperty("ServiceTag")]
        public string ServiceTag { get; set; }

        /// <summary>
        /// The return code.
        /// </summary>
        [DataMember,
        JsonProperty("ReturnCode")]
        public string ReturnCode { get; set; }

        /// <summary>
        /// The BIOS verification result.
        /// </summary>
        [DataMember,
        JsonProperty("BiosVerification")]
        public string BiosVerification { get; set; }

        /// <summary>
        /// The version of BIOS collected.
        /// </summary>
        [DataMember,
        JsonProperty("BiosVersion")]
        public string BiosVersion { get; set; }

        /// <summary>
        /// The Torritix BIOS image ID associated with the reported version 
        /// (which may differ from the verified image ID if the reported
        /// BIOS version is out of date).
        /// </summary>
        [DataMember,
        JsonProperty("ImageId")]
        public string ImageId { get; set; }

        /// <summary>
        /// Whether the reported BIOS version is out of date
        /// (hence the value of `ImageId` is the latest BIOS version instead
        /// of what was collected).
        /// </summary>
        [DataMember,
        JsonProperty("OutOfDateBiosVersion")]
        private bool OutOfDateBiosVersion { get; set; }

        /// <summary>
        /// The recommended BIOS version (if provided, `OutOfDateBiosVersion`
        /// will be true).
        /// </summary>
        [DataMember,
        JsonProperty("RecommendedBiosVersion")]
        private string RecommendedBiosVersion { get; set; }

        /// <summary>
        /// The collection time of the checkin.
        /// </summary>
        [DataMember,
        JsonProperty("CollectionTime")]
        public DateTime CollectionTime { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Deserializing constructor
        /// </summary>
        public SiemBiosVerificationData(IBiosVerificationData biosVerificationData)
        {
            // A null source is a caller error and throws, unlike ProcessData, which returns an
            // empty list for null input.
            if (biosVerificationData == null)
            {
                throw new ArgumentNullException(nameof(biosVerificationData));
            }
            this.ServiceTag = biosVerificationData.ServiceTag;
            this.ReturnCode = biosVerificationData.ReturnCode;
            this.BiosVerification = biosVerificationData.BiosVerification;
            this.CollectionTime = biosVerificationData.CollectionTime;
            this.BiosVersion = biosVerificationData.BiosVersion;
            this.ImageId = biosVerificationData.ImageId;
            // The out-of-date flag and recommended version are private, yet still serialized
            // through their DataMember and JsonProperty attributes.
            this.OutOfDateBiosVersion = biosVerificationData.OutOfDateBiosVersion;
            this.RecommendedBiosVersion = biosVerificationData.RecommendedBiosVersion;
        }

        #endregion

        /// <summary>
        /// Returns at most one record. Null or wrongly typed input gives an empty list, so callers
        /// never get null back.
        /// </summary>
        public static IEnumerable<SiemIntegrationRecord> ProcessData(object data, ILogHelper logHelper, bool summary = false)
        {
            var serializableData = new List<SiemIntegrationRecord>();

            // Checked first, because every later path writes to the log.
            if (logHelper == null)
            {
                throw new ArgumentNullException(nameof(logHelper));
            }
            if (data == null)
            {
                logHelper.LogTrace("Retrieved empty BIOS Verification data");
                return serializableData;
            }

            // A wrong type is logged as an error and skipped rather than thrown, so one bad source
            // does not stop the others.
            if (data is not IBiosVerificationData bvData)
            {
                logHelper.LogError($"Retrieved BIOS Verification of unexpected type {data.GetType()}");
                return serializableData;
            }

            logHelper.LogTrace("Processing BIOS Verification data");

            SiemBiosVerificationData recordPayload = new(bvData);
            // Only an exact string match with the descriptive text for SUCCESS is Info. Any other
            // return code, null included, is reported as Error.
            SiemIntegrationSeverity severity = bvData.ReturnCode == ReturnValue.DescriptiveMeaning(BiosReturnCodes.BIOS_RETURN_CODE_SUCCESS)
                ? SiemIntegrationSeverity.Info
                : SiemIntegrationSeverity.Error;

            var record = new SiemIntegrationRecord
            {
                Data = recordPayload,
                CorrelationId = bvData.CorrelationId,
                Timestamp = recordPayload.CollectionTime.ToString(SiemIntegrationRecord.TimestampFormat, System.Globalization.CultureInfo.InvariantCulture),
            };
            record.SetSeverity(severity);
            // With summary true, the source name and index get the digest markers (see SetSource).
            record.SetSource(SiemIntegrationSource.BiosVerification, summary);
            serializableData.Add(record);
            return serializableData;
        }
    }
}
