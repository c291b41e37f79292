/*
 * Measures upload and download speed against one or more DataHub services, each chosen by its
 * service token. StartTest checks its input and the device registration, cancels any earlier run,
 * then starts a background task. For each non-blank token, that task adds a per-service result,
 * uploads a randomly filled payload, and then, only if the upload succeeded, fetches the latest
 * message back and records its data length. All progress goes into one shared result model that
 * callers poll through GetResult. The device's registration state picks which of two DataHub NSwag
 * model families is used for sending and fetching.
 */
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using IdentityManagement.Service.NSwag;
using log4net;
using Newtonsoft.Json;
using System.Diagnostics;
using System.Reflection;
using RENBETIX.Extensions.DataHub.Abstracts;

namespace LORVENIA.Base.Service.BusinessLayer.Services;

/// <summary>
/// Speedtest checks the network speed by sending ans uploading a test-data set to DataHub and than downloads this again from DataHub.
/// </summary>
public class SpeedtestService : ISpeedtestService
{
    #region Properties

    /// <summary>
    /// Supplies the authentication model that holds the auth principal and the DataHub service
    /// list; it is asked again, with forced sync, before every upload and every download.
    /// </summary>
    private readonly IDeviceAuthenticationV2Service _DeviceAuthenticationService;

    /// <summary>
    /// Source of the registration model read through RegisterDeviceModel; its state gates StartTest
    /// and selects the NSwag model family for each send and fetch.
    /// </summary>
    private readonly IDeviceRegisterService _DeviceRegisterService;

    /// <summary>
    /// Performs the DataHub send and latest-message fetch used to time upload and download.
    /// </summary>
    private readonly IDataHubBusinessService _DataHubBusinessService;

    private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

    /// <summary>
    /// Static, so one lock object is shared by every instance of this service, and the creation of
    /// the cancellation source and task is serialized across all of them.
    /// </summary>
    private static readonly object _LockStart = new();

    /// <summary>
    /// Set by the running task while it loops over tokens and cleared in its finally; a task that
    /// finds it already set throws, and that exception ends up in the result model's Message.
    /// </summary>
    private bool _IsInProgress;

    /// <summary>
    /// Replaced with a fresh model at the start of each run and then mutated in place by every
    /// step, so a caller holding it sees progress; it is null until the first run begins.
    /// </summary>
    private SpeedtestServiceSummaryResultModel _ResultModel;

    /// <summary>
    /// Taken at the start of each upload; the following download searches for messages from one
    /// hour before this moment.
    /// </summary>
    private DateTimeOffset _LastSended;

    /// <summary>
    /// Cancellation source for the current run; created under the lock in StartTest, disposed and
    /// set to null by CancelTestInternal.
    /// </summary>
    private CancellationTokenSource _SpeedtestCTS;

    /// <summary>
    /// Background task of the current run; a non-null value is what makes StartTest cancel an
    /// earlier run first.
    /// </summary>
    private Task _SpeedtestTask;

    /// <summary>
    /// 10 * 1024 * 1024 = 10,485,760 raw bytes. Base64 encoding in CreateSpeedtestModel turns this
    /// into 13,981,016 characters (ceil(10,485,760 / 3) * 4), while the upload result reports the
    /// raw figure as SizeBytes.
    /// </summary>
    private readonly int _TestSizeByte = 10 * 1024 * 1024; //10MB

    #endregion Properties

    #region Constructors

    /// <summary>
    /// Each dependency is required; a null argument throws ArgumentNullException naming that
    /// parameter.
    /// </summary>
    public SpeedtestService(IDeviceAuthenticationV2Service deviceAuthenticationV2Service,
        IDeviceRegisterService deviceRegisterService,
        IDataHubBusinessService dataHubBusinessService)
    {
        _DeviceAuthenticationService = deviceAuthenticationV2Service ?? throw new ArgumentNullException(nameof(deviceAuthenticationV2Service));
        _DeviceRegisterService = deviceRegisterService ?? throw new ArgumentNullException(nameof(deviceRegisterService));
        _DataHubBusinessService = dataHubBusinessService ?? throw new ArgumentNullException(nameof(dataHubBusinessService));
    }

