using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;

/// <summary>
/// Interface for ZT-Configuration business service.
/// </summary>
public interface IZTConfigurationBusinessService
{
    /// <summary>
    /// Read the configuration and builds a model with all neccessary values.
    /// </summary>
    /// <returns>The ZTConfigModel.</returns>
    ZTConfigModel GetZTConfigModel();

    /// <summary>
    /// Initialized the configuration.
    /// </summary>
    void Init();

    /// <summary>
    /// Deinits the configuration.
    /// </summary>
    void Deinit();
}
