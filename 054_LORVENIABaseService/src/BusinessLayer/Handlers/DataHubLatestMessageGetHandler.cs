/*
 * Fetches the latest DataHub message of a requested type for the current device. Get validates the
 * request and turns failures inside InternalGet into a Failed response. InternalGet returns early
 * for Local devices. A non-blocking semaphore lets only one fetch run at a time per handler
 * instance, and concurrent callers get AlreadyInProgress. Credentials come from the request or, if
 * either is missing, from the authentication service. Registered devices query through the
 * TService client types and others through the DataHub.Service.NSwag types. One of two
 * CreateResponse overloads then maps the result into the response model.
 */
using LORVENIA.Base.Service.BusinessLayer.Services;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using IdentityManagement.Service.NSwag;
using System;
using System.Threading;

namespace LORVENIA.Base.Service.BusinessLayer.Handlers
{
    /// <inheritdoc/>
    public class DataHubLatestMessageGetHandler : IDataHubLatestMessageGetHandler
    {
        private static readonly log4net.ILog _Logger = log4net.LogManager.GetLogger(System.Reflection.Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        private readonly IDeviceRegisterService _DeviceRegisterService;
        private readonly IDeviceAuthenticationV2Service _DeviceAuthenticationService;
        private readonly IDataHubBusinessService _DataHubBusinessService;
        /// <summary>
        /// Initial count 1 and maximum 1 make this a per-instance mutex. It is only tried, never
        /// waited on, so a second concurrent call is skipped instead of being queued.
        /// </summary>
        private readonly SemaphoreSlim _SyncSemaphore = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Initialisiert eine neue Instanz.
        /// </summary>
        /// <param name="deviceRegisterService"></param>
        /// <param name="deviceAuthenticationService"></param>
        /// <param name="dataHubBusinessService"></param>
        public DataHubLatestMessageGetHandler(IDeviceRegisterService deviceRegisterService, IDeviceAuthenticationV2Service deviceAuthenticationService, IDataHubBusinessService dataHubBusinessService)
        {
            _DeviceRegisterService = deviceRegisterService ?? throw new ArgumentNullException(nameof(deviceRegisterService));
            _DeviceAuthenticationService = deviceAuthenticationService ?? throw new ArgumentNullException(nameof(deviceAuthenticationService));
            _DataHubBusinessService = dataHubBusinessService ?? throw new ArgumentNullException(nameof(dataHubBusinessService));
        }

        /// <inheritdoc/>
        public DataHubLatestMessageGetResponseModel Get(DataHubLatestMessageGetRequestModel requestModel)
        {
            _Logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(DataHubLatestMessageGetHandler), nameof(Get));

            // These checks run before the try, so the caller receives the ArgumentNullException.
            // nameof on a member access yields only the member name, for example "Source".
            if (requestModel == null)
            {
                throw new ArgumentNullException(nameof(requestModel));
            }

            if (requestModel.DataHubMessageType == null)
            {
                throw new ArgumentNullException(nameof(requestModel.DataHubMessageType));
            }

            if (string.IsNullOrWhiteSpace(requestModel.Source))
            {
                throw new ArgumentNullException(nameof(requestModel.Source));
            }

            try
            {
                return InternalGet(requestModel);
            }
            catch (Exception ex)
            {
                // Exceptions from InternalGet are logged at warning level with their full text and
                // become a Failed result rather than propagating.
                _Logger.LORVENIAWarn("{0}.{1} Source '{2}' '{3}'", nameof(DataHubLatestMessageGetHandler), nameof(Get), requestModel.Source, ex.ToString());
                return new DataHubLatestMessageGetResponseModel
                {
                    Result = LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.EnumWorkerServiceResult.Failed
                };
            }
            finally
            {
                _Logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(DataHubLatestMessageGetHandler), nameof(Get));
            }
        }

