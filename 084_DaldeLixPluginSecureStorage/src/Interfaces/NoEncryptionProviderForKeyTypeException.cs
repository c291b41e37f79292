using System;
using System.Runtime.Serialization;

namespace DaldeLix.Plugin.SecureStorage.Interfaces
{
    /// <summary>
    /// Exception object that is raised when a KeyType is not supported by the EncryptionTypeProvider
    /// </summary>
    /// <seealso cref="System.Exception" />
    [Serializable]
    public sealed class NoEncryptionProviderForKeyTypeException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NoEncryptionProviderForKeyTypeException"/> class.
        /// </summary>
        public NoEncryptionProviderForKeyTypeException() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="NoEncryptionProviderForKeyTypeException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public NoEncryptionProviderForKeyTypeException(string message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="NoEncryptionProviderForKeyTypeException"/> class.
        /// </summary>
        /// <param name="keyId">The key identifier.</param>
        /// <param name="type">The type.</param>
        public NoEncryptionProviderForKeyTypeException(string keyId, EncryptionType type) : base($"No encryption provider for key ID \"{keyId}\" with type \"{type}\"!") { }

        /// <summary>
        /// Reached only through the legacy formatter; the obsolete marking silences the obsolete
        /// base call. The (keyId, type) overload renders the enum by name: key "k1" with
        /// EncryptionType.Aes256 gives: No encryption provider for key ID "k1" with type "Aes256"!
        /// An undefined enum value prints as its number instead.
        /// </summary>
        [Obsolete("This constructor has been deprecated as Legacy serialization support APIs are obsolete, starting in .NET 8Calling them in code generates warning SYSLIB0051 at compile time ")]
        private NoEncryptionProviderForKeyTypeException(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NoEncryptionProviderForKeyTypeException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public NoEncryptionProviderForKeyTypeException(string message, Exception innerException) : base(message, innerException){ }
    }
}
