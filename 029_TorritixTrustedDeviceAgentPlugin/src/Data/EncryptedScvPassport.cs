using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.TorritixBVInterface;
using Torritix.TrustedDevice.SelCrypt.Cryptography;
using Newtonsoft.Json;

namespace Torritix.TrustedDevice.Agent.Plugin.SecuredComponentVerification.Data
{
    public class EncryptedScvPassport
    {
        public const int ScvEncryptedPassportVersion = 1;
        // AES-GCM/CCM auth tag is 16 bytes.
        public const int ScvAesCgmEncryptionOverhead = 16;

        /// <summary>
        /// AES Key and Nonce encrypted with asymmetric(RSA-OAEP) using Tenant Cert Public key.
        /// </summary>
        [JsonProperty("KeyExchange")]
        public byte[] KeyExchange { get; set; }

        /// <summary>
        /// IV||CT||TAG
        /// </summary>
        [JsonProperty("Payload")]
        public byte[] Payload { get; set; }

        [JsonProperty("Version")]
        public int Version { get; set; } = 1;

        /// <summary>
        /// EncryptScvPassport method to encrypt the plain SCV passport with Tenant Certificate public key.
        /// </summary>
        /// <param name="LogHelper">Caller passes the Log helper to log details to log file.</param>
        /// <param name="passport">Plain SCV payload to be encrypted.</param>
        /// <param name="tenantCertificate">Base64 encoded Tenant certificate.</param>
        public void EncryptScvPassport(ILogHelper LogHelper,
                                    ScvPassport passport,
                                    string tenantCertificate)
        {
            var jsonString = JsonConvert.SerializeObject(passport);
            //For Windows, Java devices, string is terminating with \r\n
            //Server is expecting \n only. Replacing "\r\n" with "\n"
            jsonString = jsonString.Replace("\r\n", "\n");
            var plaintext = Encoding.UTF8.GetBytes(jsonString);

            // Generate 32 bytes of cryptographically secure random data as a session key.
            var save = new TorritixRandomNumberGenerator();
            // 32 bytes gives an AES-256 key, fresh for every call.
            var ske = new byte[32];
            save.GetBytes(ske);

            // AES-GCM session key with a 12 byte random IV.
            var torritixBVKeyExchange = new TorritixBVKeyExchange
            {
                Algorithm = TorritixBVAlgorithm.BV_AES,
                Mode = TorritixBVMode.BV_GCM,
                IvLength = 12,
                Key = ske,
            };

            // Throws FormatException unless tenantCertificate is valid Base64.
            using (X509Certificate2 tenantCert = new X509Certificate2(Convert.FromBase64String(tenantCertificate)))
            {
                using (RSA? tenantRsa = tenantCert.GetRSAPublicKey())
                {
                    // OAEP with SHA-256; the wrapped blob carries the session key and the 12-byte
                    // IV length.
                    this.KeyExchange = tenantRsa!.Encrypt(torritixBVKeyExchange.GetBytes(), RSAEncryptionPadding.OaepSHA256);
                }
            }

            // Holds the whole Payload as IV||CT||TAG, not just associated data: a 100-byte
            // plaintext gives 100 + 12 + 16 = 128 bytes.
            var aad = new byte[plaintext.Length + torritixBVKeyExchange.IvLength + ScvAesCgmEncryptionOverhead];
            // The random IV is written straight into the payload prefix, then copied out for the
            // encrypt call.
            save.GetBytes(aad.AsSpan(0, (int)torritixBVKeyExchange.IvLength));

            var iv = new byte[torritixBVKeyExchange.IvLength];
            Array.Copy(aad, 0, iv, 0, torritixBVKeyExchange.IvLength);

            try
            {
                var aesGcm = new TorritixAuthenticatedAesGcm();

                (var cipherText, var tag) = aesGcm.Encrypt(torritixBVKeyExchange.Key, iv, plaintext);

                // Ciphertext goes right after the IV; the buffer size assumes it is exactly as
                // long as the plaintext.
                Array.Copy(cipherText, 0, aad, torritixBVKeyExchange.IvLength, cipherText.Length);
                // The tag fills the last 16 bytes, matching ScvAesCgmEncryptionOverhead.
                Array.Copy(tag, 0, aad, torritixBVKeyExchange.IvLength + cipherText.Length, tag.Length);
            }
            catch (Exception ex)
            {
                if (LogHelper != null)
                {
                    LogHelper.LogException("EncryptScvPassport", ex);
                }
                // On failure KeyExchange is already replaced, but Payload keeps its previous
                // value.
                throw;
            }

            //update the member varialbe with encrypted text.
            this.Payload = aad;
        }
    }
}
