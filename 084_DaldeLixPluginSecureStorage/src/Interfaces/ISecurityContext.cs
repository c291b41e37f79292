using System;
using DaldeLix.Helper;

namespace DaldeLix.Plugin.SecureStorage.Interfaces
{
    /// <summary>
    /// Interface to expose the Security context of Secure data storage
    /// </summary>
    /// <seealso cref="System.IDisposable" />
    public interface ISecurityContext : IDisposable
    {
        /// <summary>
        /// Gets the type of the context.
        /// </summary>
        SecurityContextType ContextType { get; }
        /// <summary>
        /// Gets the type of the encryption.
        /// </summary>
        EncryptionType EncryptionType { get; }
        /// <summary>
        /// Gets the type of the hardware security.
        /// </summary>
        HardwareSecurityType HardwareSecurityType { get; }
        /// <summary>
        /// The commercial entropy data used to modify encryption. Null means no entropy.
        /// </summary>
        /// <exception cref="ArgumentException">ContextType or EncryptionType not defined</exception>
        /// <exception cref="System.IO.InvalidDataException">InvalidContext</exception>
        [Obsolete("Use KeyEntropyBytes() instead. PinnedArray causes heap fragmentation.")]
        PinnedArray<byte> KeyEntropy { get; }

        /// <summary>
        /// Returns a copy of the key entropy as a plain byte array for use with crypto
        /// operations. Caller is responsible for clearing/disposing the returned array.
        /// Returns null if no entropy was provided.
        /// </summary>
        byte[]? KeyEntropyBytes();
    }
}
