/*
 * Keeps DataHub notification hub connections in line with the device's authentication and the
 * user's notification settings, and passes the callbacks of registered notification services to
 * those connections. Start and Stop hand off to the base worker, whose loop calls
 * WorkerBusinessTask; that method runs ExcecuteWork only once more than 60 seconds have passed
 * since the last run, then waits. ExcecuteWork checks device registration, three notification
 * settings, authentication and the list of DataHub services, and either stops all connections or
 * hands the hub URLs to UpdateDataHubNotificationConnections. That method merges the callbacks of
 * the registered services and updates the connections on a background task that is not awaited.
 * Register, Unregister and UnregisterAll change the same service list that this task reads.
 */
using AutoMapper;
using RENBETIX.Extensions.DataHub.Abstracts;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.Settings;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.WorkerServices;
using IdentityManagement.Service.NSwag;

namespace LORVENIA.Base.Service.BusinessLayer.Services.WorkerServices
{
    /// <summary>
    /// BusinessService für IDM-Messages
    /// </summary>
    public class NotificationHubClientService : IdmBusinessBaseService, INotificationHubClientService
    {
        /// <summary>
        /// Settings store, queried on every run for the three per-feature notification switches.
        /// </summary>
        private readonly IEinstellungService _EinstellungService;
        /// <summary>
        /// Services whose callbacks are merged on each connection update; Register admits at most
        /// one instance per runtime type.
        /// </summary>
        private List<INotificationService> _RegisteredNotificationServices;

        protected override Type DataHubMessageType => throw new NotImplementedException();

        /// <exception cref="ArgumentNullException"></exception>
        public NotificationHubClientService(IClientFactoryService idmClientFactoryService,
                                  IMapper mapper,
                                  ISystemInfoService systemInfoService,
                                  IIdentityManagementService identityManagementService,
                                  IScheduleService scheduleService,
                                  IDeviceRegisterService deviceRegisterService,
                                  IDeviceAuthenticationV2Service deviceAuthenticationService,
                                  IEinstellungService einstellungService,
                                  IDeviceIdentityService deviceIdentityService,
                                  IDataHubBusinessService dataHubBusinessService,
                                  IDataHubLatestMessageGetHandler dataHubLatestMessageGetHandler,
                                  IDataHubMessageDeserializeHandler dataHubMessageDeserializeHandler) : base(idmClientFactoryService,
                                                                                              mapper,
                                                                                              systemInfoService,
                                                                                              identityManagementService,
                                                                                              scheduleService,
                                                                                              deviceRegisterService,
                                                                                              deviceAuthenticationService,
                                                                                              deviceIdentityService,
                                                                                              dataHubBusinessService,
                                                                                              dataHubLatestMessageGetHandler,
                                                                                              dataHubMessageDeserializeHandler)
        {
            _RegisteredNotificationServices = [];
            _EinstellungService = einstellungService ?? throw new ArgumentNullException(nameof(einstellungService));
        }

        /// <summary>
        /// Worker Service starten
        /// </summary>
        /// <exception cref="InvalidOperationException"></exception>
        public void Start()
        {
            OnStart();
            // Logs the fixed interval that IsExecuteScheduledNow compares the elapsed time
            // against.
            _logger.LORVENIADebug("NotificationHubClientService {0}={1} Sekunden", nameof(_WorkerIntervallSeconds), _WorkerIntervallSeconds.ToString());
        }

        /// <summary>
        /// Worker Service stoppen
        /// </summary>
        public void Stop()
        {
            OnStop();
        }

