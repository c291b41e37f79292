namespace DaldeLix.Plugin.DeviceManager.Interfaces
{
    using System.Collections.Generic;
    using System.Security.Cryptography.X509Certificates;
    using System.Threading.Tasks;
    using DaldeLix.Common;

    /// <summary>
    /// This interface captures the methods for using the 'enhanced endpoint and device registration' with public methods to the server.
    /// </summary>
    public interface IEnhancedDeviceManagerCustom : IFrameworkPlugin
    {
        /// <summary>
        /// Get an authorization JWT for the device. Will perform a registration if needed.
        /// </summary>
        /// <param name="server">The URI of the server to send the request.</param>
        /// <param name="resourcePaths">Paths that outline where the registration and challenge requests should be sent.</param>
        /// <param name="certPinList">Server certificate pinlist.</param>
        /// <param name="extraClaims">If provided, a collection of extra claims to include in the JWT that can be used by workloads.</param>
        /// <returns>The authorization JWT.</returns>
        Task<string> GetJwt(string server, EnhancedRegistrationResourcePaths resourcePaths, List<string> certPinList, IDictionary<string, string> extraClaims = null);

        /// <summary>
        /// Force a new registration attempt with the endpoint and device registration service.
        /// </summary>
        /// <param name="server">The URI of the server to send the request.</param>
        /// <param name="resourcePaths">Paths that outline where the registration and challenge requests should be sent.</param>
        /// <param name="certPinList">Server certificate pinlist.</param>
        /// <returns>If successful, a ReregisterStatus of Success or AlreadyRegistered. This does not indicate the device is attested,
        /// just that a registration attempt occurred.</returns>
        Task<ReregisterStatus> Reregister(string server, EnhancedRegistrationResourcePaths resourcePaths, List<string> certPinList);

        /// <summary>
        /// Securely sign arbitrary data using the endpoint identity token.
        /// </summary>
        /// <param name="data">The data to be signed.</param>
        /// <param name="server">The URI of the server to send the request.</param>
        /// <param name="resourcePaths">Paths that outline where the registration and challenge requests should be sent.</param>
        /// <param name="certPinList">Server certificate pinlist.</param>
        /// <returns>A tuple containing the digest of the data and its signature.</returns>
        Task<(byte[] Digest, byte[] Signature)> Sign(byte[] data, string server, EnhancedRegistrationResourcePaths resourcePaths, List<string> certPinList);

        /// <summary>
        /// Decrypt some arbitrary data using the endpoint identity token.
        /// </summary>
        /// <param name="ciphertext">The encrypted data.</param>
        /// <param name="server">The URI of the server to send the request.</param>
        /// <param name="resourcePaths">Paths that outline where the registration and challenge requests should be sent.</param>
        /// <param name="certPinList">Server certificate pinlist.</param>
        /// <returns>The decrypted data.</returns>
        Task<byte[]> Decrypt(byte[] ciphertext, string server, EnhancedRegistrationResourcePaths resourcePaths, List<string> certPinList);

        /// <summary>
        /// Get the agent ID token for the current device.
        /// </summary>
        /// <param name="server">The URI of the server to send the request.</param>
        /// <param name="resourcePaths">Paths that outline where the registration and challenge requests should be sent.</param>
        /// <param name="certPinList">Server certificate pinlist.</param>
        /// <returns>Agent ID token.</returns>
        Task<string> GetAgentId(string server, EnhancedRegistrationResourcePaths resourcePaths, List<string> certPinList);

        /// <summary>
        /// Get the tenant ID token for the current device.
        /// </summary>
        /// <param name="server">The URI of the server to send the request.</param>
        /// <param name="resourcePaths">Paths that outline where the registration and challenge requests should be sent.</param>
        /// <param name="certPinList">Server certificate pinlist.</param>
        /// <returns>Tenant ID token.</returns>
        Task<string> GetTenantId(string server, EnhancedRegistrationResourcePaths resourcePaths, List<string> certPinList);

        /// <summary>
        /// List of certificates provided by the server peer.
        /// </summary>
        /// <param name="server">The URI of the server to send the request.</param>
        /// <param name="resourcePaths">Paths that outline where the registration and challenge requests should be sent.</param>
        /// <param name="certPinList">Server certificate pinlist.</param>
        Task<IEnumerable<string>> GetTenantCertChain(string server, EnhancedRegistrationResourcePaths resourcePaths, List<string> certPinList);

        /// <summary>
        /// Gets the device validation flags.
        /// </summary>
        /// <param name="server">The URI of the server to send the request.</param>
        /// <param name="resourcePaths">Paths that outline where the registration and challenge requests should be sent.</param>
        /// <param name="certPinList">Server certificate pinlist.</param>
        /// <returns>Device Validations flags, null if not generated.</returns>
        Task<DeviceValidations> GetDeviceValidationFlags(string server, EnhancedRegistrationResourcePaths resourcePaths, List<string> certPinList);

        /// <summary>
        /// Get the EK certificate for the device.
        /// </summary>
        /// <returns>Ek Certificate chain.</returns>
        Task<X509Certificate2> GetEkRsaCert();
    }
}
