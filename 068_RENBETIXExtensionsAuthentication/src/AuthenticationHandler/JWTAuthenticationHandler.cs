/*
 * Authenticates API requests from a JWT carried in the request headers. GetJwt pulls the token,
 * _jwtValidateHandler checks it, and GetAuthenticationModel turns the validated token into a
 * model. For principals that are not applications, the mandant token is resolved to a Guid.
 * GetClaimsPrincipal then builds the ticket for this scheme. Every rejection returns the same
 * Fail("Unauthorized"), so callers cannot tell which step failed.
 */
using RENBETIX.Extensions.Authentication.Abstracts.Interfaces;
using RENBETIX.Extensions.Authentication.Extensions;
using Microsoft.AspNetCore.Authentication;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System.Text.Encodings.Web;

namespace RENBETIX.Extensions.Authentication.AuthenticationHandler
{
    public class JWTAuthenticationHandler : Microsoft.AspNetCore.Authentication.AuthenticationHandler<AuthenticationSchemeOptions>
    {
        private readonly IJWTTokenValidateHandler _jwtValidateHandler;
        private readonly IMandantResolveHandler _mandantResolveHandler;

        public JWTAuthenticationHandler(
            IJWTTokenValidateHandler jwtValidateHandler,
            IMandantResolveHandler mandantResolveHandler,
            IOptionsMonitor<AuthenticationSchemeOptions> options,
            ILoggerFactory logger,
            UrlEncoder encoder,
            ISystemClock clock) : base(options, logger, encoder, clock)
        {
            _jwtValidateHandler = jwtValidateHandler ?? throw new ArgumentNullException(nameof(jwtValidateHandler));
            _mandantResolveHandler = mandantResolveHandler ?? throw new ArgumentNullException(nameof(mandantResolveHandler));
        }

        /// <summary>
        /// Each check returns Fail rather than NoResult, so a request without a usable token is
        /// reported as a failed authentication for this scheme.
        /// </summary>
        protected override Task<AuthenticateResult> HandleAuthenticateAsync()
        {
            var jwt = Request.Headers.GetJwt();
            if (string.IsNullOrWhiteSpace(jwt))
            {
                return Task.FromResult(AuthenticateResult.Fail("Unauthorized"));
            }

            //validation
            var jwtValidationResult = _jwtValidateHandler.Validate(jwt);
            // Any result other than Successful is rejected here, including an expired token; this
            // handler has no refresh step.
            if (jwtValidationResult.ValidationResult != Abstracts.Enums.JWTValidationResultEnum.Successful)
            {
                return Task.FromResult(AuthenticateResult.Fail("Unauthorized"));
            }

            var authenticationModel = jwtValidationResult.ValidatedToken.GetAuthenticationModel();
            if (authenticationModel is null)
            {
                return Task.FromResult(AuthenticateResult.Fail("Unauthorized"));
            }

            //get idMandant
            Guid refIdMandant_Grp = Guid.Empty;
            // Application principals skip mandant resolution and keep Guid.Empty. A resolver
            // returning null also ends as Guid.Empty, so the MandantId claim is then the all-zero
            // Guid string rather than missing.
            if (authenticationModel.AuthPrincipalType != global::Authentication.Client.Models.AuthPrincipalTypeEnum.Application)
            {
                var refIdMandant = _mandantResolveHandler.Resolve(authenticationModel.MandantToken);
                refIdMandant_Grp = refIdMandant ?? Guid.Empty;
            }
            var mndId = refIdMandant_Grp;

            // The raw jwt string is passed along so it is stored as the JWTToken claim.
            var result = AuthenticateResult.Success(new AuthenticationTicket(authenticationModel.GetClaimsPrincipal(jwt, mndId), Scheme.Name));
            return Task.FromResult(result);
        }
    }
}
