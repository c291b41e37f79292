using System;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices;

namespace LORVENIA.Devicecontroller.WebApp
{
    /// <summary>
    /// Asks the Authentication service of an IDM for the logon page a user signs in on before the device is
    /// registered (RegisterDevice step 1).
    /// </summary>
    public class IdmSetupClientService : IIdmSetupClientService
    {
        private readonly IClientFactoryService _ClientFactoryService;

        public IdmSetupClientService(IClientFactoryService clientFactoryService)
        {
            _ClientFactoryService = clientFactoryService ?? throw new ArgumentNullException(nameof(clientFactoryService));
        }

        public string GetAuthenticationLogonUrlV2(string idmServiceUrl)
        {
            if (string.IsNullOrWhiteSpace(idmServiceUrl))
            {
                throw new ArgumentNullException(nameof(idmServiceUrl));
            }

            var client = _ClientFactoryService.CreateIdmAuthenticationClient(idmServiceUrl)
                         ?? throw new InvalidOperationException("No Authentication client for " + idmServiceUrl);
            return client.GetAuthenticationLogonUrlV2();
        }
    }
}
