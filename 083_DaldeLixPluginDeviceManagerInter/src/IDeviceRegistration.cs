namespace DaldeLix.Plugin.DeviceManager.Interfaces
{
    using System;
    using System.Collections.Generic;
    using DaldeLix.Plugin.Communication.Interfaces;

    /// <summary>
    /// Interface that covers the device registration process.
    /// </summary>
    public interface IDeviceRegistration
    {
        /// <summary>
        /// Create a <see cref="ICommunicationProvider"/> to define how this plugin will communicate to another party ie Torritix Registration server.
        /// </summary>
        ICommunicationProvider ServerCommunicationProvider { get; }

        /// <summary>
        /// Create a <see cref="ITenantInfo"/> to provide information about the Tenant that is being registered against.
        /// If there is no tenant information, supply <see cref="DeviceManagerTenantInfo"/> with no parameters.
        /// </summary>
        ITenantInfo TenantInfo { get; }

        /// <summary>
        /// Gets the base URI.
        /// </summary>
        Uri BaseUri { get; }

        /// <summary>
        /// Gets or sets the URI to provided service.
        /// </summary>
        Uri ServiceRelativeUri { get; set; }

        /// <summary>
        /// Gets or sets the URI for Proxy server(If any).
        /// </summary>
        Uri GatewayProxyRelativeUri { get; set; }

        /// <summary>
        /// Delegate for result of the registration call.
        /// </summary>
        event System.EventHandler<ResponseEventArgs> RegistrationResponse;

        /// <summary>
        /// A unique identifier provided to the device/endpoint from the registration service.
        /// </summary>
        Guid AgentID { get; }

        /// <summary>
        /// A unique identifier provided to the device/endpoint authorized for a tenant.
        /// </summary>
        string TenantID { get; }

        /// <summary>
        /// The unique identifier of the device.
        /// </summary>
        string ServiceTag { get; }

        /// <summary>
        /// A set of results from validations done on the current device.
        /// </summary>
        DeviceValidations DeviceValidations { get; }

        /// <summary>
        /// Method to force a registration attempt with the endpoint and device registration service.
        /// </summary>
        /// <param name="tenantInfo">Tenant information that is used when registering the device.</param>
        /// <returns><see cref="ReregisterStatus"/> indicating the if there was a registration occurred.</returns>
        ReregisterStatus RegisterEndpoint(ITenantInfo tenantInfo);

        /// <summary>
        /// Method to force a registration attempt with the endpoint and device registration service.
        /// </summary>
        /// <param name="tenantInfo">Tenant information that is used when registering the device.</param>
        /// <param name="forceReregistration">Flag for setting the Device Reregistration Parameter.</param>
        /// <returns><see cref="ReregisterStatus"/> indicating the if there was a registration occurred.</returns>
        ReregisterStatus RegisterEndpoint(ITenantInfo tenantInfo, bool forceReregistration);

        /// <summary>
        /// Method to force a registration attempt with the endpoint and device registration service.
        /// </summary>
        /// <returns><see cref="ReregisterStatus"/> indicating the if there was an actual registration that occured.</returns>
        ReregisterStatus RegisterEndpoint();

        /// <summary>
        /// Create a JWT based on a Common Registration token for the endpoint. The JWT will be verified by a Torritix/OEM provided service.
        /// These tokens are time limited. The token lifetime can be updated through <see cref="TokenLifetime"/>.
        /// </summary>
        /// <param name="extraClaims">If provided, a collection of extra claims to include in the JWT that can be used by workloads.</param>
        /// <returns>If successful, a base64 encoded JSON Web Tokens in the form of &lt;PROTECTED HEADER&gt;.&lt;ENCODED PAYLOAD&gt;.&lt;&lt;ENCODED SIGNATURE&gt;&gt;.</returns>
        string GetAuthorizationHeader(IDictionary<string, string> extraClaims = null);

        /// <summary>
        /// List of certificates provided by the server peer.
        /// </summary>
        IEnumerable<string> GetTenantCertificate();

        /// <summary>
        /// Signature Algorithm to be used for signing the JWT.
        /// Possible values are:  "PS256", "RS256", "PS384" and "EdDSA".
        /// </summary>
        string SignatureAlgorithm { get; set; }

        /// <summary>
        /// Authentication Sources to be used for signing the JWT.
        /// Possible values are:  "x5c", "x5t#S256", "x5t#S384".
        /// </summary>
        string AuthenticationSource { get; set; }

        /// <summary>
        /// Gets or sets the token lifetime.
        /// </summary>
        TimeSpan TokenLifetime { get; set; }
    }
}
