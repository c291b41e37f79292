// Stand-in for the maker's security library (DaldeLix.Security): server certificate checks with public key
// pinning (SHA-256 of the SubjectPublicKeyInfo, base64), a certificate store kept as files, and PKCS#10
// requests made with BouncyCastle (Mono has no CertificateRequest).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using DaldeLix.Security.Interfaces;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;

namespace DaldeLix.Security
{
    /// <summary>A set of pinned public keys: base64 SHA-256 digests of SubjectPublicKeyInfo structures.</summary>
    public class SubjectPublicKeyInfoHashes : IEnumerable<string>
    {
        private readonly HashSet<string> _hashes = new HashSet<string>(StringComparer.Ordinal);

        public void Add(string hash)
        {
            if (!string.IsNullOrWhiteSpace(hash))
            {
                _hashes.Add(hash.Trim());
            }
        }

        public void Add(IEnumerable<string> hashes)
        {
            foreach (var h in hashes ?? Enumerable.Empty<string>())
            {
                Add(h);
            }
        }

        public bool Contains(X509Certificate2 certificate) => _hashes.Contains(Hash(certificate));

        /// <summary>The pin of a certificate's public key.</summary>
        public static string Hash(X509Certificate2 certificate)
        {
            using (var sha = SHA256.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(SubjectPublicKeyInfo(certificate.RawData)));
            }
        }

        /// <summary>Cuts the SubjectPublicKeyInfo element out of a DER certificate.</summary>
        private static byte[] SubjectPublicKeyInfo(byte[] der)
        {
            int pos = 0;
            Header(der, ref pos, out _); // Certificate
            Header(der, ref pos, out _); // TBSCertificate
            if (der[pos] == 0xA0)
            {
                Skip(der, ref pos); // version
            }
            for (int i = 0; i < 5; i++)
            {
                Skip(der, ref pos); // serial, signature, issuer, validity, subject
            }
            int start = pos;
            Skip(der, ref pos);
            return der.Skip(start).Take(pos - start).ToArray();
        }

        private static void Header(byte[] der, ref int pos, out int length)
        {
            pos++;
            int first = der[pos++];
            if (first < 0x80)
            {
                length = first;
                return;
            }
            length = 0;
            for (int n = first & 0x7F; n > 0; n--)
            {
                length = (length << 8) | der[pos++];
            }
        }

        private static void Skip(byte[] der, ref int pos)
        {
            Header(der, ref pos, out int length);
            pos += length;
        }

        public IEnumerator<string> GetEnumerator() => _hashes.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    internal class CertChainInfo : ICertChainInfo
    {
        public IList<X509Certificate2> Chain { get; set; }
    }

    internal class ValidationInfo : IValidationInfo
    {
        public IList<ICertChainInfo> Certs { get; set; }
    }

    /// <summary>
    /// Accepts a server certificate the platform trusts, or, when pins are set, one whose chain ends in (or
    /// holds) a pinned key despite an unknown root; the constraints must hold as well.
    /// </summary>
    public class SslCertVerifier : ISslCertVerifier
    {
        public SubjectPublicKeyInfoHashes TrustedRootCerts { get; set; }

        public IConstraints Constraints { get; set; }

