/*
 * Builds a real dependency injection container with the authentication clients registered through
 * AddRENBETIXAuthenticationClients, and supplies only the service registry, which resolves every
 * lookup to the CloudServicesFixture host. One test checks that a resolved AuthenticationClient
 * builds its URLs on that address. The other checks that an error answer from the host reaches the
 * caller as ResourceNotFoundException from the OIDC client. Each test builds its own provider and
 * scope and disposes both.
 */
using System.Net.Http;
using Authentication.Client;
using Authentication.Client.Extensions;
using Authentication.Client.HttpClientBuilders;
using Authentication.Client.Interfaces;
using Microsoft.Extensions.DependencyInjection;
using RENBETIX.Extensions.DomainCore.Abstracts.Exceptions;
using RENBETIX.Extensions.ServiceCore.ServiceResolve.Abstracts.Enums;
using RENBETIX.Extensions.ServiceCore.ServiceResolve.Abstracts.Interfaces;
using RENBETIX.Extensions.ServiceCore.ServiceResolve.Abstracts.Models;

namespace Security.Tests.Clients
{
    /// <summary>
    /// The DI path of the clients: typed clients registered with a builder that sets their address
    /// (ClientCore's AddHttpClientWithBuilder / CustomizeHttpClient), and service errors turned into client errors.
    /// </summary>
    public class ClientCoreTests(CloudServicesFixture cloud) : IClassFixture<CloudServicesFixture>
    {
        /// <summary>The service registry, answering every service with the stand-in's address.</summary>
        private sealed class Registry(string url) : IServiceCacheResolveService
        {
            /// <summary>
            /// Every token resolves to the same address, so whichever service a client asks for,
            /// its calls reach the fixture's host.
            /// </summary>
            public ServiceResolveResponseModel ResolveService(ServiceTokenEnum serviceToken) => new() { ConnectionUrl = url };

            public Task PrefetchServicesAsync(CancellationToken cancellationToken) => Task.CompletedTask;

            public void PrefetchServices() { }

            /// <summary>
            /// Category lookups throw, so a registered client that resolved its address by category
            /// would make these tests fail.
            /// </summary>
            public ServiceResolveByCategoryResponseModel ResolveServicesByCategory(ServiceCategoryTokenEnum serviceToken) => throw new NotSupportedException();
        }

        private ServiceProvider Services()
        {
            var services = new ServiceCollection();
            services.AddSingleton<IServiceCacheResolveService>(new Registry(cloud.BaseUrl));
            services.AddRENBETIXAuthenticationClients<AuthenticationHttpClientBuilder, HttpClientHandler>();
            return services.BuildServiceProvider();
        }

        [Fact]
        public void RegisteredClientTakesItsAddressFromTheBuilder()
        {
            using var provider = Services();
            using var scope = provider.CreateScope();
            var client = scope.ServiceProvider.GetRequiredService<AuthenticationClient>();

            // The expected URL is the fixture's BaseUrl joined straight to Logon with an empty
            // returnUrl, so the client's base address must be exactly that string; callers append
            // the escaped return address themselves.
            Assert.Equal(cloud.BaseUrl + "Logon?returnUrl=", client.GetAuthenticationLogonUrlV2());
        }

        [Fact]
        public async Task ServiceErrorBecomesTheClientError()
        {
            using var provider = Services();
            using var scope = provider.CreateScope();
            var oidc = scope.ServiceProvider.GetRequiredService<IOidcClient>();

            // The host answers this call with an error, and the assertion pins the exception type
            // the client turns that error into.
            await Assert.ThrowsAsync<ResourceNotFoundException>(() => oidc.CleanUpRequestCacheAsync(CancellationToken.None));
        }
    }
}
