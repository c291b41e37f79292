/*
 * Builds and caches a configuration model for the terminal. It holds a business-layer type name,
 * the UI language read from a file, style colours from the database, the first hardware parameter
 * record and the global settings. GetZTConfigModel builds the model through Init when nothing is
 * cached, Init swaps in a freshly built model under a lock, and Deinit clears it. The cached model
 * and the model configuration are static fields, so all instances share them, while the lock
 * object belongs to each instance. Language and style reading fall back to a default or an empty
 * dictionary instead of throwing.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.Settings;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services
{
    public class ZTConfigurationBusinessService : IZTConfigurationBusinessService
    {
        #region - Member -
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), LORVENIA.Base.Service.Globals.GlobalConst.LoggerNameService);
        /// <summary>
        /// Assembly-qualified type name, copied unchanged into BLType of every built model.
        /// </summary>
        private static readonly string _BLType = "LORVENIA.Zeiterfassungscontroller.BLDefault.BusinessLayer.Services.ZeiterfassungscontrollerBLDefaultService, LORVENIA.Zeiterfassungscontroller.BLDefault";
        /// <summary>
        /// Returned when the language file is missing, blank or cannot be read.
        /// </summary>
        private static readonly string _DefaultUILanguage = "de_DE";

        /// <summary>
        /// Instance field, while _ConfigModel is static, so two instances guard the shared cache
        /// with different lock objects.
        /// </summary>
        private readonly object _LockConfigModel = new object();
        /// <summary>
        /// Static, but assigned in every constructor call, so the configuration passed most
        /// recently decides the data directory for all instances.
        /// </summary>
        private static IModelConfiguration _ModelConfiguration;

        private readonly IEinstellungService _EinstellungService;
        private readonly IHardwareParameterService _HardwareParameterService;
        private readonly IUserInterfaceStyleParameterService _UserInterfaceParameterService;

        /// <summary>
        /// Null means not yet built, or cleared by Deinit.
        /// </summary>
        private static ZTConfigModel _ConfigModel = null;
        #endregion

        #region - Constructor -
        public ZTConfigurationBusinessService(IModelConfiguration configuration,
            IEinstellungService einstellungService,
            IHardwareParameterService hardwareParameterService,
            IUserInterfaceStyleParameterService userInterfaceParameterService)
        {
            _ModelConfiguration = configuration ?? throw new ArgumentNullException(nameof(configuration));

            _EinstellungService = einstellungService ?? throw new ArgumentNullException(nameof(einstellungService));
            _HardwareParameterService = hardwareParameterService ?? throw new ArgumentNullException(nameof(hardwareParameterService));
            _UserInterfaceParameterService = userInterfaceParameterService ?? throw new ArgumentNullException(nameof(userInterfaceParameterService));
        }
        #endregion

        #region - Functions -
        public ZTConfigModel GetZTConfigModel()
        {
            // An empty cache triggers a full rebuild through Init, so the first call after Deinit
            // reads the file and the database again.
            if (_ConfigModel == null)
            {
                Init();
            }

            lock (_LockConfigModel)
            {
                return _ConfigModel;
            }
        }

        public void Init()
        {
            // The model is built before the lock is taken, so the file and database reads run
            // outside it and only the swap itself is locked.
            var configModel = CreateZTConfigModel();
            lock (_LockConfigModel)
            {
                _ConfigModel = configModel;
            }
        }

        public void Deinit()
        {
            _logger.LORVENIAInfo("ZTConfigurationBusinessService Deinit ...");
            lock (_LockConfigModel)
            {
                // The next GetZTConfigModel call rebuilds the model.
                _ConfigModel = null;
            }
            _logger.LORVENIAInfo("ZTConfigurationBusinessService Deinit finished");
        }

        private ZTConfigModel CreateZTConfigModel()
        {
            var config = new ZTConfigModel()
            {
                BLType = _BLType,
                UILanguage = ReadUiLanguageFromFile(),
                StyleSettings = GetStyleSettingsFromDatabase()
            };
            // Only the first hardware record is used. FirstOrDefault yields null when there is
            // none.
            config.HardwareParameterModel = _HardwareParameterService.GetAll().FirstOrDefault();
            // Only global-scope settings are loaded. A null result returns the model with nothing
            // added to Einstellungen.
            var einstellungen = _EinstellungService.GetAllCurrent(EnumEinstellungScope.scope_global);
            if (einstellungen == null)
            {
                return config;
            }
            foreach (var einstellung in einstellungen)
            {
                config.Einstellungen.Add(einstellung);
            }
            return config;
        }

        private string ReadUiLanguageFromFile()
        {
            // The file UILanguage.txt is expected directly in DataDirPath.
            var filePath = System.IO.Path.Combine(_ModelConfiguration.DataDirPath, "UILanguage.txt");

            try
            {
                if (!System.IO.File.Exists(filePath))
                {
                    _logger.LORVENIATraceFormat("ReadUiLanguageFromFile no UILanguage-File found in {0}. Using Default {1}", filePath, _DefaultUILanguage);
                    return _DefaultUILanguage;
                }

                // The text is trimmed, so surrounding whitespace or a trailing newline is dropped
                // and whitespace-only content counts as empty.
                string language = System.IO.File.ReadAllText(filePath).Trim();
                if (string.IsNullOrWhiteSpace(language))
                {
                    _logger.LORVENIADebug("ReadUiLanguageFromFile in {0} empty. Using Default {1}", filePath, _DefaultUILanguage);
                    return _DefaultUILanguage;
                }
                return language;
            }
            catch (Exception ex)
            {
                // Read errors are logged, and execution falls through to the default return below.
                _logger.LORVENIAFatal("Error while reading UILanguage from: {0}.  Using Default {1}", ex, filePath, _DefaultUILanguage);
            }
            return _DefaultUILanguage;
        }

        private Dictionary<string, string> GetStyleSettingsFromDatabase()
        {
            // Stays empty when the style record is missing or reading it fails.
            var dictionary = new Dictionary<string, string>();
            try
            {
                var userInterfaceStyleParameterModel = _UserInterfaceParameterService.Get();
                if (userInterfaceStyleParameterModel == null)
                {
                    // Thrown only to reach the catch below, so a missing record yields an empty
                    // dictionary instead of an exception to the caller.
                    throw new ArgumentNullException("StyleSettings not found in databse");
                }
                // TextColor feeds three keys: text, status text and large clock.
                dictionary.Add("globalColorText", userInterfaceStyleParameterModel.TextColor);
                dictionary.Add("globalColorTextStatus", userInterfaceStyleParameterModel.TextColor);
                dictionary.Add("globalColorClockLarge", userInterfaceStyleParameterModel.TextColor);
                dictionary.Add("globalColorBackground", userInterfaceStyleParameterModel.DisplayBackgroundColor);
                dictionary.Add("globalListButtonTextColor", userInterfaceStyleParameterModel.ListButtonTextColor);
                dictionary.Add("globalListButtonFillColor", userInterfaceStyleParameterModel.ListButtonFillColor);
                dictionary.Add("globalColorActive", userInterfaceStyleParameterModel.ActiveColorComputed);
                dictionary.Add("listColorPreselect", userInterfaceStyleParameterModel.SecondaryColorComputed);
                dictionary.Add("globalSetAnalogClock_enable", userInterfaceStyleParameterModel.AnalogClockEnabled.ToString());
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("Error while reading StyleSettings", ex);
            }

            return dictionary;
        }
        #endregion
    }
}
