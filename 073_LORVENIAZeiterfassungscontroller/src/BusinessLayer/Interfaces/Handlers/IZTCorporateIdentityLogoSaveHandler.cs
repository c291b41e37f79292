using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Handlers;

/// <summary>
/// Handler for saving custom corporate idendity logos.
/// </summary>
public interface IZTCorporateIdentityLogoSaveHandler
{
    /// <summary>
    /// Saves binary content as device upload logo.
    /// </summary>
    /// <param name="requestModel">Model to save.</param>
    void SaveCustomDeviceUploadLogo(ZTCorporateIdentityLogoSaveRequestModel requestModel);

    /// <summary>
    /// Saves base64-content image as custom corporate identity logo.
    /// </summary>
    /// <param name="uploadRequestModel">Model to save.</param>
    void SaveBase64CustomCILogo(ZTCorporateIdentityLogoSaveBase64RequestModel uploadRequestModel);
}
