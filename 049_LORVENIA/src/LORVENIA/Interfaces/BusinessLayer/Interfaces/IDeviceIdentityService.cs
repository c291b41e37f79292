using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using System;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    /// <summary>
    /// IDeviceIdentityService
    /// </summary>
    public interface IDeviceIdentityService
    {
        /// <summary>
        /// GetDeviceIdentity
        /// </summary>
        /// <returns><see cref="DeviceIdentityModel"/></returns>
        DeviceIdentityModel GetDeviceIdentity();

        /// <summary>
        /// IsTCAvailable
        /// </summary>
        bool IsTCAvailable();

        /// <summary>
        /// IsZTAvailable
        /// </summary>
        bool IsZTAvailable();

        /// <summary>
        /// Service-Funktion: Init
        /// </summary>
        void Init();

        /// <summary>
        /// Service-Funktion: Deinit
        /// </summary>
        void Deinit();

        /// <summary>
        /// Prüft, ob eine Exception im letzten Ausführungszyklus aufgetreten ist.
        /// </summary>
        /// <returns></returns>
        bool HasError();
    }
}
