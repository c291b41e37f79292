/*
 * Registers an external token for the device's Tuercontroller with a remote service reached
 * through a client created per call. Add checks its three arguments, then AddInternal either stops
 * at a fixed placeholder controller token or creates a client from the device's ServiceUrl and the
 * caller's principal and returns the service's reply string. BusinessLayerExceptions are logged
 * and rethrown unchanged. Any other exception is logged and wrapped in a new
 * BusinessLayerException.
 */
using System.Reflection;

using RENBETIX.Core.BusinessLayer;

using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.ZutrittskontrolleManagement;


namespace LORVENIA.Base.Service.BusinessLayer.Handlers.ZutrittskontrolleManagment
{
    public class ZkmTuercontrollerExternaltokenAddHandler : IZkmTuercontrollerExternaltokenAddHandler
    {
        private readonly LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices.IZutrittskontrolleManagementClientFactoryService _ZkmClientFactoryService;

        /// <summary>
        /// Static logger shared by all instances, taken from the entry assembly under the service
        /// logger name.
        /// </summary>
        private static readonly log4net.ILog _Logger = log4net.LogManager.GetLogger(Assembly.GetEntryAssembly()!, LORVENIA.Base.Service.Globals.GlobalConst.LoggerNameService);

        public ZkmTuercontrollerExternaltokenAddHandler(
           LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices.IZutrittskontrolleManagementClientFactoryService zutrittskontrolleManagementClientFactoryService
            )
        {
            this._ZkmClientFactoryService = zutrittskontrolleManagementClientFactoryService ?? throw new ArgumentNullException(nameof(zutrittskontrolleManagementClientFactoryService));
        }

        public string Add(LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.RegisterDeviceModel registerDeviceModel, LORVENIA.Interfaces.BusinessLayer.Interfaces.AuthPrincipalModel authPrincipalModel, string externalToken)
        {
            _Logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(ZkmTuercontrollerExternaltokenAddHandler), nameof(Add));
            // The checks run before the try, so they reach the caller as ArgumentNullException. A
            // null, empty or whitespace externalToken counts as missing.
            if (registerDeviceModel == null)
            {
                throw new ArgumentNullException(nameof(registerDeviceModel));
            }
            if (authPrincipalModel == null)
            {
                throw new ArgumentNullException(nameof(authPrincipalModel));
            }
            if (string.IsNullOrWhiteSpace(externalToken))
            {
                throw new ArgumentNullException(nameof(externalToken));
            }
            
            try
            {
                return AddInternal(registerDeviceModel, authPrincipalModel, externalToken);
            }
            catch (RENBETIX.Core.BusinessLayer.BusinessLayerException ex)
            {
                _Logger.LORVENIAFatal(nameof(ZkmTuercontrollerExternaltokenAddHandler), ex);
                throw;
            }
            catch (Exception ex)
            {
                var message = $"Error while executing.";
                _Logger.LORVENIAFatal(message, ex);
                throw new RENBETIX.Core.BusinessLayer.BusinessLayerException(ex.ToString());
            }
            finally
            {
                _Logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(ZkmTuercontrollerExternaltokenAddHandler), nameof(Add));
            }
        }
        private string AddInternal(LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.RegisterDeviceModel registerDeviceModel, LORVENIA.Interfaces.BusinessLayer.Interfaces.AuthPrincipalModel authPrincipalModel, string externalToken)
        {

            // Exact, case-sensitive comparison with one fixed token. For that token no client is
            // created, nothing is sent, and Add returns an empty string.
            if ("TC@pelnetor.TService".Equals(registerDeviceModel.ZkmTuercontrollerToken))
            {
                _Logger.LORVENIADebug("ZkmTuercontrollerExternaltokenAddHandler TuercontrollerToken '{0}'.", registerDeviceModel.ZkmTuercontrollerToken);
                return string.Empty; // nothing to do
            }
            // A new client is built on every call from the device's ServiceUrl and the given
            // principal; nothing is reused between calls.
            var clientService = this._ZkmClientFactoryService.CreateZutrittkontrolleManagementClient(registerDeviceModel.ServiceUrl, authPrincipalModel);
            // The service's reply is returned unchanged as the result of Add. Unlike the delete
            // handler, a blank ZkmTuercontrollerToken is not filtered out before this call.
            return clientService.AddExternalTokenForTuercontroller(registerDeviceModel.ZkmTuercontrollerToken, externalToken);
        }
    }

}
