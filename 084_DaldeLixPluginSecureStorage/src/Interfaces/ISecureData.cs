using DaldeLix.Helper;
using System;

namespace DaldeLix.Plugin.SecureStorage.Interfaces
{
    /// <summary>
    /// Interface to expose <c>SecureData</c> properties
    /// </summary>
    public interface ISecureData
    {
        /// <summary>
        /// Gets the name.
        /// </summary>
        string Name { get; }
        /// <summary>
        /// Gets the protected data.
        /// </summary>
        string ProtectedData { get; }
        /// <summary>
        /// Gets the created.
        /// </summary>
        DateTime Created { get; }
        /// <summary>
        /// Gets the updated.
        /// </summary>
        DateTime Updated { get; }
        /// <summary>
        /// Gets or sets the bytes.
        /// </summary>
        PinnedArray<byte> Bytes { get; set; }
    }
}
