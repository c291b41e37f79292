/*
 * Turns the programming station mode off in one of two ways. Disable needs a registered device and
 * follows a fixed order: check the stored token, authenticate, delete the token at the access
 * control management, then reset it on the device and log. Because the remote delete comes before
 * the local reset, an exception from authentication or from the delete leaves the device token in
 * place, and a later Disable tries again. DisableUnauthorizedAuthentication skips authentication
 * and the remote call and only resets the token on the device.
 */
using System;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.ZutrittskontrolleManagement;

namespace LORVENIA.Base.Service.BusinessLayer.Handlers
{
    /// <summary>
    /// Ends the programming station mode that ProgrammierstationEnableHandler started: removes the
    /// door controller's external token at the access control management and on the device. It
    /// authenticates through the state service, because the authentication service calls it.
    /// </summary>
    public class ProgrammierstationDisableHandler : IProgrammierstationDisableHandler
    {
        /// <summary>
        /// One logger for all instances, taken from the entry assembly under the service logger
        /// name.
        /// </summary>
        private static readonly log4net.ILog _Logger = log4net.LogManager.GetLogger(System.Reflection.Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        private readonly IDeviceRegisterService _DeviceRegisterService;
        private readonly IDeviceAuthenticationStateService _DeviceAuthenticationStateService;
        private readonly IZkmTuercontrollerExternaltokenDeleteHandler _ZkmTuercontrollerExternaltokenDeleteHandler;

        public ProgrammierstationDisableHandler(IDeviceRegisterService deviceRegisterService,
                                                IDeviceAuthenticationStateService deviceAuthenticationStateService,
                                                IZkmTuercontrollerExternaltokenDeleteHandler zkmTuercontrollerExternaltokenDeleteHandler)
        {
            _DeviceRegisterService = deviceRegisterService ?? throw new ArgumentNullException(nameof(deviceRegisterService));
            _DeviceAuthenticationStateService = deviceAuthenticationStateService ?? throw new ArgumentNullException(nameof(deviceAuthenticationStateService));
            _ZkmTuercontrollerExternaltokenDeleteHandler = zkmTuercontrollerExternaltokenDeleteHandler ?? throw new ArgumentNullException(nameof(zkmTuercontrollerExternaltokenDeleteHandler));
        }

        public void Disable()
        {
            // An unregistered device is an error here, not a quiet no-op.
            var registerDeviceModel = _DeviceRegisterService.GetRegisterDeviceModel()
                                      ?? throw new BusinessLayerException(ModelTextBaseService.ProgrammierstationDisableHandler_ErrMsg_NotRegistered);

            // Without a stored token the mode is not on, so nothing is removed; a second Disable
            // after a successful one returns here.
            if (string.IsNullOrWhiteSpace(registerDeviceModel.ZkmTuercontrollerToken))
            {
                return;
            }

            // The result must carry a principal; otherwise the token stays in place and an
            // authentication error is thrown.
            var authenticationModel = _DeviceAuthenticationStateService.GetAuthenticationModel(registerDeviceModel, true);
            if (authenticationModel?.AuthPrincipalModel == null)
            {
                throw new BusinessLayerException(ModelTextBaseService.ProgrammierstationDisableHandler_ErrMsg_AuthenticationFailed);
            }

            // The principal authorizes the remote delete of this device's token.
            _ZkmTuercontrollerExternaltokenDeleteHandler.Delete(registerDeviceModel, authenticationModel.AuthPrincipalModel);
            _DeviceRegisterService.ResetRegisteredZkmExternalToken();
            _Logger.LORVENIAInfo("Programmierstation deaktiviert");
        }

        /// <summary>
        /// The server no longer accepts the device, so the token is only removed on the device.
        /// </summary>
        public void DisableUnauthorizedAuthentication()
        {
            // No server call is made, so the token may remain at the access control management;
            // only the device's copy is reset.
            _DeviceRegisterService.ResetRegisteredZkmExternalToken();
            _Logger.LORVENIAInfo("Programmierstation deaktiviert (nicht mehr autorisiert)");
        }
    }
}
