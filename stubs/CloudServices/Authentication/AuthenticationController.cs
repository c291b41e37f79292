// Stand-in Authentication service: MAT sign-in, JWT refresh, the logon page with its transfer tokens, and the
// authentication entries holding the MAT secrets. The logon page signs in the user of the setting
// Authentication:User without asking (this stand-in checks no passwords).

using Authentication.Service.NSwag;
using CloudServices.Common;
using CloudServices.IdentityManagement;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace CloudServices.Authentication
{
    [AllowAnonymous]
    public class AuthenticationController(AuthenticationState state, IdmState idm, IConfiguration configuration) : StandInController
    {
        /// <summary>AuthPrincipalType of a user and of a MAT (device).</summary>
        private const int PrincipalUser = 1, PrincipalMat = 2;

        /// <summary>401 for an unknown secret or another mandant; no JWT (and why) for a MAT without a device.</summary>
        [HttpPost]
        public ActionResult<AuthenticationResponseAuthenticateMAT> AuthenticateMATV3(AuthenticationRequestAuthenticateMATV3 request)
        {
            var entryToken = state.FindEntryBySecret(request.MandantAccessTokenSecret);
            var mat = entryToken == null ? null : idm.FindMatByAuthentication(entryToken);
            if (mat == null || state.GetEntry(entryToken).MandantToken != request.MandantToken)
                return Unauthorized("MAT unknown");

            if (string.IsNullOrEmpty(mat.ExternalToken))
                return new AuthenticationResponseAuthenticateMAT { Jwt = string.Empty, Message = "MAT is not active", MATExists = true, MATIsActive = false };

            return new AuthenticationResponseAuthenticateMAT
            {
                Jwt = state.SignIn(PrincipalMat, mat.IdentityToken, request.MandantToken, deviceName: mat.Description ?? mat.MATType),
                MATExists = true,
                MATIsActive = true
            };
        }

        [HttpPost]
        public string RefreshJWTTokenV2(AuthenticationRequestRefreshJWTTokenV2 request) => state.Refresh(request.Jwt);

        [HttpPost]
        public string GetJWTTokenV2(AuthenticationRequestGetJWTTokenV2 request) => state.RedeemTransferToken(request.Transfertoken);

        /// <summary>The caller appends its own URL, encoded, as the return address.</summary>
        [HttpPost]
        public string GetAuthenticationLogonUrlV2() => OwnBaseUrl + "Logon?returnUrl=";

        /// <summary>The entry (with the MAT secret) for a caller signed in with a JWT of this host; null when unknown.</summary>
        [HttpPost]
        public ActionResult<AuthenticationModelV2> GetAuthenticationModel(AuthenticationRequestGetAuthenticationModel request)
        {
            if (state.Validate(request.AuthToken, checkLifetime: true) == null)
                return Unauthorized();
            var entry = state.GetEntry(request.RefTokenAuthentication);
            return entry == null ? null : new AuthenticationModelV2 { Key = entry.Key };
        }

        /// <summary>Signs in the configured user and sends the browser back with a transfer token.</summary>
        [HttpGet("/Logon")]
        public IActionResult Logon(string returnUrl)
        {
            var user = configuration.GetSection("Authentication:User");
            var jwt = state.SignIn(PrincipalUser, user["UserName"], idm.MandantToken, user["UserName"], user["Anzeigename"], user.GetValue<bool>("IsSysAdmin"));
            var transferToken = state.CreateTransferToken(jwt);
            if (string.IsNullOrEmpty(returnUrl))
                return Content(transferToken);
            return Redirect(returnUrl + (returnUrl.Contains('?') ? "&" : "?") + "transfertoken=" + transferToken);
        }
    }
}
