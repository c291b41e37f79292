/*
 * Runs a single door-controller main service, resolved from the Unity container, that is started
 * for one controller profile and stopped again. The running service, its start time, the
 * installation-mode deadline and its timer are static, so every HardwareService instance sees the
 * same state, and a single static lock guards access to the service reference. HardwareScan,
 * Restart, EnableMontageModus and the timer-driven shutdown of installation mode are all built
 * from Stop followed by Start. Before any of these run, a HardwareService must have been
 * constructed, because that is what sets the shared restart-required service.
 */
using System.Reflection;
using System.Timers;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using System.Runtime.CompilerServices;
using RENBETIX.Core.BusinessLayer;
using Unity;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using log4net;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Services;

/// <summary>
///   <para>
/// Kapselt den Aufruf/Start des Tuercontrollerdienstes.
/// </para>
/// </summary>
public class HardwareService : IHardwareService
{
    private readonly static log4net.ILog _logger = log4net.LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
    /// <summary>
    /// Per-instance container used to resolve a new main service on every Start and HardwareScan.
    /// </summary>
    private IUnityContainer _unityContainer = null!;
    /// <summary>
    /// Non-null exactly while a service is running; IsRunningStatic and the early returns in Stop
    /// and Start depend on this.
    /// </summary>
    private static ITuercontrollerMainService _tuerControllerService = null!;
    private static DateTimeOffset? _tuerControllerServiceLaeuftSeit = null;

    private static IRestartRequiredService _RestartRequiredService = null!;

    private static volatile System.Timers.Timer? _montageModusTimer = null;
    private static object _lockObject = new object();
    /// <summary>
    /// Installation-mode deadline; a non-null value is what makes IsMontageModusAktiv true.
    /// </summary>
    private static DateTime? _montageModusAktivBis = null;

    public static bool IsMontageModusAktiv
    {
        get { return _montageModusAktivBis.HasValue; }
    }

    /// <summary>
    /// The container is stored without a null check. The restart-required service goes into a
    /// static field, so the instance constructed most recently supplies it to every instance and to
    /// the static SetRestartRequired.
    /// </summary>
    public HardwareService(IUnityContainer container, IRestartRequiredService restartRequiredService)
    {
        _unityContainer = container;

        _RestartRequiredService = restartRequiredService ?? throw new ArgumentNullException(nameof(restartRequiredService));
    }

    /// <summary>
    /// Remembers the running profile, stops it, and runs the scan on a freshly resolved service.
    /// That profile is then restarted whether the scan succeeds or throws, and on failure the
    /// original exception is rethrown after the restart.
    /// </summary>
    public HardwareScanResultModel[] HardwareScan()
    {
        _logger.LORVENIADebug("HardwareScan wird gestartet...");

        HardwareScanResultModel[] result = new HardwareScanResultModel[0];

        ProfilTuerControllerModel? runningProfilTuerControllerModel = GetRunningProfilTuerControllerModel();
        Stop();

        try
        {
            lock (_lockObject)
            {
                // The scan service sits in the shared field only while the lock is held and is
                // cleared in finally, so once this block exits the controller counts as stopped
                // again.
                _tuerControllerService = _unityContainer.Resolve<ITuercontrollerMainService>();
                try
                {
                    result = _tuerControllerService.HardwareScan();
                }
                finally
                {
                    _tuerControllerService = null!;
                }
            }
        }
        catch
        {
            if (runningProfilTuerControllerModel != null)
            {
                Start(runningProfilTuerControllerModel.Id);
            }

            throw;
        }

        _logger.LORVENIADebug("HardwareScan beendet");

        if (runningProfilTuerControllerModel != null)
        {
            Start(runningProfilTuerControllerModel.Id);
        }

        _logger.LORVENIADebug("HardwareScan Results = '{0}'", result?.Length.ToString()!);

        return result!;
    }

