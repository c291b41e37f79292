/*
 * Turns a PEM public key into .NET RSA parameters through BouncyCastle, and builds the additional
 * authenticated data bytes that go with each measurement request. Neither method keeps state
 * between calls. The driver logic converts the key once per request and calls the AAD builder once
 * per firmware entry, passing the same nonce each time.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Torritix.TrustedDevice.Agent.Plugin.MEDriver.Interfaces;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Security;
namespace Torritix.TrustedDevice.Agent.Plugin.MEDriver
{
    /// <inheritdoc />
    /// <summary>
    /// Perform cryptographic operations in managed code. Completely stateless.
    /// </summary>
    public class MECryptoHelper : IMECryptoHelper
    {
        #region Interface Methods

        /// <inheritdoc/>
        public RSAParameters RetrieveRsaParamsFromPublicKey(string pem)
        {
            // The PEM text is read from memory, and the casts below need the first PEM object to
            // be an RSA public key; any other key object makes a cast throw.
            using (TextReader tr = new StringReader(pem))
            {
                // Create PEM reader from string
                PemReader pemReader = new PemReader(tr);

                // Read the public key from the keystore
                AsymmetricKeyParameter asymKeyParm = (AsymmetricKeyParameter)pemReader.ReadObject();
                pemReader.Reader.Close();

                // Convert the asymmetric key to RSA key parameters format
                RSAParameters rsaKeyInfo = DotNetUtilities.ToRSAParameters((RsaKeyParameters)asymKeyParm);

                return rsaKeyInfo;
            }
        }

        /// <inheritdoc/>
        public byte[] GetMePopulatedAdditionAuthData(string serviceTag, string biosImageId, string biosImageVersion, string wrappingKeyId, string firmwareId, string inputNonce)
        {
            const string symmetricKeySize = "%d";
            const string symmetricIvSize = "%d";

            // An empty or whitespace-only nonce is rejected before any encoding happens.
            if (string.IsNullOrWhiteSpace(inputNonce))
            {
                throw new ArgumentNullException(nameof(inputNonce));
            }

            string trnc_nonce = inputNonce;
            // A nonce longer than 32 characters keeps only its first 32; a shorter one passes
            // through unchanged.
            if (trnc_nonce.Length > MEDriverConstants.MaximumClientNonceLength)
            {
                trnc_nonce = trnc_nonce.Substring(0, MEDriverConstants.MaximumClientNonceLength);
            }

            // Example: the 32-character nonce from the driver logic becomes 32 UTF-8 bytes, whose
            // Base64 form is 44 characters ending in one '='; trimming the padding leaves 43
            // characters.
            trnc_nonce = Convert.ToBase64String(Encoding.UTF8.GetBytes(trnc_nonce));
            trnc_nonce = trnc_nonce.TrimEnd('=');

            // The field order and comma separators are fixed, and the two size fields carry the
            // constant text defined above rather than values reported by the driver.
            string authDataString =
                $"serviceTag={serviceTag}," +
                $"biosImageId={biosImageId}," +
                $"biosImageVersion={biosImageVersion}," +
                $"clientNonce={trnc_nonce}," +
                $"wrappingKeyId={wrappingKeyId}," +
                $"firmwareId={firmwareId}," +
                $"symmetricKeySize={symmetricKeySize}," +
                $"symmetricIvSize={symmetricIvSize}";

            return Encoding.UTF8.GetBytes(authDataString);
        }

        #endregion Interface Methods
    }
}
