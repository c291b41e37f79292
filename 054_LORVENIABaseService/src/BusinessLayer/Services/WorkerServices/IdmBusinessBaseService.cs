/*
 * Runs a background worker loop for a subclass that either pulls the latest message of one type
 * from a list of DataHub services or pushes event lists to them. OnStart launches
 * ExecuteBusinessTask on a pool task and blocks until it is running. Each loop pass refreshes the
 * schedule and calls the subclass's WorkerBusinessTask, then waits about one second. OnStop
 * cancels the loop, waits for it and resets the shared state. The subclass's work calls SyncProfil
 * or GetMessage, which authenticate the device, fetch through the latest-message handler and
 * dispatch to ProcessMessage, or SendEventsToDataHubV2 for the sending direction.
 */
using AutoMapper;
using RENBETIX.Core.BusinessLayer;
using DataHub.Service.NSwag;
using LORVENIA.Base.Service.Configuration;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.TService;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.WorkerServices;
using IdentityManagement.Service.NSwag;
using log4net;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Unity;
using Task = System.Threading.Tasks.Task;

namespace LORVENIA.Base.Service.BusinessLayer.Services.WorkerServices;

/// <summary>
///     Generische Basisklasse für Idm-Worker (Sync/Send) mit gemeinsamer Worker-/Lifecycle-Logik.
/// </summary>
public abstract class IdmBusinessBaseService : IIdmBusinessBaseService
{
    #region Fields