    public void Restart(Guid idProfilTuerControllerModel)
    {
        if (_logger.IsDebugEnabled) { _logger.Debug($"=================== TuerController HardwareService wird neu gestartet... ==================="); }

        Stop();

        Start(idProfilTuerControllerModel);
    }

    /// <summary>
    /// Throws if a service is already running. The new service is stored only after its own Start
    /// returns, so if Start throws, the controller stays stopped and the restart-required flag is
    /// not reset.
    /// </summary>
    public void Start(Guid idProfilTuerControllerModel)
    {
        if (_logger.IsInfoEnabled) { _logger.Info($"TuerController HardwareService wird gestartet..."); }

        lock (_lockObject)
        {
            if (_tuerControllerService != null)
            {
                throw new InvalidOperationException("TuerController HardwareService läuft bereits.");
            }

            ITuercontrollerMainService service = _unityContainer.Resolve<ITuercontrollerMainService>();

            if (service == null)
            {
                throw new Exception("TuerController HardwareService could not resolve ITuercontrollerMainService");
            }

            service.Start(idProfilTuerControllerModel);

            _tuerControllerService = service;
        }

        _RestartRequiredService.ResetRestartHardwareServiceIsRequired();

        if (_logger.IsDebugEnabled) { _logger.Debug($"TuerController HardwareService wurde gestartet."); }

        _tuerControllerServiceLaeuftSeit = DateTimeOffset.Now;
    }

    /// <summary>
    /// Does nothing while stopped, and in that case the start time and installation deadline are
    /// left untouched. When running, it first tears down the installation timer and then stops the
    /// service. An exception from either is logged as fatal and swallowed, and the reference is
    /// always cleared, so afterwards the controller is stopped even if the service failed to stop
    /// cleanly.
    /// </summary>
    public void Stop()
    {
        _logger.LORVENIADebug("TuerController HardwareService wird beendet...");

        lock (_lockObject)
        {
            if (_tuerControllerService == null)
            {
                return;
            }

            try
            {
                DeinitMontageModusTimer();

                _tuerControllerService.Stop();
            }
            catch (Exception err)
            {
                if (_logger.IsFatalEnabled) { _logger.Fatal($"_tuerControllerService.Stop(); " + err.Message); }
            }
            finally
            {
                _tuerControllerService = null!;
            }
        }


        if (_logger.IsDebugEnabled) { _logger.Debug($"TuerController HardwareService wurde beendet."); }

        _tuerControllerServiceLaeuftSeit = null;
        _montageModusAktivBis = null;
    }

    public bool IsRunning() => IsRunningStatic();

    private static bool IsRunningStatic()
    {
        lock (_lockObject)
        {
            return _tuerControllerService != null;
        }
    }

    /// <summary>
    /// Flags a restart only while a profile is running, and only if no id is given or the id
    /// matches the running profile. Example: with profile A running, passing B does nothing, while
    /// passing A or null sets the flag.
    /// </summary>
    public static void SetRestartRequired(Guid? idProfilTuerController)
    {
        ProfilTuerControllerModel? runningProfil = GetRunningProfilTuerControllerModelStatic();

        if (runningProfil == null)
        {
            return;
        }

        if (idProfilTuerController.HasValue &&
            runningProfil.Id != idProfilTuerController.Value)
        {
            return;
        }

        _RestartRequiredService.SetRestartHardwareServiceIsRequired();
    }

    public ProfilTuerControllerModel? GetRunningProfilTuerControllerModel() => GetRunningProfilTuerControllerModelStatic();

    private static ProfilTuerControllerModel? GetRunningProfilTuerControllerModelStatic()
    {
        if (!IsRunningStatic())
        {
            return null;
        }

        lock (_lockObject)
        {
            return _tuerControllerService.RunningProfilTuerControllerModel;
        }
    }

    public DateTimeOffset? GetTuerControllerServiceStartInfo()
    {
        return _tuerControllerServiceLaeuftSeit;
    }

