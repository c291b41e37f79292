namespace Torritix.TrustedDevice.Agent.Plugin.MEServer.Interfaces
{
    using DaldeLix.Plugin.Communication.Interfaces;
    using Torritix.TrustedDevice.Common.DataObjects;
    using Torritix.TrustedDevice.Common.Interfaces;

    /// <summary>
    /// Interface for Rest Provider for MEServer calls
    /// </summary>
    public interface IMERestProvider : IDeviceRegistrationRestProvider
    {
        /// <summary>
        /// Gets a value indicating whether the platform is not supported.
        /// </summary>
        bool PlatformNotSupported { get; }

        /// <summary>
        /// Gets a value indicating whether there is server error.
        /// </summary>
        bool ServerError { get; }

        /// <summary>
        /// Gets the ME Crypto and firmware response data.
        /// </summary>
        MECryptoAndFirmwareInfo MECryptoAndFirmwareResponseData { get; }

        /// <summary>
        /// Gets the validation response data.
        /// </summary>
        MEValidationResponse MEValidationResponseData { get; }

        /// <summary>
        /// Requests the cryptographic and firmware information.
        /// </summary>
        /// <param name="serviceTag">The service tag.</param>
        /// <param name="biosImageId">The bios image identifier.</param>
        /// <param name="biosVersion">The bios version.</param>
        /// <param name="bearerToken">The bearer token.</param>
        /// <param name="serverResponse">Server response</param>
        /// <returns>MECryptoAndFirmwareInfo object</returns>
        MECryptoAndFirmwareInfo RequestCryptoAndFirmwareInfo(string serviceTag, string biosImageId, string biosVersion, string bearerToken, out IServerResponse serverResponse);

        /// <summary>
        /// Requests the validation.
        /// </summary>
        /// <param name="serviceTag">The service tag</param>
        /// <param name="biosImageId">The bios image id</param>
        /// <param name="biosVersion">The bios version</param>
        /// <param name="validationRequest">The meValidation request</param>
        /// <param name="bearerToken">The bearer token.</param>
        /// <param name="serverResponse">Server response</param>
        /// <returns>Validation response data</returns>
        MEValidationResponse RequestValidation(string serviceTag, string biosImageId, string biosVersion, MEValidationRequest validationRequest, string bearerToken, out IServerResponse serverResponse);
    }
}
