/*
 * Resets the device's registration data. The TC and ZT sub-services are reset only when the device
 * identity reports that type as available, then permissions are restored to factory defaults and
 * the system service deletes the ZT and TC data. The result is the logical AND of the reset
 * results, so any one false makes the whole reset false. An exception skips the remaining steps
 * and yields false.
 */
using System;

using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.TC;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.ZT;

using log4net;
using System.Reflection;

using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;

using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.Extensions;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    public class DeviceRegisterDataService : IDeviceRegisterDataService
    {
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        private readonly IZTDeviceRegisterDataService _ZTDeviceRegisterDataService;

        private readonly ITCDeviceRegisterDataService _TCDeviceRegisterDataService;

        private readonly IDeviceIdentityService _DeviceIdentityService;

        private readonly IBerechtigungService _BerechtigungService;

        private readonly ISystemService _SystemService;

        public DeviceRegisterDataService(
            IDeviceIdentityService deviceIdentityService,
            IZTDeviceRegisterDataService zTDeviceRegisterDataService,
            ITCDeviceRegisterDataService tCDeviceRegisterDataService,
            IBerechtigungService berechtigungService,
            ISystemService systemService)
        {
            _DeviceIdentityService = deviceIdentityService ?? throw new ArgumentNullException(nameof(deviceIdentityService));

            _ZTDeviceRegisterDataService = zTDeviceRegisterDataService ?? throw new ArgumentNullException(nameof(zTDeviceRegisterDataService));

            _TCDeviceRegisterDataService = tCDeviceRegisterDataService ?? throw new ArgumentNullException(nameof(tCDeviceRegisterDataService));

            _BerechtigungService = berechtigungService ?? throw new ArgumentNullException(nameof(berechtigungService)); ;

            _SystemService = systemService ?? throw new ArgumentNullException(nameof(systemService)); ;
        }

        /// <summary>
        /// Each reset still runs when an earlier one returned false, because &amp;= does not
        /// short-circuit; only an exception stops the sequence.
        /// </summary>
        public bool Reset()
        {
            bool bRet = true;

            try
            {
                // If the identity cannot be loaded, both availability checks return false and only
                // the permission reset and deletions run.
                if (_DeviceIdentityService.IsTCAvailable())
                {
                    bRet &= _TCDeviceRegisterDataService.Reset();
                }

                if (_DeviceIdentityService.IsZTAvailable())
                {
                    bRet &= _ZTDeviceRegisterDataService.Reset();
                }

                // Runs for every device type, regardless of TC or ZT availability.
                bRet &= _BerechtigungService.RestoreFactoryDefault();

                // DeleteZT and DeleteTC run for every device type, and nothing they return is used
                // in the result.
                _SystemService.DeleteZT();

                _SystemService.DeleteTC();

                _logger.LORVENIADebug("DeviceRegisterDataService.Reset");
            }
            catch (Exception ex)
            {
                // Any exception, including one from a delete call, turns the whole reset into a
                // failure.
                bRet = false;
                _logger.LORVENIAFatal("DeviceRegisterDataService.Reset", ex);
            }

            return bRet;
        }
    }
}