    #endregion Constructors

    #region Getters and Setters

    /// <summary>
    /// Fetched anew on every access, not cached, so each state check and each call below uses
    /// whatever the register service returns at that moment.
    /// </summary>
    private RegisterDeviceModel RegisterDeviceModel => _DeviceRegisterService.GetRegisterDeviceModel();

    #endregion Getters and Setters

    #region Methods - Publich

    /// <summary>
    /// Uses the same forced-sync flag as the test steps, so the offered services match the list the
    /// upload and download will later search; a null model or null list yields an empty array.
    /// </summary>
    public IdmServiceModel[] GetDataHubServices()
    {

        IdmServiceModel[] dataHubServices = _DeviceAuthenticationService.GetAuthenticationModel(RegisterDeviceModel,
            true)?.DataHubServices;

        if (dataHubServices == null)
        {
            return Array.Empty<IdmServiceModel>();
        }

        return dataHubServices;
    }

    /// <summary>
    /// Returns the live model rather than a snapshot: null before the first StartTest, and
    /// afterwards the same instance the background task keeps updating, including IsCompleted and
    /// Message.
    /// </summary>
    public SpeedtestServiceSummaryResultModel GetResult()
    {
        return _ResultModel;
    }

    /// <summary>
    /// Returns as soon as the background task is started; results arrive only through GetResult.
    /// Errors while creating or starting the task are logged, not rethrown.
    /// </summary>
    public void StartTest(string[] dataHubServiceTokens)
    {
        if (dataHubServiceTokens == null)
        {
            throw new ArgumentNullException(nameof(dataHubServiceTokens));
        }
        // This check throws to the caller before any earlier run is touched, so a failed start
        // leaves a running test alone.
        if (RegisterDeviceModel.RegisterDeviceState == EnumRegisterDeviceState.None)
        {
            throw new BusinessLayerException(ModelTextBaseService.SpeedtestService_StartTest_Error_RegisterDeviceState_Local_Display);
        }

        // Any earlier task is cancelled and disposed before the new one is created.
        StopSpeedtestTaskIfRequired();

        lock (_LockStart)
        {
            try
            {
                _SpeedtestCTS = new CancellationTokenSource();
                _SpeedtestTask = new Task(async () =>
                {
                    try
                    {
                        // Guards against overlapping runs; the thrown exception is caught by the
                        // outer catch of this lambda and written into the existing result's
                        // Message.
                        if (_IsInProgress)
                        {
                            throw new BusinessLayerException(ModelTextBaseService.SpeedtestService_StartTest_Error_InProgress_Display);
                        }
                        try
                        {
                            _IsInProgress = true;
                            // A fresh result with an empty list is assigned before the loop, so
                            // RunSpeedtestService can add entries without a null check.
                            _ResultModel =
                                new SpeedtestServiceSummaryResultModel {SpeedtestResults = new List<SpeedtestServiceResultModel>()};
                            _logger.LORVENIAInfo(ModelTextBaseService.SpeedtestService_StartTest_Message_InProgressStart_Display);
                            // Tokens are handled one after another in array order; blank tokens
                            // are skipped and get no result entry, so the result list can be
                            // shorter than the input.
                            foreach (string dataHubToken in dataHubServiceTokens)
                            {
                                if (string.IsNullOrWhiteSpace(dataHubToken))
                                {
                                    continue;
                                }

                                // Cancellation is checked only between tokens here; a service
                                // already under test continues into its own checks inside upload
                                // and download.
                                if (_SpeedtestCTS.IsCancellationRequested)
                                {
                                    _logger.LORVENIADebug("Speedtest durch Nutzer abgebrochen.");
                                    break;
                                }

                                // Upload and download catch their own exceptions, so one failing
                                // service is recorded in its entry and the loop moves on to the
                                // next token.
                                await RunSpeedtestService(dataHubToken, _SpeedtestCTS.Token).ConfigureAwait(false);
                            }
                        }
                        finally
                        {
                            // Runs after a normal end, a break on cancellation, or an exception,
                            // so pollers waiting on IsCompleted see the run finish in each of
                            // these cases.
                            _logger.LORVENIAInfo(ModelTextBaseService.SpeedtestService_StartTest_Message_Finished_Display);
                            _ResultModel.IsCompleted = true;
                            _IsInProgress = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        _ResultModel.Message = string.Format(ModelTextBaseService.SpeedtestService_StartTest_Exception_Display,
                            ex.Message);
                        _logger.LORVENIAFatal($"{nameof(SpeedtestService)}.StartSpeedtest", ex);
                    }
                }, _SpeedtestCTS.Token);
                // The task is created cold and started explicitly; StartTest does not wait for it.
                _SpeedtestTask.Start();
                _logger.LORVENIADebug($"{nameof(SpeedtestService)}.StartSpeedtest");
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal($"{nameof(SpeedtestService)}.StartSpeedtest Task", ex);
            }
        }
    }

    public void CancelTest()
    {
        CancelTestInternal();
    }

    #endregion Methods - Publich

    #region Methods - Private

    /// <summary>
    /// Does nothing when no earlier task exists; otherwise the full cancel-and-dispose path runs.
    /// </summary>
    private void StopSpeedtestTaskIfRequired()
    {
        if (_SpeedtestTask == null) return;

        CancelTestInternal();
    }

    /// <summary>
    /// Cancels only while the task status is Running. On every path, including the early return for
    /// a missing source, the finally disposes both the source and the task and sets them to null,
    /// so the next StartTest begins from empty state. Exceptions are logged, not rethrown.
    /// </summary>
    private void CancelTestInternal()
    {
        try
        {
            try
            {
                if (_SpeedtestCTS == null)
                {
                    _logger.LORVENIADebug($"{nameof(SpeedtestService)}.{nameof(CancelTest)} cannot cancel. {nameof(_SpeedtestCTS)} is null");
                    return;
                }

                _logger.LORVENIADebug($"{nameof(SpeedtestService)}.{nameof(CancelTest)} ...");

                if (_SpeedtestTask.Status == TaskStatus.Running)
                {
                    // Order matters: signal the token, copy the flag into the result so pollers
                    // see the request, then block until the task reaches its end.
                    _SpeedtestCTS.Cancel();
                    SetResultModelCancellationRequested(_SpeedtestCTS.IsCancellationRequested);
                    _SpeedtestTask.Wait();
                }
                else
                {
                    // Any other status, for example RanToCompletion, only logs here; disposal
                    // still happens in the finally below.
                    _logger.LORVENIAError($"{nameof(SpeedtestService)}.{nameof(CancelTest)} Task läuft nicht. Kann nicht beenden. Status {{0}}", null, _SpeedtestTask.Status.ToString());
                }

                _logger.LORVENIADebug($"{nameof(SpeedtestService)}.{nameof(CancelTest)}");
            }
            finally
            {
                _SpeedtestCTS?.Dispose();
                _SpeedtestCTS = null;
                _SpeedtestTask?.Dispose();
                _SpeedtestTask = null;
                
                _logger.LORVENIAInfo($"Speedtest canceled.");
            }
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal($"{nameof(SpeedtestService)}.{nameof(CancelTest)}", ex);
        }
    }

    /// <summary>
    /// The null guard covers a cancel that arrives before any run has created a result model.
    /// </summary>
    private void SetResultModelCancellationRequested(bool isCancellationRequested)
    {
        if (_ResultModel == null) return;

        _ResultModel.IsCancellationRequested = isCancellationRequested;
        // The overall message uses the upload-canceled text whichever step was active.
        _ResultModel.Message = ModelTextBaseService.SpeedtestService_StartTest_Message_TestUpload_Canceled_Display;
    }

    /// <summary>
    /// The per-service entry is added before either step runs, so a service appears in the results
    /// even if both steps fail. Upload must precede download, because download reads the upload's
    /// IsSucceeded.
    /// </summary>
    private async Task RunSpeedtestService(string dataHubServiceToken, CancellationToken cancellationToken)
    {
        if (string.IsNullOrWhiteSpace(dataHubServiceToken))
        {
            throw new ArgumentNullException(nameof(dataHubServiceToken));
        }

        var serviceResultModel =
            new SpeedtestServiceResultModel {ServiceToken = dataHubServiceToken};
        _ResultModel.SpeedtestResults.Add(serviceResultModel);

        await RunSpeedtestUpload(serviceResultModel, cancellationToken).ConfigureAwait(false);
        await RunSpeedtestDownload(serviceResultModel, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// The upload result is attached first with a not-tested message, so pollers see it at once.
    /// Every exit ends with IsCompleted true, and failures set IsSucceeded false with the exception
    /// text instead of propagating.
    /// </summary>
    private async Task RunSpeedtestUpload(SpeedtestServiceResultModel serviceResultModel, CancellationToken cancellationToken)
    {
        var uploadResultModel = new SpeedtestUploadResultModel
        {
            Message = ModelTextBaseService.SpeedtestService_SpeedtestBaseResultModel_Message_NotTested_Display
        };
        // Stamped before the cancellation and authentication checks, so it moves even when the
        // upload stops early.
        _LastSended = DateTimeOffset.Now;

        serviceResultModel.SpeedtestUploadResult = uploadResultModel;
        try
        {
            _logger.LORVENIADebug($"{nameof(RunSpeedtestUpload)} DataHubServiceToken '{{0}}' ...", serviceResultModel.ServiceToken);

            if (cancellationToken.IsCancellationRequested)
            {
                uploadResultModel.Message = ModelTextBaseService.SpeedtestService_StartTest_Message_TestUpload_Canceled_Display;
                _logger.LORVENIAInfo($"Upload-Speedtest durch Nutzer abgebrochen. Skip download", serviceResultModel.ServiceToken);
                return;
            }

            // Forcing sync makes each step look up the current DataHub service list rather than an
            // older one.
            const bool forceDataHubSync = true;
            DeviceAuthenticationModel deviceAuthenticationModel =
                _DeviceAuthenticationService.GetAuthenticationModel(RegisterDeviceModel,
                    forceDataHubSync);
            if (deviceAuthenticationModel?.AuthPrincipalModel == null)
            {
                throw new BusinessLayerException(ModelTextBaseService.SpeedtestService_StartTest_Error_Authentication_Display);
            }
            // The token is matched case-insensitively and the first match wins; a missing list or
            // no match both lead to the ConnectionUrl error below.
            IdmServiceModel dataHubService = deviceAuthenticationModel.DataHubServices
                ?.FirstOrDefault(s =>
                    s.ServiceToken.Equals(serviceResultModel.ServiceToken, StringComparison.OrdinalIgnoreCase));
            if (string.IsNullOrWhiteSpace(dataHubService?.ConnectionUrl))
            {
                throw new BusinessLayerException(String.Format(ModelTextBaseService.SpeedtestService_StartTest_Error_ConnectionUrlNull_Display, serviceResultModel.ServiceToken));
            }

            uploadResultModel.Url = dataHubService.ConnectionUrl;

            uploadResultModel.Message = ModelTextBaseService.SpeedtestService_RunSpeedtestUpload_Message_Running_Display;
            uploadResultModel.SizeBytes = _TestSizeByte;

            // The payload is built and wrapped before the stopwatch starts, so random generation,
            // base64 and JSON serialization are excluded from Duration.
            SpeedtestModel speedtestModel = CreateSpeedtestModel();
            Type speedtestModelType = speedtestModel.GetType();
            // Declared outside the inner try so its finally can record Duration even when sending
            // throws; a failure before Start leaves Duration at zero.
            var stopWatch = new Stopwatch();
            try
            {
                _logger.LORVENIADebug($"{nameof(RunSpeedtestUpload)}. DataHubUrl '{{0}}' ...", dataHubService.ConnectionUrl);
                // Secondary devices send with the TService NSwag model; every other state uses the
                // DataHub.Service.NSwag model. The timed section is the same in both branches.
                if (RegisterDeviceModel.RegisterDeviceState == EnumRegisterDeviceState.Secondary)
                {
                    //stop watch to calculate upload speed
                    //Without Preparing Message for sending,
                    List<DataHub.Service.TService.NSwag.DataHubSendMessagesDataModel> preparedEvents = CreateDataHubSendMessageDataModel<DataHub.Service.TService.NSwag.DataHubSendMessagesDataModel>(speedtestModel);
                    stopWatch.Start();

                    SendSpeedtestModelToDataHubV2(cancellationToken,
                        deviceAuthenticationModel.AuthPrincipalModel, preparedEvents,
                        speedtestModelType, dataHubService);

                }
                else
                {
                    //stop watch to calculate upload speed
                    //Without Preparing Message for sending,
                    List<DataHub.Service.NSwag.DataHubSendMessagesDataModel> preparedEvents = CreateDataHubSendMessageDataModel<DataHub.Service.NSwag.DataHubSendMessagesDataModel>(speedtestModel);
                    stopWatch.Start();

                    SendSpeedtestModelToDataHubV2(cancellationToken,
                        deviceAuthenticationModel.AuthPrincipalModel, preparedEvents,
                        speedtestModelType, dataHubService);
                }

                // Success is marked only when the send call returns without throwing.
                uploadResultModel.Message = ModelTextBaseService.SpeedtestService_StartTest_Message_TestUpload_Success_Display;
                uploadResultModel.IsSucceeded = true;
            }
            finally
            {
                stopWatch.Stop();
                uploadResultModel.Duration = stopWatch.Elapsed;
            }

            _logger.LORVENIADebug($"{nameof(SendSpeedtestModelToDataHubV2)}. DataHubUrl '{{0}}' finished", dataHubService.ConnectionUrl);
            // Speed is read from the result model, which derives it from the recorded size and
            // duration, and logged with two decimals.
            _logger.LORVENIAInfo(
                $"Speedtest-Upload erfolgreich. Dauer: {{0}} sek Speed: {{1}} MBit/s Bytes: {{2}} Url: '{{3}}'",
                uploadResultModel.Duration?.TotalSeconds.ToString("N2"),
                uploadResultModel.SpeedMegabitPerSecond?.ToString("N2"),
                uploadResultModel.SizeBytes.ToString(), uploadResultModel.Url);
        }
        catch (UpdateRequiredBusinessLayerException bex)
        {
            uploadResultModel.IsSucceeded = false;
            uploadResultModel.Message = bex.Message;
            _logger.LORVENIAFatal($"{nameof(SpeedtestService)}.{nameof(RunSpeedtestUpload)} ServiceToken '{serviceResultModel.ServiceToken}'", bex);
        }
        catch (Exception ex)
        {
            uploadResultModel.IsSucceeded = false;
            uploadResultModel.Message = ex.Message;
            _logger.LORVENIAFatal($"{nameof(SpeedtestService)}.{nameof(RunSpeedtestUpload)} ServiceToken '{serviceResultModel.ServiceToken}'", ex);
        }
        finally
        {
            uploadResultModel.IsCompleted = true;
        }
    }

    /// <summary>
    /// Runs for every service, but only performs a fetch when the upload succeeded; otherwise it
    /// returns with the not-tested message and IsCompleted still set by the finally.
    /// </summary>
    private async Task RunSpeedtestDownload(SpeedtestServiceResultModel serviceResultModel, CancellationToken cancellationToken)
    {
        var downloadResultModel = new SpeedtestDownloadResultModel()
        {
            Message = ModelTextBaseService.SpeedtestService_SpeedtestBaseResultModel_Message_NotTested_Display
        };
        serviceResultModel.SpeedtestDownloadResult = downloadResultModel;
        try
        {
            if (!serviceResultModel.SpeedtestUploadResult.IsSucceeded)
            {
                _logger.LORVENIAInfo($"Download-Speedtest DataHubServiceToken '{{0}}' failed. Skip download", serviceResultModel.ServiceToken);
                return;
            }

            _logger.LORVENIADebug($"{nameof(RunSpeedtestDownload)} DataHubServiceToken '{{0}}' ...", serviceResultModel.ServiceToken);
            if (cancellationToken.IsCancellationRequested)
            {
                downloadResultModel.Message = ModelTextBaseService.SpeedtestService_StartTest_Message_TestDownload_Canceled_Display;
                _logger.LORVENIAInfo($"Download-Speedtest durch Nutzer abgebrochen. Skip download", serviceResultModel.ServiceToken);
                return;
            }

            const bool forceDataHubSync = true;
            DeviceAuthenticationModel deviceAuthenticationModel =
                _DeviceAuthenticationService.GetAuthenticationModel(RegisterDeviceModel,
                    forceDataHubSync);
            if (deviceAuthenticationModel?.AuthPrincipalModel == null)
            {
                throw new BusinessLayerException(ModelTextBaseService.SpeedtestService_StartTest_Error_Authentication_Display);
            }
            IdmServiceModel dataHubService = deviceAuthenticationModel.DataHubServices
                ?.FirstOrDefault(s =>
                    s.ServiceToken.Equals(serviceResultModel.ServiceToken, StringComparison.OrdinalIgnoreCase));
            if (string.IsNullOrWhiteSpace(dataHubService?.ConnectionUrl))
            {
                throw new BusinessLayerException(String.Format(ModelTextBaseService.SpeedtestService_StartTest_Error_ConnectionUrlNull_Display, serviceResultModel.ServiceToken));
            }
       
            downloadResultModel.Url = dataHubService.ConnectionUrl;

            downloadResultModel.Message = ModelTextBaseService.SpeedtestService_RunSpeedtestDownload_Message_Running_Display;

            // Asks DataHub for the same model type the upload sent.
            Type speedtestModelType = typeof(SpeedtestModel);
            var stopWatch = new Stopwatch();
            try
            {
                _logger.LORVENIADebug($"{nameof(RunSpeedtestDownload)}. DataHubUrl '{{0}}' ...",
                    dataHubService.ConnectionUrl);

                // Here the stopwatch starts before the branch, so Duration covers the fetch call
                // and reading its result.
                stopWatch.Start();

                //set size after downloaded data from DataHub: the length of the message data it returned.
                if (RegisterDeviceModel.RegisterDeviceState == EnumRegisterDeviceState.Secondary)
                {
                    // Unlike upload, the size is measured from what came back: the returned
                    // model's Data length, or 0 when Data is null.
                    downloadResultModel.SizeBytes = GetSpeedtestModelFromDataHubV2<DataHub.Service.TService.NSwag.DataModel>(cancellationToken,
                    deviceAuthenticationModel.AuthPrincipalModel, speedtestModelType, dataHubService).Data?.Length ?? 0;
                }
                else {

                    downloadResultModel.SizeBytes = GetSpeedtestModelFromDataHubV2<DataHub.Service.NSwag.DataModel>(cancellationToken,
                        deviceAuthenticationModel.AuthPrincipalModel, speedtestModelType, dataHubService).Data?.Length ?? 0;
                }


                downloadResultModel.Message = ModelTextBaseService.SpeedtestService_StartTest_Message_TestDownload_Success_Display;
                downloadResultModel.IsSucceeded = true;
            }
            finally
            {
                stopWatch.Stop();
                downloadResultModel.Duration = stopWatch.Elapsed;
            }

            _logger.LORVENIADebug($"{nameof(RunSpeedtestDownload)}. DataHubUrl '{{0}}' finished", dataHubService.ConnectionUrl);
            _logger.LORVENIAInfo(
                $"Speedtest-Download erfolgreich. Dauer: {{0}} sek Speed: {{1}} MBit/s Bytes: {{2}} Url: '{{3}}'",
                downloadResultModel.Duration?.TotalSeconds.ToString("N2"),
                downloadResultModel.SpeedMegabitPerSecond?.ToString("N2"),
                downloadResultModel.SizeBytes.ToString(), downloadResultModel.Url);
        }
        catch (Exception ex)
        {
            downloadResultModel.IsSucceeded = false;
            downloadResultModel.Message = ex.Message;
            _logger.LORVENIAFatal($"{nameof(SpeedtestService)}.{nameof(RunSpeedtestDownload)} ServiceToken '{serviceResultModel.ServiceToken}'", ex);
        }
        finally
        {
            downloadResultModel.IsCompleted = true;
        }
    }

    /// <summary>
    /// A new Random fills the buffer on each call, so every run sends different content. The bytes
    /// travel as a base64 string inside the model's Data.
    /// </summary>
    private SpeedtestModel CreateSpeedtestModel()
    {
        Random random = new();
        var bytes = new byte[_TestSizeByte];
        random.NextBytes(bytes);

        var speedtestModel = new SpeedtestModel
        {
            Data = Convert.ToBase64String(bytes)
        };

        return speedtestModel;
    }

    /// <summary>
    /// Serializes the model with null properties omitted and wraps it as the only element of a
    /// list. The static DataHubBusinessService helper stamps it with the current time.
    /// </summary>
    private List<T> CreateDataHubSendMessageDataModel<T>(SpeedtestModel speedtestModel)
    {
        var jsonSerializerSettings = new JsonSerializerSettings {NullValueHandling = NullValueHandling.Ignore};
        T preparedDataHubDataModel = DataHubBusinessService.CreateDataHubSendDataModel<T>(JsonConvert.SerializeObject(speedtestModel, jsonSerializerSettings), DateTimeOffset.Now, null);
        List<T> preparedDataHubDataModels = new List<T>{preparedDataHubDataModel};

        return preparedDataHubDataModels;
    }

    /// <summary>
    /// Checks its arguments in order: principal, type, URL, then a non-empty event list. It then
    /// sends to exactly one service and treats a null return from SendMessages as failure.
    /// </summary>
    private void SendSpeedtestModelToDataHubV2<T>(CancellationToken cancellationToken,
        AuthPrincipalModel authPrincipalModel, List<T> eventsToSend,
        Type sendModelType, IdmServiceModel dataHubService)
    {
        if (authPrincipalModel == null)
        {
            throw new ArgumentNullException(nameof(authPrincipalModel));
        }

        if (sendModelType == null)
        {
            throw new ArgumentNullException(nameof(sendModelType));
        }
        if (string.IsNullOrWhiteSpace(dataHubService?.ConnectionUrl))
        {
            throw new ArgumentNullException(nameof(dataHubService.ConnectionUrl));
        }

        if (eventsToSend == null || eventsToSend.Count <= 0)
        {
            throw new ArgumentNullException(nameof(eventsToSend));
        }

        // Wrapping the single service in an array restricts the send to the service under test.
        IdmServiceModel[] sendToDataHubs = { dataHubService };
        IdmServiceModel usedDataHubService = _DataHubBusinessService.SendMessages<T>(authPrincipalModel, 
            sendToDataHubs, sendModelType, eventsToSend, nameof(SpeedtestService), cancellationToken);

        if (usedDataHubService == null)
        {
            throw new BusinessLayerException("SendMessages usedDataHubService null.");
        }
    }

    /// <summary>
    /// Fetches the latest message of the given type from this one service, starting one hour before
    /// the last upload began. For example, an upload started at 14:30 searches from 13:30. A null
    /// result throws "No data found", which the download step records as its message.
    /// </summary>
    private T GetSpeedtestModelFromDataHubV2<T>(CancellationToken cancellationToken,
        AuthPrincipalModel authPrincipalModel, Type getModelType, IdmServiceModel dataHubService) where T : IDataHubModel
    {
        if (authPrincipalModel == null)
        {
            throw new ArgumentNullException(nameof(authPrincipalModel));
        }

        if (getModelType == null)
        {
            throw new ArgumentNullException(nameof(getModelType));
        }

        if (string.IsNullOrWhiteSpace(dataHubService?.ConnectionUrl))
        {
            throw new ArgumentNullException(nameof(dataHubService.ConnectionUrl));
        }

        IdmServiceModel[] sendToDataHubs = { dataHubService };
        // The hour before the upload start is the window searched for the uploaded message.
        DateTimeOffset fromDateTimeOffset = _LastSended.AddHours(-1);

        T dataHubModel =
            _DataHubBusinessService.GetLatestMessageFromAllDataHubs<T>(authPrincipalModel,
                sendToDataHubs, getModelType, fromDateTimeOffset, nameof(SpeedtestService), cancellationToken);

        if (dataHubModel == null)
        {
            throw new BusinessLayerException("No data found");
        }

        return dataHubModel;
    }

    #endregion Methods - Private
}
