// Stand-in for the BV wrapper's BIOS abstraction layer (Torritix.TrustedDevice.TorritixBVInterface.BiosAbstractLayer):
// reads the server's public key and fills in the additional authenticated data template the server sends.
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;
using Torritix.TrustedDevice.TorritixBVInterface.Interfaces;

namespace Torritix.TrustedDevice.TorritixBVInterface
{
    public class BiosAbstractLayer : IBiosAbstractLayer
    {
        private readonly ILogHelper _logHelper;

        public BiosAbstractLayer(ILogHelper logHelper)
        {
            _logHelper = logHelper;
        }

        public string ServiceTag { get; set; }

        public string HardwareId { get; set; }

        public string TimeStamp { get; set; }

        /// <summary>
        /// The key is Base64 DER (SubjectPublicKeyInfo); its hash is the Base64 SHA-256 of the DER bytes.
        /// </summary>
        public void RetrievePublicKeyInfo(string pem, out string publicKeyHash, out RSAParameters publicKeyRsa)
        {
            var der = Convert.FromBase64String(pem ?? throw new ArgumentNullException(nameof(pem)));
            var key = (RsaKeyParameters)PublicKeyFactory.CreateKey(der);
            publicKeyRsa = DotNetUtilities.ToRSAParameters(key);
            using (var sha = SHA256.Create())
            {
                publicKeyHash = Convert.ToBase64String(sha.ComputeHash(der));
            }
        }

        /// <summary>
        /// Replaces the {imageId}, {biosVersion}, {serviceTag}, {hardwareId}, {apiVersion}, {publicKeyHash},
        /// {timeStamp} and {biosId} fields of the server's template; UTF-8 bytes.
        /// </summary>
        public byte[] GetPopulatedAdditionAuthData(string imageId, string biosVersion, string serviceTag, string hardwareId, string apiVersion,
            string additionalAuthData, string publicKeyHash, string timeStamp, int biosId)
        {
            var text = new StringBuilder(additionalAuthData ?? string.Empty)
                .Replace("{imageId}", imageId)
                .Replace("{biosVersion}", biosVersion)
                .Replace("{serviceTag}", serviceTag)
                .Replace("{hardwareId}", hardwareId)
                .Replace("{apiVersion}", apiVersion)
                .Replace("{publicKeyHash}", publicKeyHash)
                .Replace("{timeStamp}", timeStamp)
                .Replace("{biosId}", biosId.ToString(CultureInfo.InvariantCulture))
                .ToString();
            _logHelper?.LogTrace($"Additional authenticated data: {text}");
            return Encoding.UTF8.GetBytes(text);
        }
    }
}
