using System;

namespace RENBETIX.Extensions.DataHub.Services
{
    /// <summary>
    /// Finds the DataHub web app of a locally installed DataHub, which is served by the same host.
    /// </summary>
    public static class DataHubWebAppUrlResolverService
    {
        /// <summary>
        /// The web app address for the given DataHub service address: the same host and path,
        /// without a trailing slash.
        /// </summary>
        public static string GetLocalDataHubWebAppUrl(string dataHubServiceUrl)
        {
            if (string.IsNullOrWhiteSpace(dataHubServiceUrl))
            {
                throw new ArgumentNullException(nameof(dataHubServiceUrl));
            }

            var uri = new Uri(dataHubServiceUrl.Trim());
            return uri.GetLeftPart(UriPartial.Path).TrimEnd('/');
        }
    }
}
