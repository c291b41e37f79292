using System;
using System.Net.Http;

namespace RENBETIX.Extensions.Services
{
    /// <summary>
    /// Hands out the named HTTP clients that the host registered with the client factory.
    /// </summary>
    public static class HttpClientFactoryService
    {
        public static HttpClient CreateHttpClient(IHttpClientFactory httpClientFactory, string name)
        {
            if (httpClientFactory == null)
            {
                throw new ArgumentNullException(nameof(httpClientFactory));
            }

            return httpClientFactory.CreateClient(name ?? string.Empty);
        }
    }
}
