using System;
using System.IO;
using System.IO.Compression;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Json;
using System.Text.Json;
using System.Globalization;
using LORVENIA.Base.Service.Globals;
using System.Reflection;
using RENBETIX.Core.BusinessLayer;


using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces.Models;
using LORVENIA.Interfaces;
using LORVENIA.Interfaces.HardwareLayer.Interfaces;

using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;

#if LINUX

namespace LORVENIA.Base.Service.PersistenceLayer.Services
{
    public class SysScriptLinuxRepository : ISysScriptRepository
    {
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        private static readonly string _SysScriptFileName = "renbetix_sys_script";

        private static readonly string _SystemConfigFilesDirName = "shellscripts";
        private static readonly string _SystemImagesDirName = "system_images";
        private static readonly string _ErrorImageFileName = "_screen_error_272h.png";
        private static readonly string _OutOfOrderImageFileName = "_screen_outoforder_272h.png";

        private static readonly DateTime _HardwareClockMinValue = new DateTime(2000, 1, 1, 0, 0, 0, 0, DateTimeKind.Utc);

        private readonly IModelConfiguration _Configuration;
        private readonly string _SysScriptFilePath;

        private static IShellService _ShellScriptService = null;

        private readonly ISystemImageService _SystemImageInformationService;

        private readonly ISystemversionGetHandler _SystemversionGetHandler;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="configuration">Model Configuration</param>
        /// <param name="shellScriptService">Systemscript Service</param>
        /// <param name="systemImageInformationService">Systemimageinfo Service</param>
        /// <exception cref="System.ArgumentNullException"></exception>
        public SysScriptLinuxRepository(IModelConfiguration configuration, IShellService shellScriptService, ISystemImageService systemImageInformationService, ISystemversionGetHandler systemversionGetHandler)
        {
            _Configuration = configuration ?? throw new System.ArgumentNullException(nameof(configuration));

            _ShellScriptService = shellScriptService ?? throw new System.ArgumentNullException(nameof(shellScriptService));

            _SysScriptFilePath = Path.Combine(_Configuration.HomeDirPath, _SystemConfigFilesDirName, _SysScriptFileName);

            _SystemImageInformationService = systemImageInformationService ?? throw new System.ArgumentNullException(nameof(systemImageInformationService));

            _SystemversionGetHandler = systemversionGetHandler ?? throw new System.ArgumentNullException(nameof(systemversionGetHandler));
        }

        #region ISystemScriptRepository

        public void Reboot()
        {
            // "reboot"
            string[] args = { "reboot" };

            try                     
            {
                _ShellScriptService.ExecuteRENBETIXScriptFunctionWithResult(args, _SysScriptFilePath, 5000);
            }
            catch (Exception ex)                               
            {
                _logger.LORVENIAFatal("Reboot", ex);
            }
        }

        public void Shutdown()
        {
            if (_SystemImageInformationService.GetSystemPatchLevel().CompareTo("00021") < 0)
            {
                _logger.LORVENIAWarn("'Shutdown' wird von diesem Betriebssystem/PatchLevel nicht unterstützt");
                return;
            }

            // "shutdown"
            string[] args = { "shutdown" };

            try
            {
                _ShellScriptService.ExecuteRENBETIXScriptFunctionWithResult(args, _SysScriptFilePath, 5000);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("Shutdown", ex);
            }
        }

        public bool RestartNetworkAll()
        {
            var method = "RestartNetworkAll";

            // netzwerk_neustart
            string[] args = { "netzwerk_neustart" };

            _logger.LORVENIAInfo("{0} ...", method);
            var resultCode = _ShellScriptService.ExecuteRENBETIXScriptFunctionWithResult(args, _SysScriptFilePath, 5000);

            var resultCheckOrNull = CheckDefaultResultCode(resultCode, method);

            if (resultCheckOrNull != null)
            {
                return resultCheckOrNull.Value;
            }
            else
            {
                string msg = null;

                msg = string.Format(LORVENIA.Base.Service.Resources.ModelTextBaseService.SysScriptLinuxRepository_ExecuteRENBETIXScriptFunction_Error_Unknown, method);

                _logger.LORVENIAError("{0} ResultCode '{1}': '{2}'", null, method, resultCode.ToString(), msg);

                throw new BusinessLayerException(msg);
            }
        }

