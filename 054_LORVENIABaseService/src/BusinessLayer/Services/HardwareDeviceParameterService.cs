/*
 * Routes hardware device parameter writes and device queries to the Zeiterfassungscontroller
 * service, the TuercontrollerStart service, or both, depending on what IDeviceIdentityService
 * reports as available. Set checks the model and its secret through the administrator secret
 * handler, then hands the model to one available service, with the ZT check taking precedence over
 * the TC check. GetAllDevices asks every available service and joins their lists into one array.
 * The class keeps no state beyond the four injected services, so instances can be called in any
 * order.
 */
using RENBETIX.Core.BusinessLayer;

using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

using log4net;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    public class HardwareDeviceParameterService : IHardwareDeviceParameterService
    {
        /// <summary>
        /// Static, so every instance writes to the same service logger resolved against the entry
        /// assembly.
        /// </summary>
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        private readonly IDeviceIdentityService _DeviceIdentityService;
        private readonly IZeiterfassungscontrollerService _ZeiterfassungscontrollerService;
        private readonly ITuercontrollerStartService _TuercontrollerStartService;
        private readonly IAdministratorSecretCheckHandler _AdministratorSecretCheckHandler;

        public HardwareDeviceParameterService(IDeviceIdentityService deviceIdentityService,
                                              IZeiterfassungscontrollerService zeiterfassungscontrollerService,
                                              ITuercontrollerStartService tuercontrollerStartService,
                                              IAdministratorSecretCheckHandler administratorSecretCheckHandler)
        {
            // Each dependency is required; a null one fails at construction rather than on the
            // first call.
            _DeviceIdentityService = deviceIdentityService ?? throw new ArgumentNullException(nameof(deviceIdentityService));
            _ZeiterfassungscontrollerService = zeiterfassungscontrollerService ?? throw new ArgumentNullException(nameof(zeiterfassungscontrollerService));
            _TuercontrollerStartService = tuercontrollerStartService ?? throw new ArgumentNullException(nameof(tuercontrollerStartService));
            _AdministratorSecretCheckHandler = administratorSecretCheckHandler ?? throw new ArgumentNullException(nameof(administratorSecretCheckHandler));
        }

        public bool Set(HardwareDeviceParameterModel hardwareDeviceParameterModel)
        {
            if (hardwareDeviceParameterModel == null)
            {
                throw new ArgumentNullException(nameof(HardwareDeviceParameterModel));
            }
            // A blank or whitespace-only DeviceAddress is rejected with ArgumentNullException too,
            // not only a null one.
            if (string.IsNullOrWhiteSpace(hardwareDeviceParameterModel.DeviceAddress))
            {
                throw new ArgumentNullException(nameof(hardwareDeviceParameterModel.DeviceAddress));
            }

            // The secret check runs before any logging or delegation, so a refused model never
            // reaches either controller service.
            if (!_AdministratorSecretCheckHandler.Check(hardwareDeviceParameterModel.IsAllowedSecret))
            {
                throw new BusinessLayerException(ModelTextBaseService.HardwareDeviceParameterService_Set_Error_NotAllowed);
            }

            _logger.LORVENIADebug("HardwareDeviceParameterService.Set ...");
            try
            {
                // ZT is tested first: if both ZT and TC report available, only the
                // Zeiterfassungscontroller service receives the write.
                if (_DeviceIdentityService.IsZTAvailable())
                {
                    return _ZeiterfassungscontrollerService.SetHardwareDeviceParameter(hardwareDeviceParameterModel);
                }
                if (_DeviceIdentityService.IsTCAvailable())
                {
                    return _TuercontrollerStartService.SetHardwareDeviceParameter(hardwareDeviceParameterModel);
                }
            }
            finally
            {
                // Runs on both the return paths and when a delegated call throws, so every started
                // Set is matched by a completion entry.
                _logger.LORVENIADebug("HardwareDeviceParameterService.Set completed");
            }

            // Reached only when neither device kind is available; the caller gets false instead of
            // an exception.
            return false;
        }

        public HardwareDeviceParameterDeviceModel[] GetAllDevices()
        {
            List<HardwareDeviceParameterDeviceModel> allDevices = new List<HardwareDeviceParameterDeviceModel>();

            // Unlike Set, both availability checks run independently, so with ZT and TC available
            // the result holds ZT devices first, then TC devices.
            if (_DeviceIdentityService.IsZTAvailable())
            {
                var zeiterfassungsterminalDevices = _ZeiterfassungscontrollerService.GetAllHardwareDevices();

                // A null list from a service is skipped rather than passed to AddRange, which
                // would throw on null.
                if (zeiterfassungsterminalDevices != null)
                {
                    allDevices.AddRange(zeiterfassungsterminalDevices);
                }
            }

            if (_DeviceIdentityService.IsTCAvailable())
            {
                var tuercontrollerStartDevices = _TuercontrollerStartService.GetAllHardwareDevices();

                if (tuercontrollerStartDevices != null)
                {
                    allDevices.AddRange(tuercontrollerStartDevices);
                }
            }

            // Always returns an array; with no available service, or only null lists, it is empty
            // rather than null.
            return allDevices.ToArray();
        }


    }
}
