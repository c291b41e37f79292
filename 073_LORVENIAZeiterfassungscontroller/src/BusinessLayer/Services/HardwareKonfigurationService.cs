/*
 * Reads the first stored hardware parameter record, maps it to a HardwareKonfigurationModel and
 * sends it to the device through the controller service as a Default-type configuration. The
 * public parameterless SetKonfiguration is the entry point: it loads and maps the data, then hands
 * the result to a private overload that does the device call and logs it. The class keeps no state
 * of its own beyond the three injected services, and the constructor rejects a null for any of
 * them.
 */
using AutoMapper;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;
using log4net;
using System.Reflection;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services
{
    /// <summary>
    /// Business service, passes the stored hardware parameters to the device
    /// </summary>
    public class HardwareKonfigurationService : IHardwareKonfigurationService
    {
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
        private readonly IMapper _Mapper;
        private readonly IZeiterfassungscontrollerService _ZeiterfassungscontrollerService;
        private readonly IHardwareParameterService _HardwareParameterService;


        /// <summary>
        /// Default constructor
        /// </summary>
        public HardwareKonfigurationService(IMapper mapper, IZeiterfassungscontrollerService zeiterfassungscontrollerService, IHardwareParameterService hardwareParameterService)
        {
            _Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
            _ZeiterfassungscontrollerService = zeiterfassungscontrollerService ?? throw new ArgumentNullException(nameof(zeiterfassungscontrollerService));
            _HardwareParameterService = hardwareParameterService ?? throw new ArgumentNullException(nameof(hardwareParameterService));
        }

        public bool SetKonfiguration()
        {
            // Only the first element of GetAll is used, and any further rows are ignored, so which
            // row is sent depends on the order GetAll returns; an empty table ends here with an
            // error log and false.
            var hardwareParameter = _HardwareParameterService.GetAll().FirstOrDefault();
            if (hardwareParameter == null)
            {
                _logger.LORVENIAError("SetKonfiguration no hardwareParameter found");
                return false;
            }
            // The hardware parameter model is turned into the device-side configuration shape by
            // the AutoMapper profile; the field names sent to the device come from that mapping,
            // not from the database columns.
            var hardwareKonfiguration = _Mapper.Map<HardwareKonfigurationModel>(hardwareParameter);
            
            return SetKonfiguration(hardwareKonfiguration);
        }

        /// <summary>
        /// A null model returns false without contacting the device, so the caller sees the same
        /// result as for a failed device call.
        /// </summary>
        private bool SetKonfiguration(HardwareKonfigurationModel? hardwareKonfiguration)
        {
            if (hardwareKonfiguration == null)
            {
                return false;
            }
            var result = _ZeiterfassungscontrollerService.SetKonfiguration(KonfigurationTypeEnum.Default, hardwareKonfiguration);
            // The log is written after the device call so the returned result appears next to the
            // values that were sent; the fingerprint parameters are passed as they are, without
            // ToString like the others.
            _logger.LORVENIADebug("HardwareKonfigurationService.SetKonfiguration Brightness '{0}' KeyRepeat '{1}' KeyBeep '{2}' Barcode '{3} Fingerprint '{4}' Result '{5}' ",
                hardwareKonfiguration.DisplayBrightness.ToString(),
                hardwareKonfiguration.KeyRepeatMilliseconds.ToString(),
                hardwareKonfiguration.KeyBeepMilliseconds.ToString(),
                hardwareKonfiguration.BarcodeMode.ToString(),
                hardwareKonfiguration.FingerprintSensorDeviceParameters,
                result.ToString()
                );
            return result;
        }

    }
}