        public bool RestartNetwork(string interfaceName)
        {
            if (String.IsNullOrWhiteSpace(interfaceName))
            {
                throw new System.ArgumentNullException(nameof(interfaceName));
            }

            var method = "RestartNetwork";

            if (_SystemImageInformationService.GetSystemPatchLevel().CompareTo("00021") < 0)
            {
                _logger.LORVENIAWarn("'RestartNetwork' wird von diesem Betriebssystem/PatchLevel nicht unterstützt");
                return false;
            }

            // "if_neustart eth0"
            string[] args = { "if_neustart", interfaceName };

            _logger.LORVENIAInfo("{0} {1} ...", method, interfaceName);
            var resultCode = _ShellScriptService.ExecuteRENBETIXScriptFunctionWithResult(args, _SysScriptFilePath, 5000);

            var resultCheckOrNull = CheckDefaultResultCode(resultCode, method);

            if (resultCheckOrNull != null)
            {
                return resultCheckOrNull.Value;
            }
            else
            {
                string msg = null;

                msg = string.Format(LORVENIA.Base.Service.Resources.ModelTextBaseService.SysScriptLinuxRepository_ExecuteRENBETIXScriptFunction_Error_Unknown, method);

                _logger.LORVENIAError("{0} {1} ResultCode '{2}': '{3}'", null, method, interfaceName, resultCode.ToString(), msg);

                throw new BusinessLayerException(msg);
            }
        }

        public bool SyncServerTime(string zeitserverUrl)
        {
            if (String.IsNullOrWhiteSpace(zeitserverUrl))
            {
                throw new System.ArgumentNullException(nameof(zeitserverUrl));
            }

            var method = "SyncServerTime";

            // "servertime <zeitserver>"
            string[] args = { "servertime", zeitserverUrl };

            _logger.LORVENIAInfo("{0} from Url '{1}' ...", method, zeitserverUrl);
            var resultCode = _ShellScriptService.ExecuteRENBETIXScriptFunctionWithResult(args, _SysScriptFilePath, 5000);

            var resultCheckOrNull = CheckDefaultResultCode(resultCode, method);

            if (resultCheckOrNull != null)
            {
                return resultCheckOrNull.Value;
            }
            else
            {
                string msg = null;

                msg = string.Format(LORVENIA.Base.Service.Resources.ModelTextBaseService.SysScriptLinuxRepository_ExecuteRENBETIXScriptFunction_Error_Unknown, method);

                _logger.LORVENIAError("{0} ResultCode '{1}': '{2}'", null, method, resultCode.ToString(), msg);

                throw new BusinessLayerException(msg);
            }
        }

        public bool SetTimezone(string timezone)
        {
            if (String.IsNullOrWhiteSpace(timezone))
            {
                throw new System.ArgumentNullException(nameof(timezone));
            }

            var method = "SetTimezone";

            // "set_timezone Europe/Berlin"
            string[] args = { "set_timezone", "/usr/share/zoneinfo/" + timezone };

            _logger.LORVENIAInfo("{0} to {1} ...", method, timezone);
            var resultCode = _ShellScriptService.ExecuteRENBETIXScriptFunctionWithResult(args, _SysScriptFilePath, 10000);

            var resultCheckOrNull = CheckDefaultResultCode(resultCode, method);

            if (resultCheckOrNull != null)
            {
                CultureInfo.CurrentCulture.ClearCachedData();
                TimeZoneInfo.ClearCachedData();

                return resultCheckOrNull.Value;
            }
            else
            {
                string msg = null;

                msg = string.Format(LORVENIA.Base.Service.Resources.ModelTextBaseService.SysScriptLinuxRepository_ExecuteRENBETIXScriptFunction_Error_Unknown, method);

                _logger.LORVENIAError("{0} ResultCode '{1}': '{2}'", null, method, resultCode.ToString(), msg);

                throw new BusinessLayerException(msg);
            }
        }

