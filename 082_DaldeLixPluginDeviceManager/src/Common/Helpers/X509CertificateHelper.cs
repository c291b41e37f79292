using System.Security.Cryptography.X509Certificates;

namespace DaldeLix.Plugin.DeviceManager.Common.Helpers
{
    /// <summary>
    /// Both loaders throw CryptographicException on malformed input rather than returning null.
    /// </summary>
    internal static class X509CertificateHelper
    {
        /// <summary>
        /// Load certificate from DER (binary) encoded data.
        /// Uses X509CertificateLoader.LoadCertificate instead of the obsolete X509Certificate2 constructor
        /// </summary>
        /// <param name="certData"> Certificate raw data </param>
        internal static X509Certificate2 CreateFromDer(byte[] certData)
        {
            // LoadCertificate accepts one encoded certificate and rejects PKCS#12 data, so bundles
            // must go through CreateFromPkcs12.
            return X509CertificateLoader.LoadCertificate(certData);
        }

        /// <summary>
        /// Load certificate from PFX (PKCS#12) encoded data.
        /// Uses X509CertificateLoader.LoadPkcs12 instead of the obsolete X509Certificate2 constructor
        /// </summary>
        /// <param name="data"> Certificate data </param>
        /// <param name="password"> Certificate password </param>
        /// <param name="keyStorageFlags"> X509KeyStorageFlags </param>
        internal static X509Certificate2 CreateFromPkcs12(byte[] data, string password, X509KeyStorageFlags keyStorageFlags)
        {
            // LoadPkcs12 accepts only a PKCS#12 bundle and throws on any other format, including a
            // bare DER certificate. The flags decide where and how the private key is kept, so
            // callers choose persistence and exportability.
            return X509CertificateLoader.LoadPkcs12(data, password, keyStorageFlags);
        }
    }
}
