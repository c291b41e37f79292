// Stand-in for the maker's security library (DaldeLix.Security.Interfaces): the contracts of server certificate
// checks, the certificate store and signing requests that the device registration plug-ins use.
using System;
using System.Collections.Generic;
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace DaldeLix.Security.Interfaces
{
    /// <summary>Decides whether a server certificate presented over TLS is accepted.</summary>
    public interface ISslCertVerifier
    {
        bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors);
    }

    /// <summary>One rule a server certificate must meet.</summary>
    public interface IConstraints
    {
        bool Verify(IValidationInfo info);
    }

    /// <summary>The certificate chains presented by a server, leaf first.</summary>
    public interface IValidationInfo
    {
        IList<ICertChainInfo> Certs { get; }
    }

    public interface ICertChainInfo
    {
        IList<X509Certificate2> Chain { get; }
    }

    /// <summary>A named, persistent store of certificates.</summary>
    public interface ICertificateStore : IDisposable
    {
        void Add(X509Certificate2 certificate);

        bool TryGet(Func<X509Certificate2, bool> match, out X509Certificate2 certificate);
    }

    /// <summary>A new key pair with its PKCS#10 request.</summary>
    public interface ICertificateSigningRequest : IDisposable
    {
        /// <summary>The request in PEM form.</summary>
        string PublicPem { get; }

        RSA PrivateKey { get; }
    }

    public interface ICertificateSigningRequestFactory
    {
        ICertificateSigningRequest Create(string subjectName);
    }
}
