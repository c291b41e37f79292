using System;
using System.IdentityModel.Tokens.Jwt;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using RENBETIX.Extensions.Authentication.Abstracts.Models;
using RENBETIX.Extensions.Authentication.Extensions;

namespace LORVENIA.Base.Service.BusinessLayer.Handlers
{
    /// <summary>
    /// Reads the claims of a JWT (without validating it) into an AuthenticationModel.
    /// </summary>
    public class AuthenticationModelGetHandler : IAuthenticationModelGetHandler
    {
        public AuthenticationModel Get(string jwt)
        {
            if (string.IsNullOrWhiteSpace(jwt)) throw new ArgumentNullException(nameof(jwt));

            return new JwtSecurityTokenHandler().ReadJwtToken(jwt).GetAuthenticationModel();
        }
    }
}
