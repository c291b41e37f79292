using System.IdentityModel.Tokens.Jwt;
using RENBETIX.Extensions.Authentication.Abstracts.Enums;

namespace RENBETIX.Extensions.Authentication.Abstracts.Models
{
    public class JWTValidationResult
    {
        public JWTValidationResultEnum ValidationResult { get; set; }

        /// <summary>
        /// The token read from the JWT; also set for an expired token, null for an invalid one.
        /// </summary>
        public JwtSecurityToken ValidatedToken { get; set; }

        /// <summary>
        /// The token is too old to be refreshed: the user has to sign in again.
        /// </summary>
        public bool AutoLogoutRequired { get; set; }
    }
}
