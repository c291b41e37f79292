/*
 * Implements the device-register data reset by restoring the ZWM factory defaults and reporting
 * whether that succeeded.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.ZT;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.WorkerServices;
using log4net;
using System;
using System.Reflection;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services
{
    public class ZTDeviceRegisterDataService : IZTDeviceRegisterDataService, IDeviceRegisterDataService
    {
        static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), LORVENIA.Base.Service.Globals.GlobalConst.LoggerNameService);

        #region - Member -
        private readonly IZWMBusinessService _ZWMBusinessService;
        #endregion

        #region - Constructor -
        public ZTDeviceRegisterDataService(
            IZWMBusinessService zWMBusinessService, 
            ISystemService systemService)
        {
            // Only the ZWM service is kept. A null value throws ArgumentNullException at
            // construction.
            _ZWMBusinessService = zWMBusinessService ?? throw new ArgumentNullException(nameof(zWMBusinessService));
        }
        #endregion

        /// <summary>
        /// Returns the boolean from RestoreFactoryDefault unchanged, after logging it at debug
        /// level.
        /// </summary>
        public bool Reset()
        {
            var restoreResult = _ZWMBusinessService.RestoreFactoryDefault();
            _logger.LORVENIADebug ($"ZTDeviceRegisterDataService.Reset Result='{restoreResult}'");
            return restoreResult;
        }
    }
}
