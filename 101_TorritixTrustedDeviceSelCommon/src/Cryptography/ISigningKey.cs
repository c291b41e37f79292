namespace Torritix.TrustedDevice.Sel.Common.Cryptography
{
    using Torritix.TrustedDevice.Common.Interfaces;
    using Torritix.TrustedDevice.SelCrypt.Interfaces;
    using System;

    /// <summary>
    /// Interface for signing key objects
    /// </summary>
    public interface ISigningKey : IDisposable
    {
        /// <summary>
        /// Opens the specified storage.
        /// </summary>
        /// <param name="storage">The storage.</param>
        /// <param name="name">The name.</param>
        void Open(ISecureStorage storage, string name);

        /// <summary>
        /// Creates the specified key name in the given storage. If it already exists, the key will be loaded from storage
        /// </summary>
        /// <param name="storage">The storage.</param>
        /// <param name="name">The name.</param>
        void Create(ISecureStorage storage, string name);

        /// <summary>
        /// Gets the public key.
        /// </summary>
        /// <value>
        /// The public key.
        /// </value>
        BcryptRsaKey PublicKey { get; }

        /// <summary>
        /// Gets the private key.
        /// </summary>
        /// <value>
        /// The private key.
        /// </value>
        BcryptRsaKey PrivateKey { get; }

        /// <summary>
        /// Gets the bytes.
        /// </summary>
        byte[] GetBytes();
    }
}
