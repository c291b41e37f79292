namespace Torritix.TrustedDevice.Sel.Interfaces
{
    /// <summary>
    /// Represents the IoA.Sel Supported digital signature padding algorithm
    /// </summary>
    public enum SecureEventLogSignaturePaddingAlgorithm
    {
        /// <summary>
        /// Unknown.
        /// </summary>
        unknown = 0,
        
        /// <summary>Optimal Asymmetric Encryption Padding</summary>
        OAEP = 1,

        /// <summary>PKCS #1 v1.5</summary>
        PKCS1 = 2,

        /// <summary>
        /// RSASSA-PSS
        /// </summary>
        Pss = 3,
    }
}