    /// <summary>
    /// When stopped, returns one placeholder entry with status InitErrorOrStopped rather than an
    /// empty array. If the service throws, the error is logged and an empty array is returned.
    /// </summary>
    public GeraeteStatusModel[] GetGeraeteStatus()
    {
        GeraeteStatusModel[] geraeteStatusModel = new GeraeteStatusModel[0];

        if (!IsRunning())
        {
            geraeteStatusModel = [new GeraeteStatusModel() { Name = "kein Hardwareprofil aktiv", Status = GeraeteStatusEnumV2.InitErrorOrStopped }];

            return geraeteStatusModel;
        }

        try
        {
            lock (_lockObject)
            {
                geraeteStatusModel = _tuerControllerService.GetGeraeteStatus();
            }
        }
        catch (Exception err)
        {
            _logger.LORVENIAFatal($"Geraetestatus {err.Message}", err);
        }

        _logger.LORVENIADebug("Geraetestati fuer {0} Geraete abgerufen.", geraeteStatusModel.Length.ToString());

        return geraeteStatusModel;
    }

    public string GetMontageModusAktivBisInfo()
    {
        if (_montageModusAktivBis.HasValue)
        {
            // Formats the deadline as day.month.four-digit-year hour:minute in 24-hour time; the
            // empty string means installation mode is off.
            return _montageModusAktivBis.Value.ToString("dd.MM.yyyy HH:mm");
        }
        else
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Schaltet den Türcontroller in den Montagemodus und startet einen Timer welcher nach Ablauf des Montagemodus wieder
    /// den Montagemodus deaktiviert
    /// wenn Montagemodus bereits aktiv ist dann wird die Montagemodusdauer einfach neu gesetzt und der Timer neu gestartet
    /// </summary>
    public void EnableMontageModus(Guid? idProfilTuerControllerModel)
    {
        int MontageModusDauerInMinuten = 60;

        _logger.LORVENIADebug("Montagemodus aktivieren ...");

        // With no id given, the running profile is used, and if nothing is running the call
        // returns without doing anything.
        if (!idProfilTuerControllerModel.HasValue)
        {
            var tmp = GetRunningProfilTuerControllerModel();

            if (tmp == null)
            {
                return;
            }

            idProfilTuerControllerModel = tmp.Id;
        }

        try
        {
            // Stop has to come before the deadline is set because Stop clears
            // _montageModusAktivBis and the timer. This also means a second call simply replaces
            // the deadline. Example: calling at 10:00 sets the deadline to 11:00, and the timer
            // interval becomes about 3,600,000 ms.
            Stop();

            _montageModusAktivBis = DateTime.Now.AddMinutes(MontageModusDauerInMinuten);

            Start(idProfilTuerControllerModel.Value);

            InitMontageModusTimer();

            if (_logger.IsInfoEnabled) { _logger.InfoFormat("Montagemodus aktiviert bis '{0}'", _montageModusAktivBis.ToString()); }
        }
        catch (Exception err)
        {
            // On failure the installation state is reset and the error is rethrown as a
            // BusinessLayerException carrying only the original message.
            _montageModusAktivBis = null;
            _montageModusTimer = null;

            _logger.Fatal("", err);

            throw new BusinessLayerException(err.Message);
        }
    }

    /// <summary>
    /// Returns an empty array if no service is running or if the version query throws.
    /// </summary>
    public HardwareAdapterLibVersionModel[] GetHardwareAdapterLibVersion()
    {
        var result = new HardwareAdapterLibVersionModel[0];

        try
        {
            lock (_lockObject)
            {
                if (_tuerControllerService != null)
                {
                    result = _tuerControllerService.GetHardwareLibVersion();
                }
            }
        }
        catch (Exception err)
        {
            if (_logger.IsFatalEnabled) { _logger.Fatal("HardwareAdapterLibVersion", err); }
        }

        _logger.LORVENIADebug("LibVersion fuer {0} Hardwareadapter abgerufen.", result.Length.ToString());

        return result;
    }

    /// <summary>
    /// The deadline is cleared before the restart, so the profile comes back up in normal mode.
    /// Errors from Stop or Start are logged, not rethrown, because this runs on a timer thread.
    /// </summary>
    private void DisableMontageModus()
    {
        _montageModusAktivBis = null;

        var runningProfilModel = GetRunningProfilTuerControllerModel();

        if (runningProfilModel == null)
        {
            return;
        }

        if (_logger.IsDebugEnabled)
        {
            _logger.DebugFormat($"Montagemodus beenden. Neustart Türcontroller ...");
        }

        try
        {
            Stop();
            Start(runningProfilModel.Id);
        }
        catch (Exception err)
        {
            _logger.Fatal($"Ausnahmefehler", err);
        }
    }

    /// <summary>
    /// Creates nothing when there is no deadline or the deadline has already passed, and throws if
    /// a timer still exists. EnableMontageModus avoids that throw by calling Stop first, which
    /// removes the old timer.
    /// </summary>
    private void InitMontageModusTimer()
    {
        if (!_montageModusAktivBis.HasValue)
        {
            return;
        }

        if (_montageModusTimer != null)
        {
            throw new InvalidOperationException("Montagemodus timer is already running");
        }

        TimeSpan ts = _montageModusAktivBis.Value - DateTime.Now;

        if (ts.TotalMilliseconds > 0)
        {
            _montageModusTimer = new System.Timers.Timer();
            _montageModusTimer.Interval = ts.TotalMilliseconds;
            _montageModusTimer.AutoReset = false; // nur einmal auslösen. bei Neustart wird der Timer neu erzeugt.
            _montageModusTimer.Elapsed += OnTimedEvent;
            _montageModusTimer.Start();
        }
    }

    private void DeinitMontageModusTimer()
    {
        if (_montageModusTimer == null)
        {
            return;
        }

        _montageModusTimer.Stop();
        _montageModusTimer.Elapsed -= OnTimedEvent;
        _montageModusTimer.Dispose();
        _montageModusTimer = null;
        _montageModusAktivBis = null;
    }

    /// <summary>
    /// Runs once on a timer thread. Stop inside DisableMontageModus normally disposes this timer
    /// already, so the following DeinitMontageModusTimer finds null and returns. It does real
    /// cleanup only when no profile was running and Stop was skipped.
    /// </summary>
    private void OnTimedEvent(Object source, ElapsedEventArgs e)
    {
        DisableMontageModus();
        DeinitMontageModusTimer();
    }

    /// <summary>
    /// When stopped, these pass-through methods return false, default(T) or null. When running,
    /// they call the shared service directly without taking the lock.
    /// </summary>
    public bool SetKonfiguration<T>(KonfigurationTypeEnum configurationTypeEnum, T konfigurationModel)
    {
        if (!IsRunning())
        {
            return false;
        }

        return _tuerControllerService.SetKonfiguration(configurationTypeEnum, konfigurationModel);
    }

    public T GetKonfiguration<T>(KonfigurationTypeEnum configurationTypeEnum)
    {
        if (!IsRunning())
        {
            return default(T)!;
        }

        return _tuerControllerService.GetKonfiguration<T>(configurationTypeEnum);
    }

    public T GetInformation<T>(InformationTypeEnum informationTypeEnum)
    {
        if (!IsRunning())
        {
            return default(T)!;
        }

        return _tuerControllerService.GetInformation<T>(informationTypeEnum);
    }

    public bool SetHardwareDeviceParameter(HardwareDeviceParameterModel hardwareDeviceParameterModel)
    {
        if (!IsRunning())
        {
            return false;
        }

        return _tuerControllerService.SetHardwareDeviceParameter(hardwareDeviceParameterModel);
    }

    public HardwareDeviceParameterDeviceModel[] GetAllHardwareDevices()
    {
        if (!IsRunning())
        {
            return null!;
        }

        return _tuerControllerService.GetAllHardwareDevices();
    }
}
