using System.IdentityModel.Tokens.Jwt;
using Authentication.Client.Models;
using RENBETIX.Extensions.Authentication.Abstracts.Models;

namespace RENBETIX.Extensions.Authentication.Extensions
{
    /// <summary>
    /// Reads the authentication claims of a JWT. The token carries them under the names of <see cref="ClaimNames"/>,
    /// AuthPrincipalType as its number and IsSysAdmin as "True" or "False".
    /// </summary>
    public static class JwtSecurityTokenExtensions
    {
        /// <summary>
        /// The version of the claim layout that this library reads.
        /// </summary>
        public const string JWTVersion = "2";

        public static class ClaimNames
        {
            public const string JWTVersion = "JWTVersion";
            public const string AuthPrincipalType = "AuthPrincipalType";
            public const string AuthToken = "AuthToken";
            public const string AuthSessionToken = "AuthSessionToken";
            public const string MandantToken = "MandantToken";
            public const string MandantKurzname = "MandantKurzname";
            public const string IsSysAdmin = "IsSysAdmin";
            public const string IdentityToken = "IdentityToken";
            public const string UserName = "UserName";
            public const string UserAnzeigename = "UserAnzeigename";
            public const string DeviceName = "DeviceName";
        }

        /// <summary>
        /// Null when there is no token or it names no known principal type.
        /// </summary>
        public static AuthenticationModel? GetAuthenticationModel(this JwtSecurityToken? token)
        {
            if (token is null
                || !int.TryParse(Claim(token, ClaimNames.AuthPrincipalType), out var principalType)
                || !Enum.IsDefined(typeof(AuthPrincipalTypeEnum), principalType))
            {
                return null;
            }

            return new AuthenticationModel
            {
                AuthPrincipalType = (AuthPrincipalTypeEnum)principalType,
                AuthToken = Claim(token, ClaimNames.AuthToken),
                AuthSessionToken = Claim(token, ClaimNames.AuthSessionToken),
                MandantToken = Claim(token, ClaimNames.MandantToken),
                MandantKurzname = Claim(token, ClaimNames.MandantKurzname),
                IsSysAdmin = bool.TryParse(Claim(token, ClaimNames.IsSysAdmin), out var isSysAdmin) && isSysAdmin,
                IdentityToken = Claim(token, ClaimNames.IdentityToken),
                UserName = Claim(token, ClaimNames.UserName),
                UserAnzeigename = Claim(token, ClaimNames.UserAnzeigename),
                DeviceName = Claim(token, ClaimNames.DeviceName)
            };
        }

        /// <summary>
        /// True when the token carries the claim layout of <see cref="JWTVersion"/>.
        /// </summary>
        public static bool CheckJWTVersion(this JwtSecurityToken? token)
        {
            return token is not null && Claim(token, ClaimNames.JWTVersion) == JWTVersion;
        }

        private static string? Claim(JwtSecurityToken token, string type)
        {
            return token.Claims.FirstOrDefault(c => c.Type == type)?.Value;
        }
    }
}
