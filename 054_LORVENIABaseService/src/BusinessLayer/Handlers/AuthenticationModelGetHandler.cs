using System;
using System.IdentityModel.Tokens.Jwt;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using RENBETIX.Extensions.Authentication.Abstracts.Models;
using RENBETIX.Extensions.Authentication.Extensions;

namespace LORVENIA.Base.Service.BusinessLayer.Handlers
{
    /// <summary>
    /// Reads the claims of a JWT (without validating it) into an AuthenticationModel whose key is
    /// the JWT itself. Without a JWT the model is the registered device's own: its mandant, MAT
    /// and device secret.
    /// </summary>
    public class AuthenticationModelGetHandler : IAuthenticationModelGetHandler
    {
        private readonly IDeviceRegisterService _DeviceRegisterService;

        public AuthenticationModelGetHandler(IDeviceRegisterService deviceRegisterService)
        {
            _DeviceRegisterService = deviceRegisterService ?? throw new ArgumentNullException(nameof(deviceRegisterService));
        }

        public AuthenticationModel Get(string jwt)
        {
            if (string.IsNullOrWhiteSpace(jwt))
            {
                var registerDeviceModel = _DeviceRegisterService.GetRegisterDeviceModel();
                return new AuthenticationModel
                {
                    MandantToken = registerDeviceModel?.MandantToken,
                    MandantKurzname = registerDeviceModel?.MandantName,
                    IdentityToken = registerDeviceModel?.IdmMATToken,
                    Key = registerDeviceModel?.DeviceAuthSecret
                };
            }

            var authenticationModel = new JwtSecurityTokenHandler().ReadJwtToken(jwt).GetAuthenticationModel();
            if (authenticationModel != null)
            {
                authenticationModel.Key = jwt;
            }

            return authenticationModel;
        }
    }
}
