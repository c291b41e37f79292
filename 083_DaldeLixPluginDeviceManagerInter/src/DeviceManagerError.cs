namespace DaldeLix.Plugin.DeviceManager.Interfaces
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Type of errors within the <see cref="DeviceManagerResponse.Error"/> contexts.
    /// </summary>
    public enum DeviceManagerError
    {
        /// <summary>
        /// Unknown error.
        /// </summary>
        NotSet,

        /// <summary>
        /// The <see cref="IRegistrationStore"/> failed to read/write when registering a device.
        /// </summary>
        RegistrationStoreFailure,

        /// <summary>
        /// The <see cref="ITenantInfo"/> is invalid.
        /// </summary>
        TenantInfoFailure,

        /// <summary>
        /// The endpoint and device could not be registered with the given server.
        /// </summary>
        RegistrationFailed,

        /// <summary>
        /// The CSR was rejected by the server.
        /// </summary>
        CsrFailed,

        /// <summary>
        /// The service tag cannot be retrieved from the device.
        /// </summary>
        ServiceTagRetrievalFailed,

        /// <summary>
        /// Request to server for certificate could not be completed.
        /// </summary>
        ChallengeRequestFailed,

        /// <summary>
        /// AES key could not be decrypted.
        /// </summary>
        DecryptChallengeFailed,

        /// <summary>
        /// The plugin could not connect to the TPM.
        /// </summary>
        TpmConnectionFailed,

        /// <summary>
        /// The Secure Storage plugin cannot be located.
        /// </summary>
        SecureStoragePluginNotFound,

        /// <summary>
        /// A Tpm Error occured.
        /// </summary>
        TpmError,

        /// <summary>
        /// The plugin cannot access the Secure Storage plugin.
        /// </summary>
        SecureStoragePluginUnavailable,

        InternalError,

        // The names the device managers report under.
        TpmNotFound = TpmConnectionFailed,
        UnableToRetrieveServiceTag = ServiceTagRetrievalFailed,
        SissPluginNotAvailable = SecureStoragePluginUnavailable,
        ResponseNotOk = RegistrationFailed,
    }
}
