using DaldeLix.Security.Interfaces;

namespace DaldeLix.Plugin.Communication.Interfaces
{
    /// <summary>
    /// A connection to a server: where it is, how its certificate is checked, the TLS floor, and the error of
    /// the last call.
    /// </summary>
    public interface ICommunicationProvider
    {
        IServerInfo ServerInfo { get; set; }

        IServerResponse ResponseError { get; set; }

        ISslCertVerifier RemoteCertificateVerifier { get; set; }

        bool UseTLS12 { get; set; }

        void SetSecureSecurityProtocol(SecureSecurityProtocolType secureSecurityProtocolType = SecureSecurityProtocolType.Tls12);
    }
}
