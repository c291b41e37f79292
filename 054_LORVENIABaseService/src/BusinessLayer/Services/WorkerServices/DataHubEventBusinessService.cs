/*
 * Sends stored, not yet deleted events of three kinds (ZT, TC and enroll finger) to the data hub
 * and then deletes the ones that went out. The scheduled worker task and the on-demand
 * ForceSyncBuchungen both run through SendBuchungenToDataHub. That method checks the device
 * registration state, the IsActiveSendDataHubEvent flag and an in-progress flag. It then handles
 * one event type at a time: GetEventsNotDeleted loads the events,
 * CreateDataHubSendEventsDataModels maps each event to its hub model and serializes it to JSON,
 * and the base class sends the batch. Only the events that made it into the batch are passed to
 * DeleteEvent. If the V2 send raises UpdateRequiredBusinessLayerException, a legacy send path is
 * used instead, and the results of all types are merged into one EnumWorkerServiceResult.
 */
using AutoMapper;
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.Configuration;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.TC;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.ZT;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.TC;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT;
using IdentityManagement.Service.NSwag;
using System.Text.Json;
using DataHub.Service.NSwag;
using RENBETIX.Extensions.ZK.Abstracts.Models;
using RENBETIX.Extensions.ZW.Abstracts.Models;
using LORVENIA.Base.Service.Resources;
using RENBETIX.Extensions.IDM.Abstracts.Models;
using DataHub.Service.TService.NSwag;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.WorkerServices;

namespace LORVENIA.Base.Service.BusinessLayer.Services.WorkerServices;

public class DataHubEventBusinessService : IdmBusinessBaseService, IDataHubEventBusinessService
{
    #region - Fields -

    /// <summary>
    /// Set while SendBuchungenToDataHub is working and cleared in its finally block. A second call
    /// that arrives during a run returns FAILED right away instead of sending the same stored
    /// events twice.
    /// </summary>
    private bool _IsRunningSendEvents = false;

    private readonly IZTEventGetHandler _ZTEventGetHandler;
    private readonly ITCEventGetHandler _TCEventGetHandler;
    private readonly IZTEventDeleteHandler _ZTEventDeleteHandler;
    private readonly ITCEventDeleteHandler _TCEventDeleteHandler;
    private readonly IEnrollFingerEventGetHandler _EnrollFingerEventGetHandler;
    private readonly IEnrollFingerEventDeleteHandler _EnrollFingerEventDeleteHandler;

    #endregion

    #region - Properties -

    /// <summary>
    /// Sets the order in which event types are sent on each run: ZT, then TC, then enroll finger.
    /// Each type listed here must also be handled in GetEventsNotDeleted,
    /// CreateDataHubSendEventsDataModels and DeleteEvent; a type that is missing from one of those
    /// is skipped there.
    /// </summary>
    private readonly Type[] _EventTypesToSend = [typeof(ZTEventModel), typeof(TCEventModel), typeof(EnrollFingerEventModel)];

    #endregion

    #region - Constructor -

    public DataHubEventBusinessService(
        // 0. Order
        ITCEventDeleteHandler tCEventDeleteHandler,
        ITCEventGetHandler tCEventGetHandler,
        IZTEventGetHandler zTEventGetHandler,
        IZTEventDeleteHandler zTEventDeleteHandler,
        IEnrollFingerEventDeleteHandler enrollFingerEventDeleteHandler,
        IEnrollFingerEventGetHandler enrollFingerEventGetHandler,

        // 1. Order
        IClientFactoryService clientFactoryService,
        IMapper mapper,
        ISystemInfoService systemInfoService,
        IIdentityManagementService identityManagementService,
        IScheduleService scheduleService,
        IDeviceRegisterService deviceRegisterService,
        IDeviceAuthenticationV2Service deviceAuthenticationService,
        IDeviceIdentityService deviceIdentityService,
        IDataHubBusinessService dataHubBusinessService,
        IDataHubLatestMessageGetHandler dataHubLatestMessageGetHandler,
        IDataHubMessageDeserializeHandler dataHubMessageDeserializeHandler)
        : base(clientFactoryService,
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
        // Each handler is checked for null up front, so a missing dependency fails at construction
        // and not in the middle of a send run.
        _ZTEventGetHandler = zTEventGetHandler ?? throw new ArgumentNullException(nameof(zTEventGetHandler));
        _ZTEventDeleteHandler = zTEventDeleteHandler ?? throw new ArgumentNullException(nameof(zTEventDeleteHandler));

        _TCEventGetHandler = tCEventGetHandler ?? throw new ArgumentNullException(nameof(tCEventGetHandler));
        _TCEventDeleteHandler = tCEventDeleteHandler ?? throw new ArgumentNullException(nameof(tCEventDeleteHandler));

        _EnrollFingerEventDeleteHandler = enrollFingerEventDeleteHandler ?? throw new ArgumentNullException(nameof(enrollFingerEventDeleteHandler));
        _EnrollFingerEventGetHandler = enrollFingerEventGetHandler ?? throw new ArgumentNullException(nameof(enrollFingerEventGetHandler));
    }

