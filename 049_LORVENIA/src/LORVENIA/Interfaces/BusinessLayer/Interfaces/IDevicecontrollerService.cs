using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    /// <summary>
    /// Zugriffs-Schnittstelle zur Hardware
    /// </summary>
    public interface IDevicecontrollerService
    {
        /// <summary>
        /// Accesses the hardware and business-layer configuration.
        /// </summary>
        void Start();

        void Stop();

        bool IsRunning();

        /// <summary>
        /// Setzt die Hardware-Einstellungen (HardwareLayer)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="configurationTypeEnum"></param>
        /// <param name="konfigurationModel"></param>
        bool SetKonfiguration<T>(KonfigurationTypeEnum configurationTypeEnum, T konfigurationModel);

        /// <summary>
        /// Liest Hardware-Einstellungen aus (HardwareLayer)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="configurationTypeEnum"></param>
        /// <returns></returns>
        T GetKonfiguration<T>(KonfigurationTypeEnum configurationTypeEnum);

        /// <summary>
        /// Liest Hardwareinformationen aus (HardwareLayer)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="informationTypeEnum"></param>
        /// <returns></returns>
        T GetInformation<T>(InformationTypeEnum informationTypeEnum);

        /// <summary>
        /// Verwaltet die Hardware-Parameter (BusinesLayer)
        /// </summary>
        /// <param name="hardwareDeviceParameterModel"></param>
        /// <returns></returns>
        bool SetHardwareDeviceParameter(HardwareDeviceParameterModel hardwareDeviceParameterModel);

        /// <summary>
        /// Liefert alle in der Hardwarekonfiguration vorhandenen Geräte (HardwareLayer)
        /// </summary>
        /// <returns></returns>
        HardwareDeviceParameterDeviceModel[] GetAllHardwareDevices();
    }
}