        public bool SetTime(DateTime editDatumZeit)
        {
            if (editDatumZeit.ToUniversalTime()
                             .CompareTo(_HardwareClockMinValue) < 0)
            {
                throw new ArgumentOutOfRangeException("MinValue: " + _HardwareClockMinValue.ToLocalTime().ToString());
            }

            var method = "SetTime";

            //30.06.2023 12:25:19
            var editDatumZeitString = editDatumZeit.ToString("yyyyMMddHHmm.ss");

            // "set_time 202306301225.19"
            string[] args = { "set_time", editDatumZeitString };

            _logger.LORVENIAInfo("{0} to {1} ...", method, editDatumZeitString);
            var resultCode = _ShellScriptService.ExecuteRENBETIXScriptFunctionWithResult(args, _SysScriptFilePath, 5000);

            var resultCheckOrNull = CheckDefaultResultCode(resultCode, method);

            if (resultCheckOrNull != null)
            {
                return resultCheckOrNull.Value;
            }
            else
            {
                string msg = null;

                msg = string.Format(LORVENIA.Base.Service.Resources.ModelTextBaseService.SysScriptLinuxRepository_ExecuteRENBETIXScriptFunction_Error_Unknown, method);

                _logger.LORVENIAError("{0} ResultCode '{1}': '{2}'", null, method, resultCode.ToString(), msg);

                throw new BusinessLayerException(msg);
            }
        }

        public bool CheckFirmware(string firmwareFilePath)
        {
            if (String.IsNullOrWhiteSpace(firmwareFilePath))
            {
                throw new System.ArgumentNullException(nameof(firmwareFilePath));
            }

            var method = "CheckFirmware";

            // "check_firmware aoPcore_v2_x86_glibc2_19.sfm"
            string[] args = { "check_firmware", firmwareFilePath };

            _logger.LORVENIADebug("{0} File {1} ...", method, firmwareFilePath);
            var resultCode = _ShellScriptService.ExecuteRENBETIXScriptFunctionWithResult(args, _SysScriptFilePath, 10000);

            var resultCheckOrNull = CheckDefaultResultCode(resultCode, method);

            if (resultCheckOrNull != null)
            {
                return resultCheckOrNull.Value;
            }
            else
            {
                string msg = null;

                switch (resultCode)
                {
                    case 11:
                        msg = LORVENIA.Base.Service.Resources.ModelTextBaseService.SysScriptLinuxRepository_CheckFirmware_Error_CreateBinary;
                        break;
                    case 12:
                        msg = LORVENIA.Base.Service.Resources.ModelTextBaseService.SysScriptLinuxRepository_CheckFirmware_Error_InvalidSignature;
                        break;
                    default:
                        msg = string.Format(LORVENIA.Base.Service.Resources.ModelTextBaseService.SysScriptLinuxRepository_ExecuteRENBETIXScriptFunction_Error_Unknown, method);
                        break;
                }

                _logger.LORVENIAError("{0} ResultCode '{1}': '{2}'", null, method, resultCode.ToString(), msg);

                throw new BusinessLayerException(msg);
            }
        }

        public void ShowError(string errorMessage)
        {
            var filePath = Path.Combine(_Configuration.HomeDirPath, _SystemImagesDirName, _ErrorImageFileName);
            ShowImage(filePath, errorMessage);
        }

        public void ShowOutOfOrder(string errorMessage)
        {
            var filePath = Path.Combine(_Configuration.HomeDirPath, _SystemImagesDirName, _OutOfOrderImageFileName);
            ShowImage(filePath, errorMessage);
        }

        private void ShowImage(string filePath, string message)
        {
            try
            {
                var method = "ShowImage";

                // "show_image ${_SYSTEM_IMAGES_DIR_PATH}/_screen_error_272h.png \"Disk defekt\""
                string[] args = { "show_image", filePath, "\"" + message + "\"" };
                var argString = string.Join(" ", args);

                _logger.LORVENIADebug("{0} in '{1}' with Args '{2}' ...", method, _SysScriptFilePath, argString);
                var resultCode = _ShellScriptService.ExecuteRENBETIXScriptFunctionWithResult(args, _SysScriptFilePath, 5000);

                var resultCheckOrNull = CheckDefaultResultCode(resultCode, method);

                if (resultCheckOrNull == null)
                {
                    string msg = null;

                    msg = string.Format(LORVENIA.Base.Service.Resources.ModelTextBaseService.SysScriptLinuxRepository_ExecuteRENBETIXScriptFunction_Error_Unknown, method);

                    _logger.LORVENIAError("{0} ResultCode '{1}': '{2}'", null, method, resultCode.ToString(), msg);
                }
            }
            catch (Exception ex)
            {
                _logger.LORVENIAError("ShowImage File '{0}'", ex, filePath);
            }
        }