        /// <summary>
        /// Register NotificationServices
        /// </summary>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="InvalidOperationException"></exception>
        public void Register(INotificationService notificationService)
        {
            if (notificationService == null)
            {
                throw new ArgumentNullException(nameof(notificationService));
            }

            // Recreates the list if it is null, so a registration does not fail on a missing list.
            if (_RegisteredNotificationServices == null)
            {
                _RegisteredNotificationServices = [];
            }

            // Duplicates are judged by runtime type, not by instance: a second object of an
            // already registered class throws InvalidOperationException even if it is a different
            // object.
            if (_RegisteredNotificationServices.Any(s => s.GetType() == notificationService.GetType()))
            {
                throw new InvalidOperationException($"NotificationHubClientService '{notificationService.GetType()}' already registered.");
            }

            _RegisteredNotificationServices.Add(notificationService);

            _logger.LORVENIADebug("NotificationHubClientService.Register '{0}' succeeded", notificationService.GetType().ToString());
        }

        /// <summary>
        /// Remove NotificationService
        /// </summary>
        public void Unregister(INotificationService notificationService)
        {
            if (notificationService == null)
            {
                return;
            }

            // Remove matches by the list's equality for the element type; when nothing matches,
            // nothing is logged and no error is raised.
            if (_RegisteredNotificationServices.Remove(notificationService))
            {
                _logger.LORVENIAInfo("NotificationHubClientService.Unregister '{0}' succeeded", notificationService.GetType().ToString());
            }
        }

        /// <summary>
        /// Remove all NotificationServices
        /// </summary>
        public void UnregisterAll()
        {
            // Takes effect with the next connection update, because callbacks are gathered afresh
            // each time UpdateDataHubNotificationConnections runs.
            _RegisteredNotificationServices.Clear();

            _logger.LORVENIADebug("NotificationHubClientService.UnregisterAll");
        }

        /// <summary>
        /// Worker-Task
        /// </summary>
        protected override void WorkerBusinessTask()
        {
            // A cancelled worker returns before the try, so the wait in the finally block below is
            // skipped as well.
            if (_BusinessCTS.IsCancellationRequested)
            {
                _logger.LORVENIADebug("BusinessTask '{0}' CancellationRequested", _TypeName);
                return;
            }

            try
            {
                // No schedule model is passed because this class's IsExecuteScheduledNow ignores
                // it and uses only the fixed interval and LastRun.
                if (IsExecuteScheduledNow(null, LastRun))
                {
                    ExcecuteWork();
                }
            }
            finally
            {
                // Runs whether or not work was due, pacing how often the interval is checked
                // again.
                WaitBusinessCTS(1000 * 10);
            }
        }

