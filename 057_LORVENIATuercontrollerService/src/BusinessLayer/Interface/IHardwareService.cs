/*
 * Controls the hardware runtime for one controller profile. It starts, restarts or stops the
 * runtime, scans for hardware, reports status, library versions and devices, and sets device
 * parameters.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    public interface IHardwareService
    {
        void Restart(Guid idProfilTuerControllerModel);

        void Start(Guid idProfilTuerControllerModel);

        void Stop();

        HardwareScanResultModel[] HardwareScan();

        bool IsRunning();

        ProfilTuerControllerModel GetRunningProfilTuerControllerModel();

        DateTimeOffset? GetTuerControllerServiceStartInfo();
        GeraeteStatusModel[] GetGeraeteStatus();
        string GetMontageModusAktivBisInfo();
        /// <summary>
        /// The profile id is nullable, so MontageModus can be enabled without naming a profile.
        /// </summary>
        void EnableMontageModus(Guid? idProfilTuerController);
        HardwareAdapterLibVersionModel[] GetHardwareAdapterLibVersion();

        /// <summary>
        /// Configuration access is keyed by KonfigurationTypeEnum, with T chosen by the caller. The
        /// interface itself does not tie T to the enum value.
        /// </summary>
        bool SetKonfiguration<T>(KonfigurationTypeEnum configurationTypeEnum, T konfigurationModel);
        T GetKonfiguration<T>(KonfigurationTypeEnum configurationTypeEnum);
        T GetInformation<T>(InformationTypeEnum informationTypeEnum);

        bool SetHardwareDeviceParameter(HardwareDeviceParameterModel hardwareDeviceParameterModel);

        HardwareDeviceParameterDeviceModel[] GetAllHardwareDevices();
    }
}
