/*
 * Authenticates browser requests from a cookie holding the JWT, with a one-time transfer token as
 * the way in. A request without the cookie falls back to HandleTransfertoken. That method
 * exchanges the query's transfertoken for a JWT, writes the cookie and redirects to the same URL
 * without the token. With a cookie, HandleJwtCookie validates the JWT and refreshes it through
 * AuthenticationClient when it has expired. It also checks the token version and then builds the
 * principal. Most rejections delete the cookie and return NoResult, so HandleChallengeAsync can
 * redirect to the logon page.
 */
using Authentication.Client;
using RENBETIX.Extensions.Authentication.Abstracts.Enums;
using RENBETIX.Extensions.Authentication.Abstracts.Interfaces;
using RENBETIX.Extensions.Authentication.Abstracts.Models;
using RENBETIX.Extensions.Authentication.Extensions;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System.IdentityModel.Tokens.Jwt;
using System.Text.Encodings.Web;
using System.Web;

namespace RENBETIX.Extensions.Authentication.AuthenticationHandler
{
    public class JWTWebAppAuthenticationHandler : Microsoft.AspNetCore.Authentication.AuthenticationHandler<AuthenticationSchemeOptions>
    {
        private readonly ILogger<JWTWebAppAuthenticationHandler> _logger;
        private readonly AuthenticationClient _authenticationClient;
        private readonly IJWTTokenValidateHandler _jwtValidateHandler;

        /// <summary>
        /// Fixed once when the handler is constructed, 30 days after that moment. SetCookie writes
        /// this same instant into every cookie it sets.
        /// </summary>
        private readonly DateTimeOffset _authCookieExpires;

        public JWTWebAppAuthenticationHandler(
            AuthenticationClient authenticationClient,
            IJWTTokenValidateHandler jwtValidateHandler,
            IOptionsMonitor<AuthenticationSchemeOptions> options,
            ILoggerFactory logger,
            UrlEncoder encoder,
            ISystemClock clock) : base(options, logger, encoder, clock)
        {
            _logger = logger.CreateLogger<JWTWebAppAuthenticationHandler>();
            _authenticationClient = authenticationClient ?? throw new ArgumentNullException(nameof(authenticationClient));
            _jwtValidateHandler = jwtValidateHandler ?? throw new ArgumentNullException(nameof(jwtValidateHandler));
            _authCookieExpires = DateTimeOffset.UtcNow.AddDays(30);
        }

        /// <summary>
        /// A present but blank jwtCookie is treated the same as a missing one.
        /// </summary>
        protected override async Task<AuthenticateResult> HandleAuthenticateAsync()
        {
            var jwtCookie = Request.Cookies["jwtCookie"];
            if (string.IsNullOrWhiteSpace(jwtCookie))
            {
                return HandleTransfertoken();
            }

            return HandleJwtCookie(jwtCookie);
        }

        /// <summary>
        /// The URL-encoded current URL is appended to the logon URL as-is, with no separator added
        /// between them.
        /// </summary>
        protected override Task HandleChallengeAsync(AuthenticationProperties properties)
        {
            var logonUrl = _authenticationClient.GetAuthenticationLogonUrlV2();
            var url = HttpUtility.UrlEncode(Context.Request.GetEncodedUrl());
            var redirectUrl = logonUrl + url;

            Context.Response.Redirect(redirectUrl);
            return Task.CompletedTask;
        }

        /// <summary>
        /// NoResult when the query has no transfertoken lets the request go on to the challenge. An
        /// empty JWT from the exchange is a hard Fail instead.
        /// </summary>
        private AuthenticateResult HandleTransfertoken()
        {
            string? transfertoken = Request.Query["transfertoken"];
            if (string.IsNullOrEmpty(transfertoken))
            {
                return AuthenticateResult.NoResult();
            }

            var jwt = _authenticationClient.GetJWTTokenV2(transfertoken);
            if (string.IsNullOrWhiteSpace(jwt))
            {
                _logger.LogError("jwt for transfertoken is null or empty!");
                return AuthenticateResult.Fail("transfertoken invalid");
            }

            // The JWT is only parsed here; the cookie path is where _jwtValidateHandler checks it.
            var authModel = new JwtSecurityTokenHandler().ReadJwtToken(jwt).GetAuthenticationModel();
            if (authModel is null)
            {
                Response.Cookies.Delete("jwtCookie");
                return AuthenticateResult.NoResult(); ;
            }

            var refIdMandant_Grp = Guid.Empty; 
            var claimsPrincipal = authModel.GetClaimsPrincipal(jwt, refIdMandant_Grp);

            // The cookie is written before the redirect is set up, so the browser keeps it when it
            // follows the redirect.
            SetCookie(jwt);
            var uri = new Uri(Request.GetEncodedUrl());
            var queryString = HttpUtility.ParseQueryString(uri.Query);
            queryString.Remove("transfertoken");
            var builder = new UriBuilder(uri);
            builder.Query = queryString.ToString();

            //redirect to url without transfertoken
            Response.Redirect(builder.ToString());

            // Success is still returned even though a redirect response has been set. The current
            // request is therefore authenticated as well.
            return AuthenticateResult.Success(new AuthenticationTicket(claimsPrincipal, Scheme.Name));
        }

