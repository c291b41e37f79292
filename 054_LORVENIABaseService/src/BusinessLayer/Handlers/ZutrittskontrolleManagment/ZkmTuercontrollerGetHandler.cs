/*
 * Fetches details of the device's Tuercontroller from a remote service as a
 * ZkmTuercontrollerModel. Get checks both arguments, logs entry and exit, and passes
 * BusinessLayerExceptions on while wrapping any other failure. GetInternal returns null for a
 * fixed placeholder token. Otherwise it asks a new client for the single controller. If that call
 * throws, it lists all controllers and takes the first with a matching token. A controller that
 * cannot be found is logged as an error and reported to the caller as null, not as an exception.
 */
using System.Reflection;

using RENBETIX.Core.BusinessLayer;

using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.ZutrittskontrolleManagement;

using ZK.Service.NSwag;


namespace LORVENIA.Base.Service.BusinessLayer.Handlers.ZutrittskontrolleManagment
{
    /// <summary>
    /// Handles the request 
    /// </summary>
    public class ZkmTuercontrollerGetHandler : IZkmTuercontrollerGetHandler
    {
        private readonly LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices.IZutrittskontrolleManagementClientFactoryService _ZkmClientFactoryService;

        /// <summary>
        /// Static logger shared by all instances, taken from the entry assembly under the service
        /// logger name.
        /// </summary>
        private static readonly log4net.ILog _Logger = log4net.LogManager.GetLogger(Assembly.GetEntryAssembly()!, LORVENIA.Base.Service.Globals.GlobalConst.LoggerNameService);

        public ZkmTuercontrollerGetHandler(IZutrittskontrolleManagementClientFactoryService zutrittskontrolleManagementClientFactoryService)
        {
            this._ZkmClientFactoryService = zutrittskontrolleManagementClientFactoryService ?? throw new ArgumentNullException(nameof(zutrittskontrolleManagementClientFactoryService));
        }

        /// <summary>
        /// Retruns the info about the Tuercontroller.
        /// </summary>
        public ZK.Service.NSwag.ZkmTuercontrollerModel Get(LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.RegisterDeviceModel registerDeviceModel, LORVENIA.Interfaces.BusinessLayer.Interfaces.AuthPrincipalModel authPrincipalModel)
        {
            _Logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(ZkmTuercontrollerGetHandler), nameof(Get));
            // Checked before the try, so callers see ArgumentNullException directly.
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
                return GetInternal(registerDeviceModel, authPrincipalModel);
            }
            catch (RENBETIX.Core.BusinessLayer.BusinessLayerException ex)
            {
                _Logger.LORVENIAFatal(nameof(ZkmTuercontrollerGetHandler), ex);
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
                _Logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(ZkmTuercontrollerGetHandler), nameof(Get));
            }
        }
        private ZK.Service.NSwag.ZkmTuercontrollerModel GetInternal(LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.RegisterDeviceModel registerDeviceModel, LORVENIA.Interfaces.BusinessLayer.Interfaces.AuthPrincipalModel authPrincipalModel)
        {
            // Exact, case-sensitive match with one fixed token. For it no client is created and
            // null is returned.
            if("TC@pelnetor.TService".Equals(registerDeviceModel.ZkmTuercontrollerToken))
            {
                _Logger.LORVENIADebug("ZkmTuercontrollerGetHandler TuercontrollerToken '{0}'.", registerDeviceModel.ZkmTuercontrollerToken);
                return null; // nothing to do
            }            
            // The same client serves both the single lookup and the fallback list query below.
            var clientService = this._ZkmClientFactoryService.CreateZutrittkontrolleManagementClient(registerDeviceModel.ServiceUrl, authPrincipalModel);
            ZkmTuercontrollerModel? result;
            // Any exception from the single lookup triggers the fallback, whatever its cause. An
            // exception from the fallback itself is not caught here and goes up to Get.
            try
            {
                result = clientService.GetTuercontroller(registerDeviceModel.ZkmTuercontrollerToken);
            }
            catch(Exception ex)
            {
                // There exists a old version of ZKM.Service...
                _Logger.Warn("ZkmTuercontrollerGetHandler. Please update ZKM.Service", ex);
                // The first controller whose TuercontrollerToken equals the device's token, by
                // ordinal case-sensitive comparison, wins. If there is no match the result is
                // null.
                result = clientService.GetAllTuercontroller().FirstOrDefault( g=> g.TuercontrollerToken.Equals(registerDeviceModel.ZkmTuercontrollerToken)) ;
            }
            
            // Both lookup paths end here, so a null from either one is logged with the token and
            // returned as null.
            if (result == null)
            {
                _Logger.LORVENIAError("ZkmTuercontrollerGetHandler ZKM-Tuercontrollertoken not found '{0}'", null, registerDeviceModel.ZkmTuercontrollerToken);
                return null;
            }
            // Reached only with a non-null result, whose Name is logged together with the token.
            _Logger.LORVENIADebug("ZkmTuercontrollerGetHandler ZKM-TuercontrollerToken '{0}' found. Name '{1}'", registerDeviceModel.ZkmTuercontrollerToken, result.Name);                        
            return result!;
        }
        
    }

}