        public string GetWirelessHwInfo()
        {
            var systemVersion = this._SystemversionGetHandler.Get();

            if (systemVersion?.Version is null
                || systemVersion.Version.CompareTo(new Version( 1, 0, 7)) < 0)
            {
                _logger.LORVENIADebug("GetWirelessHwInfo wird von dieser Betriebssystemversion nicht unterstützt");
                return String.Empty;
            }

            var method = "GetWirelessHwInfo";
            var retValue = String.Empty;
            try
            {
                try
                {
                    // "get_wireless_hw"
                    string[] args = { "get_wireless_hw" };

                    _logger.LORVENIADebug("{0} ...", method);
                    var resultCode = _ShellScriptService.ExecuteRENBETIXScriptFunctionWithResult(args, _SysScriptFilePath, out retValue, 10000);

                    var resultCheckOrNull = CheckDefaultResultCode(resultCode, method);
                    if (resultCheckOrNull != null && resultCheckOrNull.Value == true)
                        return retValue?.Replace(Environment.NewLine, "").Replace(" ", "").Trim();

                    string msg = string.Format(LORVENIA.Base.Service.Resources.ModelTextBaseService.SysScriptLinuxRepository_ExecuteRENBETIXScriptFunction_Error_Unknown, method);
                    _logger.LORVENIAError("{0} ResultCode '{1}': '{2}'", null, method, resultCode.ToString(), msg);

                }
                finally
                {
                    retValue = retValue?.Replace(Environment.NewLine, "");
                    retValue = retValue?.Replace(" ", "");
                    retValue = retValue?.Trim();
                }

                _logger.LORVENIATraceFormat("GetWirelessHwInfo = {0}", retValue);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAError("GetWirelessHwInfo '{0}'", ex, _SysScriptFilePath);
            }

            return retValue;
        }

        /// <summary>
        /// Vorbereitung des Updates des Zertifikats
        /// </summary>
        /// <returns>Fehlermeldung, bzw. NULL wenn Vorbereitung erfolgreich</returns>
        public string UpdateRootCertificates()
        {
            var installMode = "root-ca";
            return UpdateCertificates(installMode);
        }

        public string UpdateCustomCertificates()
        {
            var installMode = "custom-ca";
            return UpdateCertificates(installMode);
        }

        /// <summary>
        /// Vorbereitung des Updates des Zertifikats
        /// </summary>
        /// <param name="installMode">Art des Zertifikats Update</param>
        /// <returns>Fehlermeldung, bzw. NULL wenn Vorbereitung erfolgreich</returns>
        /// <exception cref="System.ArgumentNullException"></exception>
        private string? UpdateCertificates(string installMode)
        {
            if (String.IsNullOrWhiteSpace(installMode))
            {
                throw new System.ArgumentNullException(nameof(installMode));
            }

            var method = "UpdateCertificates";
            // null wenn keine Fehler existieren
            string? retValue = default;

            if (_SystemImageInformationService.GetSystemPatchLevel().CompareTo("00021") < 0)
            {
                _logger.LORVENIAWarn("'" + method + "' wird von diesem Betriebssystem/Patchlevel nicht unterstützt");
                retValue = string.Format(LORVENIA.Base.Service.Resources.ModelTextBaseService.SysScriptLinuxRepository_ExecuteRENBETIXScriptFunction_Error_NotSupported, method);
                return retValue;
            }

            // "update_ca root-ca"
            string[] args = new[] { "update_ca", installMode };

            _logger.LORVENIAInfo("{0} InstallMode '{1}'...", method, installMode);
            var resultCode = _ShellScriptService.ExecuteRENBETIXScriptFunctionWithResult(args, _SysScriptFilePath, 10000);

            var resultCheckOrNull = default(bool?);
            try
            {
                resultCheckOrNull = CheckDefaultResultCode(resultCode, method);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAError("{0} ResultCode '{1}': '{2}'", null, method, resultCode.ToString(), ex.Message);
                return ex.Message;
            }

            if (resultCheckOrNull ?? false)
            {
                return null;
            }
            else
            {
                retValue = string.Format(LORVENIA.Base.Service.Resources.ModelTextBaseService.SysScriptLinuxRepository_ExecuteRENBETIXScriptFunction_Error_Unknown, method);

                _logger.LORVENIAError("{0} ResultCode '{1}': '{2}'", null, method, resultCode.ToString(), retValue);

                return retValue;
            }
        }


