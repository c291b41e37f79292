using System;
using System.Net.Http;
using Authentication.Client.Interfaces;
using Authentication.Service.NSwag;
using RENBETIX.Extensions.ClientCore.Extensions;

namespace Authentication.Client
{
    // Typed clients that AddRENBETIXAuthenticationClients registers and that no caller uses beyond their creation.

    public class AuthenticateObjectClient
    {
        private readonly AuthenticationApiClient _Client;

        public AuthenticateObjectClient(HttpClient httpClient, IServiceProvider serviceProvider)
        {
            serviceProvider.CustomizeHttpClient<AuthenticateObjectClient, IAuthenticationHttpClientBuilder>(httpClient);
            _Client = new AuthenticationApiClient(httpClient) { BaseUrl = httpClient.BaseAddress?.ToString() };
        }
    }

    public class AuthenticateTransferClient
    {
        private readonly AuthenticationApiClient _Client;

        public AuthenticateTransferClient(HttpClient httpClient, IServiceProvider serviceProvider)
        {
            serviceProvider.CustomizeHttpClient<AuthenticateTransferClient, IAuthenticationHttpClientBuilder>(httpClient);
            _Client = new AuthenticationApiClient(httpClient) { BaseUrl = httpClient.BaseAddress?.ToString() };
        }
    }
}
