using System;
using System.IO;
using System.Security.Cryptography;
using System.Xml.Linq;
using RENBETIX.Extensions.Signing.RSA.Abstracts.Models;

namespace RENBETIX.Extensions.Signing.RSA.Services
{
    /// <summary>
    /// Checks profiles signed with RSA. A signed buffer is an XML document
    /// <c>&lt;SignedData&gt;&lt;Data&gt;…&lt;/Data&gt;&lt;Signature&gt;…&lt;/Signature&gt;&lt;/SignedData&gt;</c>: Data holds the
    /// profile bytes in Base64, Signature the Base64 RSA signature of those bytes (SHA-256, PKCS#1 v1.5).
    /// </summary>
    public static class RSASigningService
    {
        public const string SignedDataElementName = "SignedData";
        public const string DataElementName = "Data";
        public const string SignatureElementName = "Signature";

        /// <summary>
        /// Verifies a signed buffer with a public key given as PEM, as .NET XML (RSAKeyValue) or as Base64 of the
        /// DER SubjectPublicKeyInfo. Status is false when the signature does not match; a buffer that is no signed
        /// document or a key that cannot be read throws.
        /// </summary>
        public static VerifyResultModel VerifyBuffer(string rsaKey, byte[] signedBuffer)
        {
            if (string.IsNullOrWhiteSpace(rsaKey))
            {
                throw new ArgumentNullException(nameof(rsaKey));
            }

            if (signedBuffer == null)
            {
                throw new ArgumentNullException(nameof(signedBuffer));
            }

            XDocument document;
            using (var stream = new MemoryStream(signedBuffer))
            {
                document = XDocument.Load(stream);
            }

            var root = document.Root;
            if (root == null || root.Name.LocalName != SignedDataElementName)
            {
                throw new FormatException($"Buffer is no {SignedDataElementName} document");
            }

            var data = Convert.FromBase64String(root.Element(DataElementName)?.Value ?? throw new FormatException($"{DataElementName} missing"));
            var signature = Convert.FromBase64String(root.Element(SignatureElementName)?.Value ?? throw new FormatException($"{SignatureElementName} missing"));

            using var rsa = System.Security.Cryptography.RSA.Create();
            ImportPublicKey(rsa, rsaKey.Trim());
            var status = rsa.VerifyData(data, signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);

            return new VerifyResultModel
            {
                Status = status,
                BufferData = status ? data : null
            };
        }

        private static void ImportPublicKey(System.Security.Cryptography.RSA rsa, string rsaKey)
        {
            if (rsaKey.StartsWith("-----", StringComparison.Ordinal))
            {
                rsa.ImportFromPem(rsaKey);
            }
            else if (rsaKey.StartsWith("<", StringComparison.Ordinal))
            {
                rsa.FromXmlString(rsaKey);
            }
            else
            {
                rsa.ImportSubjectPublicKeyInfo(Convert.FromBase64String(rsaKey), out _);
            }
        }
    }
}