        public string? PrepareUpdateSystemImage(string packageName)
        {
            if (String.IsNullOrWhiteSpace(packageName))
            {
                throw new System.ArgumentNullException(nameof(packageName));
            }

            var method = "PrepareUpdateSystemImage";
            // null wenn keine Fehler existieren
            string? retValue = default;

            if (_SystemImageInformationService.GetSystemPatchLevel().CompareTo("00021") < 0)
            {
                _logger.LORVENIAWarn("'" + method + "' wird von diesem Betriebssystem/Patchlevel nicht unterstützt");
                retValue = string.Format(LORVENIA.Base.Service.Resources.ModelTextBaseService.SysScriptLinuxRepository_ExecuteRENBETIXScriptFunction_Error_NotSupported, method);
                return retValue;
            }

            var doRestart = "0";


            var args = new List<string> { "update_os", doRestart, packageName }.ToArray();

            _logger.LORVENIAInfo("{0} ...", method);
            var resultCode = _ShellScriptService.ExecuteRENBETIXScriptFunctionWithResult(args, _SysScriptFilePath, 5000);

            var resultCheckOrNull = default(bool?);
            try
            {
                resultCheckOrNull = CheckDefaultResultCode(resultCode, method);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAError("{0} ResultCode '{1}': '{2}'", null, method, resultCode.ToString(), ex.Message);
                return ex.Message;
            }

            if (resultCheckOrNull ?? false)
            {
                return null;
            }
            else
            {
                switch (resultCode)
                {
                    case 11:
                        retValue = LORVENIA.Base.Service.Resources.ModelTextBaseService.SysScriptLinuxRepository_UpdateSystemImage_Error_CreateSignatureFile;
                        break;
                    case 12:
                        retValue = LORVENIA.Base.Service.Resources.ModelTextBaseService.SysScriptLinuxRepository_UpdateSystemImage_Error_ValidationSignature;
                        break;
                    case 13:
                        retValue = LORVENIA.Base.Service.Resources.ModelTextBaseService.SysScriptLinuxRepository_UpdateSystemImage_Error_Extract;
                        break;
                    case 14:
                        retValue = LORVENIA.Base.Service.Resources.ModelTextBaseService.SysScriptLinuxRepository_UpdateSystemImage_Error_InitUBoot;
                        break;
                    case 15:
                        retValue = LORVENIA.Base.Service.Resources.ModelTextBaseService.SysScriptLinuxRepository_UpdateSystemImage_Error_SetUBoot;
                        break;
                    case 16:
                        var systemVersion = this._SystemversionGetHandler.Get()?.Version;
                        retValue = string.Format(LORVENIA.Base.Service.Resources.ModelTextBaseService.SysScriptLinuxRepository_UpdateSystemImage_Error_OldSystemImageVersion, systemVersion);
                        break;
                    case 17:
                        retValue = LORVENIA.Base.Service.Resources.ModelTextBaseService.SysScriptLinuxRepository_UpdateSystemImage_Error_InstallSystempatches;
                        break;
                    case 18:
                        retValue = LORVENIA.Base.Service.Resources.ModelTextBaseService.SysScriptLinuxRepository_UpdateSystemImage_Error_InstallOS;
                        break;
                    case 19:
                        retValue = LORVENIA.Base.Service.Resources.ModelTextBaseService.SysScriptLinuxRepository_UpdateSystemImage_Error_DowngradeOSNotAllowed;
                        break;
                    default:
                        retValue = string.Format(LORVENIA.Base.Service.Resources.ModelTextBaseService.SysScriptLinuxRepository_ExecuteRENBETIXScriptFunction_Error_Unknown, method);
                        break;
                }


                _logger.LORVENIAError("{0} ResultCode '{1}': '{2}'", null, method, resultCode.ToString(), retValue);

                return retValue;
            }
        }

