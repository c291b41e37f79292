using System;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Torritix.TrustedDevice.Common.DataAggregator;
using Torritix.TrustedDevice.SelCrypt.Interfaces;

namespace Torritix.TrustedDevice.SecureEventLog
{
    /// <summary>
    /// Correlation ids of reported data: an id stays while the data it names is unchanged, so that the
    /// receivers (SIEM, telemetry) can tell a repeat from a new finding.
    /// </summary>
    public static class CorrelationIdHelper
    {
        /// <summary>
        /// The correlation id of something that happened at this time (the same time gives the same id).
        /// </summary>
        public static string GenerateCorrelationId(DateTime timestamp)
        {
            using (var sha = SHA256.Create())
            {
                var hash = sha.ComputeHash(BitConverter.GetBytes(timestamp.ToUniversalTime().Ticks));
                var bytes = new byte[16];
                Array.Copy(hash, bytes, bytes.Length);
                return new Guid(bytes).ToString();
            }
        }

        /// <summary>
        /// Gives the record the id of the previous record of this name when the record says it is unchanged,
        /// otherwise a new id, and keeps the record in secure storage as the previous one of its name.
        /// </summary>
        /// <param name="storageFile">The file of the storage the records are kept in (kept with the name).</param>
        public static void ProcessCorrelationId(ICorrelationId record, string dataName, string storageFile, ISecureStorage secureStorage, ILogHelper logHelper)
        {
            if (record == null)
            {
                throw new ArgumentNullException(nameof(record));
            }

            var key = $"{dataName}@{storageFile}";
            ICorrelationId previous = null;
            try
            {
                var stored = secureStorage?.RetrieveData(key);
                if (stored != null)
                {
                    previous = JsonConvert.DeserializeObject(Encoding.UTF8.GetString(stored), record.GetType()) as ICorrelationId;
                }
            }
            catch (Exception e)
            {
                logHelper?.LogException($"Reading the previous {dataName} record failed", e);
            }

            record.CorrelationId = previous != null && !string.IsNullOrEmpty(previous.CorrelationId) && record.ShouldCorrelationIdRemainSame(previous)
                ? previous.CorrelationId
                : Guid.NewGuid().ToString();

            try
            {
                secureStorage?.SaveData(key, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(record)));
            }
            catch (Exception e)
            {
                logHelper?.LogException($"Keeping the {dataName} record failed", e);
            }
        }
    }
}
