namespace DaldeLix.Common
{
    using System;
    using System.Security.Cryptography.X509Certificates;

    /// <summary>
    /// Signing information.
    /// </summary>
    public struct SigningInfo
    {
        /// <summary>
        /// Certificate.
        /// </summary>
        public X509Certificate2 Certificate;

        /// <summary>
        /// The time.
        /// </summary>
        public DateTime TimeStamp;

        /// <summary>
        /// Holds the algorithm used.
        /// </summary>
        public string HashAlgorithm;
    }
}
