using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Handlers;

/// <summary>
/// Handler for getting the corporate identity logo path.
/// </summary>
public interface IZTCorporateIdentityLogoGetHandler
{
    /// <summary>
    /// Returns filepath to latest corporate identity logo.
    /// </summary>
    /// <returns>Filepath.</returns>
    ZTCorporateIdentityLogoGetResponseModel GetFilePath();
}
