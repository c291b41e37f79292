/*
 * Tracks whether wireless LAN is switched on by whether a marker file named "wireless" exists in
 * the model's home directory, and detects the hardware through the output of a system script.
 * Enabling requires the hardware check to pass before it creates the file. Disabling and factory
 * reset delete the file. Enable and disable both return a fresh file check, so callers see the
 * state on disk after the change. A static lock guards every check and change of the file.
 */
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces;
using LORVENIA.Base.Service.Extensions;
using System;
using System.IO;
using System.Reflection;
using log4net;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.Resources;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    public class WirelessLanHardwareService : IWirelessLanHardwareService
    {
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
        /// <summary>
        /// Static, so all instances of the service serialize access to the one marker file.
        /// </summary>
        private static readonly object _lockFile = new object();

        private readonly IModelConfiguration _ModelConfiguration;
        private readonly ISysScriptRepository _SysScriptRepository;
        private readonly string _WLanEnabledFilePath;
        private readonly string _WLanEnabledFilename = "wireless";

        public WirelessLanHardwareService(IModelConfiguration modelConfiguration, ISysScriptRepository sysScriptRepository)
        {
            _ModelConfiguration = modelConfiguration ?? throw new ArgumentNullException(nameof(modelConfiguration));
            _SysScriptRepository = sysScriptRepository ?? throw new ArgumentNullException(nameof(sysScriptRepository));

            // The path is fixed at construction and later reads do not consult the configuration
            // again.
            _WLanEnabledFilePath = Path.Combine(_ModelConfiguration.HomeDirPath, _WLanEnabledFilename);
        }

        public bool IsConnectionEnabled()
        {
            var result = false;
            lock (_lockFile)
            {
                result = File.Exists(_WLanEnabledFilePath);
            }
            _logger.LORVENIADebug("WirelessLanHardwareService.IsConnectionEnabled '{0}'", result.ToString());

            return result;
        }

        public bool IsHardwareAvailable()
        {
            try
            {
                string WLanHardware = _SysScriptRepository.GetWirelessHwInfo();
                // Case-insensitive substring match, so output containing "WLAN0" or "wlan0"
                // counts; null or empty output gives false.
                bool result = !string.IsNullOrEmpty(WLanHardware) && WLanHardware.Contains("wlan", StringComparison.OrdinalIgnoreCase);
                _logger.LORVENIADebug("WirelessLanHardwareService.IsHardwareAvailable '{0}'", result.ToString());
                return result;
            }
            catch (Exception ex)
            {
                // A failing script is logged and treated as absent hardware, so EnableConnection
                // then throws its business exception instead of the script's error.
                _logger.LORVENIAFatal("WirelessLanHardwareService.IsHardwareAvailable", ex);
            }
            return false;
        }

        public bool EnableConnection()
        {
            // Checked before any file change, so missing hardware leaves the marker untouched.
            if (!IsHardwareAvailable())
            {
                throw new BusinessLayerException(ModelTextBaseService.SystemHardwareService_Error_WlanHardwareNotAvailable);
            }

            SetConnection(true);

            return IsConnectionEnabled();
        }

        public bool DisableConnection()
        {
            SetConnection(false);

            return IsConnectionEnabled();
        }

        public bool FactoryReset()
        {
            try
            {
                // Needs no hardware check, and its returned state is ignored; only an exception,
                // for example from deleting the file, makes the reset report false.
                DisableConnection();

                return true;
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("WirelessLanHardwareService.FactoryReset", ex);
            }

            return false;

        }

        private void SetConnection(bool enabled)
        {
            if (enabled)
            {
                _logger.Debug($"WirelessLanHardwareService.SetConnection to enabled. Create {_WLanEnabledFilePath}");

                lock (_lockFile)
                {
                    // Returning early keeps a repeated enable from overwriting the existing file.
                    if (File.Exists(_WLanEnabledFilePath))
                    {
                        return;
                    }
                    // The stream is disposed at once so the empty file is closed rather than held
                    // open.
                    using (var stream = File.Create(_WLanEnabledFilePath))
                    {
                    }
                }
            }
            else
            {
                _logger.Debug($"WirelessLanHardwareService.SetConnection todisabled. Delete {_WLanEnabledFilePath}");

                lock (_lockFile)
                {
                    if (File.Exists(_WLanEnabledFilePath))
                    {
                        File.Delete(_WLanEnabledFilePath);
                    }
                }
            }
        }
    }
}
