// Ignore Spelling: JSON

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using Torritix.TrustedDevice.Agent.Plugin.ImageStore.Events;
using Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Enums;
using Torritix.TrustedDevice.Common;
using System.Linq;
using System.Globalization;
using Torritix.TrustedDevice.Sel.Common.DataElements;


namespace Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Data
{
    /// <summary>
    /// Represents a BIOS image capture that can be written to or read from
    /// as JSON.
    /// </summary>
    [Serializable]
    [DataContract(Name = "SiemImageCapture"), JsonObject]
    public class SiemImageCaptureData
    {
        #region Public properties

        /// <summary>
        /// ImageFormat and HashType hold the enum member names from the event, produced by
        /// ToString, rather than their numeric values.
        /// </summary>
        [DataMember]
        public string ImageFormat { get; set; }

        [DataMember]
        public string HashType { get; set; }

        /// <summary>
        /// Base64-encoded hash
        /// </summary>
        [DataMember]
        public string Hash { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Deserializing constructor.
        /// </summary>
        /// <param name="imageCapture"></param>
        public SiemImageCaptureData(SecureImageStoreNewImageEvent imageCapture)
        {
            // ProcessData never passes null here because its type pattern already excludes null,
            // so this check only guards other callers.
            if (imageCapture == null)
            {
                throw new ArgumentNullException(nameof(imageCapture));
            }

            this.ImageFormat = imageCapture.ImageFormat.ToString();
            this.HashType = imageCapture.HashType.ToString();
            // The hash bytes are copied to an array and Base64-encoded. ProcessData uses the same
            // string as the record CorrelationId, so records for the same image share it.
            this.Hash = Convert.ToBase64String(imageCapture.Hash.ToArray());
            // Copied unchanged with no UTC conversion, so it can differ in kind from the record
            // timestamp, which is converted to UTC in ProcessData.
            this.Timestamp = imageCapture.Timestamp;
        }
        #endregion

        [DataMember,
        JsonProperty("Timestamp")]
        public DateTime Timestamp { get; set; }

        /// <summary>
        /// Turns a list of image store events into one Info record for each new-image event.
        /// Notification and migration events are skipped silently, and other item types are logged
        /// and skipped.
        /// </summary>
        public static IEnumerable<SiemIntegrationRecord> ProcessData(object data, ILogHelper logHelper, bool summary = false)
        {
            var serializableData = new List<SiemIntegrationRecord>();

            if (logHelper == null)
            {
                throw new ArgumentNullException(nameof(logHelper));
            }
            // A null input is treated as "nothing to report" and returns an empty list rather than
            // throwing.
            if (data == null)
            {
                logHelper.LogTrace("Retrieved empty Image Capture list data");
                return serializableData;
            }

            // Only an actual List<object> passes. A List<SecureImageStoreNewImageEvent> is a
            // different type, so it is logged as an error and yields no records.
            if (data is not List<object> imageCaptureData)
            {
                logHelper.LogError($"Retrieved Image Capture list of unexpected type {data.GetType()}");
                return serializableData;
            }

            foreach (var item in imageCaptureData)
            {
                // Skip system notification events
                if (item is SystemNotificationEventRecord)
                {
                    continue;
                }

                // Skip legacy image store migration summary events - we don't want to repeat
                // image IoC checks all the time
                if (item is SecureImageStoreLegacyMigrationCompleteEvent _)
                {
                    continue;
                }

                if (item is not SecureImageStoreNewImageEvent imageCaptureEvent)
                {
                    logHelper.LogError($"Retrieved BIOS Image Capture event of unexpected type {item.GetType()}");
                    // Skipping instead of returning keeps one bad item from dropping the valid
                    // events after it.
                    continue;
                }

                logHelper.LogTrace("Processing Image Capture data " + imageCaptureEvent.FilePath);

                // Converting to UTC keeps the literal Z in TimestampFormat accurate.
                // ToUniversalTime treats a value of Unspecified kind as local time.
                var itemTimestamp = imageCaptureEvent.Timestamp.ToUniversalTime();

                SiemImageCaptureData recordPayload = new(imageCaptureEvent);
                var record = new SiemIntegrationRecord
                {
                    Data = recordPayload,
                    CorrelationId = Convert.ToBase64String(imageCaptureEvent.Hash.ToArray()),
                    Timestamp = itemTimestamp.ToString(SiemIntegrationRecord.TimestampFormat, CultureInfo.InvariantCulture),
                };
                record.SetSeverity(SiemIntegrationSeverity.Info);
                // With summary set, SourceName becomes "Digest:ImageCapture" and SourceIndex
                // becomes 0x100000 | 1 = 1048577.
                record.SetSource(SiemIntegrationSource.ImageCapture, summary);
                serializableData.Add(record);
            }

            // This is empty when every item was skipped.
            return serializableData;
        }
    }
}
