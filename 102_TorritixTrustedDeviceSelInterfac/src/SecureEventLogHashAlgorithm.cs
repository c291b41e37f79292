namespace Torritix.TrustedDevice.Sel.Interfaces
{
    /// <summary>
    /// Represents the IoA.Sel Supported hash algorithm
    /// </summary>
    public enum SecureEventLogHashAlgorithm
    {
        /// <summary>
        /// Unknown.
        /// </summary>
        Unknown = 0,

        /// <summary>SHA-256</summary>
        Sha256 = 1,
    }
}