        /// <summary>
        /// The cookie value has the form "jwt=&lt;token&gt;", as written by SetCookie.
        /// GetCookieValue strips the prefix before validation.
        /// </summary>
        private AuthenticateResult HandleJwtCookie(string jwtCookie)
        {
            var jwt = GetCookieValue(jwtCookie);
            if (string.IsNullOrWhiteSpace(jwt))
            {
                _logger.LogWarning("jwt not found in cookie");
                Response.Cookies.Delete("jwtCookie");
                return AuthenticateResult.NoResult();
            }

            var jwtValidationResult = _jwtValidateHandler.Validate(jwt);
            // An invalid token clears the cookie immediately. An expired token gets its own
            // handling below.
            if (jwtValidationResult.ValidationResult == JWTValidationResultEnum.TokenIsInvalid)
            {
                _logger.LogWarning("jwt invalid");
                Response.Cookies.Delete("jwtCookie");
                return AuthenticateResult.NoResult();
            }

            var jwtSecToken = jwtValidationResult.ValidatedToken;
            if (jwtValidationResult.ValidationResult == JWTValidationResultEnum.TokenIsExpired)
            {
                _logger.LogInformation($"JWT expired!");

                // When auto-logout is flagged, the expired token is dropped without any refresh
                // attempt.
                if (jwtValidationResult.AutoLogoutRequired)
                {
                    _logger.LogInformation($"Auto Logout: JWT is older than 29 Days.");
                    Response.Cookies.Delete("jwtCookie");
                    return AuthenticateResult.NoResult();
                }

                //Refresh
                jwt = _authenticationClient.RefreshJWTTokenV2(jwt);
                // An empty string from RefreshJWTTokenV2 ends the session and clears the cookie.
                if (jwt == string.Empty)
                {
                    _logger.LogWarning("Refreshed JWT is empty. User is logged out.");
                    Response.Cookies.Delete("jwtCookie");
                    return AuthenticateResult.NoResult();
                }

                // The refreshed token replaces jwt, jwtSecToken and the cookie together. The
                // claims built below therefore carry the new token.
                jwtValidationResult = _jwtValidateHandler.Validate(jwt);
                jwtSecToken = jwtValidationResult.ValidatedToken;
                SetCookie(jwt);
            }

            // This version check runs on the token that is current at this point, whether the
            // original or the refreshed one.
            if (!jwtSecToken.CheckJWTVersion())
            {
                _logger.LogWarning("jwt version not correct. User is logged out.");
                Response.Cookies.Delete("jwtCookie");
                return AuthenticateResult.NoResult();
            }

            var authModel = jwtSecToken.GetAuthenticationModel();
            if (authModel is null)
            {
                Response.Cookies.Delete("jwtCookie");
                return AuthenticateResult.NoResult(); ;
            }

            // The cookie path never resolves a mandant, so the MandantId claim is always the
            // all-zero Guid here.
            var refIdMandant_Grp = Guid.Empty;
            var ticket = new AuthenticationTicket(authModel.GetClaimsPrincipal(jwt, refIdMandant_Grp), Scheme.Name);
            // Runs only on successful authentication, so the mandant cookie is kept alive only for
            // logged-in requests.
            RefreshAuthContextMandanttokenCookie();
            return AuthenticateResult.Success(ticket);
        }

        /// <summary>
        /// The header is built by hand instead of with Response.Cookies. The JWT is stored as
        /// "jwt=&lt;token&gt;" inside a cookie named jwtCookie.
        /// </summary>
        private void SetCookie(string jwt)
        {
            string cookieValue = "jwt=" + jwt;
            // _authCookieExpires has a zero offset, so the formatted time is already UTC and the
            // literal GMT suffix is correct. Secure is added only on HTTPS requests; httponly is
            // always set.
            Response.Headers.Append("Set-Cookie", $"jwtCookie={cookieValue}; path=/; expires={_authCookieExpires.ToString("ddd, dd MMM yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)} GMT{(Request.IsHttps ? "; secure" : "")}; httponly");
        }

        private string? GetCookieValue(string cookie)
        {
            var split = cookie.Split("=");
            // Exactly two parts are required. A value such as "jwt=a=b", or one with another
            // prefix, yields null, and the caller then deletes the cookie.
            if (split.Length == 2 && split[0] == "jwt")
            {
                return split[1];
            }
            return null;
        }

        /// <summary>
        /// Re-sends an existing authContextMandantToken cookie with a new 400-day expiry, so the
        /// expiry slides on each authenticated request. Nothing is done when the cookie is absent.
        /// </summary>
        private void RefreshAuthContextMandanttokenCookie()
        {
            try
            {
                if (!Request.Cookies.TryGetValue("authContextMandantToken", out string? authContextMandantToken))
                {
                    return;
                }

                var cookieOptions = new CookieOptions
                {
                    Expires = DateTimeOffset.UtcNow.AddDays(400)
                };

                Response.Cookies.Append("authContextMandantToken", authContextMandantToken, cookieOptions);
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a failure here never turns a successful
                // authentication into an error.
                _logger.LogError(ex, "Error on RefreshAuthContextMandanttokenCookie");
            }
        }
    }
}
