/*
 * Fetches Mitarbeitergruppe models through GetAllByActualUser on an API client configured once
 * with base URL, token and JWT flag. The constructor rejects a null URI and a blank token.
 */
using System;
using System.Linq;
using System.Net.Http;
using ZW.Service.NSwag;

namespace ZW.Client
{
    public class MitarbeitergruppeClient
    {
        private readonly MitarbeitergruppeApiClient _Client;

        public MitarbeitergruppeClient
           (
               Uri connectionZWService, 
               HttpClient httpClient,
               string authenticationToken, 
               bool isJWT
           )
        {
            if (connectionZWService == null) throw new ArgumentNullException(nameof(connectionZWService));
            if (string.IsNullOrWhiteSpace(authenticationToken)) throw new ArgumentNullException(nameof(authenticationToken));

            _Client = new MitarbeitergruppeApiClient(httpClient)
            {
                BaseUrl = connectionZWService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }

        public MitarbeitergruppeModel[] GetAllByActualUser(string securityRoleToken = null)
        {
            // securityRoleToken defaults to null and is sent as is; the result is copied into a
            // new array.
            return _Client.GetAllByActualUser(securityRoleToken).ToArray();
        }
    }
}