        /// <summary>
        /// Work abarbeiten
        /// </summary>
        private void ExcecuteWork()
        {
            try
            {
                _logger.LORVENIATraceFormat("NotificationHubClientService.ExcecuteWork ...");

                // Returning here happens before the inner finally, so _LastRun is not stamped and
                // existing connections are left untouched.
                if (RegisterDeviceModel.RegisterDeviceState == EnumRegisterDeviceState.No)
                {
                    _logger.LORVENIADebug(Resources.ModelTextBaseService.NotificationHubClientService_WorkerBusinessTask_RegisterDeviceState_Error);
                    return;
                }

                try
                {
                    DeviceAuthenticationModel? deviceAuthenticationModel = null;
                    try
                    {
                        // Kept false, so the all-disabled check below depends only on the
                        // three user settings that follow.
                        bool isNotificationsEnabled = false;
                        bool isIdmRegularEventNotificationsEnabled = false;
                        // Each setting is read only when its feature is available. An unavailable
                        // feature counts as disabled, and a missing setting (null model) counts as
                        // enabled through ?? true.
                        if (_DeviceIdentityService.IsZTAvailable())
                        {
                            var einstellungModelIdmRegular = _EinstellungService.GetByName(EnumEinstellungNamen.DataHubIdmRegularNotificationsEnabled.ToString());
                            isIdmRegularEventNotificationsEnabled = einstellungModelIdmRegular?.IsEnabled ?? true;
                        }

                        bool isProgrammierstationszertifikateNotificationsEnabled = false;
                        // Applies when IsTCAvailable or IsEnabledZTProgrammierstation is true;
                        // otherwise the flag stays false without reading the setting.
                        if (_DeviceIdentityService.IsTCAvailable() || _DeviceRegisterService.IsEnabledZTProgrammierstation())
                        {
                            var einstellungModelIdmTermCm = _EinstellungService.GetByName(EnumEinstellungNamen.IdmTcRegularNotificationsEnabled.ToString());
                            isProgrammierstationszertifikateNotificationsEnabled = einstellungModelIdmTermCm?.IsEnabled ?? true;
                        }

                        bool isIdmQuickEventNotificationsEnabled = false;
                        if (_DeviceIdentityService.IsZTAvailable())
                        {
                            var einstellungModelIdmQuick = _EinstellungService.GetByName(EnumEinstellungNamen.DataHubIdmQuickNotificationsEnabled.ToString());
                            isIdmQuickEventNotificationsEnabled = einstellungModelIdmQuick?.IsEnabled ?? true;
                        }

                        // Example: with neither ZT nor TC available and no ZT Programmierstation
                        // enabled, all three flags stay false and every connection is stopped,
                        // even though no setting was read.
                        if (!isIdmRegularEventNotificationsEnabled
                            && !isProgrammierstationszertifikateNotificationsEnabled
                            && !isIdmQuickEventNotificationsEnabled
                            && !isNotificationsEnabled)
                        {
                            _logger.LORVENIAInfo("NotificationHubClientService.ExcecuteWork. Notification disabled by User. Disable all Notifications");

                            // deviceAuthenticationModel is still null on this path, so the finally
                            // block calls StopAllConnections a second time.
                            DataHubNotificationService.StopAllConnections();
                            return;
                        }

                        deviceAuthenticationModel = _DeviceAuthenticationService.GetAuthenticationModel(RegisterDeviceModel);
                        // A model without AuthPrincipalModel returns without stopping connections.
                        // A null model, by contrast, stops them in the finally block.
                        if (deviceAuthenticationModel?.AuthPrincipalModel == null)
                        {
                            //Fehler bereits im Service aufgezeichnet. Hier keine weitere Fehlerbehandlung nötig!
                            return;
                        }

                        var dataHubServices = deviceAuthenticationModel.DataHubServices;
                        // Authentication succeeded but no hub services are listed, so all existing
                        // connections are stopped.
                        if (dataHubServices == null || dataHubServices.Length == 0)
                        {
                            _logger.LORVENIAWarn("NotificationHubClientService.ExcecuteWork. No DataHubUrls found for Mandant '{0}'. Disable all Notifications", deviceAuthenticationModel.AuthPrincipalModel.MandantToken);

                            DataHubNotificationService.StopAllConnections();
                            return;
                        }

                        // Returns as soon as the background update has been started, so _LastRun
                        // is stamped before the connections are actually updated.
                        UpdateDataHubNotificationConnections(dataHubServices, deviceAuthenticationModel.AuthPrincipalModel, this.RegisterDeviceModel.IsActiveDisabledSslCertificateValidation);
                    }
                    finally
                    {
                        // Stamped on every path through the try above, including early returns and
                        // exceptions.
                        _LastRun = DateTimeOffset.Now;

                        // Also true when GetAuthenticationModel threw or was never reached, so any
                        // failure before authentication stops every connection.
                        if (deviceAuthenticationModel == null)
                        {
                            //Nur wenn ich ganz keine Authentifizierung habe! Ansonsten Provider für die Url finden, die dann offline ist
                            _logger.LORVENIAInfo("NotificationHubClientService.ExcecuteWork. Not authenticated. Disable all Notifications");
                            DataHubNotificationService.StopAllConnections();
                        }
                    }
                }
                catch (Exception exTask)
                {
                    // Exceptions are logged here and not rethrown to WorkerBusinessTask.
                    _logger.LORVENIAWarn("NotificationHubClientService.ExcecuteWork {0}", exTask.ToString());
                }
            }
            finally
            {
                _logger.LORVENIATraceFormat("NotificationHubClientService.ExcecuteWork completed");
            }
        }

