/*
 * Starts and stops the device in a fixed order. StartSystem first checks how the last shutdown
 * went, then starts the base workers and puts four of them under monitoring, and finally starts
 * every registered device controller. StopSystem records an app-initiated shutdown and undoes
 * those steps in exact reverse order, catching and logging each failure so one failing stop does
 * not block the rest. Controllers are held in a lock-guarded list; Start and Stop iterate over a
 * snapshot of it. _IsRunning reflects only the last Start or Stop of the controllers, not whether
 * each one succeeded.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.WorkerServices;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    /// <summary>
    /// Starts and stops the device: the registered door and/or time controllers, the cleanup, the
    /// worker services of the base service and their monitoring.
    /// </summary>
    public class DevicecontrollerBaseService : IDevicecontrollerBaseService
    {
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        /// <summary>
        /// Guarded by locking on the list itself; Register, UnregisterAll and GetServices all take
        /// that lock.
        /// </summary>
        private readonly List<IDevicecontrollerService> _Services = new();
        private readonly IMonitoringBussinessService _MonitoringBussinessService;
        private readonly ICleanupService _CleanupService;
        private readonly ICleanupDatabasesService _CleanupDatabasesService;
        private readonly ICleanupFirmwareupdateService _CleanupFirmwareupdateService;
        private readonly ICleanupLogfilesService _CleanupLogfilesService;
        private readonly IHeartBeatBusinessService _HeartBeatBusinessService;
        private readonly IDataHubEventBusinessService _DataHubEventBusinessService;
        private readonly IPasswordResetBusinessService _PasswordResetBusinessService;
        private readonly INotificationHubClientService _NotificationHubClientService;
        private readonly IFirmwareAutomaticUpdateService _FirmwareAutomaticUpdateService;
        private readonly INetworkCheckDhcpService _NetworkCheckDhcpService;
        private readonly ISystemCrashDetectionService _SystemCrashDetectionService;
        /// <summary>
        /// Set true at the end of Start even if some controllers threw, and false at the end of
        /// Stop.
        /// </summary>
        private bool _IsRunning;

        /// <summary>
        /// When the system booted, as known since the last StartSystem.
        /// </summary>
        public static DateTimeOffset? SystemBootTime { get; private set; }

        public DevicecontrollerBaseService(IMonitoringBussinessService monitoringBussinessService, ICleanupService cleanupService,
            ICleanupDatabasesService cleanupDatabasesService, ICleanupFirmwareupdateService cleanupFirmwareupdateService,
            ICleanupLogfilesService cleanupLogfilesService, IHeartBeatBusinessService heartBeatBusinessService,
            IPasswordResetBusinessService passwordResetBusinessService, INotificationHubClientService notificationHubClientService,
            IFirmwareAutomaticUpdateService firmwareAutomaticUpdateService, INetworkCheckDhcpService networkCheckDhcpService,
            ISystemCrashDetectionService systemCrashDetectionService, IDataHubEventBusinessService dataHubEventBusinessService)
        {
            _MonitoringBussinessService = monitoringBussinessService ?? throw new ArgumentNullException(nameof(monitoringBussinessService));
            _CleanupService = cleanupService ?? throw new ArgumentNullException(nameof(cleanupService));
            _CleanupDatabasesService = cleanupDatabasesService ?? throw new ArgumentNullException(nameof(cleanupDatabasesService));
            _CleanupFirmwareupdateService = cleanupFirmwareupdateService ?? throw new ArgumentNullException(nameof(cleanupFirmwareupdateService));
            _CleanupLogfilesService = cleanupLogfilesService ?? throw new ArgumentNullException(nameof(cleanupLogfilesService));
            _HeartBeatBusinessService = heartBeatBusinessService ?? throw new ArgumentNullException(nameof(heartBeatBusinessService));
            _PasswordResetBusinessService = passwordResetBusinessService ?? throw new ArgumentNullException(nameof(passwordResetBusinessService));
            _NotificationHubClientService = notificationHubClientService ?? throw new ArgumentNullException(nameof(notificationHubClientService));
            _FirmwareAutomaticUpdateService = firmwareAutomaticUpdateService ?? throw new ArgumentNullException(nameof(firmwareAutomaticUpdateService));
            _NetworkCheckDhcpService = networkCheckDhcpService ?? throw new ArgumentNullException(nameof(networkCheckDhcpService));
            _SystemCrashDetectionService = systemCrashDetectionService ?? throw new ArgumentNullException(nameof(systemCrashDetectionService));
            _DataHubEventBusinessService = dataHubEventBusinessService ?? throw new ArgumentNullException(nameof(dataHubEventBusinessService));
        }

        /// <summary>
        /// Duplicates are ignored; Contains compares with the controller's Equals, so the same
        /// instance is never started twice by one Start.
        /// </summary>
        public void Register(IDevicecontrollerService devicecontrollerService)
        {
            if (devicecontrollerService == null) throw new ArgumentNullException(nameof(devicecontrollerService));

            lock (_Services)
            {
                if (!_Services.Contains(devicecontrollerService))
                {
                    _Services.Add(devicecontrollerService);
                }
            }
        }

        public void UnregisterAll()
        {
            lock (_Services) _Services.Clear();
        }

        public bool IsRunning() => _IsRunning;

        /// <summary>
        /// Checks how the system went down last time, then starts the base workers and the controllers.
        /// </summary>
        public void StartSystem()
        {
            // Runs before anything else starts, so the previous shutdown is judged before this run
            // changes any state.
            _SystemCrashDetectionService.CheckShutdown();
            _NetworkCheckDhcpService.Start();

            // The three cleanup jobs are registered before Cleanup starts. StopSystem later
            // unregisters them, so a following StartSystem does not register them twice.
            _CleanupService.Register(_CleanupDatabasesService);
            _CleanupService.Register(_CleanupFirmwareupdateService);
            _CleanupService.Register(_CleanupLogfilesService);
            _CleanupService.Start();

            // TickCount64 counts milliseconds since boot, so subtracting it from now gives the
            // boot time. For example, at 12:00:00 with a TickCount64 of 3,600,000, the boot time
            // is 11:00:00.
            SystemBootTime = DateTimeOffset.Now - TimeSpan.FromMilliseconds(Environment.TickCount64);
            _HeartBeatBusinessService.Start(SystemBootTime.Value);
            // These starts are not wrapped; an exception from any of them leaves the later workers
            // and all controllers unstarted.
            _DataHubEventBusinessService.Start();
            _PasswordResetBusinessService.Start();
            _NotificationHubClientService.Start();
            _FirmwareAutomaticUpdateService.Start();

            // The monitoring list is cleared first so a repeated StartSystem does not register the
            // same workers twice. Only these four workers are monitored.
            _MonitoringBussinessService.UnregisterAll();
            _MonitoringBussinessService.Register(_HeartBeatBusinessService);
            _MonitoringBussinessService.Register(_DataHubEventBusinessService);
            _MonitoringBussinessService.Register(_PasswordResetBusinessService);
            _MonitoringBussinessService.Register(_NotificationHubClientService);
            _MonitoringBussinessService.Start();

            // Controllers start last, after the base workers they run alongside.
            Start();
        }

        /// <summary>
        /// Records that the application shuts the system down (<paramref name="source"/> names why),
        /// then stops the controllers and the workers.
        /// </summary>
        public void StopSystem(string source)
        {
            // The reason is recorded before anything stops, so the next CheckShutdown sees an
            // intended shutdown even if a later stop throws.
            _SystemCrashDetectionService.SetShutdownByApp(source);

            // Controllers stop first, then the workers in reverse of their start order.
            Stop();

            Try(_MonitoringBussinessService.Stop);
            Try(_FirmwareAutomaticUpdateService.Stop);
            Try(_NotificationHubClientService.Stop);
            Try(_PasswordResetBusinessService.Stop);
            Try(_DataHubEventBusinessService.Stop);
            Try(_HeartBeatBusinessService.Stop);
            Try(_CleanupService.Stop);
            Try(_CleanupService.UnregisterAll);
            Try(_NetworkCheckDhcpService.Stop);
        }

        /// <summary>
        /// One controller's failure is logged with its type name and the remaining controllers
        /// still start.
        /// </summary>
        public void Start()
        {
            foreach (var service in GetServices())
            {
                try
                {
                    service.Start();
                }
                catch (Exception ex)
                {
                    _logger.LORVENIAFatal("DevicecontrollerBaseService.Start '{0}'", ex, service.GetType().Name);
                }
            }

            _IsRunning = true;
        }

        /// <summary>
        /// Each controller's Stop goes through Try, so failures are logged under the StopSystem
        /// label and the loop continues.
        /// </summary>
        public void Stop()
        {
            foreach (var service in GetServices())
            {
                Try(service.Stop);
            }

            _IsRunning = false;
        }

        /// <summary>
        /// Returns a copy taken under the lock, so controller Start and Stop run outside the lock
        /// and a concurrent Register cannot break the loop.
        /// </summary>
        private IDevicecontrollerService[] GetServices()
        {
            lock (_Services) return _Services.ToArray();
        }

        /// <summary>
        /// Logs any exception as fatal and swallows it; callers continue with their next step.
        /// </summary>
        private static void Try(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("DevicecontrollerBaseService.StopSystem", ex);
            }
        }
    }
}
