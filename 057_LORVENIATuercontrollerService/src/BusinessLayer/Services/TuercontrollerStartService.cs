/*
 * OnStart runs under a lock. It first migrates the door controller database, and a failure there
 * is shown through the script service and rethrown before anything is registered. It then
 * registers the cleanup and notification services, initialises the stored permission profile,
 * starts the hardware with the standard profile and starts the DataHub sync. A failure in these
 * later steps runs StopParts and rethrows. OnStop runs StopParts only after a start that fully
 * succeeded. The configuration, information and device-parameter overrides, as well as IsRunning,
 * go to the hardware service.
 */
using LORVENIA.Base.Service.BusinessLayer.Services;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.TC;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.WorkerServices;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface.WorkerServices;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Services;

/// <summary>
/// The door controller as the base service starts it: migrates the door controller database,
/// loads the stored permission profile, runs the hardware for the standard profile and pulls the
/// permission profile from the DataHub.
/// Configuration and hardware calls go to the running hardware service.
/// </summary>
public class TuercontrollerStartService : DevicecontrollerService, ITuercontrollerStartService
{
    private readonly ITuercontrollerConfigurationDBContextFactory _DBContextFactory;
    private readonly IHardwareService _HardwareService;
    private readonly IProfilTuerControllerService _ProfilTuerControllerService;
    private readonly ITuercontrollerCleanupService _TcCleanupService;
    private readonly ITuercontrollerNotificationService _TcNotificationService;
    private readonly IDataHubZKMessageBusinessService _DataHubZKMessageBusinessService;
    private readonly IBerechtigungService _BerechtigungService;

    /// <summary>
    /// OnStart and OnStop both take this lock, so a stop cannot interleave with a half-finished
    /// start, and _IsStarted is only touched under it.
    /// </summary>
    private readonly object _tcLockObject = new object();
    /// <summary>
    /// This becomes true only after every start step has succeeded, so OnStop after a failed start
    /// does nothing.
    /// </summary>
    private bool _IsStarted;

    public TuercontrollerStartService(
        ICleanupService cleanupService,
        ISysScriptService sysScriptService,
        INotificationHubClientService notificationHubClientService,
        ITuercontrollerConfigurationDBContextFactory tuercontrollerConfigurationDBContextFactory,
        IHardwareService hardwareService,
        IProfilTuerControllerService profilTuerControllerService,
        ITuercontrollerCleanupService tuercontrollerCleanupService,
        ITuercontrollerNotificationService tuercontrollerNotificationService,
        IDataHubZKMessageBusinessService dataHubZKMessageBusinessService,
        IBerechtigungService berechtigungService)
        : base(cleanupService, sysScriptService, notificationHubClientService)
    {
        _DBContextFactory = tuercontrollerConfigurationDBContextFactory ?? throw new ArgumentNullException(nameof(tuercontrollerConfigurationDBContextFactory));
        _HardwareService = hardwareService ?? throw new ArgumentNullException(nameof(hardwareService));
        _ProfilTuerControllerService = profilTuerControllerService ?? throw new ArgumentNullException(nameof(profilTuerControllerService));
        _TcCleanupService = tuercontrollerCleanupService ?? throw new ArgumentNullException(nameof(tuercontrollerCleanupService));
        _TcNotificationService = tuercontrollerNotificationService ?? throw new ArgumentNullException(nameof(tuercontrollerNotificationService));
        _DataHubZKMessageBusinessService = dataHubZKMessageBusinessService ?? throw new ArgumentNullException(nameof(dataHubZKMessageBusinessService));
        _BerechtigungService = berechtigungService ?? throw new ArgumentNullException(nameof(berechtigungService));
    }

    /// <summary>
    /// Running means a hardware profile runs; the web app can stop it (hardware scan, factory
    /// default) while the door controller itself stays registered.
    /// </summary>
    public override bool IsRunning() => _HardwareService.IsRunning();

