namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;

/// <summary>
/// Interface for IHardwareKonfigurationService
/// </summary>
public interface IHardwareKonfigurationService
{
    /// <summary>
    /// Set the konfiguration
    /// </summary>
    /// <returns>True of succesfull; otherwise false.</returns>
    bool SetKonfiguration();
}