        protected override string GetSchedulerName()
        {
            return EnumScheduleName.DataHubNotifications.ToString();
        }

        private void UpdateDataHubNotificationConnections(IdmServiceModel[] dataHubServices, AuthPrincipalModel authPrincipalModel, bool disabledSslCertificateValidation)
        {
            // System info is read on the calling thread, so a failure here lands in ExcecuteWork's
            // catch rather than in the background task.
            var systemInfoModel = _SystemInfoService.GetSystemInfo();
            var identityToken = systemInfoModel.DeviceIdentity.SerialNumber;

            // The task is not awaited: ExcecuteWork carries on at once, and exceptions inside the
            // task are only logged by the catch below.
            Task.Run(async () =>
            {
                _logger.LORVENIATraceFormat("NotificationHubClientService.UpdateDataHubNotificationConnections ...");
                try
                {
                    Dictionary<string, Func<Task>> notificationCallbacksList = [];
                    Dictionary<string, Func<DataHubEventNotificationModel, Task>> dataHubEventNotificationCallbacks = [];

                    foreach (var service in _RegisteredNotificationServices)
                    {
                        var callbacks = service.GetNotificationCallbacks();
                        if (callbacks != null)
                        {
                            // Concat followed by ToDictionary throws ArgumentException when two
                            // services supply the same key. The catch below then logs it, and no
                            // connections are updated in this run.
                            notificationCallbacksList = notificationCallbacksList
                                .Concat(callbacks)
                                .ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
                        }

                        var eventCallbacks = service.GetDataHubEventNotificationCallbacks();
                        if (eventCallbacks != null)
                        {
                            dataHubEventNotificationCallbacks = dataHubEventNotificationCallbacks
                                .Concat(eventCallbacks)
                                .ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
                        }
                    }

                    // One URL per DataHub service, in the order the authentication model lists
                    // them.
                    var hubUrlList = dataHubServices.Select(d => d.ConnectionUrl);
                    await DataHubNotificationService.UpdateConnections(hubUrlList, authPrincipalModel, identityToken, notificationCallbacksList, dataHubEventNotificationCallbacks, disabledSslCertificateValidation)
                        .ConfigureAwait(false);

                    // Monitoring starts only after UpdateConnections has completed without
                    // throwing.
                    DataHubNotificationService.MonitorConnections();
                }
                catch (Exception ex)
                {
                    _logger.Warn($"NotificationHubClientService.WorkerBusinessTask. Fehler beim aktualisieren der DataHub-NotificationHubs", ex);
                }
                finally
                {
                    _logger.LORVENIATraceFormat("NotificationHubClientService.UpdateDataHubNotificationConnections completed");
                }

            }).ConfigureAwait(false);
        }

        private readonly int _WorkerIntervallSeconds = 60;

        /// <summary>
        /// scheduleModel is ignored. Duration() makes the elapsed time absolute, so a lastRun in
        /// the future also counts. Example: 75 s since lastRun gives 60 &lt; 75 and returns true,
        /// while exactly 60 s returns false because the comparison is strict.
        /// </summary>
        protected override bool IsExecuteScheduledNow(ScheduleModel? scheduleModel, DateTimeOffset lastRun)
        {
            var aktuellerIntervall = DateTimeOffset.Now - lastRun;
            if (_WorkerIntervallSeconds < aktuellerIntervall.Duration().TotalSeconds)
            {
                return true;
            }
            else
            {
                _logger.LORVENIATraceFormat("BusinessTask '{0}' nicht fällig. LastRun '{1}' IntervallSeconds '{2}'", _TypeName, lastRun, _WorkerIntervallSeconds);
                return false;
            }
        }
    }
}
