namespace DaldeLix.Plugin.DeviceManager.Interfaces
{
    using System.Security.Cryptography.X509Certificates;
    using DaldeLix.Security;

    /// <summary>
    /// Interface that covers the enhanced device registration process.
    /// </summary>
    public interface IEnhancedDeviceRegistration : IDeviceRegistration
    {
        /// <summary>
        /// Gets the Tpm public key that will be used for Identity Provisioning (EncTPM).
        /// </summary>
        SecureByteArray RkTpmPublicKey { get; }

        /// <summary>
        /// Gets the Tpm transient public key that will be used for Identity Provisioning (EncTPMSimplified).
        /// </summary>
        SecureByteArray EncTpmPublicKey { get; }

        /// <summary>
        /// Return the Ek Cert RSA.
        /// </summary>
        /// <returns>Ek Cert RSA.</returns>
        X509Certificate2 GetEkRsaCert();

        /// <summary>
        /// Returns the Ek Cert ECC.
        /// </summary>
        /// <returns>Ek Cert ECC.</returns>
        X509Certificate2 GetEkEccCert();

        /// <summary>
        /// Signs provided data using the Endpoint Based Registration Token.
        /// </summary>
        /// <param name="data">Data to sign.</param>
        /// <param name="digest">The hash of <paramref name="data"/>.</param>
        /// <param name="signature">The provided data signed with the Endpoint Based Registration Token.</param>
        /// <returns>True when successful, otherwise false.</returns>
        bool Sign(byte[] data, out byte[] digest, out byte[] signature);

        /// <summary>
        /// Decrypts provided data using the Endpoint Based Registration Token.
        /// </summary>
        /// <param name="cipherData">Encrypted data.</param>
        /// <param name="data">Decrypted data.</param>
        /// <returns>True when successful, otherwise false.</returns>
        bool Decrypt(byte[] cipherData, out byte[] data);
    }
}
