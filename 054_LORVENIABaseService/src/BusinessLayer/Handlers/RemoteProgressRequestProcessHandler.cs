/*
 * Handles a remote-progress request for one DataHub source, ending in a firmware-update progress
 * run. It fetches the latest RequestRemoteProgressMessageModel message for the source and checks
 * that it is present, successful and non-empty. It then deserializes the message and validates its
 * authority and JWT. A validation failure sends a Failed progress event and returns Failed.
 * Otherwise the firmware-update execute handler runs and its result is returned. Apart from a
 * blank source, every exception is logged as a warning and turned into
 * EnumWorkerServiceResult.Exception instead of propagating.
 */
using RENBETIX.Extensions.DataHub.Abstracts;
using RENBETIX.Extensions.Notification.Abstracts.Enums;
using RENBETIX.Extensions.Notification.Abstracts.Models;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.FirmwareUpdate;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using System;
using System.Threading.Tasks;

namespace LORVENIA.Base.Service.BusinessLayer.Handlers
{
    public class RemoteProgressRequestProcessHandler : IRemoteProgressRequestProcessHandler
    {
        /// <summary>
        /// Each dependency is null-checked and stored; a missing one throws ArgumentNullException
        /// naming that parameter.
        /// </summary>
        public RemoteProgressRequestProcessHandler(IDataHubLatestMessageGetHandler dataHubLatestMessageGetHandler,
                                                   IDataHubMessageDeserializeHandler dataHubMessageDeserializeHandler,
                                                   IDataHubRequestMessageValidateHandler dataHubRequestMessageValidateHandler,
                                                   IDataHubEventSendHandler dataHubEventSendHandler,
                                                   IFirmwareUpdateRemoteProgressExecuteHandler firmwareUpdateRemoteProgressExecuteHandler)
        {
            _DataHubLatestMessageGetHandler = dataHubLatestMessageGetHandler ?? throw new ArgumentNullException(nameof(dataHubLatestMessageGetHandler));
            _DataHubMessageDeserializeHandler = dataHubMessageDeserializeHandler ?? throw new ArgumentNullException(nameof(dataHubMessageDeserializeHandler));
            _DataHubRequestMessageValidateHandler = dataHubRequestMessageValidateHandler ?? throw new ArgumentNullException(nameof(dataHubRequestMessageValidateHandler));
            _DataHubEventSendHandler = dataHubEventSendHandler ?? throw new ArgumentNullException(nameof(dataHubEventSendHandler));
            _FirmwareUpdateRemoteProgressExecuteHandler = firmwareUpdateRemoteProgressExecuteHandler ?? throw new ArgumentNullException(nameof(firmwareUpdateRemoteProgressExecuteHandler));
        }

        #region Methods internal

        public async Task<EnumWorkerServiceResult> ProcessAsync(string source)
        {
            _Logger.LORVENIATraceFormat("Enter {0}.{1} Source '{2}' ...", new object[] { nameof(RemoteProgressRequestProcessHandler), nameof(ProcessAsync), source });

            // The source check sits outside the try block, so a blank source throws to the caller
            // instead of becoming an Exception result.
            if (string.IsNullOrWhiteSpace(source))
            {
                throw new ArgumentNullException(nameof(source));
            }

            try
            {
                // Awaiting inside the try block lets the catch also handle faults raised
                // asynchronously by the execute handler.
                return await InternalProcessAsync(source).ConfigureAwait(false);
            }
            catch (Exception exc)
            {
                _Logger.LORVENIAWarn("{0}.{1} Source '{2}' '{3}'", nameof(RemoteProgressRequestProcessHandler), nameof(ProcessAsync), source, exc.ToString());
                // Callers never see exceptions from the processing itself, only this result value.
                return EnumWorkerServiceResult.Exception;
            }
            finally
            {
                _Logger.LORVENIATraceFormat("Leave {0}.{1} Source '{2}'", new object[] { nameof(RemoteProgressRequestProcessHandler), nameof(ProcessAsync), source });
            }
        }

