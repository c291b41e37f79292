using LORVENIA.Interfaces.BusinessLayer.Interfaces.WorkerServices;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;
using LORVENIA.Zeiterfassungscontroller.Service.HardwareAbstractionLayer.Interfaces;

namespace LORVENIA.Zeiterfassungscontroller.Service.UILayer.Interfaces;

/// <summary>
/// Interface for the ZeiterfassungscontrollerBLService.
/// </summary>
public interface IZeiterfassungscontrollerBLService
{
    /// <summary>
    /// Starts the service.
    /// </summary>
    /// <param name="halAdapter">Hal adapter.</param>
    /// <param name="configurationBusinessService">Configuration business service,</param>
    /// <param name="dataHubBusinessService">Datahub event business service.</param>
    void Start(
        IHardwareAdapter halAdapter,
        IZTConfigurationBusinessService configurationBusinessService,
        IDataHubEventBusinessService dataHubBusinessService);

    /// <summary>
    /// Stops the service.
    /// </summary>
    void Stop();

    /// <summary>
    /// Checks whether the current device to run has mobile hardware attributes.
    /// </summary>
    bool IsMobileHardwareAvailable();

    /// <summary>
    /// Sets the user interface style.
    /// </summary>
    void SetUIStyle();
}