    #endregion

    #region - Public Methods -

    /// <summary>
    /// Hands over to the base class worker start with a null argument; the running worker then
    /// calls WorkerBusinessTask.
    /// </summary>
    public void Start()
    {
        OnStart(null);
    }

    public void Stop()
    {
        OnStop();
    }

    #endregion

    #region - Protected Methods -

    /// <summary>
    /// One pass of the worker: if the schedule says it is due, it sends with throwException false,
    /// so failures come back as results and log entries and are not thrown. The finally block
    /// always adds a WaitBusinessCTS(5000) wait, even after a send or a missing schedule, which
    /// limits how fast passes follow one another.
    /// </summary>
    protected override void WorkerBusinessTask()
    {
        // Returns before any work once cancellation is requested; the finally-block wait below is
        // not reached on this path.
        if (_BusinessCTS.IsCancellationRequested)
        {
            _logger.LORVENIADebug("BusinessTask '{0}' CancellationRequested", _TypeName);
            return;
        }

        try
        {
            if (_ScheduleModel is not null)
            {
                // LastRun is set at the end of every send attempt, whether it succeeded or not, so
                // the due check counts from the last attempt.
                var executeScheduledNow = IsExecuteScheduledNow(_ScheduleModel, LastRun);
                if (executeScheduledNow)
                {
                    SendBuchungenToDataHub(_BusinessCTS.Token, false);
                }
            }
            else
            {
                _logger.LORVENIAError("BusinessTask '{0}' ScheduleModel is null", null, _TypeName);
                // With no schedule there is nothing to decide on, so the pass waits 50000 here and
                // then another 5000 in finally before the next try.
                WaitBusinessCTS(50000);
            }
        }
        finally
        { WaitBusinessCTS(5000); }
    }

