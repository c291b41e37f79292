using RENBETIX.Extensions.Authentication.Abstracts.Models;

namespace RENBETIX.Extensions.Authentication.Abstracts.Interfaces
{
    /// <summary>
    /// Checks a JWT (signature and lifetime) and hands back the token it read.
    /// </summary>
    public interface IJWTTokenValidateHandler
    {
        JWTValidationResult Validate(string jwt);
    }
}