    /// <summary>
    /// A static field, so one logger is shared by every subclass; the subclass is told apart in
    /// messages by _TypeName.
    /// </summary>
    protected static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(),
        GlobalConst.LoggerNameService);

    protected IClientFactoryService _ClientFactoryService;
    protected IMapper _Mapper;
    protected ISystemInfoService _SystemInfoService;
    protected IIdentityManagementService _IdentityManagementService;
    protected IScheduleService _ScheduleService;
    private IDataHubNotificationService _DataHubNotificationService;
    protected IDeviceRegisterService _DeviceRegisterService;
    protected readonly IDeviceAuthenticationV2Service _DeviceAuthenticationService;
    protected readonly IDeviceIdentityService _DeviceIdentityService;
    protected readonly IDataHubBusinessService _DataHubBusinessService;
    private readonly IDataHubLatestMessageGetHandler _DataHubLatestMessageGetHandler;
    private readonly IDataHubMessageDeserializeHandler _DataHubMessageDeserializeHandler;
    /// <summary>
    /// The running worker task. It is null before OnStart and after OnStop, and IsRunning and
    /// GetWorker read it.
    /// </summary>
    private Task? _BusinessTask;
    /// <summary>
    /// Owns the token for the worker loop. WaitBusinessCTS, the request to the latest-message
    /// handler and the 30-second back-off in GetMessage all read it, so it is null only outside an
    /// OnStart/OnStop pair.
    /// </summary>
    protected CancellationTokenSource? _BusinessCTS;
    protected string _TypeName = string.Empty;
    /// <summary>
    /// How old, in seconds, a loaded schedule may get before ExecuteBusinessTask loads it again.
    /// </summary>
    private readonly int _ScheduleUpdateIntervallSeconds = 120;
    /// <summary>
    /// Set by InitSchedule even when the lookup fails, and reset to MinValue by DeinitSchedule so
    /// the next pass reloads.
    /// </summary>
    private DateTimeOffset _LastScheduleUpdate;
    /// <summary>
    /// The schedule loaded by name through GetSchedulerName; subclasses pass it to
    /// IsExecuteScheduledNow. A null value makes the loop try to load it again on every pass.
    /// </summary>
    protected ScheduleModel? _ScheduleModel;

    /// <summary>
    ///     Der Typ der DataModel-Nachrichten, der von der DataHub-API abgefragt werden soll.
    ///     Wird in der Anfrage an den LatestMessage-Handler weitergereicht, um genau diesen
    ///     Nachrichten-Typ abzufragen.
    /// </summary>
    protected abstract Type DataHubMessageType { get; }

    /// <summary>
    ///     Wird im Worker-Loop ausgeführt. Enthält die spezifische Businesslogik des Workers.
    /// </summary>
    protected abstract void WorkerBusinessTask();

    /// <summary>
    ///     Wird verwendet, um den Namen des Schedulers zu bestimmen. Dieser Name wird auch für die Protokollierung verwendet.
    /// </summary>
    /// <returns></returns>
    protected abstract string GetSchedulerName();

    /// <summary>
    /// Calls the register service on every access, so two reads within one method can see different
    /// register states.
    /// </summary>
    protected RegisterDeviceModel RegisterDeviceModel => _DeviceRegisterService.GetRegisterDeviceModel();

    /// <summary>
    /// Lazily resolved from the Unity container on first access and cached until OnStop clears the
    /// field, so a change in the register state takes effect only after a restart.
    /// </summary>
    protected IDataHubNotificationService DataHubNotificationService
    {
        get
        {
            if (_DataHubNotificationService is null)
            {
                _logger.LORVENIAInfo("OnStart BusinessTask '{0}' DataHubNotificationService ... ", _TypeName);

                // Verified devices get the TService notification service and all other states get
                // the Idm variant; the same Verified test selects the client and model types in
                // the send and receive paths.
                if (RegisterDeviceModel.RegisterDeviceState == EnumRegisterDeviceState.Verified)
                    _DataHubNotificationService =
                        UnityConfigBaseService.GetConfiguredContainer().Resolve<ITServiceDataHubNotificationService>();
                else
                    _DataHubNotificationService =
                        UnityConfigBaseService.GetConfiguredContainer().Resolve<IIdmDataHubNotificationService>();

                _logger.LORVENIAInfo("OnStart BusinessTask '{0}' DataHubNotificationService resolved", _TypeName);
            }

            return _DataHubNotificationService;
        }
    }

    /// <summary>
    /// MinValue means "never run", so an interval schedule fires on its first check after a start
    /// or stop.
    /// </summary>
    protected DateTimeOffset _LastRun = DateTimeOffset.MinValue;

    /// <summary>
    /// Initial and maximum count of 1 makes this a per-instance mutex that GetMessage takes without
    /// waiting, so overlapping fetches are skipped rather than queued.
    /// </summary>
    private readonly SemaphoreSlim _SyncSemaphore = new(1, 1);

    /// <summary>
    /// Timestamp of the newest processed message. It is sent as MaxMessageSended with the next
    /// latest-message request and advanced only after a successful fetch that carried a send time.
    /// </summary>
    protected DateTimeOffset _MaxMessageSended = DateTimeOffset.MinValue;

    #endregion Fields

    #region Ctor

    /// <summary>
    /// Every dependency is required; any null argument throws ArgumentNullException before the
    /// instance exists.
    /// </summary>
    public IdmBusinessBaseService(IClientFactoryService clientFactoryService, IMapper mapper,
        ISystemInfoService systemInfoService, IIdentityManagementService identityManagementService,
        IScheduleService scheduleService, IDeviceRegisterService deviceRegisterService,
        IDeviceAuthenticationV2Service deviceAuthenticationService, IDeviceIdentityService deviceIdentityService,
        IDataHubBusinessService dataHubBusinessService, IDataHubLatestMessageGetHandler dataHubLatestMessageGetHandler,
        IDataHubMessageDeserializeHandler dataHubMessageDeserializeHandler)
    {
        _ClientFactoryService = clientFactoryService ?? throw new ArgumentNullException(nameof(clientFactoryService));

        _Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));

        _SystemInfoService = systemInfoService ?? throw new ArgumentNullException(nameof(systemInfoService));

        _IdentityManagementService = identityManagementService ??
                                     throw new ArgumentNullException(nameof(identityManagementService));

        _ScheduleService = scheduleService ?? throw new ArgumentNullException(nameof(scheduleService));

        _DeviceRegisterService =
            deviceRegisterService ?? throw new ArgumentNullException(nameof(deviceRegisterService));

        _DeviceAuthenticationService = deviceAuthenticationService ??
                                       throw new ArgumentNullException(nameof(deviceAuthenticationService));

        _DeviceIdentityService =
            deviceIdentityService ?? throw new ArgumentNullException(nameof(deviceIdentityService));

        _DataHubBusinessService = dataHubBusinessService ??
                                  throw new ArgumentNullException(nameof(dataHubBusinessService));

        _DataHubLatestMessageGetHandler = dataHubLatestMessageGetHandler ??
                                          throw new ArgumentNullException(nameof(dataHubLatestMessageGetHandler));

        _DataHubMessageDeserializeHandler = dataHubMessageDeserializeHandler ??
                                            throw new ArgumentNullException(nameof(dataHubMessageDeserializeHandler));

        // The runtime subclass name, used in all log lines and exception messages of the worker.
        _TypeName = GetType().Name;
    }

    #endregion Ctor

    #region Public Methods

    /// <summary>
    ///     Prüft, ob der Worker aktuell läuft (Task und Polling-Thread).
    /// </summary>
    /// <returns>True, wenn der Worker läuft; sonst false.</returns>
    public bool IsRunning()
    {
        // True only while a task exists and has reached none of its final states (ran to
        // completion, canceled or faulted).
        return _BusinessTask != null && !_BusinessTask.IsCompleted && !_BusinessTask.IsCanceled &&
               !_BusinessTask.IsFaulted;
    }

    /// <summary>
    ///     Zeitpunkt der letzten Ausführung der BusinessTask.
    /// </summary>
    public DateTimeOffset LastRun => _LastRun;

    /// <summary>
    ///     Gibt den aktuellen Worker-Task zurück, falls er läuft.
    /// </summary>
    /// <returns>Der laufende <see cref="Task" /> oder <c>null</c>, wenn nicht gestartet.</returns>
    public Task? GetWorker()
    {
        // Returns the same task IsRunning inspects; it may already be finished but not yet cleared
        // by OnStop.
        return _BusinessTask;
    }

    #endregion Public Methods

    #region Protected Methods

    /// <summary>
    ///     Startet den generischen Worker.
    /// </summary>
    protected void OnStart(DateTimeOffset? maxMessageSended = null)
    {
        _logger.LORVENIAInfo("OnStart BusinessTask '{0}' ... ", _TypeName);

        // A second start while the loop is alive is rejected; a finished but not yet stopped task
        // does not block a restart.
        if (IsRunning()) throw new InvalidOperationException($"BusinessTask '{_TypeName}' task is already running");

        Console.WriteLine($"OnStart BusinessTask '{_TypeName}' ... ");

        // Resets the run time so interval schedules fire at once. The optional maxMessageSended
        // lets a caller resume from a known message time instead of MinValue.
        _LastRun = DateTimeOffset.MinValue;
        _MaxMessageSended = maxMessageSended ?? DateTimeOffset.MinValue;

        // A fresh token source for each start, because OnStop disposes the previous one.
        _BusinessCTS = new CancellationTokenSource();
        // The lambda reads the _BusinessCTS field when it runs. Passing the token to Task.Run as
        // well means a cancel that happens before scheduling leaves the task Canceled without
        // running it.
        _BusinessTask = Task.Run(() => { ExecuteBusinessTask(_BusinessCTS.Token); }, _BusinessCTS.Token);

        // Blocks the caller for up to five seconds until the task reports running, and throws
        // otherwise.
        WaitForTaskWorkerStartedOrThrow();
    }

    /// <summary>
    ///     Stoppt den generischen Worker.
    /// </summary>
    protected void OnStop()
    {
        // Stopping a worker that is not running is a no-op; its state is left as it is.
        if (!IsRunning()) return;

        _logger.LORVENIAInfo("OnStop BusinessTask '{0}' ... ", _TypeName);

        try
        {
            try
            {
                // Cancel wakes WaitBusinessCTS at once and ends the loop at its next check; a
                // token source that is already disposed is ignored.
                _BusinessCTS?.Cancel();
            }
            catch (ObjectDisposedException)
            {
            }

            if (_BusinessTask != null)
                try
                {
                    // Waits only for a task that has actually been scheduled; a Created or
                    // WaitingToRun task would only be canceled by the token.
                    if (!_BusinessTask.IsCompleted && _BusinessTask.Status != TaskStatus.Created &&
                        _BusinessTask.Status != TaskStatus.WaitingToRun)
                    {
                        _logger.LORVENIAInfo("OnStop BusinessTask '{0}' wait for canceled ...", _TypeName);
                        // Gives the loop up to 30 seconds to finish its current WorkerBusinessTask
                        // call. After that the cleanup below runs whether or not the task has
                        // ended.
                        _BusinessTask.Wait(TimeSpan.FromSeconds(30));
                    }
                }
                catch (AggregateException ex)
                {
                    // Cancellation exceptions are absorbed. Any other inner exception is rethrown
                    // as a new AggregateException, which leaves OnStop after the finally block has
                    // run.
                    ex.Handle(e => e is OperationCanceledException);
                }
                catch (Exception ex)
                {
                    _logger.LORVENIAError("OnStop BusinessTask '{0}' error while stopping", ex, _TypeName);
                }
        }
        finally
        {
            // Cleanup runs on every path, so the next OnStart sees the same state as a fresh
            // instance.
            _LastRun = DateTimeOffset.MinValue;
            _MaxMessageSended = DateTimeOffset.MinValue;
            // Cleared so the next access re-resolves the notification service for the register
            // state current at that time.
            _DataHubNotificationService = null;

            // Forces the schedule to be loaded again by name on the next start.
            DeinitSchedule();

            try
            {
                // Dispose failures are swallowed so that the fields below are still nulled and
                // IsRunning reports false.
                _BusinessCTS?.Dispose();
            }
            catch
            {
            }

            try
            {
                _BusinessTask?.Dispose();
            }
            catch
            {
            }

            _BusinessCTS = null;
            _BusinessTask = null;

            _logger.LORVENIAInfo("BusinessTask '{0}' stopped.", _TypeName);
        }
    }

    /// <summary>
    /// Loads the schedule named by the subclass. A failing lookup is logged as fatal instead of
    /// thrown, leaving _ScheduleModel as it was before the call.
    /// </summary>
    protected void InitSchedule()
    {
        try
        {
            var schedulerName = GetSchedulerName();
            // May yield null for an unknown name; the null-conditional reads in the trace below
            // allow for that.
            _ScheduleModel = _ScheduleService.GetByName(schedulerName);
            _logger.LORVENIATraceFormat(
                "BusinessTask '{0}' InitSchedule Schedule Type '{1}' IntervallTicks '{2}' StartTimeTicks '{3}' DayCount '{4}'",
                _TypeName, _ScheduleModel?.Type.ToString(), _ScheduleModel?.IntervalInTicks.ToString(),
                _ScheduleModel?.StartTimeInTicks.ToString(),
                _ScheduleModel?.Days?.Count.ToString());
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal("BusinessTask '{0}' InitSchedule", ex, _TypeName);
        }
        finally
        {
            // Set in finally so a failing lookup is not repeated by the age check. A null model is
            // still retried on each pass by the null check in ExecuteBusinessTask.
            _LastScheduleUpdate = DateTimeOffset.Now;
        }
    }

    /// <summary>
    /// Called from OnStop. MinValue makes the age check in the loop true, so the schedule reloads
    /// even if a model were set.
    /// </summary>
    protected void DeinitSchedule()
    {
        _ScheduleModel = null;
        _LastScheduleUpdate = DateTimeOffset.MinValue;
    }

    /// <summary>
    /// Body of the worker task. Each pass refreshes the schedule if needed, runs the subclass work
    /// and waits about one second, until the token is canceled.
    /// </summary>
    protected void ExecuteBusinessTask(object objToken)
    {
        // The parameter is typed object but OnStart passes the loop's CancellationToken, so the
        // cast unboxes it.
        var ct = (CancellationToken)objToken;
        _logger.LORVENIAInfo("BusinessTask '{0}' Worker startet ...", _TypeName);

        while (!ct.IsCancellationRequested)
        {
            try
            {
                try
                {
                    // A missing model is reloaded on every pass. That call stamps
                    // _LastScheduleUpdate, so the age check below does not load it a second time
                    // in the same pass.
                    if (_ScheduleModel is null)
                        InitSchedule();
                    // Reloads when the last load is older than 120 seconds. With a last load at
                    // 10:00:00 and now at 10:02:01, the cutoff is 10:00:01, so the comparison is
                    // negative and the schedule reloads.
                    if (_LastScheduleUpdate.CompareTo(
                            DateTimeOffset.Now.AddSeconds(-_ScheduleUpdateIntervallSeconds)) < 0)
                        InitSchedule();

                    // The subclass decides here, for example through IsExecuteScheduledNow,
                    // whether to call SyncProfil or a send method.
                    WorkerBusinessTask();
                }
                finally
                {
                    // In finally so that even a failing pass pauses for up to one second instead
                    // of spinning. A cancel ends the wait early.
                    WaitBusinessCTS(1000);
                }
            }
            catch (OperationCanceledException)
            {
                // Only a cancellation exception leaves the loop early; without it the loop still
                // ends at its next token check.
                _logger.LORVENIAInfo("WorkerBusinessTask BusinessTask '{0}' OperationCanceledException", _TypeName);
                break;
            }
            catch (Exception ex)
            {
                // Any other exception is logged and the loop continues with the next pass.
                _logger.LORVENIAFatal("WorkerBusinessTask BusinessTask '{0}'", ex, _TypeName);
            }
        }

        _logger.LORVENIAInfo("BusinessTask '{0}' Worker beendet.", _TypeName);
    }

    /// <summary>
    ///     Wartet auf die angegebene Zeitspanne oder bis zur Abbruch-Anfrage.
    /// </summary>
    protected void WaitBusinessCTS(int milliSecondsTimeout)
    {
        // Token is a struct, so this is null only when no token source exists, that is, outside an
        // OnStart/OnStop pair.
        if (_BusinessCTS?.Token is null) throw new ArgumentNullException(nameof(_BusinessCTS));

        try
        {
            // Returns after the timeout or as soon as the token is canceled. A wait handle
            // disposed by OnStop throws, which is logged here instead of propagated.
            _BusinessCTS.Token.WaitHandle.WaitOne(milliSecondsTimeout);
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal("WaitBusinessCTS BusinessTask-Type '{0}'", ex, _TypeName);
        }
    }

    /// <summary>
    ///     SkurphSyncService RegnummerSyncService RundfunkplatzSyncService usw.
    /// </summary>
    protected EnumWorkerServiceResult SyncProfil(string source, bool forceSync = false, bool throwException = true)
    {
        // Entry point for profile syncs. It first checks the device's GetDataFromManagement switch
        // and then defers to GetMessage.
        if (string.IsNullOrWhiteSpace(source)) throw new ArgumentNullException(nameof(source));

        try
        {
            // With the switch off, throwException selects between a BusinessLayerException and a
            // quiet Skipped result.
            if (!RegisterDeviceModel.IsActiveGetDataFromManagement)
            {
                if (throwException) throw new BusinessLayerException(ModelTextBaseService.IdmBusinessBaseService_SyncProfil_GetDataFromManagement_Error);

                _logger.LORVENIAInfo(ModelTextBaseService.IdmBusinessBaseService_SyncProfil_GetDataFromManagement_Error);
                return EnumWorkerServiceResult.Skipped; // IsActiveGetDataFromManagement is disabled
            }

            // GetMessage applies its own register-state check and overlap protection.
            var res = GetMessage(source, forceSync, throwException);

            if (res == EnumWorkerServiceResult.NoSyncRequired)
                _logger.LORVENIAInfo("GetMessage Source '{0}'. Keine aktualisierte Message in DataHubs gefunden.", source);

            return res;
        }
        finally
        {
            // Stamped on every path, including the exceptions above, so interval schedules count
            // from this attempt and not from the last success.
            _LastRun = DateTimeOffset.Now;
        }
    }

    /// <summary>
    ///     Gemeinsame Implementierung der Nachrichtenabfrage von den DataHubs.
    /// </summary>
    /// <param name="source">Aufruf-Quelle für Logging.</param>
    /// <param name="forceSync">Erzwingt Authentifizierung.</param>
    /// <returns>Ergebnis der Operation.</returns>
    protected EnumWorkerServiceResult GetMessage(string source, bool forceSync = false,
        bool throwException = true)
    {
        // Returns Skipped, AlreadyInProgress, Unauthorized, Exception, Success or any result the
        // handler or ProcessMessage reports, so callers should not treat every non-Success result
        // as an error.
        if (string.IsNullOrWhiteSpace(source)) throw new ArgumentNullException(nameof(source));

        // NotForSync when in state NotVerified
        if (RegisterDeviceModel.RegisterDeviceState == EnumRegisterDeviceState.NotVerified)
        {
            // This check sits outside the try below, so with throwException set the exception
            // reaches the caller directly and the 30-second back-off does not apply.
            if (throwException) throw new BusinessLayerException(ModelTextBaseService.IdmBusinessBaseService_SyncProfil_RegisterDdeviceState_Error);

            _logger.LORVENIADebug(ModelTextBaseService.IdmBusinessBaseService_SyncProfil_RegisterDdeviceState_Error);
            return EnumWorkerServiceResult.Skipped; // NotForSync when in state NotVerified
        }

        // Prevent overlapping runs of the same business task using SemaphoreSlim
        // Try non-blocking first: if another run is in progress, skip this one.
        if (!_SyncSemaphore.Wait(0))
        {
            // A concurrent call from outside the worker loop gets AlreadyInProgress immediately
            // and never blocks.
            _logger.LORVENIAInfo("GetMessage BusinessTask '{0}' Source '{1}'. already in progress. Skip", _TypeName,
                source);
            return EnumWorkerServiceResult.AlreadyInProgress;
        }

        // The outer try turns any failure after the semaphore was taken into an Exception result
        // with a back-off; the inner finally makes sure the semaphore is released first.
        try
        {
            try
            {
                _logger.LORVENIATraceFormat("GetMessage BusinessTask '{0}' Source '{1}' ...", _TypeName, source);

                // forceSync is passed through as the force-authentication flag for this device.
                var deviceAuthenticationModel = _DeviceAuthenticationService.GetAuthenticationModel(
                    RegisterDeviceModel, forceSync);

                // A missing principal is a normal Unauthorized outcome, logged as a warning and
                // not thrown.
                if (deviceAuthenticationModel?.AuthPrincipalModel == null)
                {
                    _logger.LORVENIAWarn("GetMessage failed. BusinessTask '{0}' Source '{1}'", _TypeName, source);
                    return EnumWorkerServiceResult.Unauthorized;
                }

                var dataHubServices = deviceAuthenticationModel.DataHubServices;

                // Without at least one DataHub endpoint there is nothing to query, which is also
                // reported as Unauthorized.
                if (dataHubServices == null || dataHubServices.Length == 0)
                {
                    _logger.LORVENIAError("GetMessage failed. Source '{0}' No DataHubUrls found for Mandant '{1}'.", null,
                        source, deviceAuthenticationModel.AuthPrincipalModel.MandantToken);

                    return EnumWorkerServiceResult.Unauthorized;
                }

                // A forced sync discards the stored message time, so the request carries MinValue
                // instead of the last processed timestamp.
                if (forceSync) _MaxMessageSended = DateTimeOffset.MinValue;

                // Starts as Unauthorized so that an UnauthorizedAccessException from the fetch
                // leaves that result in place.
                var (result, latestDateTime) = (EnumWorkerServiceResult.Unauthorized, (DateTimeOffset?)null);

                try
                {
                    (result, latestDateTime) = GetAndProcessLatestMessageFromDataHubs(source, dataHubServices,
                        deviceAuthenticationModel.AuthPrincipalModel, forceSync);
                }
                catch (UnauthorizedAccessException ex)
                {
                    // Only this exception type is handled here; all others fall through to the
                    // outer catch and the back-off.
                    _logger.LORVENIAFatal("GetMessage BusinessTask '{0}' Source '{1}'", ex, _TypeName, source);
                }

                // Any non-Success result leaves _MaxMessageSended unchanged, so the next request
                // repeats with the same lower value.
                if (result != EnumWorkerServiceResult.Success) return result;

                // A success without a send time keeps the previous timestamp.
                if (latestDateTime != null)
                    _MaxMessageSended = latestDateTime.Value;
                _logger.LORVENIAInfo("GetMessage Source '{0}'. Message wurde aktualisiert. Message generiert am '{1}'",
                    source, latestDateTime?.ToLocalTime().ToString());

                return EnumWorkerServiceResult.Success; // success
            }
            finally
            {
                _LastRun = DateTimeOffset.Now;
                // Released inside the inner finally so that early returns and exceptions alike
                // free the next call.
                _SyncSemaphore.Release();
            }
        }
        catch (Exception ex)
        {
            _logger.LORVENIAWarn("GetMessage BusinessTask '{0}' Source '{1}' '{2}'", _TypeName, source,
                ex.ToString());

            // Backs off for 30 seconds. Inside the worker this is cut short by a cancel; without a
            // token source the calling thread sleeps the full time.
            if (_BusinessCTS?.Token != null)
                WaitBusinessCTS(30000);
            else
                Thread.Sleep(30000);
            // The exception itself is not rethrown, whatever throwException says.
            return EnumWorkerServiceResult.Exception;
        }
    }

    /// <summary>
    ///     Ruft die neueste Nachricht von den angegebenen DataHub-Diensten ab und verarbeitet sie.
    /// </summary>
    /// <param name="source">Aufruf-Quelle für Logging.</param>
    /// <param name="dataHubServices">Liste der DataHub-Dienste, von denen die Nachrichten abgerufen werden.</param>
    /// <param name="authPrincipalModel">Authentifizierungsmodell für die Anfrage.</param>
    /// <param name="forceSync">Erzwingt die Synchronisation, unabhängig von bestehenden Regeln.</param>
    /// <returns>
    /// Ein Tuple, das das Ergebnis der Operation und optional den neuesten empfangenen Nachrichtenzeitpunkt enthält.
    /// </returns>
    /// <exception cref="ArgumentNullException">Wird geworfen, wenn erforderliche Parameter null sind.</exception>
    private (EnumWorkerServiceResult result, DateTimeOffset? latestDateTime) GetAndProcessLatestMessageFromDataHubs(
        string source, IdmServiceModel[] dataHubServices,
        AuthPrincipalModel authPrincipalModel, bool forceSync)
    {
        // Builds one latest-message request from the current state, lets the handler query the
        // DataHubs and hands a successful payload to the ProcessMessage overload that matches the
        // register state.
        if (string.IsNullOrWhiteSpace(source)) throw new ArgumentNullException(nameof(source));
        if (dataHubServices == null) throw new ArgumentNullException(nameof(dataHubServices));
        if (authPrincipalModel == null) throw new ArgumentNullException(nameof(authPrincipalModel));

        // The current _MaxMessageSended goes out with the request; GetMessage resets it first when
        // a sync is forced.
        var request = new DataHubLatestMessageGetRequestModel
        {
            DataHubMessageType = DataHubMessageType,
            MaxMessageSended = _MaxMessageSended,
            Source = source,
            ForceSync = forceSync,
            CancellationToken = _BusinessCTS?.Token,
            AuthPrincipalModel = authPrincipalModel,
            DataHubServices = dataHubServices
        };

        // The handler decides how the list of DataHub services is used; this method only
        // interprets its result.
        var response = _DataHubLatestMessageGetHandler.Get(request);

        // A missing response is reported as Unauthorized with no timestamp.
        if (response is null) return (EnumWorkerServiceResult.Unauthorized, null);

        // Failure results from the handler pass through unchanged, with no timestamp.
        if (response.Result != EnumWorkerServiceResult.Success) return (response.Result, null);

        // A message fetched after a stop request is dropped unprocessed as Skipped, so
        // _MaxMessageSended does not advance past it.
        if (_BusinessCTS is { IsCancellationRequested: true })
            return (EnumWorkerServiceResult.Skipped, null);

        // The register state is read again here, so it picks the model type at the moment of
        // processing.
        if (RegisterDeviceModel.RegisterDeviceState == EnumRegisterDeviceState.Verified)
        {
            // A null send time becomes default(DateTimeOffset) inside the model, while the raw
            // nullable value is returned so that GetMessage keeps its stored timestamp.
            var dataModelT = new DataHub.Service.TService.NSwag.DataModel
            {
                Data = response.Data,
                Type = response.Type,
                Sended = response.Sended ?? default
            };
            // The ProcessMessage result becomes the overall result; a failure there keeps
            // _MaxMessageSended unchanged.
            return (ProcessMessage(dataModelT), response.Sended);
        }
        else
        {
            var dataModel = new DataHub.Service.NSwag.DataModel
            {
                Data = response.Data,
                Type = response.Type,
                Sended = response.Sended ?? default
            };
            return (ProcessMessage(dataModel), response.Sended);
        }
    }

    /// <summary>
    /// Default hook for non-Verified devices: it accepts the message without doing anything.
    /// Subclasses override the overload for the model type they receive.
    /// </summary>
    protected virtual EnumWorkerServiceResult ProcessMessage(DataHub.Service.NSwag.DataModel dataModel)
    {
        return EnumWorkerServiceResult.Success;
    }

    /// <summary>
    /// Default hook for Verified devices, which receive the TService model type; it also reports
    /// Success without acting.
    /// </summary>
    protected virtual EnumWorkerServiceResult ProcessMessage(DataHub.Service.TService.NSwag.DataModel dataModel)
    {
        return EnumWorkerServiceResult.Success;
    }

    /// <summary>
    /// Validates both strings and delegates to the injected deserialize handler, which maps the
    /// type name and JSON text to T.
    /// </summary>
    protected T? DeserializeJsonData<T>(string dataModelData, string dataModelType)
    {
        if (string.IsNullOrWhiteSpace(dataModelData)) throw new ArgumentNullException(nameof(dataModelData));
        if (string.IsNullOrWhiteSpace(dataModelType)) throw new ArgumentNullException(nameof(dataModelType));

        return _DataHubMessageDeserializeHandler.Deserialize<T>(dataModelData, dataModelType);
    }

    /// <summary>
    ///     Sendet Events an den DataHubService.
    ///     Diese Methode versucht, die Events einmalig zu senden. Falls keine Events vorhanden sind, wird dies ebenfalls
    ///     berücksichtigt.
    /// </summary>
    /// <typeparam name="T">Der Typ der zu sendenden Events.</typeparam>
    /// <param name="cancellationToken">Token zum Abbrechen der Operation.</param>
    /// <param name="eventsToSend">Liste der Events, die gesendet werden sollen.</param>
    /// <param name="eventsToSendType">Der Typ der Events für den Versand.</param>
    /// <param name="usedDataHubService">Der DataHub-Service, der für den Versand verwendet wird.</param>
    /// <param name="forceAuthenticationIfRequired">
    ///     True, wenn bei Bedarf eine erzwungene Authentifizierung durchgeführt werden
    ///     soll.
    /// </param>
    /// <returns>Rückgabewert, der den Erfolg oder Misserfolg des Versands anzeigt.</returns>
    protected EnumWorkerServiceResult SendEventsToDataHubV2<T>(CancellationToken cancellationToken,
        List<T> eventsToSend, Type eventsToSendType, out IdmServiceModel? usedDataHubService,
        bool forceAuthenticationIfRequired = false)
    {
        // Assigned first so every return path below leaves the out parameter set, null unless a
        // service actually accepted the events.
        usedDataHubService = null;

        if (eventsToSendType == null) throw new ArgumentNullException(nameof(eventsToSendType));

        // A null or empty list reports NoSyncRequired without authenticating; the legacy method
        // reports Success in the same case.
        if (eventsToSend == null || eventsToSend.Count <= 0)
        {
            _logger.LORVENIADebug("SendEventsToDataHub. No Events.");
            return EnumWorkerServiceResult.NoSyncRequired;
        }

        _logger.LORVENIADebug("SendEventsToDataHub. EventType '{0}' Count '{1}' ...", eventsToSendType.Name,
            eventsToSend.Count.ToString());

        // Authenticates before the token check below, so a stop request still costs one
        // authentication call.
        var deviceAuthenticationModel =
            _DeviceAuthenticationService.GetAuthenticationModel(RegisterDeviceModel, forceAuthenticationIfRequired);

        if (deviceAuthenticationModel?.AuthPrincipalModel == null)
        {
            _logger.LORVENIAError("SendEventsToDataHub failed. Not authenticated.", null);
            return EnumWorkerServiceResult.Unauthorized;
        }

        var dataHubServices = deviceAuthenticationModel.DataHubServices;

        if (dataHubServices == null || dataHubServices.Length == 0)
        {
            _logger.LORVENIAError("SendEventsToDataHub failed. No DataHubUrls found for Mandant '{0}'.", null,
                deviceAuthenticationModel.AuthPrincipalModel.MandantToken);

            return EnumWorkerServiceResult.Unauthorized;
        }

        // Checked once before sending; after this point the token is passed on to SendEvents.
        if (cancellationToken.IsCancellationRequested)
        {
            _logger.LORVENIAError("SendEventsToDataHub failed. Cancellation requested.", null);
            return EnumWorkerServiceResult.Skipped;
        }

        // The business service chooses the endpoint from the list and returns the one used, or
        // null when none accepted the events.
        usedDataHubService = _DataHubBusinessService.SendEvents(
            deviceAuthenticationModel.AuthPrincipalModel,
            dataHubServices,
            eventsToSendType,
            eventsToSend,
            _TypeName,
            cancellationToken);

        // A failed send is reported as Unauthorized, the same code as missing authentication.
        if (usedDataHubService == null)
        {
            _logger.LORVENIAError("SendEventsToDataHub usedDataHubService null.", null);
            return EnumWorkerServiceResult.Unauthorized;
        }

        _logger.LORVENIADebug("SendEventsToDataHub EventType '{0}' sended Events to DataHub '{1}'", eventsToSendType.Name,
            usedDataHubService.ConnectionUrl);

        return EnumWorkerServiceResult.Success;
    }

    /// <summary>
    ///     Ermittelt anhand von Zeitplanregeln, ob der Scheduler jetzt ausgeführt werden muss oder nicht.
    /// </summary>
    /// <returns>True wenn Ausführung jetzt erforderlich ist, sonst False.</returns>
    protected virtual bool IsExecuteScheduledNow(ScheduleModel? scheduleModel, DateTimeOffset lastRun)
    {
        // A missing schedule or type None never triggers a run.
        if (scheduleModel is null)
        {
            _logger.LORVENIATraceFormat("IsExecuteScheduledNow '{0}' LastRun '{1}' scheduleModel is null. ",
                GetSchedulerName(), lastRun.ToString());
            return false;
        }

        if (scheduleModel.Type == EnumScheduleType.None)
        {
            _logger.LORVENIATraceFormat("IsExecuteScheduledNow '{0}' LastRun '{1}' Type '{2}' ", GetSchedulerName(),
                lastRun.ToString(), scheduleModel.Type.ToString());
            return false;
        }

        var now = DateTimeOffset.Now;

        // Runs when more ticks have passed since lastRun than IntervalInTicks. With an interval of
        // 600,000,000 ticks (60 s), lastRun 10:00:00 and now 10:01:30, 90 s exceeds 60 s, so it
        // returns true. A null interval counts as 0, so any elapsed time triggers.
        if (scheduleModel.Type == EnumScheduleType.Intervall)
        {
            var elapsedTime = now - lastRun;

            var testExecutionNow = elapsedTime.Ticks > scheduleModel.IntervalInTicks.GetValueOrDefault();

            _logger.LORVENIATraceFormat(
                "IsExecuteScheduledNow '{0}' LastRun '{1}' Type '{2}' IntervallSeconds '{3}' ExecuteNow '{4}' ",
                GetSchedulerName(),
                lastRun.ToString(),
                scheduleModel.Type.ToString(),
                scheduleModel.IntervalInTicks.ToString(),
                testExecutionNow.ToString());

            return testExecutionNow;
        }

        // DayTime runs at most once per listed weekday, within one minute after the start time.
        if (scheduleModel.Type == EnumScheduleType.DayTime)
        {
            if (scheduleModel.Days is not { Count: > 0 })
            {
                _logger.LORVENIAWarn("IsExecuteScheduledNow '{0}' Type '{1}': Days null or empty", GetSchedulerName(),
                    scheduleModel.Type.ToString());
                return false;
            }

            // A null StartTimeInTicks makes Value throw InvalidOperationException to the caller.
            var startTime = new TimeSpan(scheduleModel.StartTimeInTicks!.Value);

            // The strict comparison means nothing runs before the start time or exactly at it;
            // otherwise control falls through to the final false.
            if (scheduleModel.Days.Contains(now.DayOfWeek) && startTime < now.TimeOfDay)
            {
                // Fractional seconds of the start time are dropped, and now's offset is used, so
                // the time compares in the same local offset.
                var scheduledTimeToday = new DateTimeOffset(now.Year, now.Month, now.Day,
                    startTime.Hours, startTime.Minutes, startTime.Seconds, now.Offset);

                var elapsedTime = now - scheduledTimeToday;

                // Start 06:00:00, now 06:00:30 and lastRun yesterday: lastRun is earlier and 30 s
                // is under 60, so it runs. At 06:01:30 the 90 s exceed the window and no run
                // happens until the next listed day; a lastRun at 06:00:05 also blocks a second
                // run.
                var execute = lastRun < scheduledTimeToday && elapsedTime.Duration().TotalSeconds < 60d;

                _logger.LORVENIADebug(
                    "IsExecuteScheduledNow '{0}' LastRun '{1}' Type '{2}' StartTime Today '{3}' ExecuteNow '{4}'",
                    GetSchedulerName(), lastRun.ToString(), scheduleModel.Type.ToString(),
                    startTime.ToString(), execute.ToString());

                return execute;
            }
        }

        // Reached for DayTime outside a listed day or before the start time, and for any other
        // schedule type.
        _logger.LORVENIATraceFormat("IsExecuteScheduledNow '{0}' LastRun '{1}' Type '{2}' ExecuteNow 'false'",
            GetSchedulerName(), lastRun, scheduleModel.Type);

        return false;
    }

    /// <summary>
    ///     Sendet ein einzelnes Event an die angegebenen DataHub-Dienste.
    /// </summary>
    /// <param name="authPrincipalModel">Authentifizierungsmodell für die Anfrage.</param>
    /// <param name="dataHubServices">Liste der DataHub-Dienste.</param>
    /// <param name="cancellationToken">Token zum Abbrechen der Operation.</param>
    /// <param name="modelType">Typ des Models.</param>
    /// <param name="eventData">Die zu sendenden Event-Daten.</param>
    /// <returns>Der verwendete DataHub-Server, oder null falls keiner verfügbar war.</returns>
    [Obsolete]
    protected IdmServiceModel? SendEvent(AuthPrincipalModel authPrincipalModel,
        IdmServiceModel[] dataHubServices, CancellationToken cancellationToken, string modelType, string eventData)
    {
        // Tries each DataHub service in order and returns the first that accepts the single event,
        // or null when every one fails or the token is canceled.
        if (dataHubServices == null) throw new ArgumentNullException(nameof(dataHubServices));
        if (string.IsNullOrWhiteSpace(modelType)) throw new ArgumentNullException(nameof(modelType));
        if (string.IsNullOrWhiteSpace(eventData)) throw new ArgumentNullException(nameof(eventData));
        if (authPrincipalModel == null) throw new ArgumentNullException(nameof(authPrincipalModel));

        // The device serial number and the mandant token travel with each event; a blank value
        // throws before any service is contacted.
        var fromIdentityToken = _SystemInfoService.GetSystemInfo().DeviceIdentity.SerialNumber;
        if (string.IsNullOrWhiteSpace(fromIdentityToken)) throw new ArgumentNullException(nameof(fromIdentityToken));

        var mandantToken = RegisterDeviceModel.MandantToken;
        if (string.IsNullOrWhiteSpace(mandantToken)) throw new ArgumentNullException(nameof(mandantToken));

        var disableSslCertValidation = GetIsDisabledSslCertificateValidation();

        // Each service gets its own try, so a failure with one endpoint falls through to the next.
        foreach (var dataHubService in dataHubServices)
            try
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    _logger.LORVENIAInfo(
                        "SendEvent DataHubBusinessTask cancelled while Sending Buchungen to Datahub.");
                    return null;
                }

                _logger.LORVENIATraceFormat("SendEvent to DataHub '{0}' ...", dataHubService.ConnectionUrl);

                // Verified devices use the TService client and all others the plain DataHub
                // client, both built with the same SSL validation switch.
                if (RegisterDeviceModel.RegisterDeviceState == EnumRegisterDeviceState.Verified)
                    _ClientFactoryService
                        .CreateDataHubTServiceClient(dataHubService.ConnectionUrl, authPrincipalModel,
                            disableSslCertValidation)
                        .SendEvent(fromIdentityToken, modelType, eventData, mandantToken);
                else
                    _ClientFactoryService
                        .CreateDataHubClient(dataHubService.ConnectionUrl, authPrincipalModel,
                            disableSslCertValidation).SendEvent(
                            fromIdentityToken, modelType, eventData, mandantToken);

                // Stops at the first success, so the event is sent to one service only.
                return dataHubService;
            }
            catch (Exception ex)
            {
                _logger.LORVENIAError("SendEvent Send Buchung to datahub failed (ConnectionUrl: '{0}')", ex,
                    dataHubService.ConnectionUrl ?? string.Empty);
            }

        // Reached when the list is empty or every service failed.
        return null;
    }

    /// <summary>
    ///     Sendet Events an den DataHubService.
    /// </summary>
    /// <typeparam name="T">Der Typ der zu sendenden Events.</typeparam>
    /// <param name="eventsToSend">Liste der Events, die gesendet werden sollen.</param>
    /// <param name="authPrincipalModel">Authentifizierungsmodell für die Anfrage.</param>
    /// <param name="dataHubServices">Liste der DataHub-Dienste, an die die Events gesendet werden</param>
    /// <param name="cancellationToken">Token zum Abbrechen der Operation.</param>
    /// <returns>Anzahl der fehlgeschlagenen Versuche; 0 bedeutet Erfolg.</returns>
    [Obsolete]
    protected virtual int SendEventsToDataHub<T>(T[] eventsToSend, AuthPrincipalModel authPrincipalModel,
        IdmServiceModel[] dataHubServices, CancellationToken cancellationToken)
    {
        // The base implementation reports one failed attempt, so SendEventsToDataHubLegacy returns
        // Unauthorized unless a subclass overrides this method.
        return 1;
    }

    /// <summary>
    ///     (Legacy) Sendet über das alte Vorgehen einzelne Events an den DataHubService.
    /// </summary>
    /// <typeparam name="T">Der Typ der Events.</typeparam>
    /// <param name="cancellationToken">Token zum Abbrechen der Operation.</param>
    /// <param name="eventsToSend">Liste der Events, die gesendet werden sollen.</param>
    /// <returns>Ergebnis des Legacy-Sendevorgangs.</returns>
    [Obsolete]
    protected EnumWorkerServiceResult SendEventsToDataHubLegacy<T>(CancellationToken cancellationToken,
        T[] eventsToSend)
    {
        // An empty or null array counts as Success here, unlike NoSyncRequired in
        // SendEventsToDataHubV2.
        if (eventsToSend == null || eventsToSend.Length == 0)
        {
            _logger.LORVENIADebug("SendEventsToDataHubLegacy. No Events.");
            return EnumWorkerServiceResult.Success; // success
        }

        // Uses the service's default for forcing authentication, since no flag is passed.
        var deviceAuthenticationModel = _DeviceAuthenticationService.GetAuthenticationModel(RegisterDeviceModel);

        if (deviceAuthenticationModel?.AuthPrincipalModel == null)
            return EnumWorkerServiceResult.Unauthorized;

        var dataHubServices = deviceAuthenticationModel.DataHubServices;

        if (dataHubServices == null || dataHubServices.Length == 0)
        {
            _logger.LORVENIAError("SendEventsToDataHubLegacy failed. No DataHubUrls found for Mandant '{0}'.", null,
                deviceAuthenticationModel.AuthPrincipalModel.MandantToken);

            return EnumWorkerServiceResult.Unauthorized;
        }

        // The overridable SendEventsToDataHub does the actual sending and reports how many
        // attempts failed.
        var failedAttempts = SendEventsToDataHub(eventsToSend, deviceAuthenticationModel.AuthPrincipalModel,
            dataHubServices,
            cancellationToken);

        // Any failure count above zero maps to Unauthorized; the log line reports it against the
        // total number of events.
        if (failedAttempts > 0)
        {
            _logger.LORVENIAError("SendEventsToDataHubLegacy {0} of {1} send to datahub failed", null,
                failedAttempts.ToString(), eventsToSend.Length.ToString());
            return EnumWorkerServiceResult.Unauthorized; // send to datahub failed
        }

        return EnumWorkerServiceResult.Success; // success
    }

    #endregion Protected Methods

    #region Private Methods

    /// <summary>
    ///     Ermittelt, ob SSL-Zertifikatsvalidierung deaktiviert ist.
    /// </summary>
    /// <returns>True, wenn SSL-Validierung deaktiviert ist, sonst False.</returns>
    [Obsolete("User DataHubBusinessService")]
    private bool GetIsDisabledSslCertificateValidation()
    {
        // Reads the flag from a freshly fetched register model, so a change applies to the next
        // SendEvent call.
        return _DeviceRegisterService.GetRegisterDeviceModel().IsActiveDisabledSslCertificateValidation;
    }

    /// <summary>
    ///     Wartet kurz bis ein Worker-Task gestartet wurde oder wirft eine Exception.
    /// </summary>
    private void WaitForTaskWorkerStartedOrThrow()
    {
        _logger.LORVENIATraceFormat("OnStart BusinessTask '{0}' Warte auf Task-Start ...'", _TypeName);
        // Polls every 500 ms for up to 5,000 ms, which means at most ten sleeps before giving up.
        var maxWaitMs = 5_000; //5 sec
        var waited = 0;
        var interval = 500;
        while (waited < maxWaitMs)
        {
            if (IsRunning()) break;
            // A task that faulted before it was seen running is reported with its exception as the
            // inner exception.
            if (_BusinessTask?.IsFaulted == true)
                throw new InvalidOperationException($"BusinessTask '{_TypeName}' konnte nicht gestartet werden.",
                    _BusinessTask.Exception);
            Thread.Sleep(interval);
            waited += interval;
        }

        // A task that finished without a fault, for example because it was canceled before it
        // started, ends here after the full five seconds.
        if (!IsRunning()) throw new TimeoutException($"BusinessTask '{_TypeName}' hat den Worker nicht gestartet.");

        _logger.LORVENIAInfo("BusinessTask '{0}' started.", _TypeName);
        Console.WriteLine($"BusinessTask '{_TypeName}' started.");
    }

    #endregion Private Methods
}
