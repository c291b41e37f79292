/*
 * Wraps an injected AuthenticationClient for two calls: authenticating with a mandant access token
 * secret and mandant token, and refreshing a JWT. Each method rejects blank arguments with
 * ArgumentNullException before any remote call. It then forwards the values unchanged and logs the
 * outcome through the shared static logger. Exceptions from the client reach the caller.
 */
using Authentication.Client;
using Authentication.Service.NSwag;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices;
using log4net;
using System;
using System.Reflection;

namespace LORVENIA.Base.Service.BusinessLayer.Services.ClientServices
{
    public class IdmAuthClientService : IIdmAuthClientService
    {
        private readonly AuthenticationClient _AuthClient;

        /// <summary>
        /// Static, so every instance logs to the same service logger, resolved in the entry
        /// assembly's log4net repository.
        /// </summary>
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        public IdmAuthClientService(AuthenticationClient authClient)
        {
            _AuthClient = authClient ?? throw new ArgumentNullException(nameof(authClient));
        }

        #region Public Methods

        /// <summary>
        /// Returns the client's response as is, even when it is null or carries a blank Jwt; that
        /// case is only logged as a warning, so callers must check Jwt themselves.
        /// </summary>
        public AuthenticationResponseAuthenticateMAT AuthenticateMATV3(string mandantAccessTokenSecret, 
            		string mandantToken)
        {
            const string cLocation = nameof(AuthenticateMATV3);
            _logger.LORVENIATraceFormat("Enter {0}.{1} MandantToken: '{2}' ...", nameof(IdmAuthClientService), nameof(AuthenticateMATV3), mandantToken);

            if (_AuthClient == null)
            {
                throw new ArgumentNullException(nameof(_AuthClient));
            }

            // Blank strings count as missing: a value of only spaces throws ArgumentNullException
            // just like null.
            if (string.IsNullOrWhiteSpace(mandantAccessTokenSecret))
            {
                throw new ArgumentNullException(nameof(mandantAccessTokenSecret));
            }

            if (string.IsNullOrWhiteSpace(mandantToken))
            {
                throw new ArgumentNullException(nameof(mandantToken));
            }

            // Validation sits before the try block, so a rejected argument skips the Leave trace;
            // once the client is called, the finally block writes Leave even when the call throws.
            try
            {
                var lResultObj = _AuthClient.AuthenticateMATV3(mandantAccessTokenSecret: mandantAccessTokenSecret,
                    				mandantToken: mandantToken);

                if (string.IsNullOrWhiteSpace(lResultObj?.Jwt))
                {
                    _logger.LORVENIAWarn("{0}. Couldn't authenticate device. JWT null. MandantToken '{1}'", cLocation, mandantToken);
                }
                else
                {
                    _logger.LORVENIADebug("{0} authenticated. MandantToken '{1}'", cLocation, mandantToken);
                }

                return lResultObj;
            }
            finally
            {
                _logger.LORVENIATraceFormat("Leave {0}.{1} MandantToken: '{2}'", nameof(IdmAuthClientService), nameof(AuthenticateMATV3), mandantToken);
            }
        }

        public string RefreshJWTTokenV2(string jwtToken)
        {
            const string cLocation = nameof(IdmAuthClientService) + "." + nameof(RefreshJWTTokenV2);

            if (_AuthClient == null)
            {
                throw new ArgumentNullException(nameof(_AuthClient));
            }

            if (string.IsNullOrWhiteSpace(jwtToken))
            {
                throw new ArgumentNullException(nameof(jwtToken));
            }

            _logger.LORVENIATraceFormat("{0} ...", cLocation);
            var resultObj = _AuthClient.RefreshJWTTokenV2(jwtToken);
            // A null, empty or whitespace-only token from the client becomes null, so callers see
            // one empty case and no debug line is written for it.
            if (string.IsNullOrWhiteSpace(resultObj))
            {
                return null;
            }
            _logger.LORVENIADebug("{0} JWT refreshed", cLocation);

            return resultObj;
        }

        #endregion 
    }
}