    /// <summary>
    /// Shared send path for the scheduled and the manual trigger. It returns NOT_ACTIVE, or throws
    /// BusinessLayerException when throwException is true, if the device is NotRegistered or event
    /// sending is switched off. These checks and the in-progress check sit before the try, so an
    /// early return leaves _IsRunningSendEvents and _LastRun unchanged.
    /// </summary>
    private EnumWorkerServiceResult SendBuchungenToDataHub(CancellationToken cancellationToken, bool throwException = true, bool forceAuthenticationIfRequired = false)
    {
        // Only NotRegistered is rejected here. Any other registration state carries on, and
        // CreateAndSendEventsToDataHubV2 later picks the client model type based on whether the
        // state is Registered.
        if (RegisterDeviceModel.RegisterDeviceState == EnumRegisterDeviceState.NotRegistered)
        {
            if (throwException)
                throw new BusinessLayerException(ModelTextBaseService.DataHubEventBusinessService_SendBuchungenToDataHub_RegisterDeviceState_Error);

            _logger.LORVENIATraceFormat(ModelTextBaseService.DataHubEventBusinessService_SendBuchungenToDataHub_RegisterDeviceState_Error);
            return EnumWorkerServiceResult.NOT_ACTIVE;
        }

        if (!RegisterDeviceModel.IsActiveSendDataHubEvent)
        {
            if (throwException)
                throw new BusinessLayerException(ModelTextBaseService.DataHubEventBusinessService_SendBuchungenToDataHub_SendDataHubEvent_Error);

            _logger.LORVENIADebug(ModelTextBaseService.DataHubEventBusinessService_SendBuchungenToDataHub_SendDataHubEvent_Error);
            return EnumWorkerServiceResult.NOT_ACTIVE;
        }

        // The guard returns FAILED before the try, so the finally block below does not clear the
        // flag owned by the run that is still going.
        if (_IsRunningSendEvents)
        {
            _logger.LORVENIAInfo("SendBuchungenToDataHub. already in progress. Skip");
            return EnumWorkerServiceResult.FAILED;
        }

        try
        {
            try
            {
                // Starts as SUCCEEDED and is overwritten by each failing type, so the last failure
                // wins. Example: ZT returns a failure X, TC succeeds and enroll finger returns a
                // failure Y; the method returns Y, and X shows only in the log.
                var result = EnumWorkerServiceResult.SUCCEEDED;  // default Rückgabewert
                _IsRunningSendEvents = true;   //  only one SendBuchungenToDataHub at the same time

                // Each type has its own try, so an exception for one type is recorded and the
                // remaining types are still sent.
                foreach (var eventType in _EventTypesToSend)
                {
                    try
                    {
                        // Ereignisse laden
                        var (messageType, eventModels) = GetEventsNotDeleted(eventType);
                        // An empty or null result means nothing to send and does not change
                        // result. GetEventsNotDeleted also returns an empty array when loading
                        // failed, so a load error looks like no work here and shows only in the
                        // log.
                        if (eventModels == null || eventModels.Length == 0)
                        {
                            _logger.LORVENIADebug("SendBuchungenToDataHub. EventType '{0}' No EventModels to send", eventType.ToString());
                            continue;
                        }
                        else if (messageType == null)
                        {
                            _logger.LORVENIADebug("SendBuchungenToDataHub. EventType '{0}' GetDataHubModelTypeForEvent null", eventType.ToString());
                            result = EnumWorkerServiceResult.CONFIGURATION_ERROR;
                            continue;
                        }


                        EnumWorkerServiceResult send;
                        try
                        {
                            send = CreateAndSendEventsToDataHubV2(cancellationToken, eventModels, messageType, forceAuthenticationIfRequired);
                            // THE_SERVICE_DOES_NOT_CHANGE counts as success, like SUCCEEDED; any
                            // other value is recorded in result and logged with the type that
                            // failed.
                            if (send != EnumWorkerServiceResult.SUCCEEDED && send != EnumWorkerServiceResult.THE_SERVICE_DOES_NOT_CHANGE)
                            {
                                result = send;
                                _logger.LORVENIAWarn("SendBuchungenToDataHub. DataHubEventType '{0}' SendResult '{1}' OverallSendResult '{2}'", messageType.ToString(), send.ToString(), result.ToString());
                            }
                        }
                        catch (UpdateRequiredBusinessLayerException ure)
                        {
                            _logger.LORVENIADebug("SendBuchungenToDataHub.SendEventsToDataHubV2 Exc '{0}'", ure.ToString());
                            send = SendEventsToDataHubLegacy(cancellationToken, eventModels);
                        }

                        // Repeats the success check so that a failed legacy send also updates
                        // result. After a V2 failure this sets result to the value it already has.
                        if (send != EnumWorkerServiceResult.SUCCEEDED && send != EnumWorkerServiceResult.THE_SERVICE_DOES_NOT_CHANGE)
                        {
                            result = send;
                            continue;
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.LORVENIAFatal("SendBuchungenToDataHub. EventType '{0}'", ex, eventType.ToString());
                        result = EnumWorkerServiceResult.DATABASECONNECTION_ERROR;
                    }
                }

                return result;
            }
            finally
            {
                _IsRunningSendEvents = false;
                // Timestamps the attempt in all cases, including failures and exceptions;
                // WorkerBusinessTask uses this through LastRun for the next due check.
                _LastRun = DateTimeOffset.Now;
            }
        }
        catch (Exception ex)
        {
            _logger.LORVENIAWarn("SendBuchungenToDataHub {0}", ex.ToString());
        }

        // Reached only when an exception escapes the per-type loop; it is logged as a warning and
        // reported as CONFIGURATION_ERROR.
        return EnumWorkerServiceResult.CONFIGURATION_ERROR;
    }

    /// <summary>
    /// Manual trigger. By default it throws when the device is not registered or sending is
    /// disabled, so the caller sees why nothing was sent.
    /// </summary>
    public EnumWorkerServiceResult ForceSyncBuchungen(bool throwException = true)
    {
        _logger.LORVENIAInfo("Sende Ereignisse. Requested by 'User' ...");

        // A default CancellationToken can never be cancelled, so a manual run is not stopped by
        // the worker's cancellation.
        var noCancellationToken = new CancellationToken();
        // Passed down to the base class send so that a manual run may authenticate when needed,
        // which the scheduled run does not request.
        const bool forceAuthenticationIfRequired = true;
        var result = SendBuchungenToDataHub(noCancellationToken, throwException, forceAuthenticationIfRequired);

        _logger.LORVENIAInfo("Sende Ereignisse. Requested by 'User' completed. Result '{0}'", result.ToString());
        return result;
    }
    
    #endregion

    #region - Private Methods -
    /// <summary>
    /// Supplies the DataHub_Events_Send enum value, as its name, for the base class schedule
    /// handling.
    /// </summary>
    protected override string GetSchedulerName() => EnumScheduleName.DataHub_Events_Send.ToString();

    /// <summary>
    /// This service only sends; its messages are the stored events.
    /// </summary>
    protected override Type DataHubMessageType => typeof(EventModel);

    /// <summary>
    /// Both branches build their batch the same way and differ only in the generated client model
    /// type: the TService model when the device is Registered, the DataHub.Service model in any
    /// other state. Events are deleted only when the send returns exactly SUCCEEDED; on
    /// THE_SERVICE_DOES_NOT_CHANGE or any failure they stay stored and are loaded again on the next
    /// run.
    /// </summary>
    private EnumWorkerServiceResult CreateAndSendEventsToDataHubV2(
        CancellationToken cancellationToken,
        EventModel[] eventModels,
        Type eventModelType,
        bool forceAuthenticationIfRequired = false)
    {
        if (RegisterDeviceModel.RegisterDeviceState == EnumRegisterDeviceState.Registered)
        {
            var tincludedEventModels = new List<EventModel>();
            var tdataHubSendEventsDataModels = CreateIncludedDataHubSendEventsDataModels<DataHub.Service.TService.NSwag.DataHubSendEventsDataModel>(eventModels, tincludedEventModels);
            EnumWorkerServiceResult send = SendEventsToDataHubV2(
                cancellationToken,
                tdataHubSendEventsDataModels,
                eventModelType,
                out IdmServiceModel usedDataHubService,
                forceAuthenticationIfRequired);

            if (send == EnumWorkerServiceResult.SUCCEEDED)
            {
                // Only the events that were mapped into the batch are deleted. An event whose
                // mapping failed or was skipped stays stored and is loaded again on the next run.
                DeleteSendedEvents(tincludedEventModels.ToArray(), usedDataHubService);
            }

            return send;
        }
        else
        {
            var includedEventModels = new List<EventModel>();
            var dataHubSendEventsDataModels = CreateIncludedDataHubSendEventsDataModels<DataHub.Service.NSwag.DataHubSendEventsDataModel>(eventModels, includedEventModels);
            EnumWorkerServiceResult send = SendEventsToDataHubV2(
                cancellationToken,
                dataHubSendEventsDataModels,
                eventModelType,
                out IdmServiceModel usedDataHubService,
                forceAuthenticationIfRequired);

            if (send == EnumWorkerServiceResult.SUCCEEDED)
            {
                DeleteSendedEvents(includedEventModels.ToArray(), usedDataHubService);
            }

            return send;
        }
    }

    /// <summary>
    /// Builds the hub send models event by event and records in includedEventModels each event
    /// that made it into the returned list.
    /// </summary>
    private List<T> CreateIncludedDataHubSendEventsDataModels<T>(EventModel[] eventModels, List<EventModel> includedEventModels)
    {
        var list = new List<T>();
        foreach (var eventModel in eventModels)
        {
            var models = CreateDataHubSendEventsDataModels<T>(new[] { eventModel });
            // The null check covers the null that CreateDataHubSendEventsDataModels returns for an
            // empty array; a skipped or failed event comes back as an empty list and is left out
            // here.
            if (models != null && models.Count > 0)
            {
                list.AddRange(models);
                includedEventModels.Add(eventModel);
            }
        }
        return list;
    }

    /// <summary>
    /// Maps each event by its exact runtime type to TCEreignisModel, BuchungModel or
    /// EnrollFingerModel and serializes it with the shared JSON options. It then wraps the JSON,
    /// the event time and the person token in a hub send model of type T. An empty input returns
    /// null, not an empty list.
    /// </summary>
    private List<T> CreateDataHubSendEventsDataModels<T>(
        EventModel[] eventModels)
    {
        #region Argument tests

        if (eventModels == null)
            throw new ArgumentNullException(nameof(eventModels));
        if (eventModels.Length == 0)
            return null!;

        #endregion

        _logger.LORVENIATraceFormat("CreateDataHubSendEventsDataModel BusinessTask '{0}' Events '{1}' ...", _TypeName, eventModels.Length.ToString());


        // The device serial number is read once per call and written into every ZT model as
        // DeviceInfo. A blank serial number throws before the loop, so no event of the call is
        // converted.
        var serialNumber = _SystemInfoService.GetSystemInfo().DeviceIdentity.SerialNumber;
        if (string.IsNullOrWhiteSpace(serialNumber))
        {
            throw new ArgumentNullException("serialNumber");
        }

        var list = new List<T>();
        foreach (var eventModel in eventModels)
        {
            try
            {
                string convertedToJsonString;

                // The check compares GetType() for equality, so a subclass of one of these models
                // does not match and falls through to the unknown-type branch.
                if (eventModel.GetType() == typeof(TCEventModel))
                {
                    var tcEventModel = _Mapper.Map<TCEreignisModel>(eventModel);
                    convertedToJsonString = JsonSerializer.Serialize(tcEventModel, MapConfigBaseService.JSonSerializerOptions);
                }
                else if (eventModel.GetType() == typeof(ZTEventModel))
                {
                    var buchungModel = _Mapper.Map<BuchungModel>(eventModel);
                    buchungModel.DeviceInfo = serialNumber;
                    convertedToJsonString = JsonSerializer.Serialize(buchungModel, MapConfigBaseService.JSonSerializerOptions);
                }
                else if (eventModel.GetType() == typeof(EnrollFingerEventModel))
                {
                    var fingerModel = _Mapper.Map<EnrollFingerModel>(eventModel);
                    convertedToJsonString = JsonSerializer.Serialize(fingerModel, MapConfigBaseService.JSonSerializerOptions);
                }
                else
                {
                    _logger.LORVENIAWarn("CreateDataHubSendEventsDataModel BusinessTask '{0}' EventModelType '{1}' unknown. EventTime: {2} EventId '{3}' ignored",
                                                                                                                                                        _TypeName,
                                                                                                                                                        eventModel.GetType().ToString(),
                                                                                                                                                        eventModel.EventTime.ToString(),
                                                                                                                                                        eventModel.Id.ToString());
                    // Unknown event types are skipped with a warning and leave no entry in the
                    // list. Because they are never added to includedEventModels, they are not
                    // deleted either.
                    continue;
                }

                var dataHubModel = DataHubBusinessService.CreateDataHubSendDataModel<T>(
                    convertedToJsonString,
                    eventModel.EventTime,
                    eventModel.PersonToken
                );
                list.Add(dataHubModel);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("CreateDataHubSendEventsDataModel BusinessTask '{0}' EventModelType '{1}' EventTime '{2}' EventId '{3}'",
                                                                                    ex,
                                                                                    _TypeName,
                                                                                    eventModel.GetType().ToString(),
                                                                                    eventModel.EventTime.ToString(),
                                                                                    eventModel.Id.ToString());
            }
        }

        // The trace reports only whether at least one model was built, not how many.
        _logger.LORVENIATraceFormat("CreateDataHubSendEventsDataModel BusinessTask '{0}' Events to send '{1}'", _TypeName, (list.Count > 0).ToString());
        return list;
    }

    /// <summary>
    /// Legacy send: each event is mapped as in CreateDataHubSendEventsDataModels, then sent on its
    /// own through SendEvent with the mapped model's class name as the message type, and deleted
    /// right away through the service SendEvent reports. The return value is the number of events
    /// that failed. Unknown types are skipped and not counted.
    /// </summary>
    [Obsolete]
    protected override int SendEventsToDataHub<T>(
        T[] eventsToSend,
        AuthPrincipalModel authPrincipalModel,
        IdmServiceModel[] dataHubServices,
        CancellationToken cancellationToken)
    {
        // The as-cast yields null when T is not EventModel or one of its subtypes, and the loop
        // below would then fail on it.
        var eventModels = eventsToSend as EventModel[];
        var iFehler = 0;
        var serialNumber = _SystemInfoService.GetSystemInfo().DeviceIdentity.SerialNumber;

        foreach (var eventModel in eventModels!)
        {
            try
            {
                var type = string.Empty;
                var convertedToJsonString = string.Empty;

                if (eventModel.GetType() == typeof(TCEventModel))
                {
                    var tcEventModel = _Mapper.Map<TCEreignisModel>(eventModel);
                    type = tcEventModel.GetType().Name;
                    convertedToJsonString = JsonSerializer.Serialize(tcEventModel, MapConfigBaseService.JSonSerializerOptions);
                }
                else if (eventModel.GetType() == typeof(ZTEventModel))
                {
                    var buchungModel = _Mapper.Map<BuchungModel>(eventModel);
                    buchungModel.DeviceInfo = serialNumber;
                    type = buchungModel.GetType().Name;
                    convertedToJsonString = JsonSerializer.Serialize(buchungModel, MapConfigBaseService.JSonSerializerOptions);
                }
                else if (eventModel.GetType() == typeof(EnrollFingerEventModel))
                {
                    var enrollFingerModel = _Mapper.Map<EnrollFingerModel>(eventModel);
                    type = enrollFingerModel.GetType().Name;
                    convertedToJsonString = JsonSerializer.Serialize(enrollFingerModel, MapConfigBaseService.JSonSerializerOptions);
                }
                else
                {
                    _logger.LORVENIAWarn("SendBuchungenToDataHub unknown EventModelType '{0}' not send. EventTime: {1} BuchungId: {2}",
                                                                                                                            eventModel.GetType().ToString(),
                                                                                                                            eventModel.EventTime.ToString(),
                                                                                                                            eventModel.Id.ToString());
                    continue;
                }

                var usedDataHubService = SendEvent(authPrincipalModel, dataHubServices, cancellationToken, type, convertedToJsonString);
                if (usedDataHubService == null)
                {
                    // A missing service is turned into an exception so that this event is counted
                    // as failed and is not deleted.
                    throw new Exception("SendEvent usedDataHubService null.");
                }

                _logger.LORVENIADebug("SendBuchungenToDataHub Sended buchung to DataHub '{0}' (BuchungZeitstempel: {1}, BuchungId: {2})",
                                                                                                            usedDataHubService.ConnectionUrl,
                                                                                                            eventModel.EventTime.ToString(),
                                                                                                            eventModel.Id.ToString()
                                                                                                            );

                DeleteEvent(eventModel, usedDataHubService.ServiceToken, usedDataHubService.ConnectionUrl);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAError("SendBuchungenToDataHub Send buchung to DataHub failed (BuchungZeitstempel: {0}, BuchungId: {1})", ex, eventModel.EventTime.ToString(), eventModel.Id.ToString());
                // The counter is raised only for exceptions; unknown event types skipped above do
                // not add to it.
                iFehler++;
            }
        }

        return iFehler;
    }

    /// <summary>
    /// Deletes the events of a successful send, passing the used service's token and URL to each
    /// delete handler. A missing service is rejected before anything is deleted; a null array is
    /// allowed and deletes nothing.
    /// </summary>
    private void DeleteSendedEvents(EventModel[] eventModels, IdmServiceModel? usedDataHubService)
    {
        _logger.LORVENIATraceFormat("Enter DeleteSendedEvents. DataHub-Url '{0}' EventCount '{1}'", usedDataHubService?.ConnectionUrl, eventModels?.Length);

        if (usedDataHubService == null) // Senden nicht erfolgreich, Ereignisse nicht löschen
            throw new ArgumentNullException(nameof(usedDataHubService));

        try
        {
            if (eventModels == null)        // Keine Ereignisse zum löschen
                return;

            foreach (var eventModel in eventModels)
            {
                // Deletes run one by one with no catch, so an exception stops the loop. Events
                // after it stay stored and go to the per-type catch in SendBuchungenToDataHub.
                DeleteEvent(eventModel, usedDataHubService.ServiceToken, usedDataHubService.ConnectionUrl);
            }
        }
        finally
        {
            _logger.LORVENIATraceFormat("Leave DeleteSendedEvents. DataHub-Url '{0}' EventCount '{1}'", usedDataHubService?.ConnectionUrl, eventModels?.Length);
        }
    }

    /// <summary>
    /// Chooses the delete handler by exact runtime type, in line with GetEventsNotDeleted. An
    /// unmatched type is only logged and stays stored.
    /// </summary>
    private void DeleteEvent<T>(T eventModel, string dataHubToken, string dataHubUrl) where T : EventModel
    {
        _logger.LORVENIATraceFormat("DeleteEvent Sent to DataHub '{0}' EventTime '{1}' EventId '{2}' EventModelType '{3}'",
                                                                    dataHubUrl,
                                                                    eventModel.EventTime.ToString(),
                                                                    eventModel.Id.ToString(),
                                                                    eventModel.GetType().ToString());

        if (eventModel.GetType() == typeof(ZTEventModel))
        {
            _ZTEventDeleteHandler.Delete(eventModel.Id, dataHubToken, dataHubUrl);
        }
        else if (eventModel.GetType() == typeof(TCEventModel))
        {
            _TCEventDeleteHandler.Delete(eventModel.Id, dataHubToken, dataHubUrl);
        }
        else if (eventModel.GetType() == typeof(EnrollFingerEventModel))
        {
            _EnrollFingerEventDeleteHandler.Delete(eventModel.Id, dataHubToken, dataHubUrl);
        }
        else
        {
            _logger.LORVENIAWarn("DeleteEvent BusinessTask '{0}' EventModelType '{1}' unknown. EventId '{2}' not deleted",
                                                                                                        _TypeName,
                                                                                                        eventModel.GetType().ToString(),
                                                                                                        eventModel.Id.ToString());
        }
    }

    /// <summary>
    /// Loads the not-yet-deleted events for one type together with the hub model type they are
    /// mapped to, calling each get handler with GlobalConst.MaxAnzahlGetEreignisse. An unknown
    /// type, an empty result and a handler exception all return a null message type with an empty
    /// array, which the caller treats as nothing to send.
    /// </summary>
    private (Type? messageType, EventModel[]? eventModels) GetEventsNotDeleted(Type eventType)
    {
        Type? messageType = null;

        try
        {
            EventModel[]? eventModels = null;

            if (eventType == typeof(ZTEventModel))
            {
                messageType = typeof(BuchungModel);
                var buchungen = _ZTEventGetHandler.GetNotDeleted(GlobalConst.MaxAnzahlGetEreignisse);
                eventModels = buchungen;
            }
            else if (eventType == typeof(TCEventModel))
            {
                messageType = typeof(TCEreignisModel);
                var tcEreignisse = _TCEventGetHandler.GetNotDeleted(GlobalConst.MaxAnzahlGetEreignisse);
                eventModels = tcEreignisse;
            }
            else if (eventType == typeof(EnrollFingerEventModel))
            {
                messageType = typeof(EnrollFingerModel);
                var enrollFingerEreignisse = _EnrollFingerEventGetHandler.GetNotDeleted(GlobalConst.MaxAnzahlGetEreignisse);
                eventModels = enrollFingerEreignisse;
            }

            // Returning a null message type with the empty array means a message type is only
            // handed back together with events.
            if (eventModels == null || eventModels.Length == 0)
            {
                return (null, new EventModel[] { }); // Keine Ereignisse zum senden
            }
            else
            {
                return (messageType, eventModels);
            }
        }
        catch (Exception ex)
        {
            // The exception is logged and not rethrown, so a failing get handler does not change
            // the overall send result.
            _logger.LORVENIAError("SendBuchungenToDataHub EventGetHandler.GetNotDeleted EventType '{0}'", ex, eventType.ToString());
        }

        return (null, new EventModel[] { });
    }

    #endregion
}
