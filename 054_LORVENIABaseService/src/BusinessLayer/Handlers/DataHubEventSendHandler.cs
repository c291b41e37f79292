/*
 * Sends one event object to the DataHub on behalf of the current device and reports the outcome as
 * an EnumWorkerServiceResult. Send checks its arguments and turns any exception from InternalSend
 * into Failed. InternalSend reads the registration model, then gets an authentication model that
 * supplies the principal and the DataHub endpoints. It serializes the event to JSON and wraps it
 * in a single-item list. The registration state decides which of the two generated DataHub client
 * model types is built and passed to the business service.
 */
using LORVENIA.Base.Service.BusinessLayer.Services;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using IdentityManagement.Service.NSwag;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LORVENIA.Base.Service.BusinessLayer.Handlers
{
    /// <inheritdoc/>
    public class DataHubEventSendHandler : IDataHubEventSendHandler
    {
        /// <summary>
        /// One static logger is shared by every instance, resolved from the entry assembly under
        /// the service logger name.
        /// </summary>
        private static readonly log4net.ILog _Logger = log4net.LogManager.GetLogger(System.Reflection.Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        /// <summary>
        /// Supplies the RegisterDeviceModel, whose RegisterDeviceState picks the DataHub client
        /// model type in InternalSend.
        /// </summary>
        private readonly IDeviceRegisterService _DeviceRegisterService;
        /// <summary>
        /// Supplies the authentication model that holds both the principal and the DataHub endpoint
        /// list.
        /// </summary>
        private readonly IDeviceAuthenticationV2Service _DeviceAuthenticationService;
        /// <summary>
        /// Does the sending and returns the endpoint that was used, or null.
        /// </summary>
        private readonly IDataHubBusinessService _DataHubBusinessService;

        /// <summary>
        /// Initialisiert eine neue Instanz.
        /// </summary>
        /// <param name="deviceRegisterService"></param>
        /// <param name="deviceAuthenticationService"></param>
        /// <param name="dataHubBusinessService"></param>
        public DataHubEventSendHandler(IDeviceRegisterService deviceRegisterService, IDeviceAuthenticationV2Service deviceAuthenticationService, IDataHubBusinessService dataHubBusinessService)
        {
            // Each dependency is checked here so that a missing one fails at construction, not on
            // the first Send.
            _DeviceRegisterService = deviceRegisterService ?? throw new ArgumentNullException(nameof(deviceRegisterService));
            _DeviceAuthenticationService = deviceAuthenticationService ?? throw new ArgumentNullException(nameof(deviceAuthenticationService));
            _DataHubBusinessService = dataHubBusinessService ?? throw new ArgumentNullException(nameof(dataHubBusinessService));
        }

        /// <inheritdoc/>
        public EnumWorkerServiceResult Send(object eventModel, string source, bool forceAuthenticationIfRequired = false, string tag = null)
        {
            // Entry and exit are traced around the whole call, including argument checks, because
            // the matching Leave trace sits in the finally block.
            _Logger.LORVENIATraceFormat("Enter {0}.{1} Source '{2}' ...", nameof(DataHubEventSendHandler), nameof(Send), source);

            // Argument checks sit outside the try, so these ArgumentNullExceptions reach the
            // caller instead of being turned into Failed.
            if (eventModel == null)
            {
                throw new ArgumentNullException(nameof(eventModel));
            }

            // A source that is empty or only whitespace is rejected as well as null; it is used
            // only to tag the log lines.
            if (string.IsNullOrWhiteSpace(source))
            {
                throw new ArgumentNullException(nameof(source));
            }

            try
            {
                return InternalSend(eventModel, source, forceAuthenticationIfRequired, tag);
            }
            catch (Exception ex)
            {
                // Every exception from InternalSend is logged with its stack and collapsed into
                // Failed, so callers see a result code rather than an exception.
                _Logger.LORVENIAError("{0}.{1} Source '{2}'", ex, nameof(DataHubEventSendHandler), nameof(Send), source);
                return EnumWorkerServiceResult.Failed;
            }
            finally
            {
                _Logger.LORVENIATraceFormat("Leave {0}.{1} Source '{2}'", nameof(DataHubEventSendHandler), nameof(Send), source);
            }
        }

        /// <summary>
        /// Three distinct outcomes besides an exception: InvalidAuthentication (no principal, no
        /// endpoints, or no endpoint used) and Auhenticated on success.
        /// </summary>
        private EnumWorkerServiceResult InternalSend(object eventModel, string source, bool forceAuthenticationIfRequired, string tag)
        {
            RegisterDeviceModel registerDeviceModel = _DeviceRegisterService.GetRegisterDeviceModel();
            // forceAuthenticationIfRequired is passed straight through to the authentication
            // service, which decides what forcing means.
            DeviceAuthenticationModel deviceAuthenticationModel = _DeviceAuthenticationService.GetAuthenticationModel(registerDeviceModel, forceAuthenticationIfRequired);

            // The null-conditional covers both a null authentication model and a model without a
            // principal.
            if (deviceAuthenticationModel?.AuthPrincipalModel == null)
            {
                _Logger.LORVENIAError("{0}.{1} failed. Not authenticated. Source '{2}'", null, nameof(DataHubEventSendHandler), nameof(InternalSend), source);
                return EnumWorkerServiceResult.InvalidAuthentication;
            }

            IdmServiceModel[] dataHubServices = deviceAuthenticationModel.DataHubServices;
            // An empty endpoint array is treated like a missing one, because there would be
            // nowhere to send the event.
            if (dataHubServices == null || dataHubServices.Length == 0)
            {
                _Logger.LORVENIAError("{0}.{1} failed. No DataHubUrls found for Mandant '{2}'. Source '{3}'", null, nameof(DataHubEventSendHandler), nameof(InternalSend), deviceAuthenticationModel.AuthPrincipalModel.MandantToken, source);
                return EnumWorkerServiceResult.InvalidAuthentication;
            }

            // 'null' Properties nicht serialisieren
            JsonSerializerSettings jsonSerializerSettings = new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore };
            // Null properties are left out, so an event whose properties are A = 1 and B = null is
            // sent as {"A":1}.
            string jsonObject = JsonConvert.SerializeObject(eventModel, jsonSerializerSettings);
            // The runtime type of the event, not its declared type, is passed to SendEvents and
            // its Name is logged.
            Type eventType = eventModel.GetType();

            _Logger.LORVENIADebug("{0}.{1} Source '{2}' Send EventType '{3}' RegisterDeviceState '{4}'", nameof(DataHubEventSendHandler), nameof(InternalSend), source, eventType.Name, registerDeviceModel.RegisterDeviceState.ToString());

            IdmServiceModel usedDataHubServices;

            // Registered devices use the TService client models; every other state uses the
            // DataHub.Service.NSwag models. The two generic types differ, so each branch builds
            // its own list.
            if (registerDeviceModel.RegisterDeviceState == EnumRegisterDeviceState.Registered)
            {
                // The send timestamp is taken at this moment with the local offset, and tag may be
                // null because that is Send's default.
                DataHub.Service.TService.NSwag.DataHubSendEventsDataModel eventDataModel = DataHubBusinessService.CreateDataHubSendDataModel<DataHub.Service.TService.NSwag.DataHubSendEventsDataModel>(jsonObject, DateTimeOffset.Now, tag);
                List<DataHub.Service.TService.NSwag.DataHubSendEventsDataModel> eventDataModels = new List<DataHub.Service.TService.NSwag.DataHubSendEventsDataModel>() { eventDataModel };

                usedDataHubServices = _DataHubBusinessService.SendEvents(deviceAuthenticationModel.AuthPrincipalModel, dataHubServices, eventType, eventDataModels, source);
            }
            else
            {
                DataHub.Service.NSwag.DataHubSendEventsDataModel eventDataModel = DataHubBusinessService.CreateDataHubSendDataModel<DataHub.Service.NSwag.DataHubSendEventsDataModel>(jsonObject, DateTimeOffset.Now, tag);
                List<DataHub.Service.NSwag.DataHubSendEventsDataModel> eventDataModels = new List<DataHub.Service.NSwag.DataHubSendEventsDataModel>() { eventDataModel };

                usedDataHubServices = _DataHubBusinessService.SendEvents(deviceAuthenticationModel.AuthPrincipalModel, dataHubServices, eventType, eventDataModels, source);
            }

            // A null return from SendEvents is reported as InvalidAuthentication, the same code
            // used for the authentication failures above.
            if (usedDataHubServices == null)
            {
                _Logger.LORVENIAError("{0}.{1} usedDataHubService null. Source '{2}'", null, nameof(DataHubEventSendHandler), nameof(InternalSend), source);
                return EnumWorkerServiceResult.InvalidAuthentication;
            }

            // ConnectionUrl of the endpoint that was actually used is logged, which shows which
            // DataHub received the event.
            _Logger.LORVENIADebug("{0}.{1} EventType '{2}' sended to DataHub '{3}' Source '{4}'", nameof(DataHubEventSendHandler), nameof(InternalSend), eventType.Name, usedDataHubServices.ConnectionUrl, source);

            return EnumWorkerServiceResult.Auhenticated;
        }
    }
}
