/*
 * At startup, decides whether the previous shutdown was expected, using marker files. These are a
 * first-boot file in the data directory, a shutdown file that SetShutdownByApp writes in the data
 * directory, and a reboot-info JSON file in the home directory. CheckShutdown checks them in that
 * order and stops at the first one that answers. It deletes the app and OS markers in every case,
 * so each check sees only what was written since the previous one. An unexpected reboot whose
 * source matches the list can trigger an error report. FactoryReset replaces the app marker with
 * the copy from the factory-default data directory.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.Settings;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using log4net;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;
using static LORVENIA.Base.Service.Globals.GlobalConst;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    public class SystemCrashDetectionService : ISystemCrashDetectionService
    {
        #region Fields
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), LoggerNameService);
        
        private readonly IEinstellungService _EinstellungService;
        private readonly IErrorReportingService _ErrorReportingService;
        private readonly IDeviceRegisterService _DeviceRegisterService;

        /// <summary>
        /// The four paths are built once in the constructor from the directories in the model
        /// configuration and the fixed file names below.
        /// </summary>
        private readonly string _ShutdownAppFilePath;
        private readonly string _ShutdownAppFactoryDefaultFilePath;
        private readonly string _FirstBootFilePath;
        private readonly string _ShutdownOsFilePath;

        private readonly string _ShutdownAppFilename = "shutdown.info";
        private readonly string _FirstBootFilename = "firstboot.info";
        private readonly string _ShutdownOsFilename = "rebootinfo.json";
        #endregion
        #region Con-/Destructors

        public SystemCrashDetectionService(
            IModelConfiguration modelConfiguration
            , IEinstellungService einstellungService
            , IDeviceRegisterService deviceRegisterService
            , IErrorReportingService errorReportingService)
        {
            if (modelConfiguration is null)
            {
                throw new ArgumentNullException(nameof(modelConfiguration));
            }
            _EinstellungService = einstellungService ?? throw new ArgumentNullException(nameof(einstellungService));
            _ErrorReportingService = errorReportingService ?? throw new ArgumentNullException(nameof(errorReportingService));
            _DeviceRegisterService = deviceRegisterService ?? throw new ArgumentNullException(nameof(deviceRegisterService));

            _ShutdownAppFilePath = Path.Combine(modelConfiguration.DataDirPath, _ShutdownAppFilename);
            _ShutdownAppFactoryDefaultFilePath = Path.Combine(modelConfiguration.FactoryDefaultDataDirPath, _ShutdownAppFilename);
            _FirstBootFilePath = Path.Combine(modelConfiguration.DataDirPath, _FirstBootFilename);
            _ShutdownOsFilePath = Path.Combine(modelConfiguration.HomeDirPath, _ShutdownOsFilename);
        }
        #endregion
        #region Public Methods 

        /// <summary>
        /// Writes the source text into the app shutdown file and overwrites any earlier content. A
        /// later CheckShutdown only checks whether the file exists, not what it contains. File
        /// errors are not caught and reach the caller.
        /// </summary>
        public void SetShutdownByApp(string source)
        {
            if (string.IsNullOrWhiteSpace(source))
            {
                throw new ArgumentNullException(nameof(source));
            }
            if (string.IsNullOrWhiteSpace(_ShutdownAppFilePath))
            {
                throw new ArgumentNullException(nameof(_ShutdownAppFilePath));
            }

            _logger.LORVENIADebug($"{nameof(SystemCrashDetectionService.SetShutdownByApp)} ...");
            
            File.WriteAllText(_ShutdownAppFilePath, source);

            _logger.LORVENIADebug($"{nameof(SystemCrashDetectionService.SetShutdownByApp)}");
        }

        /// <summary>
        /// Returns true on a first boot, or when the app marker file exists. Otherwise it returns
        /// the result of the OS check.
        /// </summary>
        public bool CheckShutdown()
        {
            try
            {
                // On a first boot, the finally still deletes any leftover app and OS markers, so
                // they cannot affect the next boot.
                if (CheckIsFirstBoot())
                {
                    return true;
                }

                SystemCrashDetectionResultModel checkResult = CheckShutdownByApp();
                if (checkResult.IsShutdownDetected == true)
                {
                    return true;
                }

                // Runs only when the app did not write its marker, so a shutdown that the app
                // started never causes an error report.
                checkResult = CheckShutdownByOs      (); 
                _logger.LORVENIADebug($"{nameof(SystemCrashDetectionService.CheckShutdown)} isShutdownDetected '{{0}}' sendSystemreport '{{1}}' Description '{{2}}'", checkResult.IsShutdownDetected.ToString(), checkResult.SendSystemreport.ToString(), checkResult.Description);

                // Only a warning is logged here. Whether a report is sent depends only on
                // SendSystemreport.
                if (checkResult.IsShutdownDetected == false)
                {
                    _logger.LORVENIAWarn("Das Gerät wurde zuvor nicht korrekt heruntergefahren. Bitte benutzen Sie die 'Herunterfahren'-Funktion.");
                }
                if ( checkResult.SendSystemreport)
                {
                    // A blank reason from the reboot info is replaced with "unknown" before it is
                    // passed to the report.
                    if (string.IsNullOrWhiteSpace(checkResult.Description)) checkResult.Description = "unknown";
                    SendSystemreport(checkResult.Description); 
                }

                return checkResult.IsShutdownDetected;
            }
            finally
            {
                // The deletes run even if an earlier step throws. Each delete catches and logs its
                // own errors, so the original exception is not hidden.
                DeleteShutdownAppFile();
                DeleteShutdownOsFile();
            }
        }

        /// <summary>
        /// Overwrites the current app shutdown file with the factory-default copy. It returns true
        /// on success, and returns false after logging on any error, for example when the default
        /// file is missing.
        /// </summary>
        public bool FactoryReset()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(_ShutdownAppFilePath))
                {
                    throw new ArgumentNullException(nameof(_ShutdownAppFilePath));
                }
                if (string.IsNullOrWhiteSpace(_ShutdownAppFactoryDefaultFilePath))
                {
                    throw new ArgumentNullException(nameof(_ShutdownAppFactoryDefaultFilePath));
                }

                _logger.LORVENIADebug($"{nameof(SystemCrashDetectionService.FactoryReset)} ...");

                File.Copy(_ShutdownAppFactoryDefaultFilePath, _ShutdownAppFilePath, true);
                _logger.LORVENIADebug($"{nameof(SystemCrashDetectionService.FactoryReset)}");
                return true;
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal($"{nameof(SystemCrashDetectionService.FactoryReset)}", ex);
            }
            return false;
        }

        #endregion
        #region Private Methods 
        
        /// <summary>
        /// Sends an error report only if auto-send is enabled and the device is registered.
        /// </summary>
        private void SendSystemreport(string crashDescription)
        {
            // If the AutoSendErrorReport setting is missing, auto-send counts as enabled, and a
            // warning is logged.
            bool autoSendEnabled = true;
            if (_EinstellungService.GetByName(nameof(EnumEinstellungNamen.AutoSendErrorReport))  is {} autoSendEinstellungModel)
            {
                autoSendEnabled = autoSendEinstellungModel.IsEnabled;
            }
            else
            {
                _logger.LORVENIAWarn($"{nameof(SystemCrashDetectionService.SendSystemreport)} autoSendEinstellungModel null");
            }
            if (autoSendEnabled == false)
            {
                _logger.LORVENIAInfo("Automatisches Senden Systemreport ist deaktiviert");
                return;
            }

            var deviceRegisterModel = _DeviceRegisterService.GetRegisterDeviceModel(); 
            // A null model, a null state or the state None all count as not registered, and then
            // nothing is sent.
            if (deviceRegisterModel?.RegisterDeviceState == null || deviceRegisterModel?.RegisterDeviceState == LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.EnumRegisterDeviceState.None)
            {
                _logger.LORVENIAInfo("Gerät nicht registriert. Kein automatisches Senden des Systemreports");
                return;
            }
            // The report is sent with the fixed category "CrashDetection" and the reboot reason as
            // its text.
            _ErrorReportingService.AutoGenerateAndSendErrorReport("CrashDetection", crashDescription); 

            _logger.LORVENIADebug($"{nameof(SystemCrashDetectionService.SendSystemreport)} completed");
        }

        /// <summary>
        /// Only the existence of the app marker counts, not its contents. If the file exists, the
        /// result is marked as detected with the description "UserAction". A blank path or an
        /// exception returns the model as it was constructed, with none of its fields set here.
        /// </summary>
        private SystemCrashDetectionResultModel CheckShutdownByApp()
        {
            var result = new SystemCrashDetectionResultModel();
            try
            {
                if (string.IsNullOrWhiteSpace(_ShutdownAppFilePath))
                {
                    _logger.LORVENIAError($"{nameof(SystemCrashDetectionService.CheckShutdownByApp)} _ShutdownFilePath is null or empty");
                    return result;
                }

                if (File.Exists(_ShutdownAppFilePath) == false)
                {
                    _logger.LORVENIADebug($"{nameof(SystemCrashDetectionService.CheckShutdownByApp)} File not exists. No shutdown from App.");
                    return result;
                }

                _logger.LORVENIADebug($"{nameof(SystemCrashDetectionService.CheckShutdownByApp)} Shutdown from App detected.");
                
                result.IsShutdownDetected = true;
                result.Description = "UserAction";

                return result;
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal($"{nameof(SystemCrashDetectionService.CheckShutdownByApp)}", ex);
            }
            return result;
        }

        private SystemCrashDetectionResultModel CheckShutdownByOs()
        {
            // Reboot sources are compared against this list. A Source that contains an entry,
            // ignoring case, marks the reboot as unexpected. For example, "CHECK_BUSPOLL.sh"
            // matches.
            string[] sourceBlackList = new string[] {"check_buspoll"};   

            var result = new SystemCrashDetectionResultModel();
            try
            {
                if (File.Exists(_ShutdownOsFilePath) == false)
                {
                    _logger.LORVENIADebug($"{nameof(SystemCrashDetectionService.CheckShutdownByOs)} File not exists. No shutdown from OS.");
                    return result;
                }

                _logger.LORVENIADebug($"{nameof(SystemCrashDetectionService.CheckShutdownByOs)} File '{{0}}' exists. Shutdown from OS detected.", _ShutdownOsFilePath);

                using (StreamReader file = new StreamReader(_ShutdownOsFilePath, Encoding.UTF8))
                {
                    // JsonSerializer reads the raw bytes of BaseStream, not text decoded by the
                    // StreamReader. A JSON null gives null, and then no fields are set.
                    RebootInfoModel rebootInfoModel = JsonSerializer.Deserialize<RebootInfoModel>(file.BaseStream);
                    // Any reboot info that can be read counts as a detected shutdown, and its
                    // Reason becomes the description.
                    if (rebootInfoModel is not null)
                    {
                        result.IsShutdownDetected = true;
                        result.Description = rebootInfoModel.Reason;

                        _logger.LORVENIADebug($"{nameof(SystemCrashDetectionService.CheckShutdownByOs)} RebootInfoModel.Source '{{0}}' DateTime '{{1}}' Reason '{{2}}'", rebootInfoModel?.Source, rebootInfoModel?.DateTime, rebootInfoModel?.Reason);

                        // Without a Source, or with a Source that matches no list entry, no report
                        // is sent.
                        if ( string.IsNullOrWhiteSpace(rebootInfoModel.Source) == false && sourceBlackList.Any(u => rebootInfoModel.Source.Contains(u, StringComparison.OrdinalIgnoreCase))) 
                        {
                            result.SendSystemreport = true;
                            _logger.LORVENIAInfo("Unerwarteter Systemneustart um '{0}' Grund: '{1}'", rebootInfoModel.DateTime, rebootInfoModel.Reason);
                        }
                        else
                        {
                            result.SendSystemreport = false;
                        }                        
                    }
                }

                return result; 
            }
            catch (Exception ex)
            {
                // Unreadable or malformed JSON is logged, and the result keeps only the fields
                // that were set before the failure.
                _logger.LORVENIAFatal($"{nameof(SystemCrashDetectionService.CheckShutdownByOs)}", ex);
            }
            return result;
        }

        /// <summary>
        /// A missing first-boot file means a first boot. The file is created at once, so only this
        /// check reports true, and later boots report false.
        /// </summary>
        private bool CheckIsFirstBoot()
        {
            try
            {
                if (File.Exists(_FirstBootFilePath))
                {
                    _logger.LORVENIADebug($"{nameof(SystemCrashDetectionService.CheckIsFirstBoot)} File exists. No First boot");
                    return false;
                }

                _logger.LORVENIADebug($"{nameof(SystemCrashDetectionService.CheckIsFirstBoot)} File not exists. First boot detected");

                File.WriteAllText(_FirstBootFilePath, string.Empty);

                return true; 
            }
            catch (Exception ex)
            {
                // If the check or the file creation throws, this is logged and the boot is treated
                // as not being the first one.
                _logger.LORVENIAFatal($"{nameof(SystemCrashDetectionService.CheckIsFirstBoot)}", ex);
            }
            return false;
        }

        /// <summary>
        /// Errors while deleting are logged and not rethrown, so this can run inside
        /// CheckShutdown's finally.
        /// </summary>
        private void DeleteShutdownAppFile()
        {
            try
            {
                if (File.Exists(_ShutdownAppFilePath))
                {
                    File.Delete(_ShutdownAppFilePath);
                }
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal($"{nameof(SystemCrashDetectionService.DeleteShutdownAppFile)}", ex);
            }
        }

        private void DeleteShutdownOsFile()
        {
            try
            {
                if (File.Exists(_ShutdownOsFilePath))
                {
                    File.Delete(_ShutdownOsFilePath);
                }
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal($"{nameof(SystemCrashDetectionService.DeleteShutdownOsFile)}", ex);
            }
        }


        #endregion
    }
}
