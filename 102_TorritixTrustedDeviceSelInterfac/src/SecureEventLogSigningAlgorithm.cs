namespace Torritix.TrustedDevice.Sel.Interfaces
{
    /// <summary>
    /// Represents the IoA.Sel Supported digital signature algorithm
    /// </summary>
    public enum SecureEventLogSigningAlgorithm
    {
        /// <summary>
        /// Unknown.
        /// </summary>
        Unknown = 0,

        /// <summary>RSA</summary>
        Rsa = 1,
    }
}
