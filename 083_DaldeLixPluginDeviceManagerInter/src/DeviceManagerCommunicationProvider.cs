namespace DaldeLix.Plugin.DeviceManager.Interfaces
{
    using System;
    using System.Net;
    using DaldeLix.Plugin.Communication.Interfaces;
    using DaldeLix.Security.Interfaces;

    /// <summary>
    /// DeviceManagerCommunicationProvider which controls the server certification verification,
    /// CommunicationProvider flags and the security protocol.
    /// </summary>
    public class DeviceManagerCommunicationProvider : ICommunicationProvider
    {
        /// <summary>
        /// Stays TLS 1.2 until SetSecureSecurityProtocol is called; UseTLS12 does not change it.
        /// </summary>
        private SecurityProtocolType _securityProtocolType = SecurityProtocolType.Tls12;

        /// <summary>
        /// Initial the communication provider.
        /// </summary>
        /// <param name="serverInfo">the server information.</param>
        /// <param name="remoteCertificateVerifier">the remote cert verify.</param>
        public DeviceManagerCommunicationProvider(IServerInfo serverInfo, ISslCertVerifier remoteCertificateVerifier)
        {
            if (serverInfo == null)
            {
                throw new ArgumentNullException(nameof(serverInfo));
            }

            // ServerUrl must parse as an absolute URI. A bare relative path such as
            // "devreg/api/v1/register" is rejected.
            if (!Uri.TryCreate(serverInfo.ServerUrl, UriKind.Absolute, out _))
            {
                throw new ArgumentException("Invalid ServerUrl", nameof(serverInfo));
            }

            ServerInfo = serverInfo;
            // A verifier is required, and a null one throws. The URL check above and this check
            // run only in the constructor; later assignments through the setters are not checked
            // again.
            RemoteCertificateVerifier = remoteCertificateVerifier ?? throw new ArgumentNullException(nameof(remoteCertificateVerifier));
        }

        /// <summary>
        /// Gets or sets a value indicating whether disable SSL certificate trust errors.
        /// </summary>
        public bool DisableSslCertTrustErrors { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether uses TLS 1.2.
        /// </summary>
        public bool UseTLS12 { get; set; }

        /// <summary>
        /// Gets or sets the remote certificate verifier.
        /// </summary>
        public ISslCertVerifier RemoteCertificateVerifier { get; set; }

        /// <summary>
        /// Gets or sets the server information.
        /// </summary>
        public IServerInfo ServerInfo { get; set; }

        /// <summary>
        /// Gets or sets the response error.
        /// </summary>
        public IServerResponse ResponseError { get; set; }

        /// <summary>
        /// Gets the current security protocol.
        /// </summary>
        public SecurityProtocolType CurrentSecurityProtocol => _securityProtocolType;

        /// <summary>
        /// Sets the secure security protocol.
        /// </summary>
        /// <param name="secureSecurityProtocolType">the <see cref="SecureSecurityProtocolType"/> to set.</param>
        public void SetSecureSecurityProtocol(SecureSecurityProtocolType secureSecurityProtocolType = SecureSecurityProtocolType.Tls12)
        {
            // The value is cast numerically, so each SecureSecurityProtocolType member must carry
            // the same number as its SecurityProtocolType counterpart.
            _securityProtocolType = (SecurityProtocolType)secureSecurityProtocolType;
        }
    }
}
