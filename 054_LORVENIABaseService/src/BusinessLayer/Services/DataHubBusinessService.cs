/*
 * Sends events and messages to a list of DataHub services, and reads back the newest message of a
 * given type, through one of two generated client families picked by the generic type argument.
 * The TService.NSwag models go through CreateDataHubV2TServiceClient, and every other type goes
 * through CreateDataHubV2Client. The send methods try the hubs in array order and stop at the
 * first that accepts the data, returning that hub. The read method asks every hub and keeps the
 * message with the newest Sended value. A client's HTTP 401 becomes UnauthorizedAccessException; a
 * 404 becomes UpdateRequiredBusinessLayerException when sending, and a fallback to the older V1
 * client when reading.
 */
using log4net;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.TService;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.TService.ClientServices;
using RENBETIX.Core.BusinessLayer;
using DataHub.Service.NSwag;
using DataHub.Service.TService.NSwag;
using IdentityManagement.Service.NSwag;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using LORVENIA.Base.Service.Configuration;
using Unity;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    public class DataHubBusinessService : IDataHubBusinessService
    {
        #region Members

        /// <summary>
        /// Shared by all instances; the logger is looked up by the entry assembly's repository and
        /// GlobalConst.LoggerNameService, and is used through the LORVENIA* extension methods as
        /// well as log4net's own Warn.
        /// </summary>
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        /// <summary>
        /// Not readonly because it is filled lazily by SetupIfRequiredDataHubNotificationService on
        /// the first send of events, not in the constructor.
        /// </summary>
        private IDataHubNotificationService _DataHubNotificationService;
        private readonly IDeviceRegisterService _DeviceRegisterService;
        private readonly IClientFactoryService _ClientFactoryService;
        private readonly IDeviceIdentityService _DeviceIdentityService;

        #endregion

        #region Constructors

        public DataHubBusinessService(
            IDeviceRegisterService deviceRegisterService,
            IClientFactoryService clientFactoryService,
            IDeviceIdentityService deviceIdentityService)
        {
            // All three dependencies are required; a null one fails construction at once instead
            // of failing later inside a send or read.
            _DeviceRegisterService = deviceRegisterService ?? throw new ArgumentNullException(nameof(deviceRegisterService));
            _ClientFactoryService = clientFactoryService ?? throw new ArgumentNullException(nameof(clientFactoryService));
            _DeviceIdentityService = deviceIdentityService ?? throw new ArgumentNullException(nameof(deviceIdentityService));
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns the first hub that accepted the events, returns null if cancellation was seen
        /// before a hub was tried, and otherwise throws once every hub has failed. Example with
        /// three hubs: hub 1 answers 401 and hub 2 succeeds, so hub 2 is returned and hub 3 is
        /// never contacted.
        /// </summary>
        public IdmServiceModel SendEvents<T>(
            AuthPrincipalModel authPrincipalModel,
            IdmServiceModel[] dataHubServices,
            Type sendEventsDataModelType,
            List<T> sendEventsDataModels,
            string source,
            CancellationToken? cancellationToken = null)
        {
            if (authPrincipalModel == null) throw new ArgumentNullException(nameof(authPrincipalModel));
            if (dataHubServices == null) throw new ArgumentNullException(nameof(dataHubServices));
            // The tenant token is sent with every client call below, so a blank value is rejected
            // before any network traffic.
            if (string.IsNullOrWhiteSpace(authPrincipalModel.MandantToken)) throw new ArgumentNullException(nameof(authPrincipalModel.MandantToken));
            if (sendEventsDataModelType == null) throw new ArgumentNullException(nameof(sendEventsDataModelType));
            if (sendEventsDataModels == null) throw new ArgumentNullException(nameof(sendEventsDataModels));

            // The device serial number is the sender identity for every hub; without one nothing
            // can be sent, so the method throws instead of trying the hubs.
            var fromIdentityToken = _DeviceIdentityService.GetDeviceIdentity().SerialNumber;
            if (string.IsNullOrWhiteSpace(fromIdentityToken)) throw new ArgumentNullException(nameof(fromIdentityToken));
            if (string.IsNullOrWhiteSpace(source)) source = "unknown";

            var countUnauthorized = 0;
            var countUpdateRequired = 0;
            // Read once per call, so every hub in this call uses the same SSL-validation setting
            // even if the register model changes meanwhile.
            var isDisabledSslCertificateValidation = GetIsDisabledSslCertificateValidation();

            foreach (var dataHubService in dataHubServices)
            {
                try
                {
                    // Thrown inside the try so that the general catch below logs it and the loop
                    // moves on to the next hub.
                    if (string.IsNullOrWhiteSpace(dataHubService.ConnectionUrl)) throw new ArgumentNullException("ConnectionUrl null or empty. ServiceToken '" + dataHubService.ServiceToken + "'");

                    // The empty-list check sits inside the loop, after the URL check: with no
                    // events, the first hub that has a URL is returned without any request, and an
                    // empty dataHubServices array still ends in the final BusinessLayerException.
                    if (sendEventsDataModels.Count <= 0) { _logger.LORVENIATraceFormat("SendEvents no events to send"); return dataHubService; }
                    // Checked before each hub, so a cancellation stops further attempts but never
                    // interrupts a request already running. Null is the caller's sign for a
                    // cancelled send.
                    if (cancellationToken is { IsCancellationRequested: true })
                    {
                        _logger.LORVENIAInfo("SendEvents cancellation requested while sending.");
                        return null;
                    }

                    _logger.LORVENIATraceFormat("SendEvents requestedBy '{0}' to DataHub '{1}' EventCount '{2}' ...", source, dataHubService.ConnectionUrl, sendEventsDataModels.Count.ToString());

                    try
                    {
                        
                        _logger.LORVENIAInfo("SendEvents EventType '{0}' Url '{1}' EventCount '{2}' ...", sendEventsDataModelType.Name.ToString(), dataHubService.ConnectionUrl, sendEventsDataModels.Count.ToString());

                        // This connection id is handed to the client as the
                        // notificationExcludeConnectionId argument. Resolving it may create the
                        // notification service on first use.
                        var notificationHubConnectionEventId = GetNotificationHubConnectionId(dataHubService.ConnectionUrl);
                        // The branch is chosen by comparing the generic argument with the TService
                        // event model. Any other T goes to the NSwag client, and the as-cast there
                        // yields a list of the NSwag event model.
                        if (typeof(T) == typeof(DataHub.Service.TService.NSwag.DataHubSendEventsDataModel))
                        {
                            var models = sendEventsDataModels as List<DataHub.Service.TService.NSwag.DataHubSendEventsDataModel>;
                            SendEventsInternalTServiceDataHub(models, sendEventsDataModelType, authPrincipalModel, dataHubService, fromIdentityToken, isDisabledSslCertificateValidation, notificationHubConnectionEventId);
                        }
                        else
                        {
                            var models = sendEventsDataModels as List<DataHub.Service.NSwag.DataHubSendEventsDataModel>;
                            SendEventsInternalCloudtimeDataHub(models, sendEventsDataModelType, authPrincipalModel, dataHubService, fromIdentityToken, isDisabledSslCertificateValidation, notificationHubConnectionEventId);
                        }
                    
                        _logger.LORVENIAInfo("SendEvents EventType '{0}' Url '{1}' succeeded", sendEventsDataModelType.Name.ToString(), dataHubService.ConnectionUrl);

                        // Success ends the whole method here; the remaining hubs are not
                        // contacted.
                        return dataHubService;
                    }
                    finally
                    {
                        // Runs on success and on failure, so each hub attempt gets a matching
                        // leave trace before an exception reaches the catch blocks below.
                        _logger.LORVENIATraceFormat("SendEvents requestedBy '{0}' to DataHub '{1}' leave. EventCount '{2}'", source, dataHubService.ConnectionUrl, sendEventsDataModels.Count.ToString());
                    }
                }
                catch (UnauthorizedAccessException ex)
                {
                    // Failures are only counted and logged so the loop can go on to the next hub;
                    // the counts decide which exception is thrown after the loop.
                    countUnauthorized++;
                    _logger.LORVENIAError("SendEvents EventType '{0}' Url '{1}' unauthorized. RequestedBy '{2}'", ex, sendEventsDataModelType.Name.ToString(), dataHubService.ConnectionUrl, source);
                }
                catch (UpdateRequiredBusinessLayerException e)
                {
                    countUpdateRequired++;
                    _logger.LORVENIAError("SendEvents EventType '{0}' Url '{1}' Update required. RequestedBy '{2}'", e, sendEventsDataModelType.Name.ToString(), dataHubService.ConnectionUrl, source);
                }
                catch (Exception e)
                {
                    _logger.LORVENIAError("SendEvents EventType '{0}' Url '{1}' failed. RequestedBy '{2}'", e, sendEventsDataModelType.Name.ToString(), dataHubService.ConnectionUrl ?? dataHubService.ServiceToken, source);
                }
            }

            // Priority after all hubs failed: any 401 gives UnauthorizedAccessException, else any
            // 404 gives UpdateRequiredBusinessLayerException, else BusinessLayerException.
            // Example: hub 1 returns 404 and hub 2 returns 401, so countUnauthorized is 1 and
            // UnauthorizedAccessException is thrown. The thrown exception carries only the
            // message, not the inner exceptions.
            var errorMessage = "SendEvents requestedBy '" + source + "' to Datahubs finally failed";
            if (countUnauthorized > 0)
            {
                throw new UnauthorizedAccessException(errorMessage);
            }

            if (countUpdateRequired > 0)
            {
                throw new UpdateRequiredBusinessLayerException(errorMessage);
            }

            throw new BusinessLayerException(errorMessage);
        }

        /// <summary>
        /// Sends the events through the TService V2 client and maps its 401 and 404 status codes to
        /// the exceptions that SendEvents counts. Any other ApiException is rethrown unchanged and
        /// ends in SendEvents' general catch.
        /// </summary>
        private void SendEventsInternalTServiceDataHub(List<DataHub.Service.TService.NSwag.DataHubSendEventsDataModel> sendEventsDataModels, Type messageType, AuthPrincipalModel authPrincipalModel, IdmServiceModel dataHubService, string fromIdentityToken, bool isDisabledSslCertificateValidation, string notificationExcludeConnectionId)
        {
            try
            {
                var client = _ClientFactoryService.CreateDataHubV2TServiceClient(dataHubService.ConnectionUrl, authPrincipalModel, isDisabledSslCertificateValidation);
                // The event type name sent to the hub is the Name of messageType, without
                // namespace.
                client.SendEvents(fromIdentityToken, messageType.Name, sendEventsDataModels, authPrincipalModel.MandantToken, notificationExcludeConnectionId);
            }
            catch (DataHub.Service.TService.NSwag.ApiException e)
            {
                // Catching the ApiException type also covers exceptions derived from it, unlike
                // the exact-type checks used in the message senders further down.
                if (e.StatusCode == 401)
                {
                    throw new UnauthorizedAccessException("DataHub-Url: " + dataHubService.ConnectionUrl, e);
                }
                else if (e.StatusCode == 404)
                {
                    throw new UpdateRequiredBusinessLayerException("DataHub-Url: " + dataHubService.ConnectionUrl);
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Same flow as the TService variant, but the NSwag V2 client returns a response that is
        /// checked: a null response, or a received count different from the number sent, turns the
        /// call into a BusinessLayerException. SendEvents treats that as a failed hub and tries the
        /// next one.
        /// </summary>
        private void SendEventsInternalCloudtimeDataHub(List<DataHub.Service.NSwag.DataHubSendEventsDataModel> sendEventsDataModels, Type messageType, AuthPrincipalModel authPrincipalModel, IdmServiceModel dataHubService, string fromIdentityToken, bool isDisabledSslCertificateValidation, string notificationExcludeConnectionId)
        {
            try
            {
                var client = _ClientFactoryService.CreateDataHubV2Client(dataHubService.ConnectionUrl, authPrincipalModel, isDisabledSslCertificateValidation);
#pragma warning disable CS0612 // Typ oder Element ist veraltet
                // SendEventsV2 is marked obsolete, so the CS0612 warning is switched off around
                // this single call and on again right after.
                DataHub.Service.NSwag.DataHubV2ResponseSendEvents response = client.SendEventsV2(fromIdentityToken, messageType.Name, sendEventsDataModels, authPrincipalModel.MandantToken, notificationExcludeConnectionId);
#pragma warning restore CS0612 // Typ oder Element ist veraltet

                if (response == null)
                {
                    throw new BusinessLayerException($"DataHub SendEvents returned invalid response (response null). EventType '{messageType.Name}' Url '{dataHubService.ConnectionUrl}' EventCount '{sendEventsDataModels.Count}'");
                }
                // Example: 5 events are sent and the server reports ReceivedEventsCount 4, so this
                // throws and the hub counts as failed even though the request itself succeeded.
                if (sendEventsDataModels.Count != response.ReceivedEventsCount)
                {
                    throw new BusinessLayerException($@"DataHub SendEvents returned unexpected response-value EventCount. 
                                       sended events '{sendEventsDataModels.Count}' server received events '{response.ReceivedEventsCount}'. 
                                       EventType '{messageType.Name}' Url '{dataHubService.ConnectionUrl}' Server-Timestamp '{response.ServerTimestamp}'");
                }



                _logger.LORVENIADebug("SendEvents EventType '{0}' Url '{1}' succeeded. Server-Timestamp '{2}' Server-ReceivedEvents '{3}'", messageType.Name.ToString(), dataHubService.ConnectionUrl, response.ServerTimestamp.ToString(), response.ReceivedEventsCount.ToString());
            }
            catch (DataHub.Service.NSwag.ApiException e)
            {
                if (e.StatusCode == 401)
                {
                    throw new UnauthorizedAccessException("DataHub-Url: " + dataHubService.ConnectionUrl, e);
                }
                else if (e.StatusCode == 404)
                {
                    throw new UpdateRequiredBusinessLayerException("DataHub-Url: " + dataHubService.ConnectionUrl);
                }
                else
                {
                        throw;
                    }
            }
        }
        
        /// <summary>
        /// Like SendEvents, but with other failure handling: a 404
        /// (UpdateRequiredBusinessLayerException) is rethrown at once and skips the remaining hubs,
        /// and no notification connection id is passed. An empty model list returns null before the
        /// device identity is read or any hub is touched.
        /// </summary>
        public IdmServiceModel SendMessages<T>(AuthPrincipalModel authPrincipalModel, IdmServiceModel[] dataHubServices, Type sendEventsDataModelType, List<T> sendEventsDataModels, string source, CancellationToken? cancellationToken = null)
        {
            if (authPrincipalModel == null) throw new ArgumentNullException(nameof(authPrincipalModel));
            if (dataHubServices == null) throw new ArgumentNullException(nameof(dataHubServices));
            if (string.IsNullOrWhiteSpace(authPrincipalModel.MandantToken)) throw new ArgumentNullException(nameof(authPrincipalModel.MandantToken));
            if (sendEventsDataModelType == null) throw new ArgumentNullException(nameof(sendEventsDataModelType));
            if (sendEventsDataModels == null) throw new ArgumentNullException(nameof(sendEventsDataModels));

            // A null return here means nothing to send, the same value that signals cancellation,
            // so callers cannot tell the two cases apart by the result.
            if (sendEventsDataModels.Count <= 0)
            {
                _logger.LORVENIATraceFormat("SendMessages no messages to send");
                return null;
            }

            // Same serial number as in SendEvents, here passed under the name toIdentityToken as
            // the first argument of the client's SendMessages.
            var toIdentityToken = _DeviceIdentityService.GetDeviceIdentity().SerialNumber;
            if (string.IsNullOrWhiteSpace(toIdentityToken)) throw new ArgumentNullException(nameof(toIdentityToken));
            if (string.IsNullOrWhiteSpace(source)) source = "unknown";

            var isUnauthorized = false;
            var isDisabledSslCertificateValidation = GetIsDisabledSslCertificateValidation();
            Exception unknownEx = null;

            foreach (var dataHubService in dataHubServices)
            {
                try
                {
                    // In this method the cancellation check comes before the URL check, so a
                    // cancelled call returns null even when the next hub has no URL.
                    if (cancellationToken is { IsCancellationRequested: true })
                    {
                        _logger.LORVENIAInfo("SendMessages cancellation requested while sending.");
                        return null;
                    }

                    if (string.IsNullOrWhiteSpace(dataHubService.ConnectionUrl)) throw new ArgumentNullException("ConnectionUrl null or empty. ServiceToken '" + dataHubService.ServiceToken + "'");

                    _logger.LORVENIATraceFormat("SendMessages requestedBy '{0}' to DataHub '{1}' EventCount '{2}' ...", source, dataHubService.ConnectionUrl, sendEventsDataModels.Count.ToString());

                    if (typeof(T) == typeof(DataHub.Service.TService.NSwag.DataHubSendMessagesDataModel))
                    {
                        var models = sendEventsDataModels as List<DataHub.Service.TService.NSwag.DataHubSendMessagesDataModel>;
                        SendMessagesInternalTServiceDataHub(models, sendEventsDataModelType, authPrincipalModel, dataHubService, toIdentityToken, isDisabledSslCertificateValidation);
                    }
                    else
                    {
                        var models = sendEventsDataModels as List<DataHub.Service.NSwag.DataHubSendMessagesDataModel>;
                        SendMessagesInternalCloudtimeDataHub(models, sendEventsDataModelType, authPrincipalModel, dataHubService, toIdentityToken, isDisabledSslCertificateValidation);
                    }

                    _logger.LORVENIATraceFormat("SendMessages requestedBy '{0}' to DataHub '{1}' success. EventCount '{2}'", source, dataHubService.ConnectionUrl, sendEventsDataModels.Count.ToString());
                    return dataHubService;
                }
                catch (UnauthorizedAccessException e)
                {
                    isUnauthorized = true;
                    _logger.LORVENIAError("SendMessages requestedBy '{0}' to Datahub NotAuthorized. ConnectionUrl: '{1}'", e, source, dataHubService.ConnectionUrl);
                }
                catch (UpdateRequiredBusinessLayerException)
                {
                    // Rethrown immediately, so a hub answering 404 ends the whole call without
                    // trying the hubs after it.
                    throw;
                }
                catch (Exception e)
                {
                    // Only the most recent unknown exception is kept; its message becomes the
                    // final BusinessLayerException unless an unauthorized failure was seen.
                    unknownEx = e;
                    _logger.LORVENIAError("SendMessages requestedBy '{0}' to Datahub failed. DataHub: '{1}'", e, source, dataHubService.ConnectionUrl ?? dataHubService.ServiceToken);
                }
            }

            // Example with three hubs: hub 1 throws a timeout and hub 2 a 401, so isUnauthorized
            // wins and UnauthorizedAccessException is thrown. If only the timeout had occurred,
            // the BusinessLayerException would carry the timeout's message instead of this text.
            var errorMessage = "SendMessages requestedBy '" + source + "' to Datahubs finally failed";
            if (isUnauthorized)
            {
                throw new UnauthorizedAccessException(errorMessage); 
            }

            if (unknownEx != null)
            {
                throw new BusinessLayerException(unknownEx.Message);
            }

            throw new BusinessLayerException(errorMessage);
        }
        
        /// <summary>
        /// Sends messages through the TService V2 client without checking a response. The status
        /// mapping compares the exact exception type, so an exception derived from ApiException is
        /// rethrown unchanged even when its status is 401 or 404.
        /// </summary>
        private void SendMessagesInternalTServiceDataHub(List<DataHub.Service.TService.NSwag.DataHubSendMessagesDataModel> sendEventsDataModels, Type messageType, AuthPrincipalModel authPrincipalModel, IdmServiceModel dataHubService, string toIdentityToken, bool isDisabledSslCertificateValidation)
        {
            try
            {
                var client = _ClientFactoryService.CreateDataHubV2TServiceClient(dataHubService.ConnectionUrl, authPrincipalModel, isDisabledSslCertificateValidation);
                client.SendMessages(toIdentityToken, messageType.Name, sendEventsDataModels, authPrincipalModel.MandantToken);
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(DataHub.Service.TService.NSwag.ApiException) && ((DataHub.Service.TService.NSwag.ApiException)e).StatusCode == 401)
                {
                    throw new UnauthorizedAccessException("DataHub-Url: " + dataHubService.ConnectionUrl, e);
                }
                else if (e.GetType() == typeof(DataHub.Service.TService.NSwag.ApiException) && ((DataHub.Service.TService.NSwag.ApiException)e).StatusCode == 404)
                {
                    throw new UpdateRequiredBusinessLayerException("DataHub-Url: " + dataHubService.ConnectionUrl);
                }
                else
                {
                        throw;
                    }
            }
        }

        /// <summary>
        /// NSwag V2 message send; as with events, a null response or a ReceivedMessagesCount
        /// different from the list count raises BusinessLayerException, which SendMessages records
        /// as an unknown failure.
        /// </summary>
        private void SendMessagesInternalCloudtimeDataHub(List<DataHub.Service.NSwag.DataHubSendMessagesDataModel> sendEventsDataModels, Type messageType, AuthPrincipalModel authPrincipalModel, IdmServiceModel dataHubService, string toIdentityToken, bool isDisabledSslCertificateValidation)
        {
            try
            {
                var client = _ClientFactoryService.CreateDataHubV2Client(dataHubService.ConnectionUrl, authPrincipalModel, isDisabledSslCertificateValidation);

#pragma warning disable CS0612 // Typ oder Element ist veraltet
                DataHub.Service.NSwag.DataHubV2ResponseSendMessages response = client.SendMessagesV2(toIdentityToken, messageType.Name, sendEventsDataModels, authPrincipalModel.MandantToken);
#pragma warning restore CS0612 // Typ oder Element ist veraltet

                if (response == null)
                {
                    throw new BusinessLayerException($"DataHub SendMessages returned invalid response (response null). EventType '{messageType.Name}' Url '{dataHubService.ConnectionUrl}' MessageCount '{sendEventsDataModels.Count}'");
                }
                if (sendEventsDataModels.Count != response.ReceivedMessagesCount)
                {
                    throw new BusinessLayerException($@"DataHub SendMessages returned unexpected response-value MessageCount. 
                                       sended messages '{sendEventsDataModels.Count}' server received messages '{response.ReceivedMessagesCount}'. 
                                       EventType '{messageType.Name}' Url '{dataHubService.ConnectionUrl}' Server-Timestamp '{response.ServerTimestamp}'");
                }



                _logger.LORVENIADebug("SendMessages EventType '{0}' Url '{1}' succeeded. Server-Timestamp '{2}' Server-ReceivedMessages '{3}'", messageType.Name.ToString(), dataHubService.ConnectionUrl, response.ServerTimestamp.ToString(), response.ReceivedMessagesCount.ToString());
            }
            catch (Exception e)
            {
                // The catch takes every exception, including the BusinessLayerException thrown
                // above for a bad response; that one does not match the ApiException type and is
                // rethrown as is.
                if (e.GetType() == typeof(DataHub.Service.NSwag.ApiException) && ((DataHub.Service.NSwag.ApiException)e).StatusCode == 401)
                {
                    throw new UnauthorizedAccessException("DataHub-Url: " + dataHubService.ConnectionUrl, e);
                }
                else if (e.GetType() == typeof(DataHub.Service.NSwag.ApiException) && ((DataHub.Service.NSwag.ApiException)e).StatusCode == 404)
                {
                    throw new UpdateRequiredBusinessLayerException("DataHub-Url: " + dataHubService.ConnectionUrl);
                }
                else
                {
                        throw;
                    }
            }
        }

        /// <summary>
        /// Gets the latest messages from all datahubs.
        /// </summary>
        public T GetLatestMessageFromAllDataHubs<T>(AuthPrincipalModel authPrincipalModel, IdmServiceModel[] dataHubServices, Type messageModelType, DateTimeOffset messageFrom, string source, CancellationToken? cancellationToken = null)
        {
            // Unlike the send methods, there is no model list to check; the message type and the
            // messageFrom time are the filter sent to every hub.
            if (authPrincipalModel == null) throw new ArgumentNullException(nameof(authPrincipalModel));
            if (dataHubServices == null) throw new ArgumentNullException(nameof(dataHubServices));
            if (string.IsNullOrWhiteSpace(authPrincipalModel.MandantToken)) throw new ArgumentNullException(nameof(authPrincipalModel.MandantToken));
            if (messageModelType == null) throw new ArgumentNullException(nameof(messageModelType));

            var fromIdentityToken = _DeviceIdentityService.GetDeviceIdentity().SerialNumber;
            if (string.IsNullOrWhiteSpace(fromIdentityToken)) throw new ArgumentNullException(nameof(fromIdentityToken));
            if (string.IsNullOrWhiteSpace(source)) source = "unknown";

            // countAuthorization counts every failed hub, whatever the cause, while isUnauthorized
            // records whether any of them failed with 401; the finally block uses both after the
            // loop.
            var countAuthorization = 0;
            var isUnauthorized = false;
            var isDisabledSslCertificateValidation = GetIsDisabledSslCertificateValidation();

            var allLatestDataModels = new List<T>();
            try
            {
                foreach (var dataHubService in dataHubServices)
                {
                    try
                    {
                        if (cancellationToken is { IsCancellationRequested: true })
                        {
                            _logger.LORVENIAInfo("GetLatestMessageFromAllDataHubs cancellation requested.");
                            // Returning here still runs the finally block, but it cannot throw
                            // then: cancellation is seen before the last hub has been tried, so
                            // fewer failures than hubs have been counted.
                            return default;
                        }
                        if (string.IsNullOrWhiteSpace(dataHubService.ConnectionUrl)) throw new ArgumentNullException("ConnectionUrl null or empty. ServiceToken '" + dataHubService.ServiceToken + "'");

                        _logger.LORVENIATraceFormat("GetLatestMessageFromAllDataHubs requestedBy '{0}' from DataHub '{1}' MessageType '{2}' MessageFromTime '{3}' (UTC) ...", source, dataHubService.ConnectionUrl, messageModelType.Name, messageFrom.UtcDateTime.ToString());
                        T latestMessage;
                        // The branch follows T, not the hub. The (T)(object) casts are needed
                        // because C# cannot convert a concrete type straight to a type parameter.
                        if (typeof(T) == typeof(DataHub.Service.TService.NSwag.DataModel))
                        {

                            latestMessage = (T)(object)GetLatestMessageInternalFromTServiceDataHub(messageModelType, messageFrom, authPrincipalModel, dataHubService, fromIdentityToken, isDisabledSslCertificateValidation);
                        }
                        else
                        {
                            latestMessage = (T)(object)GetLatestMessageInternalFromCloudtimeDataHub(messageModelType, messageFrom, authPrincipalModel, dataHubService, fromIdentityToken, isDisabledSslCertificateValidation);
                        }

                        // A hub that has no newer message returns null; it counts as a success and
                        // adds nothing to the list.
                        if (latestMessage != null)
                        {
                            allLatestDataModels.Add(latestMessage);
                        }
                        
                        _logger.LORVENIATraceFormat("GetLatestMessageFromAllDataHubs requestedBy '{0}' from DataHub '{1}' completed. found data: '{2}'", source, dataHubService.ConnectionUrl, latestMessage != null);
                    }
                    catch (UnauthorizedAccessException e)
                    {
                        isUnauthorized = true;
                        countAuthorization++;
                        _logger.LORVENIAError("GetLatestMessage. MessageType '{0}' requestedBy '{1}' from Datahub NotAuthorized. ConnectionUrl: '{2}' MessageType '{3}'", e, messageModelType.Name, source, dataHubService.ConnectionUrl, messageModelType.Name);
                    }
                    catch (Exception e)
                    {
                        countAuthorization++;
                        _logger.LORVENIAError("GetLatestMessage. MessageType '{0}' requestedBy '{1}' from Datahub failed. DataHub: '{2}' MessageType '{3}'", e, messageModelType.Name, source, dataHubService.ConnectionUrl ?? dataHubService.ServiceToken, messageModelType.Name);
                    }

                }
            }
            finally
            {
                // Throws only when every hub failed. The countAuthorization > 0 part keeps an
                // empty hub array from throwing, since 0 >= 0. Example: 3 hubs, 2 fail and 1
                // returns a message, so 2 < 3 and the newest collected message is returned.
                if (countAuthorization > 0 && countAuthorization >= dataHubServices.Length)
                {
                    // alle Datahubs sind gefailed.

                    var errorMessage = "GetLatestMessageFromAllDataHubs requestedBy '" + source + "' from Datahubs finally failed";
                    if (isUnauthorized)
                    {
                        throw new UnauthorizedAccessException(errorMessage);
                    }

                    throw new BusinessLayerException(errorMessage);
                }
            }


            // The collected messages hold at most one per hub; this picks the newest among them,
            // and default comes back when no hub had data.
            var foundMessage = GetLastestMessageFromModels(allLatestDataModels);

            if (foundMessage != null)
            {
                return foundMessage;
            }

            _logger.LORVENIADebug("GetLatestMessageFromAllDataHubs requestedBy '{0}' from Datahubs. MessageType '{1}' MessageFromTime '{2} (UTC)'. Keine Daten in DataHubs gefunden.", source, messageModelType.Name, messageFrom.UtcDateTime.ToString());

            return default;
        }
        
        /// <summary>
        /// Asks one hub through the NSwag V2 client and returns its newest message by Sended, or
        /// null when the hub has none. A 404 does not fail the hub here; it switches to the V1
        /// client for the same query.
        /// </summary>
        private DataHub.Service.NSwag.DataModel GetLatestMessageInternalFromCloudtimeDataHub(Type messageType, DateTimeOffset messageFrom, AuthPrincipalModel authPrincipalModel, IdmServiceModel dataHubService, string identityToken, bool isDisabledSslCertificateValidation)
        {
            DataHub.Service.NSwag.DataModel foundMessage = null;

            try
            {
                _logger.LORVENIAInfo("GetLatestMessage. MessageType '{0}' Url '{1} ...", messageType.Name.ToString(), dataHubService.ConnectionUrl);
                
                var client = _ClientFactoryService.CreateDataHubV2Client(dataHubService.ConnectionUrl, authPrincipalModel, isDisabledSslCertificateValidation);
                bool setMessageRequest = true;
                // The null-conditional ToArray lets a null result and an empty result both fall
                // into the no-messages branch below.
                var latestMessages = client.GetMessages(identityToken, messageType.Name, messageFrom.UtcDateTime, authPrincipalModel.MandantToken, setMessageRequest, null, null)?.ToArray();
                if (latestMessages == null || latestMessages.Length == 0)
                {
                    _logger.LORVENIAInfo("GetLatestMessage. MessageType '{0}' Url '{1} succeeded. No new messages.", messageType.Name.ToString(), dataHubService.ConnectionUrl);
                    return null;
                }

                // Example: messages sent at 10:00 and 10:05 give the 10:05 message.
                foundMessage = latestMessages.OrderByDescending(d => d.Sended).FirstOrDefault();

                _logger.LORVENIAInfo("GetLatestMessage. MessageType '{0}' Url '{1} succeeded. Message created '{2}' (UTC)", messageType.Name.ToString(), dataHubService.ConnectionUrl, foundMessage?.Sended.UtcDateTime.ToString());

                return foundMessage;
            }
            catch (Exception e)
            {
                // Exact-type comparison, so only a plain ApiException is mapped; anything else,
                // including a 401 wrapped in a derived type, is rethrown for the caller's general
                // catch.
                if (e.GetType() == typeof(DataHub.Service.NSwag.ApiException) && ((DataHub.Service.NSwag.ApiException)e).StatusCode == 401)
                {
                    throw new UnauthorizedAccessException("DataHub-Url: " + dataHubService.ConnectionUrl, e);
                }
                else if (e.GetType() == typeof(DataHub.Service.NSwag.ApiException) && ((DataHub.Service.NSwag.ApiException)e).StatusCode == 404)
                {
                    // fallback DataHub V1 without Filter.
                    foundMessage = GetLatestMessageInternalFromCloudtimeDataHubV1(messageType, messageFrom, authPrincipalModel, dataHubService, identityToken, isDisabledSslCertificateValidation);
                    return foundMessage;
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Reached only from the 404 fallback above. It logs a warning with the update-required
        /// resource text and the URL, then queries the older client.
        /// </summary>
        [Obsolete]
        private DataHub.Service.NSwag.DataModel GetLatestMessageInternalFromCloudtimeDataHubV1(Type messageType, DateTimeOffset messageFrom, AuthPrincipalModel authPrincipalModel, IdmServiceModel dataHubService, string identityToken, bool isDisabledSslCertificateValidation)
        {
            _logger.Warn(ModelTextBaseService._Warn_Message_DataHub_UpdateRequired + " Url '" + dataHubService.ConnectionUrl);

            try
            {
                bool setMessageRequest = true;
                var client = _ClientFactoryService.CreateDataHubClient(dataHubService.ConnectionUrl, authPrincipalModel, isDisabledSslCertificateValidation);
                // The V1 call takes the tenant token before the time, unlike the V2 GetMessages
                // argument order.
                var latestMessages = client.GetAllMessages(identityToken, messageType.Name, authPrincipalModel.MandantToken, messageFrom.UtcDateTime, setMessageRequest);

                // Only a null result gets the no-messages log; an empty collection goes on and
                // FirstOrDefault returns null.
                if (latestMessages == null)
                {
                    _logger.LORVENIAInfo("GetLatestMessageV1. MessageType '{0}' Url '{1} succeeded. No new messages.", messageType.Name.ToString(), dataHubService.ConnectionUrl);
                    return null;
                }

                DataHub.Service.NSwag.DataModel msg = latestMessages.OrderByDescending(d => d.Sended).FirstOrDefault();

                _logger.LORVENIAInfo("GetLatestMessageV1. MessageType '{0}' Url '{1} succeeded.", messageType.Name.ToString(), dataHubService.ConnectionUrl);

                return msg;

            }
            catch (Exception e)
            {
                // No 404 mapping here: a V1 404 is rethrown and counts as an ordinary failure of
                // that hub.
                if (e.GetType() == typeof(DataHub.Service.NSwag.ApiException) && ((DataHub.Service.NSwag.ApiException)e).StatusCode == 401)
                {
                    throw new UnauthorizedAccessException("DataHub-Url: " + dataHubService.ConnectionUrl, e);
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// TService twin of the cloud reader: same filter, same newest-by-Sended choice, same 401
        /// mapping and 404 fallback to the TService V1 client.
        /// </summary>
        private DataHub.Service.TService.NSwag.DataModel GetLatestMessageInternalFromTServiceDataHub(Type messageType, DateTimeOffset messageFrom, AuthPrincipalModel authPrincipalModel, IdmServiceModel dataHubService, string identityToken, bool isDisabledSslCertificateValidation)
        {
            DataHub.Service.TService.NSwag.DataModel foundMessage = null;

            try
            {
                _logger.LORVENIAInfo("GetLatestMessage. MessageType '{0}' Url '{1} ...", messageType.Name.ToString(), dataHubService.ConnectionUrl);

                var client = _ClientFactoryService.CreateDataHubV2TServiceClient(dataHubService.ConnectionUrl, authPrincipalModel, isDisabledSslCertificateValidation);
                bool setMessageRequest = true;
                var latestMessages = client.GetMessages(identityToken, messageType.Name, messageFrom.UtcDateTime, authPrincipalModel.MandantToken, setMessageRequest, null, null)?.ToArray();
                if (latestMessages == null || latestMessages.Length == 0)
                {
                    _logger.LORVENIAInfo("GetLatestMessage. MessageType '{0}' Url '{1} succeeded. No new messages.", messageType.Name.ToString(), dataHubService.ConnectionUrl);
                    return null;
                }

                foundMessage = latestMessages.OrderByDescending(d => d.Sended).FirstOrDefault();

                _logger.LORVENIAInfo("GetLatestMessage. MessageType '{0}' Url '{1} succeeded. Message created '{2}' (UTC)", messageType.Name.ToString(), dataHubService.ConnectionUrl, foundMessage?.Sended.UtcDateTime.ToString());

                return foundMessage;
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(DataHub.Service.TService.NSwag.ApiException) && ((DataHub.Service.TService.NSwag.ApiException)e).StatusCode == 401)
                {
                    throw new UnauthorizedAccessException("DataHub-Url: " + dataHubService.ConnectionUrl, e);
                }
                else if (e.GetType() == typeof(DataHub.Service.TService.NSwag.ApiException) && ((DataHub.Service.TService.NSwag.ApiException)e).StatusCode == 404)
                {
                    // fallback DataHub V1 without Filter.
                    foundMessage = GetLatestMessageInternalFromTServiceDataHubV1(messageType, messageFrom, authPrincipalModel, dataHubService, identityToken, isDisabledSslCertificateValidation);
                    return foundMessage;
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Older TService client used after a V2 404; it logs the update-required warning first.
        /// </summary>
        [Obsolete]
        private DataHub.Service.TService.NSwag.DataModel GetLatestMessageInternalFromTServiceDataHubV1(Type messageType, DateTimeOffset messageFrom, AuthPrincipalModel authPrincipalModel, IdmServiceModel dataHubService, string identityToken, bool isDisabledSslCertificateValidation)
        {
            _logger.Warn(ModelTextBaseService._Warn_Message_DataHub_UpdateRequired + " Url '" + dataHubService.ConnectionUrl);

            try
            {
                // The inner finally logs completion whether the query returned or threw, before
                // the outer catch maps a 401.
                try
                {
                    bool setMessageRequest = true;
                    var client = _ClientFactoryService.CreateDataHubTServiceClient(dataHubService.ConnectionUrl, authPrincipalModel, isDisabledSslCertificateValidation);
                    var latestMessages = client.GetAllMessages(identityToken, messageType.Name, authPrincipalModel.MandantToken, messageFrom.UtcDateTime, setMessageRequest);

                    if (latestMessages == null)
                    {
                        return null;
                    }

                    return latestMessages.OrderByDescending(d => d.Sended).FirstOrDefault();
                }
                finally
                {
                    _logger.LORVENIAInfo("GetLatestMessageV1. MessageType '{0}' Url '{1} completed", messageType.Name.ToString(), dataHubService.ConnectionUrl);
                }
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(DataHub.Service.TService.NSwag.ApiException) && ((DataHub.Service.TService.NSwag.ApiException)e).StatusCode == 401)
                {
                    throw new UnauthorizedAccessException("DataHub-Url: " + dataHubService.ConnectionUrl, e);
                }
                else
                {
                    throw;
                }
            }
            
        }

        /// <summary>
        /// Picks the newest collected message by Sended. The list is cast to the concrete list type
        /// matching T, so the Sended property can be read; a list that is null as a whole gives
        /// default.
        /// </summary>
        private T GetLastestMessageFromModels<T>(List<T> allLatestDataModels)
        {
            if (allLatestDataModels == null)
            {
                return default;
            }

            // Example: messages from hub A sent at 08:00 and hub B at 09:30 give hub B's message;
            // an empty list gives null from FirstOrDefault and so default.
            if (typeof(T) == typeof(DataHub.Service.TService.NSwag.DataModel))
            {
                var foundTServiceDataModel = (allLatestDataModels as List<DataHub.Service.TService.NSwag.DataModel>).OrderByDescending(d => d.Sended).FirstOrDefault();
                if (foundTServiceDataModel == null)
                {
                    return default;
                }
                _logger.LORVENIADebug("GetLastestMessageFromModels Message '{0}' in DataHub gefunden. Im DataHub generiert am '{1}'", foundTServiceDataModel.Type, foundTServiceDataModel.Sended.ToString());

                return (T)(object)foundTServiceDataModel;
            }

            var cloudtimeDataModel = (allLatestDataModels as List<DataHub.Service.NSwag.DataModel>).OrderByDescending(d => d.Sended).FirstOrDefault();
            if (cloudtimeDataModel == null)
            {
                return default;
            }
            _logger.LORVENIADebug("GetLastestMessageFromModels Message '{0}' in DataHub gefunden. Im DataHub generiert am '{1}'", cloudtimeDataModel.Type, cloudtimeDataModel.Sended.ToString());

            return (T)(object)cloudtimeDataModel;
        }

        /// <summary>
        /// Ensures the notification service exists, then asks it for the connection id of the given
        /// hub URL.
        /// </summary>
        private string GetNotificationHubConnectionId(string serviceUrl)
        {
            SetupIfRequiredDataHubNotificationService();
            return _DataHubNotificationService.GetNotificationHubConnectionId(serviceUrl);
        }
        /// <summary>
        /// Resolved once from the Unity container and kept for the life of this instance; the
        /// register state read on that first call decides the implementation for all later sends.
        /// </summary>
        private void SetupIfRequiredDataHubNotificationService()
        {
            if (_DataHubNotificationService != null)
            {
                return;
            }

            var configuredContainer = UnityConfigBaseService.GetConfiguredContainer();
            // RegisterDevice state selects the TService notification service; every other state
            // selects the Idm notification service.
            if (_DeviceRegisterService.GetRegisterDeviceModel().RegisterDeviceState == EnumRegisterDeviceState.RegisterDevice)
            {
                _DataHubNotificationService = configuredContainer.Resolve<ITServiceDataHubNotificationService>();
            }
            else
            {
                _DataHubNotificationService = configuredContainer.Resolve<IIdmDataHubNotificationService>(); ;
            }
        }

        /// <summary>
        /// Read from the register model on each call; callers take it once per operation and pass
        /// it on to every client they create.
        /// </summary>
        private bool GetIsDisabledSslCertificateValidation()
        {
            return _DeviceRegisterService.GetRegisterDeviceModel().IsActiveDisabledSslCertificateValidation;
        }

        #region Create DataModel

        /// <summary>
        /// Builds whichever of the four send models T names, filling Data, Tag and TimeStamp the
        /// same way for all of them. Any other T throws InvalidCastException. Example: T is the
        /// NSwag event model, sendData "x", tag "  " gives Data "x" and Tag null.
        /// </summary>
        public static T CreateDataHubSendDataModel<T>(string sendData, DateTimeOffset timeStamp, string tag = null)
        {
            if (sendData == null) throw new ArgumentNullException(nameof(sendData));

            if (typeof(T) == typeof(DataHub.Service.TService.NSwag.DataHubSendEventsDataModel))
            {
                return (T)(object)CreateDataHubSendEventsTServiceDataModel(sendData, timeStamp, tag);
            }

            if (typeof(T) == typeof(DataHub.Service.TService.NSwag.DataHubSendMessagesDataModel))
            {
                return (T)(object)CreateDataHubSendMessagesTServiceDataModel(sendData, timeStamp, tag);
            }

            if (typeof(T) == typeof(DataHub.Service.NSwag.DataHubSendEventsDataModel))
            {
                return (T)(object)CreateDataHubSendEventsDataModel(sendData, timeStamp, tag);
            }

            if (typeof(T) == typeof(DataHub.Service.NSwag.DataHubSendMessagesDataModel))
            {
                return (T)(object)CreateDataHubSendMessagesDataModel(sendData, timeStamp, tag);
            }

            throw new InvalidCastException("Type '" + typeof(T).Name + "' not supported");
        }

        private static DataHub.Service.NSwag.DataHubSendEventsDataModel CreateDataHubSendEventsDataModel(string eventData, DateTimeOffset timeStamp, string tag = null)
        {
            if (eventData == null) throw new ArgumentNullException(nameof(eventData));

            // A blank tag is stored as null, so an empty or whitespace tag is never sent to a hub.
            var createEventsDataModel = new DataHub.Service.NSwag.DataHubSendEventsDataModel
            {
                Data = eventData,
                Tag = (string.IsNullOrWhiteSpace(tag) ? null : tag),
                TimeStamp = timeStamp
            };

            return createEventsDataModel;
        }

        private static DataHub.Service.TService.NSwag.DataHubSendEventsDataModel CreateDataHubSendEventsTServiceDataModel(string eventData, DateTimeOffset timeStamp, string tag = null)
        {
            if (eventData == null) throw new ArgumentNullException(nameof(eventData));

            // Same mapping as the NSwag event model, but into the TService event type.
            var createEventsDataModel = new DataHub.Service.TService.NSwag.DataHubSendEventsDataModel
            {
                Data = eventData,
                Tag = (string.IsNullOrWhiteSpace(tag) ? null : tag),
                TimeStamp = timeStamp
            };

            return createEventsDataModel;
        }

        private static DataHub.Service.NSwag.DataHubSendMessagesDataModel CreateDataHubSendMessagesDataModel(string messageData, DateTimeOffset timeStamp, string tag = null)
        {
            if (messageData == null) throw new ArgumentNullException(nameof(messageData));

            // Message model for the NSwag client; whitespace tags become null as in the event
            // builders.
            var createMessageDataModel = new DataHub.Service.NSwag.DataHubSendMessagesDataModel
            {
                Data = messageData,
                Tag = (string.IsNullOrWhiteSpace(tag) ? null : tag),
                TimeStamp = timeStamp
            };

            return createMessageDataModel;
        }

        private static DataHub.Service.TService.NSwag.DataHubSendMessagesDataModel CreateDataHubSendMessagesTServiceDataModel(string messageData, DateTimeOffset timeStamp, string tag = null)
        {
            if (messageData == null) throw new ArgumentNullException(nameof(messageData));

            // TService message model with the same Data, Tag and TimeStamp mapping.
            var createMessageDataModel = new DataHub.Service.TService.NSwag.DataHubSendMessagesDataModel
            {
                Data = messageData,
                Tag = (string.IsNullOrWhiteSpace(tag) ? null : tag),
                TimeStamp = timeStamp
            };

            return createMessageDataModel;
        }

        #endregion

        #endregion
    }
}
