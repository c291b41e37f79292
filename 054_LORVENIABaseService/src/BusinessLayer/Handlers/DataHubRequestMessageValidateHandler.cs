/*
 * Decides whether an incoming DataHub request message is acceptable for this device. The result is
 * true only when the authority matches the registered ServiceUrl, the device is Registered and the
 * authentication service accepts the JWT. Each failed check logs and returns false. Exceptions are
 * also turned into false, first inside CheckJwt and then in Validate.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using System;

namespace LORVENIA.Base.Service.BusinessLayer.Handlers
{
    /// <inheritdoc/>
    public class DataHubRequestMessageValidateHandler : IDataHubRequestMessageValidateHandler
    {
        private static readonly log4net.ILog _Logger = log4net.LogManager.GetLogger(System.Reflection.Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        /// <summary>
        /// Provides the RegisterDeviceModel whose ServiceUrl and state both checks depend on.
        /// </summary>
        private readonly IDeviceRegisterService _DeviceRegisterService;
        /// <summary>
        /// Used only to verify the JWT.
        /// </summary>
        private readonly IDeviceAuthenticationV2Service _DeviceAuthenticationService;

        /// <summary>
        /// Initialisiert eine neue Instanz.
        /// </summary>
        /// <param name="deviceRegisterService"></param>
        /// <param name="deviceAuthenticationService"></param>
        public DataHubRequestMessageValidateHandler(IDeviceRegisterService deviceRegisterService, IDeviceAuthenticationV2Service deviceAuthenticationService)
        {
            _DeviceRegisterService = deviceRegisterService ?? throw new ArgumentNullException(nameof(deviceRegisterService));
            _DeviceAuthenticationService = deviceAuthenticationService ?? throw new ArgumentNullException(nameof(deviceAuthenticationService));
        }

        /// <inheritdoc/>
        public bool Validate(string authority, string jwt, string source)
        {
            _Logger.LORVENIATraceFormat("Enter {0}.{1} Source '{2}' ...", nameof(DataHubRequestMessageValidateHandler), nameof(Validate), source);

            // Only source throws. A blank authority or JWT is handled inside as a plain false
            // result.
            if (string.IsNullOrWhiteSpace(source))
            {
                throw new ArgumentNullException(nameof(source));
            }

            try
            {
                return InternalValidate(authority, jwt, source);
            }
            catch (Exception ex)
            {
                // Any unexpected exception, for example from reading the register model, is logged
                // and reported as not valid.
                _Logger.LORVENIAError("{0}.{1} Source '{2}'", ex, nameof(DataHubRequestMessageValidateHandler), nameof(Validate), source);
                return false;
            }
            finally
            {
                _Logger.LORVENIATraceFormat("Leave {0}.{1} Source '{2}'", nameof(DataHubRequestMessageValidateHandler), nameof(Validate), source);
            }
        }

        private bool InternalValidate(string authority, string jwt, string source)
        {
            // Authority
            if (string.IsNullOrWhiteSpace(authority))
            {
                _Logger.LORVENIAError("{0}.{1} Source '{2}' Authority null or empty.", null, nameof(DataHubRequestMessageValidateHandler), nameof(InternalValidate), source);
                return false;
            }

            RegisterDeviceModel registerDeviceModel = _DeviceRegisterService.GetRegisterDeviceModel();
            // A null register model and a blank ServiceUrl are both rejected here, so
            // CheckAuthority can trim ServiceUrl without a null check.
            if (string.IsNullOrWhiteSpace(registerDeviceModel?.ServiceUrl))
            {
                _Logger.LORVENIAError("{0}.{1} Source '{2}' RegisterDeviceModel.ServiceUrl null or empty.", null, nameof(DataHubRequestMessageValidateHandler), nameof(InternalValidate), source);
                return false;
            }

            // The authority is checked before the JWT, so a mismatching authority never reaches
            // token validation.
            if (CheckAuthority(authority, registerDeviceModel) == false)
            {
                _Logger.LORVENIAError("{0}.{1} Source '{2}' RegisteredServiceUrl '{3}' not match Authority", null, nameof(DataHubRequestMessageValidateHandler), nameof(InternalValidate), source, registerDeviceModel.ServiceUrl);
                return false;
            }

            // Jwt
            if (CheckJwt(jwt, registerDeviceModel, source) == false)
            {
                return false;
            }

            _Logger.LORVENIADebug("{0}.{1} Source '{2}' DataHubRequestMessage valid.", nameof(DataHubRequestMessageValidateHandler), nameof(InternalValidate), source);

            return true;
        }

        private bool CheckAuthority(string authority, RegisterDeviceModel registerDeviceModel)
        {
            char charTrim = '/';
            authority = authority.TrimEnd(charTrim);
            var registeredUrl = registerDeviceModel.ServiceUrl.TrimEnd(charTrim);

            _Logger.LORVENIADebug("{0}.{1} RegisteredServiceUrl '{2}' Authority '{3}'", nameof(DataHubRequestMessageValidateHandler), nameof(CheckAuthority), registeredUrl, authority);

            return registeredUrl.Equals(authority, StringComparison.OrdinalIgnoreCase);
        }

        private bool CheckJwt(string jwt, RegisterDeviceModel registerDeviceModel, string source)
        {
            // A blank JWT fails without a log entry of its own.
            if (string.IsNullOrWhiteSpace(jwt))
            {
                return false;
            }

            //  RegisterDeviceModel.RegisterDeviceState == Registered ==> use IDS4 Jwt Signer verification
            if (registerDeviceModel?.RegisterDeviceState != EnumRegisterDeviceState.Registered)
            {
                _Logger.LORVENIADebug($"Skip DataHubRequestMessage JWT validation. Source '{source}' RegisterDeviceState '{registerDeviceModel?.RegisterDeviceState.ToString()}'");
                return false;
            }

            // Exceptions from ValidateJwt are caught and logged here and end as false rather than
            // reaching Validate's handler.
            try
            {
                if (_DeviceAuthenticationService.ValidateJwt(jwt))
                {
                    // is ok
                    _Logger.LORVENIADebug($"Jwt for DataHubRequestMessage valid. Source '{source}'");
                    return true;
                }
                else
                {
                    _Logger.LORVENIAWarn($"Jwt for DataHubRequestMessage invalid. Source '{source}'");
                }
            }
            catch (Exception ex)
            {
                _Logger.LORVENIAError($"Error CheckJwt for DataHubRequestMessage Source '{source}'", ex);
            }

            // Reached both for a JWT the service rejects and after an exception.
            return false;
        }
    }
}
