namespace DaldeLix.Plugin.DeviceManager.Interfaces
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using DaldeLix.Common;

    /// <summary>
    /// This interface captures the simple methods for using the 'enhanced registration' for endpoint and device registration.
    /// </summary>
    public interface IEnhancedDeviceManagerSimple : IFrameworkPlugin
    {
        /// <summary>
        /// An event to notify the result of the registration call.
        /// </summary>
        event EventHandler<ResponseEventArgs> RegistrationResponse;

        /// <summary>
        /// Get an authorization JWT for the device. Will perform a registration if needed.
        /// </summary>
        /// <param name="server">The URI of the server to send the requests.</param>
        /// <param name="extraClaims">If provided, a collection of extra claims to include in the JWT that can be used by workloads.</param>
        /// <returns>The authorization JWT.</returns>
        Task<string> GetJwt(string server, IDictionary<string, string> extraClaims = null);

        /// <summary>
        /// Force a new registration attempt with the endpoint and device registration service.
        /// </summary>
        /// <param name="server">The URI of the server to send the requests.</param>
        /// <returns>If successful, a ReregisterStatus of Success or AlreadyRegistered. This does not indicate the device is attested,
        /// just that a registration attempt occurred.</returns>
        Task<ReregisterStatus> Reregister(string server);

        /// <summary>
        /// Securely sign arbitrary data using the endpoint identity token.
        /// </summary>
        /// <param name="data">The data to be signed.</param>
        /// <param name="server">The URI of the server to send the requests.</param>
        /// <returns>A tuple containing the digest of the data and its signature.</returns>
        Task<(byte[] Digest, byte[] Signature)> Sign(byte[] data, string server);

        /// <summary>
        /// Decrypt some arbitrary data using the endpoint identity token.
        /// </summary>
        /// <param name="ciphertext">The encrypted data.</param>
        /// <param name="server">The URI of the server to send the requests.</param>
        /// <returns>The decrypted data.</returns>
        Task<byte[]> Decrypt(byte[] ciphertext, string server);

        /// <summary>
        /// Get the tenant ID token for the current device.
        /// </summary>
        /// <param name="server">The URI of the server to send the requests.</param>
        /// <returns>Tenant ID token.</returns>
        Task<string> GetTenantId(string server);
    }
}
