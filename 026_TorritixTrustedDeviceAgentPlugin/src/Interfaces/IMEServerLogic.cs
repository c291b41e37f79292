namespace Torritix.TrustedDevice.Agent.Plugin.MEServer.Interfaces
{
    using Torritix.TrustedDevice.Common.DataObjects;

    /// <summary>
    /// Interface defining the behavior for the MEServer
    /// </summary>
    public interface IMEServerLogic
    {
        /// <summary>
        /// Requests the crypto and firmware info.
        /// </summary>
        /// <returns>MECryptoAndFirmwareInfo object</returns>
        MECryptoAndFirmwareInfo RequestCryptoAndFirmwareInfo();

        /// <summary>
        /// Requests the firmware validation.
        /// </summary>
        /// <param name="validationRequest">The meValidation request</param>
        /// <returns>Validation response data</returns>
        MEValidationResult RequestFirmwareValidation(MEValidationRequest validationRequest);
    }
}