        /// <summary>
        /// Default result code method to handling generic error codes.
        /// </summary>
        /// <param name="resultCode">Scriptapi Returncode</param>
        /// <param name="logMethodName">Logging method name</param>
        /// <returns>returning <b>NULL</b> if not handled, <b>TRUE</b> = success, <b>FALSE</b> = error</returns>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        /// <exception cref="SystemException"></exception>
        /// <exception cref="BusinessLayerException"></exception>
        private bool? CheckDefaultResultCode(Int32 resultCode, string logMethodName = "")
        {
            string msg = null;

            switch (resultCode)
            {
                case 0:
                    _logger.LORVENIADebug("{0} succeeded", logMethodName);
                    return true;
                case 1:
                    msg = LORVENIA.Base.Service.Resources.ModelTextBaseService.SysScriptLinuxRepository_ExecuteRENBETIXScriptFunction_Error_ExecuteScript;
                    break;
                case 2:
                    msg = LORVENIA.Base.Service.Resources.ModelTextBaseService.SysScriptLinuxRepository_ExecuteRENBETIXScriptFunction_Error_FileNotFound;
                    break;
                case 3:
                    msg = LORVENIA.Base.Service.Resources.ModelTextBaseService.SysScriptLinuxRepository_ExecuteRENBETIXScriptFunction_Error_ParameterMissing;
                    break;
                case 4:
                    msg = LORVENIA.Base.Service.Resources.ModelTextBaseService.SysScriptLinuxRepository_ExecuteRENBETIXScriptFunction_Error_ExecuteCommand;
                    break;
                default:
                    break;
            }

            if (msg != null)
            {
                _logger.LORVENIAError("{0} ResultCode '{1}': '{2}'", null, logMethodName, resultCode.ToString(), msg);

                throw new BusinessLayerException(msg);
            }

            // Nachfolgende Aufrufe verarbeiten 
            return null;
        }

        #endregion ISystemScriptRepository


        #region System Network Interface

        public NetworkMtuDefinitionModel GetNetworkDefaultMtu(string interfaceName)
        {
            if (String.IsNullOrWhiteSpace(interfaceName))
            {
                throw new System.ArgumentNullException(nameof(interfaceName));
            }

            var method = "GetNetworkDefaultMtu";

            var version = this._SystemversionGetHandler.Get();
            if (version.SystemscriptApiVersion.CompareTo("1.1") < 0)
            {
                _logger.LORVENIAWarn("'GetNetworkDefaultMtu' wird von diesem Betriebssystem/PatchLevel nicht unterstützt. SystemscriptApiVersion '{0}'", version.SystemscriptApiVersion);
                throw new InvalidOperationException("SystemscriptApiVersion 1.1 required");
            }

            var retData = String.Empty;

            // "get_if_default_mtu eth0"
            string[] args = { "get_if_default_mtu", interfaceName };

            _logger.LORVENIADebug("{0} {1} ...", method, interfaceName);
            var resultCode = _ShellScriptService.ExecuteRENBETIXScriptFunctionWithResult(args, _SysScriptFilePath, out retData, 10000);

            var resultCheckOrNull = CheckDefaultResultCode(resultCode, method);

            if (resultCheckOrNull.GetValueOrDefault())
            {
                return Newtonsoft.Json.JsonConvert.DeserializeObject<NetworkMtuDefinitionModel>(retData);
            }
            else
            {
                string msg = null;

                msg = string.Format(LORVENIA.Base.Service.Resources.ModelTextBaseService.SysScriptLinuxRepository_ExecuteRENBETIXScriptFunction_Error_Unknown, method);

                _logger.LORVENIAError("{0} {1} ResultCode '{2}': '{3}'", null, method, interfaceName, resultCode.ToString(), msg);

                throw new BusinessLayerException(msg);
            }
        }

