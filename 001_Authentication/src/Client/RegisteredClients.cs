using System;
using System.Net.Http;
using Authentication.Client.Interfaces;
using RENBETIX.Extensions.ClientCore.Extensions;

namespace Authentication.Client
{
    // Typed clients that AddRENBETIXAuthenticationClients registers and that no caller uses beyond their creation:
    // each applies the registered builder to its HttpClient.

    public class AuthenticateObjectClient
    {
        public AuthenticateObjectClient(HttpClient httpClient, IServiceProvider serviceProvider) => serviceProvider.CustomizeHttpClient<AuthenticateObjectClient, IAuthenticationHttpClientBuilder>(httpClient);
    }

    public class AuthenticateTransferClient
    {
        public AuthenticateTransferClient(HttpClient httpClient, IServiceProvider serviceProvider) => serviceProvider.CustomizeHttpClient<AuthenticateTransferClient, IAuthenticationHttpClientBuilder>(httpClient);
    }
}
