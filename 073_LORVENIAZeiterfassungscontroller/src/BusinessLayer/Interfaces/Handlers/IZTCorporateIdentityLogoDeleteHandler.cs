namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Handlers;

/// <summary>
/// Handler for deleting corporate identity logos.
/// </summary>
public interface IZTCorporateIdentityLogoDeleteHandler
{
    /// <summary>
    /// Deletes custom cloudtime corporate identity logo.
    /// </summary>
    void DeleteCustomCILogo(bool throwException = true);

    /// <summary>
    /// Deletes device uploaded corporate identity logo.
    /// </summary>
    void DeleteCustomDeviceUploadLogo(bool throwException = true);
}
