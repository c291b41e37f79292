using System;
using System.IO;
using System.Reflection;
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using log4net;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    /// <summary>
    /// Controls the enablement of the mobile connection. Use marker file, for example
    /// </summary>
    public class MobilfunkHardwareService : IMobilfunkHardwareService
    {
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        /// <summary>
        /// This lock is static, so every instance serialises its checks and changes of the marker
        /// file.
        /// </summary>
        private static readonly object _lockFile = new();

        private readonly ISysScriptRepository _SysScriptRepository;

        private readonly string _MobileEnabledFilePath;
        private readonly string _MobileEnabledFilename = "mobilekomm";

        /// <summary>
        /// Creates a new instance of class MobilfunkHardwareService.
        /// </summary>
        /// <param name="modelConfiguration">A model configuration instance.</param>
        public MobilfunkHardwareService(IModelConfiguration modelConfiguration, ISysScriptRepository sysScriptRepository)
        {
            if (modelConfiguration == null)
            {
                throw new ArgumentNullException(nameof(modelConfiguration));
            }
            _SysScriptRepository = sysScriptRepository ?? throw new ArgumentNullException(nameof(sysScriptRepository));
            // The connection state is just the presence of this file in the home directory.
            _MobileEnabledFilePath = Path.Combine(modelConfiguration.HomeDirPath, _MobileEnabledFilename);
        }

        /// <summary>
        /// Disable Mobile connection
        /// </summary>
        /// <returns>true if mobile connection is still on, otherwise false</returns>
        public bool DisableConnection()
        {
            // Returns the state after the change, so false means it was disabled successfully.
            SetConnection(false);
            return IsConnectionEnabled();
        }

        /// <summary>
        /// Enable Mobile connection
        /// </summary>
        /// <returns>true if mobile connection switch on successful, otherwise false</returns>
        public bool EnableConnection()
        {
            // Hardware is checked only when enabling. Disabling always works.
            if (!IsHardwareAvailable())
            {
                throw new BusinessLayerException(Resources.ModelTextBaseService.MobilfunkService_Error_MobileHardwareNotAvailable);
            }

            SetConnection(true);
            return IsConnectionEnabled();
        }

        /// <summary>
        /// Whether mobile connection is enabled
        /// </summary>
        /// <returns>true if mobile connection is on, otherwise false</returns>
        public bool IsConnectionEnabled()
        {
            lock (_lockFile)
            {
                return File.Exists(_MobileEnabledFilePath);
            }
        }

        /// <summary>
        /// Whether mobile hardware is available
        /// </summary>
        /// <returns>true if mobile hardware is available, otherwise false</returns>
        public bool IsHardwareAvailable()
        {
            try
            {
                var wlan = this._SysScriptRepository.GetWirelessHwInfo();
                // Hardware counts as present only when the wireless info contains "modem", in any
                // case.
                var result = !string.IsNullOrEmpty(wlan) && wlan.Contains("modem", StringComparison.OrdinalIgnoreCase);
                _logger.LORVENIADebug("MobilfunkHardwareService.IsHardwareAvailable '{0}'", result.ToString());
                return result;
            }
            catch (Exception ex)
            {
                // by design we expect a hardware check not to break the application
                _logger.LORVENIAFatal("MobilfunkHardwareService.IsHardwareAvailable", ex);
            }

            return false;
        }

        /// <summary>
        /// FactoryReset mobile hardware
        /// </summary>
        public bool FactoryReset()
        {
            // Errors from deleting the marker become a false result instead of an exception.
            try
            {
                SetConnection(false);
                return true;
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("MobilfunkHardwareService.FactoryReset", ex);
            }
            return false;
        }

        private void SetConnection(bool enabled)
        {
            if (enabled)
            {
                _logger.Debug("MobilfunkHardwareService.SetConnection to enabled. Create " + _MobileEnabledFilePath);

                lock (_lockFile)
                {
                    if (File.Exists(_MobileEnabledFilePath))
                    {
                        // nothing to do already enabled
                        return;
                    }
                    // The file is created empty, and the stream is disposed at once. Only its
                    // existence matters.
                    using var fileStream = File.Create(_MobileEnabledFilePath);
                }
            }
            else
            {
                _logger.Debug("MobilfunkHardwareService.SetConnection to disabled. Delete " + _MobileEnabledFilePath);
                lock (_lockFile)
                {
                    if (File.Exists(_MobileEnabledFilePath))
                    {
                        File.Delete(_MobileEnabledFilePath);
                    }
                }
            }
        }
    }
}
