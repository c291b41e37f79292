/*
 * Converts an AuthenticationModel plus its raw JWT and a mandant Guid into a ClaimsPrincipal under
 * the authentication type "Jwt". The same set of claims is produced for both handlers. User and
 * MAT principals each add one extra identifying claim, while Application principals add neither.
 */
using Authentication.Client.Models;
using RENBETIX.Extensions.Authentication.Abstracts.Models;
using System.Security.Claims;

namespace RENBETIX.Extensions.Authentication.Extensions
{
    internal static class AuthenticationModelExtension
    {
        public static ClaimsPrincipal GetClaimsPrincipal(this AuthenticationModel authModel, string? jwt, Guid refIdMandant)
        {
            if (authModel is null)
            {
                throw new ArgumentNullException(nameof(authModel));
            }

            // A blank jwt throws instead of producing an empty JWTToken claim.
            if (string.IsNullOrWhiteSpace(jwt))
            {
                throw new ArgumentNullException(nameof(jwt));
            }

            // A non-empty authentication type makes the identity report IsAuthenticated as true.
            var claimsIdentity = new ClaimsIdentity("Jwt");
            // The enum is stored as its integer text. RequiresUserToken compares against that same
            // form.
            var authPrincipalTypeInt = (int)authModel.AuthPrincipalType;

            claimsIdentity.AddClaim(new Claim("JWTToken", jwt));
            claimsIdentity.AddClaim(new Claim("JWTClaimAuthSessionToken", authModel.AuthSessionToken));
            claimsIdentity.AddClaim(new Claim("MandantName", authModel.MandantKurzname));
            claimsIdentity.AddClaim(new Claim("MandantToken", authModel.MandantToken));
            claimsIdentity.AddClaim(new Claim("MandantId", refIdMandant.ToString()));
            // bool.ToString gives "True" or "False"; the IsSysAdmin policy matches bool.TrueString
            // against it.
            claimsIdentity.AddClaim(new Claim("IsSysAdmin", authModel.IsSysAdmin.ToString()));
            claimsIdentity.AddClaim(new Claim("IdentityToken", authModel.IdentityToken));
            claimsIdentity.AddClaim(new Claim("AuthPrincipalType", authPrincipalTypeInt.ToString()));
            // This is the default name claim type of ClaimsIdentity, so Identity.Name returns
            // UserAnzeigename.
            claimsIdentity.AddClaim(new Claim("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/name", authModel.UserAnzeigename));

            // Only MAT principals receive DeviceName, so the IsScriptMATSystem policy can only
            // pass for them.
            if (authModel.AuthPrincipalType == AuthPrincipalTypeEnum.User)
            {
                claimsIdentity.AddClaim(new Claim("UserName", authModel.UserName));
            }
            else if (authModel.AuthPrincipalType == AuthPrincipalTypeEnum.MAT)
            {
                claimsIdentity.AddClaim(new Claim("DeviceName", authModel.DeviceName));
            }

            return new ClaimsPrincipal(claimsIdentity);
        }
    }
}
