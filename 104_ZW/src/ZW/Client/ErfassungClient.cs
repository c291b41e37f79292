/*
 * Reads the current user's Mitarbeiter identities and Mitarbeitergruppen through one
 * ErfassungApiClient, configured with an explicit URL, token and JWT flag. The two array-returning
 * methods copy the inner result with ToArray.
 */
using System;
using System.Net.Http;
using Microsoft.Extensions.DependencyInjection;
using ZW.Service.NSwag;
using RENBETIX.Extensions.ClientCore;
using System.Linq;

namespace ZW.Client
{
    public class ErfassungClient
    {
        private readonly ErfassungApiClient _Client;

        public ErfassungClient(Uri connectionZWService, HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            // The URL is checked before the token, so with both missing the exception names
            // connectionZWService.
            if (connectionZWService is null)
            {
                throw new ArgumentNullException(nameof(connectionZWService));
            } else if (string.IsNullOrWhiteSpace(authenticationToken))
            {
                throw new ArgumentNullException(nameof(authenticationToken));
            }

            _Client = new ErfassungApiClient(httpClient)
            {
                BaseUrl = connectionZWService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }

        /// <summary>
        /// The argument, default included, is forwarded unchanged; this wrapper gives it no meaning
        /// of its own.
        /// </summary>
        public MitarbeiterIdentityModel[] GetActualMitarbeiterIdentitiesByUserV2(string mitarbeitergruppe = "")
        {
            return _Client.GetActualMitarbeiterIdentitiesByUserV2(mitarbeitergruppe).ToArray();
        }

        public MitarbeiterIdentityModel GetActualMitarbeiterIdentityForIdentmediumUser()
        {
            return _Client.GetActualMitarbeiterIdentityForIdentmediumUser();
        }

        public MitarbeitergruppeModel[] GetAllMitarbeitergruppeByActualUser()
        {
            return _Client.GetAllMitarbeitergruppeByActualUser().ToArray();
        }
    }
}
