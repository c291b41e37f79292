/*
 * Forwards configuration and information requests to whichever controller service the device
 * identity reports as available. IsZTAvailable is asked first, so when both report true the
 * Zeiterfassungscontroller service handles the call, and only otherwise is IsTCAvailable checked
 * for the Tuercontroller service. With neither available, reads return default(T) and writes
 * return false without touching either service.
 */
using System;
using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    public class MobilfunkHardwareAdapterService : IMobilfunkHardwareAdapterService
    {
        private readonly IDeviceIdentityService _DeviceIdentityService;
        private readonly IZeiterfassungscontrollerService _ZeiterfassungscontrollerService;
        private readonly ITuercontrollerStartService _TuercontrollerStartService;

        public MobilfunkHardwareAdapterService(IDeviceIdentityService deviceIdentityService, IZeiterfassungscontrollerService zeiterfassungscontrollerService, ITuercontrollerStartService tuercontrollerStartService)
        {
            _DeviceIdentityService = deviceIdentityService ?? throw new ArgumentNullException(nameof(deviceIdentityService));
            _ZeiterfassungscontrollerService = zeiterfassungscontrollerService ?? throw new ArgumentNullException(nameof(zeiterfassungscontrollerService));
            _TuercontrollerStartService = tuercontrollerStartService ?? throw new ArgumentNullException(nameof(tuercontrollerStartService));
        }

        /// <summary>
        /// Availability is queried on every call, so a change in device identity applies to the
        /// next request; default(T) is null for reference types and the zero value for value types,
        /// such as 0 for int.
        /// </summary>
        public T? GetKonfiguration<T>(KonfigurationTypeEnum konfigurationTypeEnum)
        {
            T? result = default(T);
            if(_DeviceIdentityService.IsZTAvailable())
            {
                result = _ZeiterfassungscontrollerService.GetKonfiguration<T>(konfigurationTypeEnum);
            }
            else if (_DeviceIdentityService.IsTCAvailable())
            {
                result = _TuercontrollerStartService.GetKonfiguration<T>(konfigurationTypeEnum);
            }
            return result;
        }

        public Boolean SetKonfiguration<T>(KonfigurationTypeEnum konfigurationTypeEnum, T konfigurationModel)
        {
            // The null check comes first, so a null model throws ArgumentNullException even on a
            // device where neither controller is available.
            if (konfigurationModel == null)
                throw new ArgumentNullException(nameof(konfigurationModel));
            if (_DeviceIdentityService.IsZTAvailable())
            {
                return _ZeiterfassungscontrollerService.SetKonfiguration(konfigurationTypeEnum, konfigurationModel);
            }
            else if (_DeviceIdentityService.IsTCAvailable())
            {
                return _TuercontrollerStartService.SetKonfiguration(konfigurationTypeEnum, konfigurationModel);
            }
            // Neither controller is available, so the write is reported as not done.
            return false;
        }

        public T? GetInformation<T>(InformationTypeEnum informationTypeEnum)
        {
            T? result = default(T);
            if (_DeviceIdentityService.IsZTAvailable())
            {
                result = _ZeiterfassungscontrollerService.GetInformation<T>(informationTypeEnum);
            }
            else if (_DeviceIdentityService.IsTCAvailable())
            {
                result = _TuercontrollerStartService.GetInformation<T>(informationTypeEnum);
            }
            
            return result;
        }
    }
}
