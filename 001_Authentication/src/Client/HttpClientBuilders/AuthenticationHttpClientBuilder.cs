/*
 * Supplies the customization hook used by the authentication clients: it points each configured
 * HttpClient at the authentication service's address, as found by the service-cache resolver.
 */
using Authentication.Client.Interfaces;
using RENBETIX.Extensions.ClientCore.Abstracts.HttpClientBuilder;
using RENBETIX.Extensions.ClientCore.Abstracts.Models;
using RENBETIX.Extensions.ClientCore.HttpClientBuilder;
using RENBETIX.Extensions.ServiceCore.ServiceResolve.Abstracts.Enums;
using RENBETIX.Extensions.ServiceCore.ServiceResolve.Abstracts.Interfaces;
using Microsoft.Extensions.DependencyInjection;

namespace Authentication.Client.HttpClientBuilders
{
    public class AuthenticationHttpClientBuilder : BaseHttpClientBuilder, IAuthenticationHttpClientBuilder
    {
        public AuthenticationHttpClientBuilder()
        {
            OnCustomizeFunc = (serviceProvider, client, configuration) =>
            {
                // Resolved each time the hook runs; GetRequiredService throws
                // InvalidOperationException if no resolver is registered.
                var resolver = serviceProvider.GetRequiredService<IServiceCacheResolveService>();
                var authenticationService = resolver.ResolveService(ServiceTokenEnum.AuthenticationService);
                configuration.BaseAddress = authenticationService.ConnectionUrl;
                // The same configuration object is returned after its base address is set.
                return configuration;
            };
        }


    }
}
