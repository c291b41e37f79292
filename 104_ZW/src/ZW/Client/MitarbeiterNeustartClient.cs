/*
 * Forwards a single Neustart request to its API client. The base URL, token and JWT flag are set
 * once by the constructor after it rejects a null URI and a blank token.
 */
using System;
using System.Net.Http;
using ZW.Service.NSwag;

namespace ZW.Client
{
    public class MitarbeiterNeustartClient
    {
        private readonly MitarbeiterNeustartApiClient _Client;

        public MitarbeiterNeustartClient
            (
                Uri connectionZWService, 
                HttpClient httpClient,
                string authenticationToken, 
                bool isJWT
            )
        {
            if (connectionZWService == null) throw new ArgumentNullException(nameof(connectionZWService));
            if (string.IsNullOrWhiteSpace(authenticationToken)) throw new ArgumentNullException(nameof(authenticationToken));

            _Client = new MitarbeiterNeustartApiClient(httpClient)
            {
                BaseUrl = connectionZWService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }

        public void Neustart(MitarbeiterNeustartModel neustartModel)
        {
            // The model is sent without a null check, and nothing is returned.
            _Client.Neustart(neustartModel);
        }
    }
}
