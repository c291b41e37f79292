/*
 * Gives access to the Datenbereinigung service through the generated DatenbereinigungApiClient.
 * Delete issues a call that takes no parameters, and IsRunning returns the boolean the inner
 * client reports; no state is kept here between the two calls.
 */
using System;
using System.Net.Http;
using ZW.Service.NSwag;

namespace ZW.Client
{
    public class DatenbereinigungClient
    {
        private readonly DatenbereinigungApiClient _Client;

        public DatenbereinigungClient(Uri connectionZWService, HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            if (connectionZWService == null)
                throw new ArgumentNullException(nameof(connectionZWService));

            if (string.IsNullOrWhiteSpace(authenticationToken))
                throw new ArgumentNullException(nameof(authenticationToken));

            _Client = new DatenbereinigungApiClient(httpClient)
            {
                BaseUrl = connectionZWService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }

        /// <summary>
        /// There are no arguments, so no local checks run before the request.
        /// </summary>
        public void Delete()
        {
            _Client.Delete();
        }

        public bool IsRunning()
        {
            return _Client.IsRunning();
        }
    }
}
