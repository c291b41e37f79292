namespace Torritix.TrustedDevice.Sel.Interfaces
{
    /// <summary>
    /// Stores various signing parameters required for securing event logs
    /// </summary>
    public class EventQueueSigningParameters
    {
        /// <summary>
        /// Algorithm used to sign Record hash
        /// </summary>
        public SecureEventLogSigningAlgorithm SigningAlgorithm { get; set; }

        /// <summary>
        /// Signature padding algorithm for the signature
        /// </summary>
        public SecureEventLogSignaturePaddingAlgorithm SignaturePadding { get; set; }

        /// <summary>
        /// Algorithm used to calculate Record hash 
        /// </summary>
        public SecureEventLogHashAlgorithm HashAlgorithm { get; set; }

        /// <summary>
        /// Key for Record hash signature generation
        /// </summary>
        public byte[] SigningKey { get; set; }

        /// <summary>
        /// Signing Key Length In Bytes
        /// </summary>
        public int SigningKeyLengthInBytes { get; set; }
    }
}
