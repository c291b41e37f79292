/*
 * Enables this device as a programming station for a door controller, identified by the given
 * token. Enable checks the token and wraps failures, while EnableInternal does the work in a fixed
 * order. It requires a device registration in the IDM state with no controller token yet, and sets
 * the new token on that model. It then authenticates with the model and registers the token as an
 * external token, with the device serial number as the auth id. It reads the controller's name
 * into the system settings and persists the token only as the last step.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using RENBETIX.Core.BusinessLayer;
using RENBETIX.Extensions.Authentication.Abstracts;
using RENBETIX.Extensions.ClientCore.Abstracts;
using LORVENIA.Base.Service.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.ZutrittskontrolleManagement;
using System;
using ZK.Service.NSwag;

namespace LORVENIA.Base.Service.BusinessLayer.Handlers
{
    public class ProgrammierstationEnableHandler : IProgrammierstationEnableHandler
    {
        /// <summary>
        /// Each dependency is null-checked and stored; a missing one throws ArgumentNullException
        /// naming that parameter, so no instance exists with an absent collaborator.
        /// </summary>
        public ProgrammierstationEnableHandler(IDeviceRegisterService deviceRegisterService,
                                               IDeviceAuthenticationV2Service deviceAuthenticationV2Service,
                                               ISystemService systemService,
                                               IDeviceIdentityService deviceIdentityService,
                                               IZkmTuercontrollerGetHandler zkmTuercontrollerGetHandler,
                                               IZkmTuercontrollerExternaltokenAddHandler zkmTuercontrollerExternaltokenAddHandler)
        {
            _DeviceRegisterService = deviceRegisterService ?? throw new ArgumentNullException(nameof(deviceRegisterService));
            _DeviceAuthenticationV2Service = deviceAuthenticationV2Service ?? throw new ArgumentNullException(nameof(deviceAuthenticationV2Service));
            _SystemService = systemService ?? throw new ArgumentNullException(nameof(systemService));
            _DeviceIdentityService = deviceIdentityService ?? throw new ArgumentNullException(nameof(deviceIdentityService));
            _ZkmTuercontrollerGetHandler = zkmTuercontrollerGetHandler ?? throw new ArgumentNullException(nameof(zkmTuercontrollerGetHandler));
            _ZkmTuercontrollerExternaltokenAddHandler = zkmTuercontrollerExternaltokenAddHandler ?? throw new ArgumentNullException(nameof(zkmTuercontrollerExternaltokenAddHandler));

        }

        #region Methods internal

        public void Enable(string zkmTuercontrollerToken)
        {
            _Logger.LORVENIATraceFormat("Enter {0}.{1} ...", new object[] { nameof(ProgrammierstationEnableHandler), nameof(Enable) });

            // Empty or whitespace-only tokens are rejected before the try block, so this
            // ArgumentNullException reaches the caller unlogged and unwrapped.
            if (string.IsNullOrWhiteSpace(zkmTuercontrollerToken))
            {
                throw new ArgumentNullException(nameof(zkmTuercontrollerToken));
            }

            try
            {
                EnableInternal(zkmTuercontrollerToken);
            }
            catch (BusinessLayerException exc)
            {
                _Logger.LORVENIAFatal(nameof(ProgrammierstationEnableHandler), exc);
                // A bare throw rethrows business errors unchanged with their original stack trace.
                throw;
            }
            catch (Exception exc)
            {
                string excMsg = "Error while executing.";
                _Logger.LORVENIAFatal(excMsg, exc);
                // Any other failure is wrapped, and its message is the full exc.ToString().
                // Callers therefore see only BusinessLayerException from inside EnableInternal.
                throw new BusinessLayerException(exc.ToString());
            }
            finally
            {
                _Logger.LORVENIATraceFormat("Leave {0}.{1}", new object[] { nameof(ProgrammierstationEnableHandler), nameof(Enable) });
            }
        }

        private void EnableInternal(string zkmTuercontrollerToken)
        {
            var registerDeviceModel = _DeviceRegisterService.GetRegisterDeviceModel();
            // A null registration model is treated as an unregistered device.
            if (registerDeviceModel == null)
            {
                throw new BusinessLayerException(ModelTextBaseService.ProgrammierstationDisableHandler_ErrMsg_NotRegistered);
            }

            // Only the RegisteredInIdm state is accepted; every other registration state fails
            // here.
            if (registerDeviceModel.RegisterDeviceState != LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.EnumRegisterDeviceState.RegisterDeviceStateRegisteredInIdm)
            {
                throw new BusinessLayerException(ModelTextBaseService.ProgrammierstationDisableHandler_ErrMsg_NotRegisteredToIDM);
            }

            // An existing token means the station is already enabled, so a second Enable throws
            // instead of overwriting it.
            if (!string.IsNullOrWhiteSpace(registerDeviceModel.ZkmTuercontrollerToken))
            {
                throw new BusinessLayerException(ModelTextBaseService.ProgrammierstationDisableHandler_ErrMsg_TuercontrollertokenAlreadyExists);
            }

            // The token goes on the in-memory model before authentication and the external-token
            // add, so both calls receive a model that already carries it.
            registerDeviceModel.ZkmTuercontrollerToken = zkmTuercontrollerToken;

            var deviceIdentity = _DeviceIdentityService.GetDeviceIdentity();
            if (deviceIdentity == null)
            {
                // This NullReferenceException is not a BusinessLayerException, so Enable's general
                // catch logs it and wraps it.
                throw new NullReferenceException(ModelTextBaseService.ProgrammierstationDisableHandler_ErrMsg_DeviceIdentityNull);
            }

            // The compatibility flag is always passed as true here.
            var compatibilityCheckSuccess = true;
            var authenticationModel = _DeviceAuthenticationV2Service.GetAuthenticationModel(registerDeviceModel, compatibilityCheckSuccess);

            // Both a null authentication model and a model without a principal count as failed
            // authentication.
            if (authenticationModel?.AuthPrincipalModel == null)
            {
                throw new BusinessLayerException(ModelTextBaseService.ProgrammierstationDisableHandler_ErrMsg_AuthenticationFailed);
            }

            var authId = deviceIdentity.SerialNumber;

            // Add returns a string, and only a non-blank result counts as success; its value is
            // not used afterwards.
            var addExternaltokenSuccess = !string.IsNullOrWhiteSpace(_ZkmTuercontrollerExternaltokenAddHandler.Add(registerDeviceModel, authenticationModel.AuthPrincipalModel, authId));

            if (!addExternaltokenSuccess)
            {
                throw new BusinessLayerException(ModelTextBaseService.ProgrammierstationDisableHandler_ErrMsg_AddZkmExternaltokenFailed);
            }

            string name = null;
            ZkmTuercontrollerModel zkmTuercontrollerModel = _ZkmTuercontrollerGetHandler.Get(registerDeviceModel, authenticationModel.AuthPrincipalModel);
            // name stays null when the controller model is null or its Name is blank, and EditTC
            // is then called with a null name.
            if (!string.IsNullOrWhiteSpace(zkmTuercontrollerModel?.Name))
            {
                name = zkmTuercontrollerModel.Name;
            }
            _SystemService.EditTC(name, null);

            // Persisting is last, so a throw at any earlier step never reaches
            // SetRegisteredZkmExternalToken.
            _DeviceRegisterService.SetRegisteredZkmExternalToken(registerDeviceModel.ZkmTuercontrollerToken);

            _Logger.LORVENIAInfo("Programmierstation aktiviert");
        }

        #endregion

        #region Fields

        /// <summary>
        /// A single static logger is shared by all instances and is resolved against the entry
        /// assembly under the service logger name.
        /// </summary>
        private static readonly log4net.ILog _Logger = log4net.LogManager.GetLogger(System.Reflection.Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        private readonly IDeviceRegisterService _DeviceRegisterService;
        private readonly IDeviceAuthenticationV2Service _DeviceAuthenticationV2Service;
        private readonly ISystemService _SystemService;
        private readonly IDeviceIdentityService _DeviceIdentityService;
        private readonly IZkmTuercontrollerGetHandler _ZkmTuercontrollerGetHandler;
        private readonly IZkmTuercontrollerExternaltokenAddHandler _ZkmTuercontrollerExternaltokenAddHandler;

        #endregion
    }
}