    protected override void OnStart()
    {
        lock (_tcLockObject)
        {
            try
            {
                // The migration runs first, so the later steps work on the current schema. Its
                // failure aborts the start before any registration, which is why no StopParts is
                // needed here.
                _DBContextFactory.DataBaseMigrate();
                _logger.LORVENIAInfo("Start DataBaseMigrate Tuercontroller success");
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("Start DataBaseMigrate Tuercontroller", e);
                _SysScriptService.ShowError(string.Format(ModelText._ErrorMessage_DatabaseMigrateConfiguration, e.Message));
                throw new Exception("Start DataBaseMigrate Tuercontroller", e);
            }

            try
            {
                _CleanupService.Register(_TcCleanupService);
                _NotificationHubClientService.Register(_TcNotificationService);

                // The stored permission profile is in force before the entrances check transponders;
                // a device that never received one has none yet.
                Try(() => _BerechtigungService.InitBerechtigungsprofil(), "BerechtigungService.InitBerechtigungsprofil");
                // The permission profile init above only logs its failure, so the start goes on; a
                // missing standard profile, however, aborts it.
                var standardProfil = _ProfilTuerControllerService.GetStandardProfil()
                    ?? throw new InvalidOperationException("no standard hardware profile");
                _HardwareService.Start(standardProfil.Id);

                // The DataHub sync starts only after the hardware runs.
                _DataHubZKMessageBusinessService.Start();
                _IsStarted = true;
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("Start", e);
                // StopParts runs every stop step, including those for parts that never started.
                // Each failure is only logged, so the original exception is the one rethrown and
                // _IsStarted stays false.
                StopParts();
                throw new Exception("Start TuercontrollerStartService", e);
            }
        }
    }

    protected override void OnStop()
    {
        lock (_tcLockObject)
        {
            if (!_IsStarted)
            {
                _logger.LORVENIADebug("{0} not running", nameof(TuercontrollerStartService));
                return;
            }

            StopParts();
            _IsStarted = false;
        }
    }

    /// <summary>
    /// Each part is stopped on its own, so one failing part does not keep the others running.
    /// </summary>
    private void StopParts()
    {
        // The parts stop in the reverse order of OnStart: DataHub sync, hardware, notification
        // registration, cleanup registration.
        Try(_DataHubZKMessageBusinessService.Stop, "DataHubZKMessageBusinessService.Stop");
        Try(_HardwareService.Stop, "HardwareService.Stop");
        Try(() => _NotificationHubClientService.Unregister(_TcNotificationService), "NotificationHubClientService.Unregister");
        Try(() => _CleanupService.Unregister(_TcCleanupService), "CleanupService.Unregister");
    }

    private static void Try(Action action, string name)
    {
        try
        {
            action();
        }
        catch (Exception e)
        {
            // The exception is logged and swallowed, so the next step in StopParts still runs.
            _logger.LORVENIAFatal(name, e);
        }
    }

    /// <summary>
    /// This and the overrides below return the hardware service's result unchanged, so what they
    /// give depends on whether a profile is running there.
    /// </summary>
    public override bool SetKonfiguration<T>(KonfigurationTypeEnum configurationTypeEnum, T konfigurationModel)
        => _HardwareService.SetKonfiguration(configurationTypeEnum, konfigurationModel);

    public override T GetKonfiguration<T>(KonfigurationTypeEnum configurationTypeEnum)
        => _HardwareService.GetKonfiguration<T>(configurationTypeEnum);

    public override T GetInformation<T>(InformationTypeEnum informationTypeEnum)
        => _HardwareService.GetInformation<T>(informationTypeEnum);

    public override bool SetHardwareDeviceParameter(HardwareDeviceParameterModel hardwareDeviceParameterModel)
        => _HardwareService.SetHardwareDeviceParameter(hardwareDeviceParameterModel);

    public override HardwareDeviceParameterDeviceModel[] GetAllHardwareDevices()
        => _HardwareService.GetAllHardwareDevices();
}
