using System;
using System.Runtime.Serialization;

namespace DaldeLix.Plugin.SecureStorage.Interfaces
{
    /// <summary>
    /// Exception object representing decryption failure
    /// </summary>
    /// <seealso cref="System.Exception" />
    [Serializable]
    public sealed class DecryptionFailedException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DecryptionFailedException"/> class.
        /// </summary>
        public DecryptionFailedException() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="DecryptionFailedException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public DecryptionFailedException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DecryptionFailedException"/> class.
        /// </summary>
        /// <param name="keyId">The key identifier.</param>
        /// <param name="exception">The exception.</param>
        public DecryptionFailedException(string keyId, Exception exception) : base($"Decryption of data with key ID \"{keyId}\" has failed!", exception) { }

        /// <summary>
        /// Only the legacy formatter calls this, by reflection; it is obsolete so the obsolete base
        /// call is warning-free. The (keyId, exception) overload quotes the key: "k1" gives:
        /// Decryption of data with key ID "k1" has failed! The cause is kept as the inner
        /// exception.
        /// </summary>
        [Obsolete("This constructor has been deprecated as Legacy serialization support APIs are obsolete, starting in .NET 8Calling them in code generates warning SYSLIB0051 at compile time ")]
        private DecryptionFailedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
