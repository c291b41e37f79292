using System;
using System.Runtime.Serialization;

namespace DaldeLix.Plugin.SecureStorage.Interfaces
{
    /// <summary>
    /// Exception object that is raised when KeyIDs do not match
    /// </summary>
    /// <seealso cref="System.Exception" />
    [Serializable]
    public sealed class KeyMismatchException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="KeyMismatchException"/> class.
        /// </summary>
        public KeyMismatchException() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="KeyMismatchException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public KeyMismatchException(string message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="KeyMismatchException"/> class.
        /// </summary>
        /// <param name="providedKeyId">The provided key identifier.</param>
        /// <param name="encryptedDataKeyId">The encrypted data key identifier.</param>
        public KeyMismatchException(string providedKeyId, string encryptedDataKeyId) : base($"Key ID mismatch. Provided key ID \"{providedKeyId}\" but data was encrypted with key ID \"{encryptedDataKeyId}\"!") { }

        /// <summary>
        /// Reached only by reflection from the legacy formatter; the obsolete marking keeps the
        /// obsolete base call quiet. The two-string overload takes (provided, stored) in that
        /// order: "k2", "k1" gives: Key ID mismatch. Provided key ID "k2" but data was encrypted
        /// with key ID "k1"! Swapping the arguments reverses the report.
        /// </summary>
        [Obsolete("This constructor has been deprecated as Legacy serialization support APIs are obsolete, starting in .NET 8Calling them in code generates warning SYSLIB0051 at compile time ")]
        private KeyMismatchException(SerializationInfo info, StreamingContext context) : base(info, context){ }

        /// <summary>
        /// Initializes a new instance of the <see cref="KeyMismatchException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public KeyMismatchException(string message, Exception innerException) : base(message, innerException) { }
    }
}