        public bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            if (certificate == null || (sslPolicyErrors & (SslPolicyErrors.RemoteCertificateNotAvailable | SslPolicyErrors.RemoteCertificateNameMismatch)) != 0)
            {
                return false;
            }
            var leaf = new X509Certificate2(certificate);
            var certs = chain?.ChainElements.Cast<X509ChainElement>().Select(e => e.Certificate).ToList() ?? new List<X509Certificate2>();
            if (certs.Count == 0 || certs[0].Thumbprint != leaf.Thumbprint)
            {
                certs.Insert(0, leaf);
            }
            var pinned = TrustedRootCerts != null && TrustedRootCerts.Any();
            if (sslPolicyErrors != SslPolicyErrors.None && !(pinned && certs.Any(TrustedRootCerts.Contains)))
            {
                return false;
            }
            var info = new ValidationInfo { Certs = new List<ICertChainInfo> { new CertChainInfo { Chain = certs } } };
            return Constraints == null || Constraints.Verify(info);
        }
    }

    /// <summary>Each presented chain (or, unless RequireAllCerts, at least one) must hold a pinned key.</summary>
    public class RootCertConstraints : IConstraints
    {
        private readonly SubjectPublicKeyInfoHashes _hashes;

        public RootCertConstraints(SubjectPublicKeyInfoHashes hashes)
        {
            _hashes = hashes ?? throw new ArgumentNullException(nameof(hashes));
        }

        public bool RequireAllCerts { get; set; } = true;

        public bool Verify(IValidationInfo info)
        {
            var chains = info?.Certs?.Where(c => c?.Chain != null).ToList();
            if (chains == null || chains.Count == 0)
            {
                return false;
            }
            Func<ICertChainInfo, bool> pinned = c => c.Chain.Any(_hashes.Contains);
            return RequireAllCerts ? chains.All(pinned) : chains.Any(pinned);
        }
    }

    public static class X509Certificate2Extensions
    {
        public static string GetThumbprint(this X509Certificate2 certificate) => certificate.Thumbprint;
    }

    public class CertificateStoreSettings
    {
        public CertificateStoreSettings(string storeName)
        {
            StoreName = storeName ?? throw new ArgumentNullException(nameof(storeName));
        }

        public string StoreName { get; }
    }

    public static class CertificateStoreFactory
    {
        public static ICertificateStore Create(CertificateStoreSettings settings) => new FileCertificateStore(settings.StoreName);
    }

    /// <summary>
    /// A certificate store kept as DER files named by thumbprint, under the common application data folder
    /// (DALDELIX_DATA points it elsewhere).
    /// </summary>
    internal class FileCertificateStore : ICertificateStore
    {
        private readonly string _folder;

        public FileCertificateStore(string name)
        {
            var root = Environment.GetEnvironmentVariable("DALDELIX_DATA");
            if (string.IsNullOrEmpty(root))
            {
                root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "DaldeLix");
            }
            _folder = Path.Combine(root, "CertificateStores", name);
        }

        public void Add(X509Certificate2 certificate)
        {
            Directory.CreateDirectory(_folder);
            File.WriteAllBytes(Path.Combine(_folder, certificate.Thumbprint + ".cer"), certificate.RawData);
        }

        public bool TryGet(Func<X509Certificate2, bool> match, out X509Certificate2 certificate)
        {
            certificate = Directory.Exists(_folder)
                ? Directory.GetFiles(_folder, "*.cer").Select(f => new X509Certificate2(File.ReadAllBytes(f))).FirstOrDefault(match)
                : null;
            return certificate != null;
        }

        public void Dispose()
        {
        }
    }

    public class CertificateSigningRequestFactory : ICertificateSigningRequestFactory
    {
        public ICertificateSigningRequest Create(string subjectName)
        {
            var keyPair = GeneratorUtilities.GetKeyPairGenerator("RSA");
            keyPair.Init(new Org.BouncyCastle.Crypto.KeyGenerationParameters(new SecureRandom(), 2048));
            var pair = keyPair.GenerateKeyPair();
            // PKCS#10 requires the attributes field: an empty set, not left out
            var request = new Pkcs10CertificationRequest(new Asn1SignatureFactory("SHA256WITHRSA", pair.Private), new X509Name(subjectName), pair.Public,
                new Org.BouncyCastle.Asn1.DerSet());
            var pem = new StringWriter();
            new PemWriter(pem).WriteObject(request);
            var rsa = new RSACryptoServiceProvider();
            rsa.ImportParameters(DotNetUtilities.ToRSAParameters((Org.BouncyCastle.Crypto.Parameters.RsaPrivateCrtKeyParameters)pair.Private));
            return new CertificateSigningRequest(pem.ToString(), rsa);
        }

        private class CertificateSigningRequest : ICertificateSigningRequest
        {
            public CertificateSigningRequest(string pem, RSA key)
            {
                PublicPem = pem;
                PrivateKey = key;
            }

            public string PublicPem { get; }

            public RSA PrivateKey { get; }

            public void Dispose() => PrivateKey.Dispose();
        }
    }
}
