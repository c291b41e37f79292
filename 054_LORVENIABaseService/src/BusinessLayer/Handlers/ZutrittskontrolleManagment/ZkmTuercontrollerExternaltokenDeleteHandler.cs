/*
 * Removes the external token of the device's Tuercontroller from a remote service through a client
 * created per call. Delete checks that both arguments are present. DeleteInternal then returns
 * without any remote call for a blank controller token or a fixed placeholder token. Otherwise it
 * asks a client built from the device's ServiceUrl and the caller's principal to delete the token.
 * BusinessLayerExceptions are logged and rethrown as they are. Other exceptions are logged and
 * wrapped in a new BusinessLayerException.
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
    public class ZkmTuercontrollerExternaltokenDeleteHandler : IZkmTuercontrollerExternaltokenDeleteHandler
    {
        private readonly LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices.IZutrittskontrolleManagementClientFactoryService _ZkmClientFactoryService;

        /// <summary>
        /// Static logger shared by all instances, taken from the entry assembly under the service
        /// logger name.
        /// </summary>
        private static readonly log4net.ILog _Logger = log4net.LogManager.GetLogger(Assembly.GetEntryAssembly()!, LORVENIA.Base.Service.Globals.GlobalConst.LoggerNameService);

        public ZkmTuercontrollerExternaltokenDeleteHandler(
           LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices.IZutrittskontrolleManagementClientFactoryService zutrittskontrolleManagementClientFactoryService
            )
        {
            this._ZkmClientFactoryService = zutrittskontrolleManagementClientFactoryService ?? throw new ArgumentNullException(nameof(zutrittskontrolleManagementClientFactoryService));
        }

        public void Delete(LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.RegisterDeviceModel registerDeviceModel, LORVENIA.Interfaces.BusinessLayer.Interfaces.AuthPrincipalModel authPrincipalModel)
        {
            _Logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(ZkmTuercontrollerExternaltokenDeleteHandler), nameof(Delete));
            // Checked before the try, so a missing argument reaches the caller as
            // ArgumentNullException rather than a BusinessLayerException.
            if (registerDeviceModel == null)
            {
                throw new ArgumentNullException(nameof(registerDeviceModel));
            }
            if (authPrincipalModel == null)
            {
                throw new ArgumentNullException(nameof(authPrincipalModel));
            }
            
            try
            {
                DeleteInternal(registerDeviceModel, authPrincipalModel);
            }
            catch (RENBETIX.Core.BusinessLayer.BusinessLayerException ex)
            {
                _Logger.LORVENIAFatal(nameof(ZkmTuercontrollerExternaltokenDeleteHandler), ex);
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
                _Logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(ZkmTuercontrollerExternaltokenDeleteHandler), nameof(Delete));
            }
        }
        private void DeleteInternal(LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.RegisterDeviceModel registerDeviceModel, LORVENIA.Interfaces.BusinessLayer.Interfaces.AuthPrincipalModel authPrincipalModel)
        {
            // A null, empty or whitespace token ends the call with a warning and no remote
            // request. Because this check comes first, only a non-blank token is compared with the
            // fixed one below.
            if(string.IsNullOrWhiteSpace(registerDeviceModel.ZkmTuercontrollerToken))
            {
                _Logger.LORVENIAWarn("ZkmTuercontrollerExternaltokenDeleteHandler ZkmTuercontrollerToken null or empty.");
                return; // nothing to do
            }
            // Exact, case-sensitive match with one fixed token. For it the call returns quietly
            // with only a debug log.
            if ("TC@pelnetor.TService".Equals(registerDeviceModel.ZkmTuercontrollerToken))
            {
                _Logger.LORVENIADebug("ZkmTuercontrollerExternaltokenDeleteHandler TuercontrollerToken '{0}'.", registerDeviceModel.ZkmTuercontrollerToken);
                return; // nothing to do
            }
            // A client is built per call from the device's ServiceUrl and the given principal.
            var clientService = this._ZkmClientFactoryService.CreateZutrittkontrolleManagementClient(registerDeviceModel.ServiceUrl, authPrincipalModel);
            // Nothing is returned. A failure from the client goes to Delete, which wraps it unless
            // it is already a BusinessLayerException.
            clientService.DeleteExternalTokenForTuercontroller(registerDeviceModel.ZkmTuercontrollerToken);            
        }
    }

}