        private async Task<EnumWorkerServiceResult> InternalProcessAsync(string source)
        {
            // The request targets the latest message of the remote-progress request type from this
            // source, with ForceSync set.
            var dataHubMessageGetRequest = new DataHubLatestMessageGetRequestModel()
            {
                DataHubMessageType = typeof(RequestRemoteProgressMessageModel),
                MaxMessageSended = DateTimeOffset.MinValue,
                Source = source,
                ForceSync = true
            };

            DataHubLatestMessageGetResponseModel dataHubMessage = _DataHubLatestMessageGetHandler.Get(dataHubMessageGetRequest);

            // When no usable message is found, the out value holds the status to return, and no
            // progress event is sent on this path.
            if (!IsRequestMessageAvailable(dataHubMessage, source, out var result))
            {
                return result;
            }

            var requestMessage = _DataHubMessageDeserializeHandler.Deserialize<RequestRemoteProgressMessageModel>(dataHubMessage.Data, dataHubMessage.Type);

            // Only a null deserialization or a failed authority/JWT check produces the Failed
            // progress event.
            if (!ValidateRequestMessage(requestMessage))
            {
                SendFirmwareUpdateFailed("Firmwareupdate-Anforderung konnte nicht validiert werden.");
                return EnumWorkerServiceResult.Failed;
            }

            // The execute handler's result is passed through unchanged.
            return await _FirmwareUpdateRemoteProgressExecuteHandler.ExecuteAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// Reports the failure as a remote-progress event on "/LORVENIA/FirmwareUpdate" with value
        /// 100 and state Failed. If sending returns anything but Success, it only logs a warning,
        /// so the caller still returns Failed.
        /// </summary>
        private void SendFirmwareUpdateFailed(string message)
        {
            var remoteProgressModel = RemoteProgressModel.CreateModel("/LORVENIA/FirmwareUpdate", message, 100, RemoteProgressStateEnum.Failed);
            var remoteProgressModelSendResult = _DataHubEventSendHandler.Send(remoteProgressModel, nameof(RemoteProgressRequestProcessHandler), true, null);
            if (remoteProgressModelSendResult != EnumWorkerServiceResult.Success)
            {
                _Logger.LORVENIAWarn("RemoteProgress.SendFirmwareUpdateFailed failed. Result '{0}' Message '{1}'", remoteProgressModelSendResult.ToString(), message);
            }
        }

        /// <summary>
        /// Runs its checks in order: null gives Failed, a non-Success result gives that result,
        /// blank Data gives Failed, and only then does it return true with Success. For example, a
        /// message with Result NoResult is logged at Info and then returns false with result
        /// NoResult.
        /// </summary>
        private bool IsRequestMessageAvailable(DataHubLatestMessageGetResponseModel dataHubMessage, string source, out EnumWorkerServiceResult result)
        {
            result = EnumWorkerServiceResult.Success;

            if (dataHubMessage == null)
            {
                result = EnumWorkerServiceResult.Failed;
                return false;
            }

            // NoResult is only logged here; the following check is what returns it.
            if (dataHubMessage.Result == EnumWorkerServiceResult.NoResult)
            {
                _Logger.LORVENIAInfo("GetMessage Source '{0}'. Keine aktualisierte Message in DataHubs gefunden.", source);
            }

            if (dataHubMessage.Result != EnumWorkerServiceResult.Success)
            {
                result = dataHubMessage.Result;
                return false;
            }

            // A successful response whose Data is blank is still rejected, because there is
            // nothing to deserialize.
            if (string.IsNullOrWhiteSpace(dataHubMessage.Data))
            {
                _Logger.LORVENIAError("RemoteProgress.ProcessAsync failed. dataModel null.", null);
                result = EnumWorkerServiceResult.Failed;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true only for a non-null message whose authority and JWT pass the DataHub
        /// validator, with this handler's name passed as the caller.
        /// </summary>
        private bool ValidateRequestMessage(RequestRemoteProgressMessageModel requestMessage)
        {
            if (requestMessage == null)
            {
                _Logger.LORVENIAError("RemoteProgress.ProcessAsync failed. RequestRemoteProgressMessageModel null.", null);
                return false;
            }

            // A rejected authority or JWT returns false with no extra log here.
            if (!_DataHubRequestMessageValidateHandler.Validate(requestMessage.Authority, requestMessage.Jwt, nameof(RemoteProgressRequestProcessHandler)))
            {
                return false;
            }

            _Logger.LORVENIADebug($"{nameof(RemoteProgressRequestProcessHandler)}.{nameof(ProcessAsync)} Jwt valid. Authority valid. send remote progress ...");

            return true;
        }

        #endregion

        #region Fields

        /// <summary>
        /// A single static logger is shared by all instances and is resolved against the entry
        /// assembly under the service logger name.
        /// </summary>
        private static readonly log4net.ILog _Logger = log4net.LogManager.GetLogger(System.Reflection.Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        private readonly IDataHubLatestMessageGetHandler _DataHubLatestMessageGetHandler;
        private readonly IDataHubMessageDeserializeHandler _DataHubMessageDeserializeHandler;
        private readonly IDataHubRequestMessageValidateHandler _DataHubRequestMessageValidateHandler;
        private readonly IDataHubEventSendHandler _DataHubEventSendHandler;
        private readonly IFirmwareUpdateRemoteProgressExecuteHandler _FirmwareUpdateRemoteProgressExecuteHandler;

        #endregion
    }
}
