/*
 * Fetches the public RSA key from the management service this device is registered with, and wraps
 * it in a model stamped with the service host and the fetch time. Get first checks the stored
 * registration and then delegates to InternalGet, which authenticates, builds a client for the
 * registered service URL, asks it for the key and passes the string to CreateRsaKeyModel. Every
 * failure reaches the caller as a BusinessLayerException, and an HTTP 404 from the service gets
 * its own resource text that names the service URL.
 */
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Berechtigung.Abstractions.Interfaces;
using LORVENIA.Berechtigung.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using log4net;
using System.Reflection;

namespace LORVENIA.Berechtigung.Handlers
{
    public class ZKMPublicRsaKeyGetHandler : IZKMPublicRsaKeyGetHandler
    {
        readonly IDeviceRegisterService _DeviceRegisterService;
        readonly IZutrittskontrolleManagementClientFactoryService _ZkmClientFactoryService;
        readonly IDeviceAuthenticationStateService _DeviceAuthenticationStateService;
        static readonly ILog _Logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        public ZKMPublicRsaKeyGetHandler(IDeviceRegisterService deviceRegisterService, IZutrittskontrolleManagementClientFactoryService zutrittskontrolleManagementClientFactoryService, IDeviceAuthenticationStateService deviceAuthenticationStateService)
        {
            _DeviceRegisterService = deviceRegisterService ?? throw new ArgumentNullException(nameof(deviceRegisterService));
            _ZkmClientFactoryService = zutrittskontrolleManagementClientFactoryService ?? throw new ArgumentNullException(nameof(zutrittskontrolleManagementClientFactoryService));
            _DeviceAuthenticationStateService = deviceAuthenticationStateService ?? throw new ArgumentNullException(nameof(deviceAuthenticationStateService));
        }


        public PublicRsaKeyModel Get()
        {
            _Logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(ZKMPublicRsaKeyGetHandler), nameof(Get));
            var registerDeviceModel = _DeviceRegisterService.GetRegisterDeviceModel();
            // Both precondition checks sit outside the try, so their exceptions skip the error
            // logging and the leave trace and reach the caller directly.
            if (registerDeviceModel.RegisterDeviceState != Interfaces.BusinessLayer.Interfaces.Enums.EnumRegisterDeviceState.Registered)
                throw new BusinessLayerException(BerechtigungTexts.ZKMPublicRsaKeyGetHandler_Get_IdmNotRegistered_Failed);

            if (!registerDeviceModel.IsActiveGetDataFromManagement)
                throw new BusinessLayerException(BerechtigungTexts.ZKMPublicRsaKeyGetHandler_Get_DataFromManagementDisabled_Failed);
            try
            {
                 // All network and authentication work happens inside this call, so the catch
                 // blocks below only see failures from InternalGet.
                 return InternalGet(registerDeviceModel);
            }
            catch(BusinessLayerException e)
            {
                _Logger.LORVENIAError($"Error while getting PublicRSAKey from ZKM", e);
                throw;
            }
            catch (ZK.Service.NSwag.ApiException apiException)
            {
                if (apiException.StatusCode == 404)
                {
                    //ZKM ist nicht aktuell. ApiException 404
                    var message = string.Format(BerechtigungTexts.ZKMPublicRsaKeyGetHandler_Get_ZKMUpdateRequired_Failed, registerDeviceModel.ServiceUrl);
                    _Logger.LORVENIAError(message, apiException);
                    throw new BusinessLayerException(message);
                }
                // For other status codes only the ApiException message is passed on; the exception
                // itself is logged but not attached as an inner exception.
                _Logger.LORVENIAError($"ApiException while getting PublicRSAKey from ZKM", apiException);
                throw new BusinessLayerException(apiException.Message);
            }
            catch (Exception e)
            {
                // This covers the UnauthorizedAccessException from InternalGet and any failure to
                // parse ServiceUrl into a Uri, keeping only their message text.
                _Logger.LORVENIAError($"Error while getting PublicRSAKey from ZKM", e);
                throw new BusinessLayerException(e.Message);
            }
            finally
            {
                _Logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(ZKMPublicRsaKeyGetHandler), nameof(Get));
            }
        }

        private PublicRsaKeyModel InternalGet(RegisterDeviceModel registerDeviceModel)
        {
            _Logger.LORVENIADebug($"ZKMPublicRsaKeyGetHandler.InternalGet ...");
            // A null model and a model without a principal are both treated as failed
            // authentication.
            var authenticationModel = _DeviceAuthenticationStateService.GetAuthenticationModel(registerDeviceModel, false);
            if (authenticationModel?.AuthPrincipalModel == null)
                throw new UnauthorizedAccessException("authentication failed");

            // A new client is created on every call from the stored service URL and the current
            // principal.
            string publicRsaKey = _ZkmClientFactoryService
                .CreateZutrittkontrolleManagementClient(registerDeviceModel.ServiceUrl, authenticationModel?.AuthPrincipalModel)
                .GetPublicRsaKey();
            // new Uri throws if ServiceUrl is not an absolute URI; only its host survives into the
            // model, so the scheme, port and path are dropped.
            var rsaKeyModel = CreateRsaKeyModel(publicRsaKey, new Uri(registerDeviceModel.ServiceUrl));

            // Only the key length is logged, never the key; a null key logs an empty length.
            _Logger.LORVENIADebug($"ZKMPublicRsaKeyGetHandler.InternalGet succeeded. Length '{rsaKeyModel.RsaKey?.Length}'");
            return rsaKeyModel;
        }

        /// <summary>
        /// Datetime is the local time with its offset when the key was fetched, not a time supplied
        /// by the service.
        /// </summary>
        private PublicRsaKeyModel CreateRsaKeyModel(string publicRsaKey, Uri serviceUri)
        {
            var keyModel = new PublicRsaKeyModel
            {
                RsaKey = publicRsaKey,
                Source = serviceUri.Host,
                Datetime = DateTimeOffset.Now
            };
            return keyModel;
        }
    }
}