        private DataHubLatestMessageGetResponseModel InternalGet(DataHubLatestMessageGetRequestModel requestModel)
        {
            // get local registerdevicemodel
            RegisterDeviceModel registerDeviceModel = _DeviceRegisterService.GetRegisterDeviceModel();

            // is ok if local
            if (registerDeviceModel.RegisterDeviceState == LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.EnumRegisterDeviceState.Local)
            {
                // Local devices get RegisterDeviceStateLocal before the semaphore is touched, so
                // they never block or count as in progress.
                _Logger.LORVENIADebug($"{nameof(DataHubLatestMessageGetHandler)}.{nameof(InternalGet)} RegisterDeviceState Local. Source '{requestModel.Source}'");
                return new DataHubLatestMessageGetResponseModel
                {
                    Result = LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.EnumWorkerServiceResult.RegisterDeviceStateLocal,
                };
            }

            // Wait(0) returns immediately: false means another call on this instance holds the
            // semaphore, and this call returns AlreadyInProgress without fetching.
            if (_SyncSemaphore.Wait(0) == false)
            {
                _Logger.LORVENIAInfo($"{nameof(DataHubLatestMessageGetHandler)}.{nameof(InternalGet)} Source '{requestModel.Source}'. already in progress. Skip");
                return new DataHubLatestMessageGetResponseModel
                {
                    Result = LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.EnumWorkerServiceResult.AlreadyInProgress
                };
            }

            // The try begins only after the semaphore has been taken, so the finally releases only
            // what this call acquired, including on every early return below.
            try
            {
                // if AuthPrincipalModel or DataHubServices are missing, get a new AuthenticationModel
                AuthPrincipalModel authPrincipalModel = requestModel.AuthPrincipalModel;
                // If either the principal or the endpoints are null, both are replaced from the
                // authentication service, so a request-supplied principal is discarded when its
                // endpoints are missing.
                IdmServiceModel[] dataHubServices = requestModel.DataHubServices;

                if (authPrincipalModel == null || dataHubServices == null)
                {
                    _Logger.LORVENIADebug($"{nameof(DataHubLatestMessageGetHandler)}.{nameof(InternalGet)} Source '{requestModel.Source}' GetAuthenticationModel ForceSync '{requestModel.ForceSync.ToString()}'");

                    // ForceSync does double duty: it is passed here to the authentication call and
                    // below it also resets the time bound.
                    DeviceAuthenticationModel deviceAuthenticationModel = _DeviceAuthenticationService.GetAuthenticationModel(registerDeviceModel, requestModel.ForceSync);
                    // A null authentication model leaves authPrincipalModel null, which the next
                    // check reports as InvalidAuthentication.
                    authPrincipalModel = deviceAuthenticationModel?.AuthPrincipalModel;
                    dataHubServices = deviceAuthenticationModel?.DataHubServices;
                }

                if (authPrincipalModel == null)
                {
                    _Logger.LORVENIAWarn($"{nameof(DataHubLatestMessageGetHandler)}.{nameof(InternalGet)} failed. Source '{requestModel.Source}'");
                    return new DataHubLatestMessageGetResponseModel
                    {
                        Result = LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.EnumWorkerServiceResult.InvalidAuthentication,
                    };
                }

                // An empty array supplied by the request is not refreshed, because only null
                // triggers the lookup above, and it ends here as InvalidAuthentication.
                if (dataHubServices == null || dataHubServices.Length == 0)
                {
                    _Logger.LORVENIAError("{0}.{1} failed. Source '{2}' No DataHubUrls found for Mandant '{3}'.", null, nameof(DataHubLatestMessageGetHandler), nameof(InternalGet), requestModel.Source, authPrincipalModel.MandantToken);
                    return new DataHubLatestMessageGetResponseModel
                    {
                        Result = LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.EnumWorkerServiceResult.InvalidAuthentication
                    };
                }


                // With ForceSync true, DateTimeOffset.MinValue replaces the request's
                // MaxMessageSended. Otherwise the request value is passed unchanged.
                DateTimeOffset maxMessageSended = requestModel.ForceSync == true ? DateTimeOffset.MinValue : requestModel.MaxMessageSended;
                // The token may be null and is handed to the business service as it is.
                CancellationToken? cancellationToken = requestModel.CancellationToken;

                // At this point the state is not Local. Registered uses the TService model type
                // and any other state uses the DataHub.Service.NSwag type.
                if (registerDeviceModel.RegisterDeviceState == LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.EnumRegisterDeviceState.Registered)
                {
                    _Logger.LORVENIADebug($"{nameof(DataHubLatestMessageGetHandler)}.{nameof(InternalGet)} Source '{requestModel.Source}' GetLatestMessage MessageType '{requestModel.DataHubMessageType.Name}' MaxMessageSended '{maxMessageSended.ToString()}' RegisterDeviceState '{registerDeviceModel.RegisterDeviceState.ToString()}'");
                    DataHub.Service.TService.NSwag.DataModel cloudTimeDataHubDataModel = _DataHubBusinessService.GetLatestMessageFromAllDataHubs<DataHub.Service.TService.NSwag.DataModel>(authPrincipalModel, dataHubServices, requestModel.DataHubMessageType, maxMessageSended, requestModel.Source, cancellationToken);

                    // Overload resolution on the static type of cloudTimeDataHubDataModel picks
                    // the TService CreateResponse here and the other overload in the else branch.
                    return CreateResponse(cloudTimeDataHubDataModel);
                }
                else
                {
                    _Logger.LORVENIADebug($"{nameof(DataHubLatestMessageGetHandler)}.{nameof(InternalGet)} Source '{requestModel.Source}' GetLatestMessage MessageType '{requestModel.DataHubMessageType.Name}' MaxMessageSended '{maxMessageSended.ToString()}' RegisterDeviceState '{registerDeviceModel.RegisterDeviceState.ToString()}'");
                    DataHub.Service.NSwag.DataModel cloudTimeDataHubDataModel = _DataHubBusinessService.GetLatestMessageFromAllDataHubs<DataHub.Service.NSwag.DataModel>(authPrincipalModel, dataHubServices, requestModel.DataHubMessageType, maxMessageSended, requestModel.Source, cancellationToken);

                    return CreateResponse(cloudTimeDataHubDataModel);
                }
            }
            finally
            {
                // release
                _SyncSemaphore.Release();
            }
        }

