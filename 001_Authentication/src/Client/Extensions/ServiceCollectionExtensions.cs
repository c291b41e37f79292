/*
 * Registers the authentication client types with the container in one call. It is parameterised by
 * the builder that customizes their HttpClients and by the handler type those clients use.
 */
using System.Net.Http;
using RENBETIX.Extensions.ClientCore.Abstracts.Models;
using RENBETIX.Extensions.ClientCore.Extensions;
using Authentication.Client.HttpClientBuilders;
using Authentication.Client.Interfaces;
using Microsoft.Extensions.DependencyInjection;

namespace Authentication.Client.Extensions
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddRENBETIXAuthenticationClients<THttpClientBuilder, THttpClientHandler>(this IServiceCollection services)
            where THttpClientBuilder : class, IAuthenticationHttpClientBuilder
            where THttpClientHandler : HttpClientHandler
        {
            // Scoped, so one builder instance is shared within each scope; each client names this
            // interface as the builder type in its customization call.
            services.AddScoped<IAuthenticationHttpClientBuilder, THttpClientBuilder>();
            services.AddHttpClientWithBuilder<AuthenticationClient, AuthenticationClient, IAuthenticationHttpClientBuilder, THttpClientHandler>();
            services.AddHttpClientWithBuilder<AuthenticateObjectClient, AuthenticateObjectClient, IAuthenticationHttpClientBuilder, THttpClientHandler>();
            services.AddHttpClientWithBuilder<AuthenticateTransferClient, AuthenticateTransferClient, IAuthenticationHttpClientBuilder, THttpClientHandler>();
            services.AddHttpClientWithBuilder<AuthSessionClient, AuthSessionClient, IAuthenticationHttpClientBuilder, THttpClientHandler>();
            services.AddHttpClientWithBuilder<AuthMandantClient, AuthMandantClient, IAuthenticationHttpClientBuilder, THttpClientHandler>();
            // This is the only entry registered under an interface; OidcClient is internal, so
            // callers reach it through IOidcClient.
            services.AddHttpClientWithBuilder<IOidcClient, OidcClient, IAuthenticationHttpClientBuilder, THttpClientHandler>();
            return services;
        }
    }
}
