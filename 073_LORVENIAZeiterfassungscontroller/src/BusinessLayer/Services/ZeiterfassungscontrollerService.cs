/*
 * Starts, stops and serves one device controller for time recording, whose hardware adapter and
 * business-layer service are chosen by type name from configuration and created by reflection.
 * OnStart migrates the database, registers the cleanup and notification participants, builds the
 * adapter, prepares the ZWM business service, starts the business-layer service and only then
 * stores both objects through Init. The service counts as running exactly while _ZecBLService is
 * non-null, and _ztLockObject guards that check as well as start and stop. While running,
 * configuration, information and hardware device requests go to the stored adapter; otherwise they
 * return false, default or an empty array. OnStop undoes the start step by step and logs each
 * failure without stopping the rest.
 */
using AutoMapper;
using RENBETIX.Extensions.ZW.Abstracts;
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces;
using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.BusinessLayer.Services;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.TC;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.ZT;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.WorkerServices;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.ZT;
using LORVENIA.Interfaces.Businesslayer.Interfaces;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Handlers;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.WorkerServices;
using LORVENIA.Zeiterfassungscontroller.Service.Properties;
using LORVENIA.Zeiterfassungscontroller.Service.UILayer.Interfaces;
using System;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services
{
    /// <summary>
    /// The public methods in this class share one rule: each calls IsRunning before it touches
    /// _HardwareAdapter or _ZecBLService, because both fields are null outside a successful start.
    /// </summary>
    public class ZeiterfassungscontrollerService : DevicecontrollerService, IZeiterfassungscontrollerService
    {
        /// <summary>
        /// Receives the hardware adapter and this service in Setup during start, and its Init runs
        /// before the business-layer service is started.
        /// </summary>
        private readonly IZWMBusinessService _ZwmBusinessService;

        /// <summary>
        /// Zeiterfassungscontroller Businesslayer
        /// </summary>
        private IZeiterfassungscontrollerBLService _ZecBLService;

        /// <summary>
        /// Used in this class only for the database migration that opens OnStart.
        /// </summary>
        private readonly IZeiterfassungscontrollerDBContextFactory _DBContextFactory;
        /// <summary>
        /// Supplies the ZT configuration whose BLType string names the business-layer class. It is
        /// also passed to that service's Start, and SetUIStyle calls its Init again.
        /// </summary>
        private readonly IZTConfigurationBusinessService _ConfigurationBusinessService;
        private readonly INetworkService _NetworkService;
        private readonly ITerminalStateService _TerminalStateService;
        private readonly IRebootService _RebootService;
        /// <summary>
        /// Its ZT.ZTHAL_Type string names the hardware adapter class that
        /// CreateInstanceHardwareAdapter builds.
        /// </summary>
        private readonly IModelConfiguration _ModelConfiguration;
        private readonly ITransponderEinstellungenService _TransponderEinstellungenService;
        private readonly IDeviceRegisterService _DeviceRegisterService;
        private readonly IDataHubZEMessageBusinessService _DataHubMessageBusinessService;
        private readonly IDataHubEventBusinessService _DataHubBusinessService;
        private readonly ISystemInfoService _SystemInfoService;
        private readonly IZeiterfassungscontrollerNotificationService _ZtNotificationService;
        private readonly IZeiterfassungscontrollerCleanupService _ZtCleanupService;
        private readonly IMapper _Mapper;
        private readonly ISprachausgabeService _SprachausgabeService;
        private readonly IRestartRequiredService _RestartRequiredService;
        private readonly IMobilfunkHardwareService _MobilfunkHardwareService;
        private readonly IMobilfunkMccMncService _MobilfunkMccMncService;
        private readonly IWirelessLanHardwareService _WLanHardwareService;
        private readonly IVpnService _VpnService;
        private readonly IZeiterfassungscontrollerIconLibService _IconLibService;
        private readonly IDeviceIdentityService _DeviceIdentityService;
        private readonly ISystemService _SystemService;
        private readonly IEreignisModelFactory _EreignisModelFactory;

        /// <summary>
        /// Hardwareadapter.
        /// Abstraktion der aktuell erkannten Hardware
        /// </summary>
        private HardwareAbstractionLayer.Interfaces.IHardwareAdapter _HardwareAdapter;

        /// <summary>
        /// Serializes IsRunning, the start sequence and the stop sequence. Init and Deinit take no
        /// lock of their own and depend on being called while it is held.
        /// </summary>
        private readonly object _ztLockObject = new object();
        private readonly IWirelessLanService _WirelessLanService;
        private readonly IBerechtigungService _BerechtigungService;
        private readonly IDordalixMifareDesfireService _DordalixMifareDesfireService;
        private readonly IEinstellungService _EinstellungService;
        private readonly IHardwareParameterService _HardwareParameterService;
        private readonly IZTEventAddHandler _ZTEventAddHandler;
        private readonly IZTEventGetHandler _ZTEventGetHandler;
        private readonly IZTEventDeleteHandler _ZTEventDeleteHandler;
        private readonly ITCEventAddHandler _TCEventAddHandler;
        private readonly IEnrollFingerEventAddHandler _EnrollFingerEventAddHandler;
        private readonly IEnrollFingerEventGetHandler _EnrollFingerEventGetHandler;
        private readonly ISystemconfigGetHandler _SystemconfigGetHandler;
        private readonly IZTCorporateIdentityLogoGetHandler _ZTCorporateIdentityLogoGetHandler;
        private readonly IUserInterfaceStyleParameterService _UserInterfaceStyleParameterService;

        /// <summary>
        /// The cleanup, script and notification hub services go only to the base constructor and
        /// are not null-checked here. OnStart and OnStop reach the cleanup and notification members
        /// with the null-conditional operator, so a missing one is skipped rather than failing.
        /// </summary>
        public ZeiterfassungscontrollerService(
            IModelConfiguration modelConfiguration,
            IZeiterfassungscontrollerDBContextFactory zeiterfassungscontrollerDBContextFactory,
            IDataHubEventBusinessService dataHubBusinessService,
            IZWMBusinessService zWMBusinessService,
            IZTConfigurationBusinessService configurationService,
            IZTEventAddHandler zTEventAddHandler,
            IZTEventGetHandler zTEventGetHandler,
            IZTEventDeleteHandler zTEventDeleteHandler,
            ITCEventAddHandler tCEventAddHandler,
            IEnrollFingerEventGetHandler enrollFingerEventGetHandler,
            IEnrollFingerEventAddHandler enrollFingerEventAddHandler,
            INetworkService networkService,
            ITerminalStateService terminalStateService,
            ISysScriptService sysScriptService,
            IRebootService rebootService,
            IZeiterfassungscontrollerCleanupService ztCleanupService,
            ICleanupService cleanupService,
            ITransponderEinstellungenService transponderEinstellungenService,
            ISystemInfoService systemInfoService,
            IDeviceRegisterService deviceRegisterService,
            INotificationHubClientService notificationHubClientService,
            IZeiterfassungscontrollerNotificationService ztNotificationService,
            IDataHubZEMessageBusinessService dataHubZEMessageBusinessService,
            IMapper mapper,
            IRestartRequiredService restartRequiredService,
            ISprachausgabeService sprachausgabeService,
            IMobilfunkHardwareService mobilfunkHardwareService,
            IMobilfunkMccMncService mobilfunkMccMncService,
            IWirelessLanHardwareService wirelessLanHardwareService,
            IVpnService vpnService,
            IZeiterfassungscontrollerIconLibService iconLibService,
            IDeviceIdentityService deviceIdentityService,
            ISystemService systemService,
            IEreignisModelFactory ereignisModelFactory,
            IWirelessLanService wirelessLanService,
            IBerechtigungService berechtigungService,
            IDordalixMifareDesfireService dordalixMifareDesfireService,
            IEinstellungService einstellungService,
            IHardwareParameterService hardwareParameterService,
            ZTCorporateIdentityLogoGetHandler corporateIdentityLogopathGetHandler,
            ISystemconfigGetHandler systemconfigGetHandler,
            IUserInterfaceStyleParameterService userInterfaceStyleParameterService)
            : base(cleanupService, sysScriptService, notificationHubClientService)
        {
            // Each dependency is checked as it is assigned, so a missing one throws an
            // ArgumentNullException with its parameter name before the object can be used.
            _ZwmBusinessService = zWMBusinessService ?? throw new ArgumentNullException(nameof(zWMBusinessService));
            _DBContextFactory = zeiterfassungscontrollerDBContextFactory ?? throw new ArgumentNullException(nameof(zeiterfassungscontrollerDBContextFactory));
            _ConfigurationBusinessService = configurationService ?? throw new ArgumentNullException(nameof(configurationService));
            _NetworkService = networkService ?? throw new ArgumentNullException(nameof(networkService));
            _TerminalStateService = terminalStateService ?? throw new ArgumentNullException(nameof(terminalStateService));
            _RebootService = rebootService ?? throw new ArgumentNullException(nameof(rebootService));
            _ModelConfiguration = modelConfiguration ?? throw new ArgumentNullException(nameof(modelConfiguration));
            _TransponderEinstellungenService = transponderEinstellungenService ?? throw new ArgumentNullException(nameof(transponderEinstellungenService));
            _DeviceRegisterService = deviceRegisterService ?? throw new ArgumentNullException(nameof(deviceRegisterService));
            _DataHubBusinessService = dataHubBusinessService ??
                                      throw new ArgumentNullException(nameof(dataHubBusinessService));
            _SystemInfoService = systemInfoService ??
                                      throw new ArgumentNullException(nameof(systemInfoService));
            _ZtNotificationService = ztNotificationService ?? throw new ArgumentNullException(nameof(ztNotificationService));
            _ZtCleanupService = ztCleanupService ?? throw new ArgumentNullException(nameof(ztCleanupService));
            _DataHubMessageBusinessService = dataHubZEMessageBusinessService ?? throw new ArgumentNullException(nameof(dataHubZEMessageBusinessService));
            _Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
            _RestartRequiredService = restartRequiredService ?? throw new ArgumentNullException(nameof(restartRequiredService));
            _SprachausgabeService = sprachausgabeService ?? throw new ArgumentNullException(nameof(sprachausgabeService));
            _MobilfunkHardwareService = mobilfunkHardwareService ?? throw new ArgumentNullException(nameof(mobilfunkHardwareService));
            _MobilfunkMccMncService = mobilfunkMccMncService ?? throw new ArgumentNullException(nameof(mobilfunkMccMncService));
            _WLanHardwareService = wirelessLanHardwareService ?? throw new ArgumentNullException(nameof(wirelessLanHardwareService));
            _VpnService = vpnService ?? throw new ArgumentNullException(nameof(vpnService));
            _IconLibService = iconLibService ?? throw new ArgumentNullException(nameof(iconLibService));
            _DeviceIdentityService = deviceIdentityService ?? throw new ArgumentNullException(nameof(deviceIdentityService));
            _SystemService = systemService ?? throw new ArgumentNullException(nameof(systemService));
            _EreignisModelFactory = ereignisModelFactory ?? throw new ArgumentNullException(nameof(ereignisModelFactory));
            _WirelessLanService = wirelessLanService ?? throw new ArgumentNullException(nameof(wirelessLanService));
            _BerechtigungService = berechtigungService ?? throw new ArgumentNullException(nameof(berechtigungService));
            _DordalixMifareDesfireService = dordalixMifareDesfireService ?? throw new ArgumentNullException(nameof(dordalixMifareDesfireService));
            _EinstellungService = einstellungService ?? throw new ArgumentNullException(nameof(einstellungService));
            _HardwareParameterService = hardwareParameterService ?? throw new ArgumentNullException(nameof(hardwareParameterService));
            _ZTEventAddHandler = zTEventAddHandler ?? throw new ArgumentNullException(nameof(zTEventAddHandler));
            _ZTEventDeleteHandler = zTEventDeleteHandler ?? throw new ArgumentNullException(nameof(zTEventDeleteHandler));
            _ZTEventGetHandler = zTEventGetHandler ?? throw new ArgumentNullException(nameof(zTEventGetHandler));
            _TCEventAddHandler = tCEventAddHandler ?? throw new ArgumentNullException(nameof(tCEventAddHandler));
            _EnrollFingerEventAddHandler = enrollFingerEventAddHandler ?? throw new ArgumentNullException(nameof(enrollFingerEventAddHandler));
            _EnrollFingerEventGetHandler = enrollFingerEventGetHandler ?? throw new ArgumentNullException(nameof(enrollFingerEventGetHandler));
            _SystemconfigGetHandler = systemconfigGetHandler ?? throw new ArgumentNullException(nameof(systemconfigGetHandler));
            _ZTCorporateIdentityLogoGetHandler = corporateIdentityLogopathGetHandler ?? throw new ArgumentNullException(nameof(corporateIdentityLogopathGetHandler));
            _UserInterfaceStyleParameterService = userInterfaceStyleParameterService ?? throw new ArgumentNullException(nameof(userInterfaceStyleParameterService));
        }

        /// <summary>
        /// Hands the lifecycle object to the reboot service. A null lifecycle is rejected here,
        /// before it can reach that service.
        /// </summary>
        public void Setup(IDeviceControllerLifecycle devicecontrollerLifecycle)
        {
            if (devicecontrollerLifecycle == null) throw new ArgumentNullException(nameof(devicecontrollerLifecycle));
            _RebootService.Setup(devicecontrollerLifecycle);
        }

        /// <summary>
        /// True exactly when a business-layer service is stored. Init and Deinit write that field
        /// under the same lock, so a caller never reads it midway through a start or stop.
        /// </summary>
        public override bool IsRunning()
        {
            // Monitor locks in C# are reentrant, so OnStart and Init can call this while they
            // already hold _ztLockObject without deadlocking.
            lock (_ztLockObject)
            {
                return _ZecBLService != null;
            }
        }

        /// <summary>
        /// The steps run in a fixed order: migrate, register, create the adapter, create the BL
        /// service, set up and init ZWM, start the BL service, store the state, start the data hub
        /// message service, then clear the restart flag. A failure after the migration rolls back
        /// the registrations and stored state, but not the migration itself.
        /// </summary>
        protected override void OnStart()
        {
            // This check runs outside the lock, so two concurrent starts can both pass it; the
            // check is repeated under the lock before any start step runs.
            if (IsRunning()) throw new InvalidOperationException("ZeiterfassungscontrollerService already running");
            lock (_ztLockObject)
            {
                if (IsRunning()) throw new InvalidOperationException("ZeiterfassungscontrollerService already running");
                // Migration runs first and has its own handler. Nothing has been registered at
                // that point, so a failure only logs, shows the database error text and rethrows,
                // and no rollback is needed.
                try
                {
                    // Datenbank initialisieren
                    _DBContextFactory.DataBaseMigrate();
                    _logger.LORVENIAInfo("Start DataBaseMigrate '{0}' success", ZTModelConfiguration.KonfigurationDatabaseName);
                }
                catch (Exception e)
                {
                    _logger.LORVENIAFatal("Start DataBaseMigrate '{0}'", e, ZTModelConfiguration.KonfigurationDatabaseName);
                    _SysScriptService.ShowError(ServiceText._ErrorMessage_DatabaseMigrateConfiguration);
                    throw new Exception("Start DataBaseMigrate '" + ZTModelConfiguration.KonfigurationDatabaseName + "'", e);
                }

                try
                {
                    // Registration happens before the adapter exists, so the catch block below has
                    // to unregister both participants when any later step throws.
                    _CleanupService?.Register(_ZtCleanupService);
                    _NotificationHubClientService?.Register(_ZtNotificationService);
                    _logger.LORVENIAInfo("ZeiterfassungscontrollerService.OnStart CreateInstanceHardwareAdapter ...");
                    // Throws when the model configuration lacks ZTHAL_Type or the named type
                    // cannot be loaded or built. The catch below handles that like any other start
                    // failure.
                    var hardwareAdapter = CreateInstanceHardwareAdapter();
                    _logger.LORVENIADebug("ZeiterfassungscontrollerService.OnStart CreateInstanceHardwareAdapter resolved '{0}'", hardwareAdapter.GetType().FullName);
                    _logger.LORVENIAInfo("ZeiterfassungscontrollerService.OnStart GetZTConfigModel ...");
                    // The configured model decides the concrete business-layer class. For example,
                    // a BLType naming an assembly-qualified class makes that class the one created
                    // and started below.
                    var ztConfig = _ConfigurationBusinessService.GetZTConfigModel();
                    _logger.LORVENIADebug("ZeiterfassungscontrollerService.OnStart BLType '{0}'", ztConfig.BLType);
                    // Passing true makes an unknown type name throw instead of returning null. The
                    // name must be assembly-qualified unless the type lives in the calling
                    // assembly or the core library.
                    Type type = Type.GetType(ztConfig.BLType, true);
                    _logger.LORVENIADebug("ZeiterfassungscontrollerService.OnStart Create BLService '{0}' ...", type.FullName);
                    // Activator looks for a public constructor that fits these 29 arguments in
                    // this order. A class without a fitting constructor throws
                    // MissingMethodException, and one that does not implement
                    // IZeiterfassungscontrollerBLService fails at the cast.
                    var zecBLService = (IZeiterfassungscontrollerBLService) Activator.CreateInstance(type, 
                        _SysScriptService
                        , _NetworkService
                        , _ZTEventAddHandler
                        , _ZTEventGetHandler
                        , _ZTEventDeleteHandler
                        , _TCEventAddHandler
                        , _EnrollFingerEventGetHandler
                        , _EnrollFingerEventAddHandler
                        , _TerminalStateService
                        , _ZwmBusinessService
                        , _RebootService
                        , _ModelConfiguration
                        , _DeviceRegisterService
                        , _SystemInfoService
                        , _Mapper
                        , _DataHubMessageBusinessService
                        , _SprachausgabeService
                        , _MobilfunkHardwareService
                        , _MobilfunkMccMncService
                        , _WLanHardwareService
                        , _VpnService
                        , _IconLibService
                        , _SystemService
                        , _WirelessLanService
                        , _BerechtigungService
                        , _DordalixMifareDesfireService
                        , _SystemconfigGetHandler
                        , _ZTCorporateIdentityLogoGetHandler
                        , _UserInterfaceStyleParameterService);
                    _logger.LORVENIAInfo("ZeiterfassungscontrollerService.OnStart BLService '{0}' created", zecBLService.GetType().FullName);

                    _logger.LORVENIADebug("ZeiterfassungscontrollerService.OnStart ZWMBusinessService.Setup ...");
                    // The ZWM business service receives the new adapter and this controller, then
                    // is initialised. Both happen before the business-layer service starts with
                    // that same adapter.
                    _ZwmBusinessService.Setup(hardwareAdapter, this);
                    _logger.LORVENIAInfo("ZeiterfassungscontrollerService.OnStart ZWMBusinessService.Init ...");
                    _ZwmBusinessService.Init();
                    _logger.LORVENIADebug("ZeiterfassungscontrollerService.OnStart ZWMBusinessService.Init completed");

                    _logger.LORVENIADebug("ZeiterfassungscontrollerService.OnStart BLService.Start ...");
                    // The business-layer service starts with the adapter, the configuration
                    // service and the data hub event service. If it throws, Init is never reached
                    // and IsRunning stays false.
                    zecBLService.Start(hardwareAdapter, _ConfigurationBusinessService, _DataHubBusinessService);
                    _logger.LORVENIAInfo("ZeiterfassungscontrollerService.OnStart BLService.Start completed");
                    _logger.LORVENIADebug("ZeiterfassungscontrollerService.OnStart Init ...");
                    // The adapter and the BL service are stored only after the BL service started
                    // without error. This is the point where IsRunning turns true.
                    Init(zecBLService, hardwareAdapter);
                    _logger.LORVENIAInfo("ZeiterfassungscontrollerService.OnStart Init completed");
                    _logger.LORVENIADebug("ZeiterfassungscontrollerService.OnStart DataHubMessageBusinessService.Start ...");
                    // Starting the data hub message service comes after Init, so an exception here
                    // still rolls back the state that was just stored.
                    _DataHubMessageBusinessService.Start();
                    _logger.LORVENIAInfo("ZeiterfassungscontrollerService.OnStart DataHubMessageBusinessService.Start completed");
                    // The restart-required flag is cleared only once every earlier start step has
                    // succeeded.
                    _RestartRequiredService.ResetRestartHardwareServiceIsRequired();
                }
                catch (Exception e)
                {
                    // The rollback stops the data hub message service and shows the start error.
                    // It then unregisters the notification and cleanup participants and clears the
                    // stored state, so the next start attempt passes the running checks. The
                    // original exception is rethrown, wrapped.
                    _DataHubMessageBusinessService?.Stop();
                    _logger.LORVENIAFatal("Start", e);
                    _SysScriptService.ShowError(ServiceText._ErrorMessage_Start);
                    _NotificationHubClientService?.Unregister(_ZtNotificationService);
                    _CleanupService?.Unregister(_ZtCleanupService);
                    Deinit();
                    throw new Exception("Start ZeiterfassungscontrollerService", e);
                }
            }
        }

        /// <summary>
        /// Returns without doing anything when no BL service is stored. Otherwise it tears down in
        /// a fixed order under the lock: show maintenance, stop the BL service, clear the state,
        /// stop the data hub, then unregister.
        /// </summary>
        protected override void OnStop()
        {
            if (!IsRunning())
            {
                _logger.LORVENIADebug("{0} not running", nameof(ZeiterfassungscontrollerService));
                return;
            }
            _logger.LORVENIAInfo("ZeiterfassungscontrollerService.Stop ...");
            try
            {
                lock (_ztLockObject)
                {
                    _logger.LORVENIAInfo("ZeiterfassungscontrollerService.Stop lock entered ...");
                    // The out-of-order screen with the maintenance text is shown before any
                    // component is stopped. This call is not inside its own try block, so an
                    // exception here skips the rest of the teardown.
                    _SysScriptService.ShowOutOfOrder(ServiceText._ErrorMessage_Wartung);
                    try
                    {
                        // A failing Stop is only logged, and the finally block still runs Deinit.
                        // As a result IsRunning returns false after any stop that reaches this
                        // point.
                        _ZecBLService?.Stop();
                    }
                    catch (Exception e)
                    {
                        _logger.LORVENIAFatal("ZeiterfassungscontrollerBLService.Stop", e);
                    }
                    finally
                    {
                        Deinit();
                    }

                    // Each remaining step has its own try block, so a failure in one is logged and
                    // does not prevent the later ones from running.
                    try
                    {
                        _DataHubMessageBusinessService?.Stop();
                    }
                    catch (Exception e)
                    {
                        _logger.LORVENIAFatal("DataHubMessageBusinessService.Stop", e);
                    }

                    try
                    {
                        _NotificationHubClientService?.Unregister(_ZtNotificationService);
                    }
                    catch (Exception e)
                    {
                        _logger.LORVENIAFatal("_NotificationHubClientService.Unregister", e);
                    }

                    try
                    {
                        _CleanupService?.Unregister(_ZtCleanupService);
                    }
                    catch (Exception e)
                    {
                        _logger.LORVENIAFatal("_CleanupService.Unregister", e);
                    }
                }
            }
            finally
            {
                // Logged on every path out of the method, including when ShowOutOfOrder throws,
                // because only that call escapes the inner handlers.
                _logger.LORVENIAInfo("ZeiterfassungscontrollerService.Stop stopped");
            }
        }

        /// <summary>
        /// Forwards to the hardware adapter while running. When stopped it logs an error and
        /// reports false without touching the adapter.
        /// </summary>
        public override bool SetKonfiguration<T>(KonfigurationTypeEnum configurationTypeEnum, T konfigurationModel)
        {
            if (!IsRunning())
            {
                _logger.LORVENIAError("SetKonfiguration ZeiterfassungscontrollerService not running");
                return false;
            }

            return _HardwareAdapter.SetKonfiguration<T>(configurationTypeEnum, konfigurationModel);
        }

        /// <summary>
        /// When the service is not running, T's default is returned: null for reference types and
        /// zero or empty for value types.
        /// </summary>
        public override T GetKonfiguration<T>(KonfigurationTypeEnum configurationTypeEnum)
        {
            if (!IsRunning())
            {
                _logger.LORVENIAError("GetKonfiguration ZeiterfassungscontrollerService not running");
                return default(T);
            }

            return _HardwareAdapter.GetKonfiguration<T>(configurationTypeEnum);
        }

        /// <summary>
        /// Behaves like GetKonfiguration, except that the not-running case is logged at debug level
        /// rather than as an error.
        /// </summary>
        public override T GetInformation<T>(InformationTypeEnum informationTypeEnum)
        {
            if (!IsRunning())
            {
                _logger.LORVENIADebug("GetInformation ZeiterfassungscontrollerService not running");
                return default(T);
            }

            return _HardwareAdapter.GetInformation<T>(informationTypeEnum);
        }

        /// <summary>
        /// Anwendungs-UI's informieren, dass deren UI Styles neu gesetzt werden sollen.
        /// </summary>
        public void SetUIStyle()
        {
            if (!IsRunning())
            {
                _logger.LORVENIAError("SetUIStyle ZeiterfassungscontrollerService not running");
                return;
            }

            // The configuration business service is initialised again first, then the
            // business-layer service is told to apply the styles. If stopped, neither happens.
            _ConfigurationBusinessService.Init();

            _ZecBLService.SetUIStyle();
        }

        /// <summary>
        /// Returns false without touching the adapter when the service is stopped. Otherwise the
        /// adapter's own result is passed on unchanged.
        /// </summary>
        public override bool SetHardwareDeviceParameter(HardwareDeviceParameterModel hardwareDeviceParameterModel)
        {
            if (!IsRunning())
            {
                _logger.LORVENIAError("SetHardwareDeviceParameter ZeiterfassungscontrollerService not running");
                return false;
            }
            return _HardwareAdapter.SetHardwareDeviceParameter(hardwareDeviceParameterModel);
        }

        /// <summary>
        /// Returns an empty array while the service is not running.
        /// </summary>
        public override HardwareDeviceParameterDeviceModel[] GetAllHardwareDevices()
        {
            if (!IsRunning())
            {
                _logger.LORVENIAError("GetAllHardwareDevices ZeiterfassungscontrollerService not running");
                return new HardwareDeviceParameterDeviceModel[0];
            }
            // While running, the adapter's array is returned as it is.
            return _HardwareAdapter.GetAllHardwareDevices();
        }

        /// <summary>
        /// Stores the started components. OnStart calls it only inside _ztLockObject, after the BL
        /// service has started.
        /// </summary>
        private void Init(IZeiterfassungscontrollerBLService zecBLService, HardwareAbstractionLayer.Interfaces.IHardwareAdapter hardwareAdapter)
        {
            if (zecBLService == null) throw new ArgumentNullException(nameof(zecBLService));
            if (hardwareAdapter == null) throw new ArgumentNullException(nameof(hardwareAdapter));
            // Checked again here, under the lock taken by OnStart, as a last guard against
            // overwriting a running instance.
            if (IsRunning()) throw new InvalidOperationException("already running");

            // The adapter is stored before the BL service. IsRunning depends only on
            // _ZecBLService, so the adapter is already in place by the time the service reports
            // that it is running.
            _HardwareAdapter = hardwareAdapter;

            _ZecBLService = zecBLService;
        }

        /// <summary>
        /// Clears both fields, which makes IsRunning false. It is called from the start rollback
        /// and from OnStop, both while _ztLockObject is held.
        /// </summary>
        private void Deinit()
        {
            _HardwareAdapter = null;
            _ZecBLService = null;
        }

        /// <summary>
        /// Hardwareadapter wird anhand des Configurationsettings bzw. Modelltype erzeugt
        /// </summary>
        private HardwareAbstractionLayer.Interfaces.IHardwareAdapter CreateInstanceHardwareAdapter()
        {
            // The null-conditional chain throws when the model configuration, its ZT section or
            // the ZTHAL_Type name is null. All three cases report _ModelConfiguration as the
            // parameter name.
            if (_ModelConfiguration?.ZT?.ZTHAL_Type == null)
            {
                throw new ArgumentNullException(nameof(_ModelConfiguration));
            }
            if (_TransponderEinstellungenService == null)
            {
                throw new ArgumentNullException(nameof(_TransponderEinstellungenService));
            }
            if (_EreignisModelFactory == null)
            {
                throw new ArgumentNullException(nameof(_EreignisModelFactory));
            }
            // The adapter class must have a public constructor that fits these nine arguments in
            // this order. The type name is resolved with throwOnError set, so an unknown name
            // throws here and not later at the cast.
            return (HardwareAbstractionLayer.Interfaces.IHardwareAdapter)Activator.CreateInstance(
                Type.GetType(_ModelConfiguration.ZT.ZTHAL_Type, true),
                _ModelConfiguration,
                _TransponderEinstellungenService,
                _DeviceIdentityService,
                _EreignisModelFactory,
                _DordalixMifareDesfireService,
                _EinstellungService,
                _HardwareParameterService,
                _Mapper,
                _SystemconfigGetHandler);
        }
    }
}
