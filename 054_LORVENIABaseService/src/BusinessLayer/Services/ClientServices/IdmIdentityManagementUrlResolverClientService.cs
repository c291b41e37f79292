/*
 * Finds the authentication service that an identity-management service reports. It builds a client
 * for the given address on each call. The parameterless overload takes that address from
 * configuration and reduces the answer to its connection URL.
 */
using System;
using System.Net.Http;
using IdentityManagement.Client;
using IdentityManagement.Service.NSwag;
using LORVENIA.Base.Service.Helpers;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices;

namespace LORVENIA.Base.Service.BusinessLayer.Services.ClientServices
{
    /// <summary>
    /// Asks an identity management service for the address of its authentication service.
    /// </summary>
    public class IdmIdentityManagementUrlResolverClientService : IIdmIdentityManagementUrlResolverClientService
    {
        private readonly IHttpClientFactory _HttpClientFactory;

        public IdmIdentityManagementUrlResolverClientService(IHttpClientFactory httpClientFactory)
        {
            _HttpClientFactory = httpClientFactory ?? throw new ArgumentNullException(nameof(httpClientFactory));
        }

        public IdmServiceModel GetAuthenticationService(Uri identityManagementServiceConnection)
        {
            if (identityManagementServiceConnection == null) throw new ArgumentNullException(nameof(identityManagementServiceConnection));

            // A new IdentityManagementClient is built per call so any base address can be queried;
            // its HttpClient comes from the factory under the shared named configuration.
            return new IdentityManagementClient(identityManagementServiceConnection,
                _HttpClientFactory.CreateClient(GlobalConst.RenbetixDefaultHttpClientName)).GetAuthenticationService();
        }

        /// <summary>
        /// The authentication service of the identity management in the AppSettings 'DefaultIdmServiceUrl'.
        /// </summary>
        public string GetAuthenticationService()
        {
            var idmUrl = ConfigHelper.GetConfigValue("DefaultIdmServiceUrl", "AppSettings");
            // A missing or blank setting throws, with the config key as the parameter name, before
            // any request is made.
            if (string.IsNullOrWhiteSpace(idmUrl)) throw new ArgumentNullException("AppSettings:DefaultIdmServiceUrl");

            // new Uri throws for a value that is not an absolute URI; a null service model yields
            // null rather than an exception.
            return GetAuthenticationService(new Uri(idmUrl))?.ConnectionUrl;
        }
    }
}
