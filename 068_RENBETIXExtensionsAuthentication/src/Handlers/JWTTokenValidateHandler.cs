using System.IdentityModel.Tokens.Jwt;
using Microsoft.IdentityModel.Tokens;
using RENBETIX.Extensions.Authentication.Abstracts.Enums;
using RENBETIX.Extensions.Authentication.Abstracts.Interfaces;
using RENBETIX.Extensions.Authentication.Abstracts.Models;

namespace RENBETIX.Extensions.Authentication.Handlers
{
    /// <summary>
    /// Validates a JWT with the parameters the host gives (keys, issuer, audience, lifetime). A token whose only
    /// fault is its age comes back as expired, with AutoLogoutRequired once it was issued more than 29 days ago.
    /// </summary>
    public class JWTTokenValidateHandler : IJWTTokenValidateHandler
    {
        public static readonly TimeSpan AutoLogoutAfter = TimeSpan.FromDays(29);

        private readonly TokenValidationParameters _validationParameters;

        public JWTTokenValidateHandler(TokenValidationParameters validationParameters)
        {
            _validationParameters = validationParameters ?? throw new ArgumentNullException(nameof(validationParameters));
        }

        public JWTValidationResult Validate(string jwt)
        {
            var handler = new JwtSecurityTokenHandler { MapInboundClaims = false };
            try
            {
                handler.ValidateToken(jwt, _validationParameters, out var validatedToken);
                return new JWTValidationResult { ValidationResult = JWTValidationResultEnum.Successful, ValidatedToken = (JwtSecurityToken)validatedToken };
            }
            catch (SecurityTokenExpiredException)
            {
                // Checked again below without the lifetime: everything else must hold for a token to count as expired.
            }
            catch (Exception)
            {
                return new JWTValidationResult { ValidationResult = JWTValidationResultEnum.TokenIsInvalid };
            }

            var lifetimeUnchecked = _validationParameters.Clone();
            lifetimeUnchecked.ValidateLifetime = false;
            try
            {
                handler.ValidateToken(jwt, lifetimeUnchecked, out var expiredToken);
                var token = (JwtSecurityToken)expiredToken;
                var issued = token.IssuedAt != DateTime.MinValue ? token.IssuedAt : token.ValidFrom;
                return new JWTValidationResult
                {
                    ValidationResult = JWTValidationResultEnum.TokenIsExpired,
                    ValidatedToken = token,
                    AutoLogoutRequired = DateTime.UtcNow - issued > AutoLogoutAfter
                };
            }
            catch (Exception)
            {
                return new JWTValidationResult { ValidationResult = JWTValidationResultEnum.TokenIsInvalid };
            }
        }
    }
}
