/*
 * Runs one remote-triggered firmware update and reports each stage as a RemoteProgressModel to the
 * data hub under the progress path "/LORVENIA/FirmwareUpdate". ExecuteAsync wraps
 * InternalExecuteAsync, which takes the feed from the stored settings, checks it for a new
 * version, downloads it, starts processing of the uploaded files and polls the firmware service
 * once per second until preparation completes. A failure reported by the firmware service ends
 * through SendFirmwareUpdateFailed with an Error message at 100% and the Failed result, while a
 * thrown exception becomes Error with no progress message. On success the expected version is
 * stored with a pending final message before the reboot is requested.
 */
using System.Reflection;

using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;

using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.FirmwareUpdate;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

using RENBETIX.Extensions.DataHub.Abstracts;

namespace LORVENIA.Base.Service.BusinessLayer.Handlers.FirmwareUpdate
{
    /// <summary>
    /// Handler for firmware update progress executing
    /// </summary>
    public class FirmwareUpdateRemoteProgressExecuteHandler : IFirmwareUpdateRemoteProgressExecuteHandler
    {
        /// <summary>
        /// Collaborators are set once by the constructor; all progress tracking of a run lives in
        /// locals, so the instance holds no state between runs.
        /// </summary>
        private readonly IFirmwareService                       _FirmwareService;
        private readonly IDataHubEventSendHandler               _DataHubEventSendHandler;
        private readonly IFirmwareUpdateSettingGetHandler       _FirmwareUpdateSettingGetHandler;
        private readonly IFirmwareUpdateStateUpdateHandler      _FirmwareUpdateStateUpdateHandler;
        private readonly IRebootService                         _RebootService;

        /// <summary>
        /// The logger
        /// </summary>
        private static readonly log4net.ILog _Logger = log4net.LogManager.GetLogger(
             Assembly.GetEntryAssembly(),
             GlobalConst.LoggerNameService
        );

        /// <summary>
        /// Initializes a new instance of the <see cref="FirmwareUpdateRemoteProgressExecuteHandler"/> class.
        /// </summary>
        /// <param name="firmwareService">The firmware service.</param>
        /// <param name="dataHubEventSendHandler">The data hub event send handler.</param>
        /// <param name="firmwareUpdateSettingGetHandler">The firmware update setting get handler.</param>
        /// <param name="firmwareUpdateStateUpdateHandler">The firmware update state update handler.</param>
        /// <param name="rebootService">The reboot service.</param>
        public FirmwareUpdateRemoteProgressExecuteHandler
        (
            IFirmwareService                        firmwareService,
            IDataHubEventSendHandler                dataHubEventSendHandler,
            IFirmwareUpdateSettingGetHandler        firmwareUpdateSettingGetHandler,
            IFirmwareUpdateStateUpdateHandler       firmwareUpdateStateUpdateHandler,
            IRebootService                          rebootService
        )
        {
            _FirmwareService                    = firmwareService                       ?? throw new ArgumentNullException(nameof(firmwareService));
            _DataHubEventSendHandler            = dataHubEventSendHandler               ?? throw new ArgumentNullException(nameof(dataHubEventSendHandler));
            _FirmwareUpdateSettingGetHandler    = firmwareUpdateSettingGetHandler       ?? throw new ArgumentNullException(nameof(firmwareUpdateSettingGetHandler));
            _FirmwareUpdateStateUpdateHandler   = firmwareUpdateStateUpdateHandler      ?? throw new ArgumentNullException(nameof(firmwareUpdateStateUpdateHandler));
            _RebootService                      = rebootService                         ?? throw new ArgumentNullException(nameof(rebootService));
        }

        /// <inheritdoc />
        public async Task<EnumWorkerServiceResult> ExecuteAsync()
        {
            _Logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(FirmwareUpdateRemoteProgressExecuteHandler), nameof(ExecuteAsync));