        /// <summary>
        /// Maps a DataHub.Service.NSwag result: null becomes NoDataHubMessageFound, otherwise
        /// Success with Data, Type and Sended copied over.
        /// </summary>
        private DataHubLatestMessageGetResponseModel CreateResponse(DataHub.Service.NSwag.DataModel dataModel)
        {
            if (dataModel == null)
            {
                _Logger.LORVENIADebug("{0}.{1} No Cloudtime DataHub message found.", nameof(DataHubLatestMessageGetHandler), nameof(CreateResponse));

                return new DataHubLatestMessageGetResponseModel
                {
                    Result = LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.EnumWorkerServiceResult.NoDataHubMessageFound
                };
            }

            _Logger.LORVENIADebug("{0}.{1} Cloudtime DataHub message found. Type '{2}' Sended '{3}'", nameof(DataHubLatestMessageGetHandler), nameof(CreateResponse), dataModel.Type, dataModel.Sended.ToString());

            return new DataHubLatestMessageGetResponseModel()
            {
                Result = LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.EnumWorkerServiceResult.Success,
                Data = dataModel.Data,
                Type = dataModel.Type,
                Sended = dataModel.Sended
            };
        }

        /// <summary>
        /// Same mapping as the other overload, for the TService model type; the generated types
        /// share no base here, hence two copies.
        /// </summary>
        private DataHubLatestMessageGetResponseModel CreateResponse(DataHub.Service.TService.NSwag.DataModel dataModel)
        {
            if (dataModel == null)
            {
                _Logger.LORVENIADebug("{0}.{1} No TService DataHub message found.", nameof(DataHubLatestMessageGetHandler), nameof(CreateResponse));

                return new DataHubLatestMessageGetResponseModel
                {
                    Result = LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.EnumWorkerServiceResult.NoDataHubMessageFound
                };
            }

            _Logger.LORVENIADebug("{0}.{1} TService DataHub message found. Type '{2}' Sended '{3}'", nameof(DataHubLatestMessageGetHandler), nameof(CreateResponse), dataModel.Type, dataModel.Sended.ToString());

            return new DataHubLatestMessageGetResponseModel()
            {
                Result = LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.EnumWorkerServiceResult.Success,
                Data = dataModel.Data,
                Type = dataModel.Type,
                Sended = dataModel.Sended
            };
        }
    }
}