        public void SetNetworkDefaultMtu(string interfaceName, int mtuSize)
        {
            if (String.IsNullOrWhiteSpace(interfaceName))
            {
                throw new System.ArgumentNullException(nameof(interfaceName));
            }

            var method = "SetNetworkDefaultMtu";

            var version = this._SystemversionGetHandler.Get();
            if (version.SystemscriptApiVersion.CompareTo("1.1") < 0)
            {
                _logger.LORVENIAWarn("'SetNetworkDefaultMtu' wird von diesem Betriebssystem/PatchLevel nicht unterstützt. SystemscriptApiVersion '{0}'", version.SystemscriptApiVersion);
                throw new InvalidOperationException("SystemscriptApiVersion 1.1 required");
            }

            var retData = String.Empty;

            // "set_if_default_mtu eth0 1300"
            string[] args = { "set_if_default_mtu", interfaceName, mtuSize.ToString() };

            _logger.LORVENIAInfo("{0} {1} Mtu={2} ...", method, interfaceName, mtuSize.ToString());
            var resultCode = _ShellScriptService.ExecuteRENBETIXScriptFunctionWithResult(args, _SysScriptFilePath, out retData, 10000);

            var resultCheckOrNull = CheckDefaultResultCode(resultCode, method);

            if (resultCheckOrNull.GetValueOrDefault())
            {
                return;
            }
            else
            {
                string msg = null;

                msg = string.Format(LORVENIA.Base.Service.Resources.ModelTextBaseService.SysScriptLinuxRepository_ExecuteRENBETIXScriptFunction_Error_Unknown, method);

                _logger.LORVENIAError("{0} {1} ResultCode '{2}': '{3}'", null, method, interfaceName, resultCode.ToString(), msg);

                throw new BusinessLayerException(msg);
            }
        }

        #endregion System Network Interface


        #region System Services

        public void DisableServices(SystemServiceTypeEnum[] systemServices)
        {
            if (systemServices == null) throw new ArgumentNullException(nameof(systemServices));

            var method = "DisableServices";
            var retData = string.Empty;

            var serviceNames = new List<string>();
            foreach (var systemService in systemServices)
            {
                serviceNames.Add(MapSystemServiceName(systemService));
            }
            _logger.LORVENIADebug("Disabled SystemServices '{0}'", String.Join(",", serviceNames));
            // "disable_service ssh,ftp,ping"
            // alle Dienste deaktivieren
            var serviceNamesString = String.Join(',', serviceNames);
            if (string.IsNullOrWhiteSpace(serviceNamesString)) serviceNamesString = string.Empty;
            string[] args = { "disable_service", serviceNamesString };

            _logger.LORVENIAInfo("{0} '{1}' ...", method, serviceNamesString);
            var resultCode = _ShellScriptService.ExecuteRENBETIXScriptFunctionWithResult(args, _SysScriptFilePath, out retData, 10000);

            var resultCheckOrNull = CheckDefaultResultCode(resultCode, method);

            if (resultCheckOrNull.GetValueOrDefault())
            {
                return;
            }
            else
            {
                string msg = null;

                msg = string.Format(LORVENIA.Base.Service.Resources.ModelTextBaseService.SysScriptLinuxRepository_ExecuteRENBETIXScriptFunction_Error_Unknown, method);

                _logger.LORVENIAError("{0} '{1}' ResultCode '{2}': '{3}'", null, method, serviceNamesString, resultCode.ToString(), msg);

                throw new BusinessLayerException(msg);
            }
        }

        private string MapSystemServiceName(SystemServiceTypeEnum systemService)
        {
            switch (systemService)
            {
                case SystemServiceTypeEnum.SSH:
                    return "ssh";
                case SystemServiceTypeEnum.FTP:
                    return "ftp";
                case SystemServiceTypeEnum.Ping:
                    return "ping";
                case SystemServiceTypeEnum.NodeRED:
                    return "nodered";
                case SystemServiceTypeEnum.NetworkMonitor:
                    return "networkmonitor";
                default:
                    throw new ArgumentOutOfRangeException(nameof(systemService), systemService, null);
            }
        }

        #endregion System Services
    }
}

#endif
