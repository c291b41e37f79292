/*
 * Reports the final result of a firmware update once and then marks that report as sent. Send
 * checks the source and wraps InternalSend, turning any exception into Failed. InternalSend reads
 * the stored update state and stops with Skipped unless a final message is pending. It then
 * compares the installed version with the expected one and sends a 100 percent progress model,
 * either Succeeded or Error, through the data hub. Only after a successful send does it write a
 * new state with the pending flag cleared and the sent flag set; otherwise the stored state is
 * left as it was.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.FirmwareUpdate;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.FirmwareUpdate;
using RENBETIX.Extensions.Notification.Abstracts.Enums;
using RENBETIX.Extensions.DataHub.Abstracts;
using log4net;
using System;
using System.Reflection;
using static LORVENIA.Base.Service.Globals.GlobalConst;

namespace LORVENIA.Base.Service.BusinessLayer.Handlers.FirmwareUpdate
{
    /// <summary>
    /// Sends final firmware update remote progress.
    /// </summary>
    public class FirmwareUpdateFinalProgressSendHandler : IFirmwareUpdateFinalProgressSendHandler
    {
        #region fields

        /// <summary>
        /// Reads the stored update state, which says whether a final message is pending and which
        /// version is expected.
        /// </summary>
        private readonly IFirmwareUpdateStateGetHandler _FirmwareUpdateStateGetHandler;
        /// <summary>
        /// Writes the state back once the final message has gone out.
        /// </summary>
        private readonly IFirmwareUpdateStateUpdateHandler _FirmwareUpdateStateUpdateHandler;
        private readonly IFirmwareversionGetHandler _FirmwareversionGetHandler;
        /// <summary>
        /// Delivers the progress model, and its result decides whether the state is saved.
        /// </summary>
        private readonly IDataHubEventSendHandler _DataHubEventSendHandler;

        /// <summary>
        /// The general logging instance for the whole service.
        /// </summary>
        private static readonly ILog _Logger = LogManager.GetLogger(Assembly.GetEntryAssembly() ,LoggerNameService);

        #endregion

        #region contructor

        public FirmwareUpdateFinalProgressSendHandler(
            IFirmwareUpdateStateGetHandler firmwareUpdateStateGetHandler,
            IFirmwareUpdateStateUpdateHandler firmwareUpdateStateUpdateHandler,
            IFirmwareversionGetHandler firmwareversionGetHandler,
            IDataHubEventSendHandler dataHubEventSendHandler)
        {
            _FirmwareUpdateStateGetHandler = firmwareUpdateStateGetHandler ?? throw new ArgumentNullException(nameof(firmwareUpdateStateGetHandler));
            _FirmwareUpdateStateUpdateHandler = firmwareUpdateStateUpdateHandler ?? throw new ArgumentNullException(nameof(firmwareUpdateStateUpdateHandler));
            _FirmwareversionGetHandler = firmwareversionGetHandler ?? throw new ArgumentNullException(nameof(firmwareversionGetHandler));
            _DataHubEventSendHandler = dataHubEventSendHandler ?? throw new ArgumentNullException(nameof(dataHubEventSendHandler));
        }

        #endregion

        #region public

        /// <summary>
        /// Returns Skipped, Succeeded, Failed, or whatever non-success result the data hub send
        /// gave back.
        /// </summary>
        public EnumWorkerServiceResult Send(string source)
        {
            _Logger.LORVENIATraceFormat("Enter {0}.{1} Source '{2}' ...", nameof(FirmwareUpdateFinalProgressSendHandler), nameof(Send), source);

            // This check sits outside the try, so a null or whitespace source throws to the caller
            // instead of becoming Failed.
            if (string.IsNullOrWhiteSpace(source))
            {
                throw new ArgumentNullException(nameof(source));
            }

            try
            {
                return InternalSend(source);
            }
            catch (Exception ex)
            {
                _Logger.LORVENIAError("FirmwareUpdateFinalProgressSendHandler.Send failed.", ex);
                return EnumWorkerServiceResult.Failed;
            }
            finally
            {
                _Logger.LORVENIATraceFormat("Leave {0}.{1} Source '{2}'", nameof(FirmwareUpdateFinalProgressSendHandler), nameof(Send), source);
            }
        }

        #endregion

        #region internals

        private EnumWorkerServiceResult InternalSend(string source)
        {
            var firmwareUpdateState = _FirmwareUpdateStateGetHandler.Get(null);

            // A missing state and a state without a pending final message are treated the same
            // way: nothing is sent and nothing is saved.
            if (firmwareUpdateState is null || !firmwareUpdateState.FinalMessagePending)
            {
                _Logger.LORVENIADebug("{0}.{1} Source '{2}' No final firmware update message pending.",
                    nameof(FirmwareUpdateFinalProgressSendHandler), nameof(InternalSend), source);
                return EnumWorkerServiceResult.Skipped;
            }

            var currentFirmwareVersion = _FirmwareversionGetHandler.Get();

            // The comparison ignores case, so "1.2.0A" installed against "1.2.0a" expected counts
            // as success. Because string.Equals treats two nulls as equal, a null current version
            // with a null expected version also counts as success.
            var success = string.Equals(
                currentFirmwareVersion,
                firmwareUpdateState.ExpectedVersion,
                StringComparison.OrdinalIgnoreCase);

            _Logger.LORVENIADebug("{0}.{1} Source '{2}' ExpectedVersion '{3}' CurrentVersion '{4}'",
                nameof(FirmwareUpdateFinalProgressSendHandler), nameof(InternalSend), source,
                firmwareUpdateState.ExpectedVersion, currentFirmwareVersion);

            // Error and the failure text are the defaults, and they are replaced only when the
            // versions match.
            var state = RemoteProgressStateEnum.Error;
            var message = $"Firmwareupdate fehlgeschlagen. Erwartete Version '{firmwareUpdateState.ExpectedVersion}', installierte Version '{currentFirmwareVersion}'.";

            if (success)
            {
                state = RemoteProgressStateEnum.Succeeded;
                message = $"Firmwareupdate erfolgreich. Version '{currentFirmwareVersion}' ist installiert.";
            }
            var topicSuffix = "/LORVENIA/FirmwareUpdate";

            // The percentage is fixed at 100 because this is the closing message of the update,
            // whatever its outcome.
            var remoteProgressModel = RemoteProgressModel.CreateModel(topicSuffix, message, 100, state);
            var result = SendRemoteProgressToDataHub(remoteProgressModel);

            // Returning here skips the save, so FinalMessagePending stays set in the stored state.
            if (result != EnumWorkerServiceResult.Succeeded)
            {
                return result;
            }

            // The save comes after the send. If Update throws, Send's catch returns Failed even
            // though the message has already gone out.
            SaveFinalRemoteProgressMessage(success, firmwareUpdateState.ExpectedVersion);

            _Logger.LORVENIAInfo("{0}.{1} Source '{2}' Success '{3}' ExpectedVersion '{4}' CurrentVersion '{5}'",
                nameof(FirmwareUpdateFinalProgressSendHandler), nameof(Send), source,
                success.ToString(), firmwareUpdateState.ExpectedVersion, currentFirmwareVersion);

            return EnumWorkerServiceResult.Succeeded;
        }

        /// <summary>
        /// Builds a new model instead of changing the one that was read, stamps LastExecute with
        /// local time, and swaps pending for sent.
        /// </summary>
        private void SaveFinalRemoteProgressMessage(bool success, string expectedFirmwareVersion)
        {
            var model = new FirmwareUpdateStateModel
            {
                LastExecute = DateTimeOffset.Now,
                Success = success,
                ExpectedVersion = expectedFirmwareVersion,
                FinalMessagePending = false,
                FinalMessageSent = true
            };

            _FirmwareUpdateStateUpdateHandler.Update(model);
        }

        private EnumWorkerServiceResult SendRemoteProgressToDataHub(RemoteProgressModel remoteProgressModel)
        {
            var enumWorkerServiceResult = _DataHubEventSendHandler.Send(remoteProgressModel, nameof(FirmwareUpdateFinalProgressSendHandler), true, null);

            // Any result other than Succeeded is logged with the model's details and passed back
            // unchanged.
            if (enumWorkerServiceResult != EnumWorkerServiceResult.Succeeded)
            {
                _Logger.LORVENIAWarn("RemoteProgress.SendRemoteProgressToDataHub failed. Result '{0}' State '{1}' StateInPercent '{2}' Message '{3}'",
                    enumWorkerServiceResult.ToString(), remoteProgressModel.State.ToString(),
                    remoteProgressModel.StateInPercent.ToString(), remoteProgressModel.Message);

                return enumWorkerServiceResult;
            }

            _Logger.LORVENIAInfo("RemoteProgress.SendRemoteProgressToDataHub State '{0}' StateInPercent '{1}' Message '{2}'",
                remoteProgressModel.State.ToString(), remoteProgressModel.StateInPercent.ToString(),
                remoteProgressModel.Message);

            return EnumWorkerServiceResult.Succeeded;
        }

        #endregion
    }
}
