using System.Collections.Generic;
using Torritix.TrustedDevice.SecureEventLog.DriverInterface;
using Torritix.TrustedDevice.SecureEventLog.Interfaces;

namespace Torritix.TrustedDevice.SecureEventLog
{
    /// <summary>
    /// The settings of a secure log: how its records are laid out, signed and kept. They travel to the log
    /// manager as the properties of Create/Open.
    /// </summary>
    public class SecureLogMetadata
    {
        public const string ContentVersionName = "ContentVersion";
        public const string SigningKeyName = "SigningKey";
        public const string SigningKeyLengthName = "SigningKeyLengthInBytes";
        public const string HashAlgorithmName = "HashAlgorithm";
        public const string SigningAlgorithmName = "SigningAlgorithm";
        public const string SignaturePaddingName = "SignaturePadding";
        public const string RecordLengthName = "RecordLength";
        public const string RetentionPeriodName = "RetentionPeriodInDays";
        public const string MetadataObjectName = "MetadataObject";

        public uint ContentVersion { get; set; }

        /// <summary>
        /// The key blob (BCRYPT RSA layout) the records are signed with; its public half goes into the log's
        /// metadata, from where readers verify the records.
        /// </summary>
        public byte[] SigningKey { get; set; }

        public int SigningKeyLengthInBytes { get; set; }

        public DtdselHash HashAlgorithm { get; set; }

        public DtdselAlgorithm SigningAlgorithm { get; set; }

        public DtdselSignaturePadding SignaturePadding { get; set; }

        public uint RecordLength { get; set; }

        public uint RetentionPeriodInDays { get; set; }

        /// <summary>
        /// A metadata file to use instead of the one in the log's folder.
        /// </summary>
        public IMetadataFile MetadataObject { get; set; }

        public Dictionary<string, object> GetProperties()
        {
            return new Dictionary<string, object>
            {
                { ContentVersionName, ContentVersion },
                { SigningKeyName, SigningKey },
                { SigningKeyLengthName, SigningKeyLengthInBytes },
                { HashAlgorithmName, HashAlgorithm },
                { SigningAlgorithmName, SigningAlgorithm },
                { SignaturePaddingName, SignaturePadding },
                { RecordLengthName, RecordLength },
                { RetentionPeriodName, RetentionPeriodInDays },
                { MetadataObjectName, MetadataObject }
            };
        }

        public static SecureLogMetadata FromProperties(Dictionary<string, object> properties)
        {
            var metadata = new SecureLogMetadata();
            if (properties == null)
            {
                return metadata;
            }

            metadata.ContentVersion = Get<uint>(properties, ContentVersionName);
            metadata.SigningKey = Get<byte[]>(properties, SigningKeyName);
            metadata.SigningKeyLengthInBytes = Get<int>(properties, SigningKeyLengthName);
            metadata.HashAlgorithm = Get<DtdselHash>(properties, HashAlgorithmName);
            metadata.SigningAlgorithm = Get<DtdselAlgorithm>(properties, SigningAlgorithmName);
            metadata.SignaturePadding = Get<DtdselSignaturePadding>(properties, SignaturePaddingName);
            metadata.RecordLength = Get<uint>(properties, RecordLengthName);
            metadata.RetentionPeriodInDays = Get<uint>(properties, RetentionPeriodName);
            metadata.MetadataObject = Get<IMetadataFile>(properties, MetadataObjectName);
            return metadata;
        }

        private static T Get<T>(Dictionary<string, object> properties, string name)
        {
            return properties.TryGetValue(name, out var value) && value is T typed ? typed : default;
        }
    }
}