            // Any exception from the run is logged and mapped to Error, including the
            // BusinessLayerException the settings lookup throws when no settings row exists;
            // unlike the Failed path, no Error progress reaches the data hub then.
            try
            {
                return await InternalExecuteAsync().ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                _Logger.LORVENIAError($"{nameof(FirmwareUpdateRemoteProgressExecuteHandler)}.{nameof(ExecuteAsync)} failed.", ex);
                return EnumWorkerServiceResult.Error;
            }
            finally
            {
                _Logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(FirmwareUpdateRemoteProgressExecuteHandler), nameof(ExecuteAsync));
            }
        }

        private async Task<EnumWorkerServiceResult> InternalExecuteAsync()
        {
            // Beta is used only when the settings handler returns null; an exception from the
            // lookup goes straight to the catch in ExecuteAsync.
            var firmwareFeed = GetSelectedFirmwareFeed();

            _Logger.LORVENIADebug("{0}.{1} FirmwareFeed '{2}'", nameof(FirmwareUpdateRemoteProgressExecuteHandler), nameof(InternalExecuteAsync), firmwareFeed.ToString());

            // Percentages rise from 10 (checking) to 15 (download starting), then follow what the
            // firmware service reports during preparation; final outcomes are sent at 100, except
            // the reboot notice, which keeps the service's percentage.
            var remoteProgressModel = RemoteProgressModel.CreateModel(
                progress: "/LORVENIA/FirmwareUpdate",
                message: "Prüfe auf neue Firmwareversion ...",
                stateInPercent: 10,
                state: RENBETIX.Extensions.Notification.Abstracts.Enums.RemoteProgressStateEnum.Pending
            );

            // Only this first send asks the data hub handler to force authentication if required;
            // every later send uses the default false.
            TrySendRemoteProgressToDataHub(remoteProgressModel, forceAuthenticationIfRequired: true);

            var checkUpdateModel = _FirmwareService.CheckForUpdate(firmwareFeed);

            // A null check result and an unsuccessful one both end with Failed; the first uses a
            // fixed German text, the second the service's own message.
            if (checkUpdateModel == null)
            {
                _Logger.LORVENIAError("{0}.{1} CheckForUpdate returned null. FirmwareFeed '{2}'", null, nameof(FirmwareUpdateRemoteProgressExecuteHandler), nameof(InternalExecuteAsync), firmwareFeed.ToString());
                return SendFirmwareUpdateFailed("Prüfen auf neue Firmwareversion fehlgeschlagen.");
            }

            _Logger.LORVENIADebug("{0}.{1} CheckForUpdate IsSucceeded '{2}' NewVersionFound '{3}' Message '{4}'",
                nameof(FirmwareUpdateRemoteProgressExecuteHandler),
                nameof(InternalExecuteAsync),
                checkUpdateModel.IsSucceeded.ToString(),
                checkUpdateModel.NewVersionFound.ToString(),
                checkUpdateModel.Message);

            if (!checkUpdateModel.IsSucceeded)
            {
                return SendFirmwareUpdateFailed(checkUpdateModel.Message);
            }

            // Finding no newer version is a normal outcome: the service's message is reported as
            // Success at 100% and the result is Ok, so nothing is downloaded or rebooted.
            if (!checkUpdateModel.NewVersionFound)
            {
                remoteProgressModel = RemoteProgressModel.CreateModel(
                    progress: "/LORVENIA/FirmwareUpdate",
                    message: checkUpdateModel.Message,
                    stateInPercent: 100,
                    state: RENBETIX.Extensions.Notification.Abstracts.Enums.RemoteProgressStateEnum.Success
                );

                TrySendRemoteProgressToDataHub(remoteProgressModel);
                return EnumWorkerServiceResult.Ok;
            }

            remoteProgressModel = RemoteProgressModel.CreateModel(
                progress: "/LORVENIA/FirmwareUpdate",
                message: "Firmwareversion gefunden. Download wird gestartet ...",
                stateInPercent: 15,
                state: RENBETIX.Extensions.Notification.Abstracts.Enums.RemoteProgressStateEnum.Pending
            );

            TrySendRemoteProgressToDataHub(remoteProgressModel);

            // Download, file processing and polling run strictly in order: ProcessUploadFiles is
            // called only after the download task completes, and the polling that follows reads
            // the outcome of that processing.
            await _FirmwareService.DownloadLatestFirmwareAsync(firmwareFeed).ConfigureAwait(false);

            _FirmwareService.ProcessUploadFiles();

            FirmwareUpdateResultModel firmwareUpdateResultModel = await WaitForFirmwareUpdatePreparationAsync().ConfigureAwait(false);

            if (firmwareUpdateResultModel == null)
            {
                return SendFirmwareUpdateFailed("Firmwareupdate konnte nicht gestartet werden.");
            }

            // A completed but unsuccessful preparation ends with Failed and the message from the
            // firmware service.
            if (!firmwareUpdateResultModel.IsSucceeded)
            {
                return SendFirmwareUpdateFailed(firmwareUpdateResultModel.Message);
            }

            // The pending final-message state is written before the reboot so it is already stored
            // when the device restarts; a blank expected version or a failed write is only logged,
            // and the reboot still follows.
            SaveFinalMessagePending(firmwareUpdateResultModel.ExpectedVersion);

            // This notice stays Pending and keeps the service's percentage, since the reboot is
            // still to come.
            remoteProgressModel = RemoteProgressModel.CreateModel(
                progress: "/LORVENIA/FirmwareUpdate",
                message: "Firmware vorbereitet. Gerät wird neu gestartet ...",
                stateInPercent: firmwareUpdateResultModel.StateInPercent,
                state: RENBETIX.Extensions.Notification.Abstracts.Enums.RemoteProgressStateEnum.Pending
            );

            TrySendRemoteProgressToDataHub(remoteProgressModel);

            // Reboot is requested after every progress send of this run; the Ok result is returned
            // only once Reboot itself returns.
            _RebootService.Reboot(nameof(FirmwareUpdateRemoteProgressExecuteHandler));

            _Logger.LORVENIAInfo("{0}.{1} Firmware prepared successfully. Reboot requested.", nameof(FirmwareUpdateRemoteProgressExecuteHandler), nameof(InternalExecuteAsync));

            return EnumWorkerServiceResult.Ok;
        }

        /// <summary>
        /// Reads FeedNameAutoUpdate from the stored settings; the settings handler returns null
        /// after a database-migration exception, and that case falls back to Beta.
        /// </summary>
        private RENBETIX.Extensions.LORVENIA.Abstracts.Enums.FirmwareFeedEnum GetSelectedFirmwareFeed()
        {
            var firmwareUpdateSettingModel = _FirmwareUpdateSettingGetHandler.Get();

            if (firmwareUpdateSettingModel == null)
            {
                _Logger.LORVENIADebug("{0}.{1} FirmwareUpdateSettingModel null. Use default FirmwareFeed '{2}'", nameof(FirmwareUpdateRemoteProgressExecuteHandler), nameof(GetSelectedFirmwareFeed), RENBETIX.Extensions.LORVENIA.Abstracts.Enums.FirmwareFeedEnum.Beta.ToString());
                return RENBETIX.Extensions.LORVENIA.Abstracts.Enums.FirmwareFeedEnum.Beta;
            }

            _Logger.LORVENIADebug("{0}.{1} FirmwareFeed '{2}'", nameof(FirmwareUpdateRemoteProgressExecuteHandler), nameof(GetSelectedFirmwareFeed), firmwareUpdateSettingModel.FeedNameAutoUpdate.ToString());

            return firmwareUpdateSettingModel.FeedNameAutoUpdate;
        }

        /// <summary>
        /// Polls GetRunUploadResult once per second. Null readings are skipped without sending;
        /// each non-null reading becomes a progress model that is sent only when it differs from
        /// the last one sent, and the loop returns the first reading whose IsCompleted is true.
        /// Example: readings of 40% "A", 40% "A", 60% "B" produce two sends, not three.
        /// </summary>
        private async Task<FirmwareUpdateResultModel> WaitForFirmwareUpdatePreparationAsync()
        {
            RemoteProgressModel lastRemoteProgressModel = null;

            while (true)
            {
                var firmwareUpdateResultModel = _FirmwareService.GetRunUploadResult();

                if (firmwareUpdateResultModel == null)
                {
                    await Task.Delay(TimeSpan.FromSeconds(1)).ConfigureAwait(false);
                    continue;
                }

                var currentRemoteProgressModel = CreatePreparationProgress(firmwareUpdateResultModel);

                if (!IsSameProgress(currentRemoteProgressModel, lastRemoteProgressModel))
                {
                    TrySendRemoteProgressToDataHub(currentRemoteProgressModel);
                    // The baseline is updated after each send attempt, so a repeated reading is
                    // compared with the last message that was attempted.
                    lastRemoteProgressModel = currentRemoteProgressModel;
                }

                _Logger.LORVENIATraceFormat("{0}.{1} wait for completing process firmwareupdate files. IsCompleted '{2}', IsSucceeded '{3}' StateInPercent '{4}' Message '{5}'",
                    nameof(FirmwareUpdateRemoteProgressExecuteHandler),
                    nameof(WaitForFirmwareUpdatePreparationAsync),
                    firmwareUpdateResultModel.IsCompleted.ToString(),
                    firmwareUpdateResultModel.IsSucceeded.ToString(),
                    firmwareUpdateResultModel.StateInPercent.ToString(),
                    firmwareUpdateResultModel.Message);

                if (firmwareUpdateResultModel.IsCompleted)
                {
                    return firmwareUpdateResultModel;
                }

                await Task.Delay(TimeSpan.FromSeconds(1)).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Maps a poll reading to a progress model in three cases: completed and succeeded stays
        /// Pending with the reported percentage, leaving the final notice to InternalExecuteAsync;
        /// completed and failed becomes Error at 100%; not yet completed is Pending with the
        /// reported percentage, so 45% is sent as 45%.
        /// </summary>
        private RemoteProgressModel CreatePreparationProgress(FirmwareUpdateResultModel firmwareUpdateResultModel)
        {
            if (firmwareUpdateResultModel.IsCompleted && firmwareUpdateResultModel.IsSucceeded)
            {
                return RemoteProgressModel.CreateModel(
                    progress: "/LORVENIA/FirmwareUpdate",
                    message: firmwareUpdateResultModel.Message,
                    stateInPercent: firmwareUpdateResultModel.StateInPercent,
                    state: RENBETIX.Extensions.Notification.Abstracts.Enums.RemoteProgressStateEnum.Pending
                );
            }

            RENBETIX.Extensions.Notification.Abstracts.Enums.RemoteProgressStateEnum state =
                RENBETIX.Extensions.Notification.Abstracts.Enums.RemoteProgressStateEnum.Pending;

            // The reported percentage is kept for an unfinished run and replaced by 100 once a run
            // completes in this branch.
            int stateInPercent = firmwareUpdateResultModel.StateInPercent;

            if (firmwareUpdateResultModel.IsCompleted)
            {
                state = firmwareUpdateResultModel.IsSucceeded
                    ? RENBETIX.Extensions.Notification.Abstracts.Enums.RemoteProgressStateEnum.Success
                    : RENBETIX.Extensions.Notification.Abstracts.Enums.RemoteProgressStateEnum.Error;

                stateInPercent = 100;
            }

            return RemoteProgressModel.CreateModel(
                progress: "/LORVENIA/FirmwareUpdate",
                message: firmwareUpdateResultModel.Message,
                stateInPercent: stateInPercent,
                state: state
            );
        }

        /// <summary>
        /// Returns false when either model is null, so the first poll reading is always sent;
        /// otherwise two models count as equal only when message (ordinal, case-sensitive),
        /// percentage and state all match.
        /// </summary>
        private bool IsSameProgress(RemoteProgressModel currentProgressModel, RemoteProgressModel lastProgressModel)
        {
            if (currentProgressModel == null || lastProgressModel == null)
            {
                return false;
            }

            return string.Equals(currentProgressModel.Message, lastProgressModel.Message, StringComparison.Ordinal)
                   && currentProgressModel.StateInPercent == lastProgressModel.StateInPercent
                   && currentProgressModel.State == lastProgressModel.State;
        }

        /// <summary>
        /// Writes a state record holding the current local time, the expected version, Success
        /// false, FinalMessagePending true and FinalMessageSent false through the state update
        /// handler. A blank expected version skips the write with a warning, and a failed write is
        /// logged without rethrowing, so neither case stops the reboot that follows.
        /// </summary>
        private void SaveFinalMessagePending(string expectedVersion)
        {
            if (string.IsNullOrWhiteSpace(expectedVersion))
            {
                _Logger.LORVENIAWarn("{0}.{1} ExpectedVersion null or empty.", nameof(FirmwareUpdateRemoteProgressExecuteHandler), nameof(SaveFinalMessagePending));
                return;
            }

            var state = new LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.FirmwareUpdate.FirmwareUpdateStateModel
            {
                LastExecute         = DateTimeOffset.Now,
                Success             = false,
                ExpectedVersion     = expectedVersion,
                FinalMessagePending = true,
                FinalMessageSent    = false
            };

            try
            {
                _FirmwareUpdateStateUpdateHandler.Update(state);
            }
            catch (Exception ex)
            {
                _Logger.LORVENIAError("{0}.{1} ExpectedVersion '{2}'", ex, nameof(FirmwareUpdateRemoteProgressExecuteHandler), nameof(SaveFinalMessagePending), expectedVersion);
                return;
            }

            _Logger.LORVENIAInfo("{0}.{1} ExpectedVersion '{2}'", nameof(FirmwareUpdateRemoteProgressExecuteHandler), nameof(SaveFinalMessagePending), expectedVersion);
        }

        /// <summary>
        /// Reports a failure as Error at 100% and returns Failed; a null or whitespace message is
        /// replaced by a generic German failure text, so this path never sends an empty message.
        /// </summary>
        private EnumWorkerServiceResult SendFirmwareUpdateFailed(string message)
        {
            if (string.IsNullOrWhiteSpace(message))
            {
                message = "Firmwareupdate fehlgeschlagen.";
            }

            _Logger.LORVENIAWarn("{0}.{1} Message '{2}'", nameof(FirmwareUpdateRemoteProgressExecuteHandler), nameof(SendFirmwareUpdateFailed), message);

            var remoteProgressModel = RemoteProgressModel.CreateModel(
                progress: "/LORVENIA/FirmwareUpdate",
                message: message,
                stateInPercent: 100,
                state: RENBETIX.Extensions.Notification.Abstracts.Enums.RemoteProgressStateEnum.Error
            );

            TrySendRemoteProgressToDataHub(remoteProgressModel);

            return EnumWorkerServiceResult.Failed;
        }

        /// <summary>
        /// Sends the model with this class's name as the sender; a result other than Ok is logged
        /// as a warning and then ignored, so a failed progress send does not stop the update
        /// itself.
        /// </summary>
        private void TrySendRemoteProgressToDataHub(RemoteProgressModel remoteProgressModel, bool forceAuthenticationIfRequired = false)
        {
            var result = _DataHubEventSendHandler.Send(
                remoteProgressModel,
                nameof(FirmwareUpdateRemoteProgressExecuteHandler),
                forceAuthenticationIfRequired,
                null);

            if (result != EnumWorkerServiceResult.Ok)
            {
                _Logger.LORVENIAWarn(
                    "RemoteProgress.SendRemoteProgressToDataHub failed. Result '{0}' State '{1}' StateInPercent '{2}' Message '{3}'",
                    result.ToString(),
                    remoteProgressModel.State.ToString(),
                    remoteProgressModel.StateInPercent.ToString(),
                    remoteProgressModel.Message
                );

                return;
            }

            _Logger.LORVENIAInfo(
                "RemoteProgress.SendRemoteProgressToDataHub State '{0}' StateInPercent '{1}' Message '{2}'",
                remoteProgressModel.State.ToString(),
                remoteProgressModel.StateInPercent.ToString(),
                remoteProgressModel.Message
            );
        }
    }
}
