/*
 * Thin synchronous wrapper over the generated ArbeitsKalenderEintragApiClient. The constructor
 * checks the address and token and builds one inner client, and each method forwards its arguments
 * to the call of the same name. Only ComputeDauerTage checks its argument first; the two
 * create-data methods pass their flags straight through.
 */
using System;
using System.Net.Http;
using ZW.Service.NSwag;

namespace ZW.Client
{
    public class ArbeitsKalenderEintragClient
    {
        private readonly ArbeitsKalenderEintragApiClient _Client;

        public ArbeitsKalenderEintragClient(Uri connectionZWService, HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            if (connectionZWService == null)
                throw new ArgumentNullException(nameof(connectionZWService));

            if (string.IsNullOrWhiteSpace(authenticationToken))
                throw new ArgumentNullException(nameof(authenticationToken));

            _Client = new ArbeitsKalenderEintragApiClient(httpClient)
            {
                BaseUrl = connectionZWService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }

        public int ComputeDauerTage(ArbeitsKalenderEintragModel arbeitsKalenderEintragModel)
        {
            if (arbeitsKalenderEintragModel == null)
                throw new ArgumentNullException(nameof(arbeitsKalenderEintragModel));

            return _Client.ComputeDauerTage(arbeitsKalenderEintragModel);
        }

        /// <summary>
        /// Both flags default to true, so GetCreateData() with no arguments forwards (true, true);
        /// pass false to change either one.
        /// </summary>
        public ArbeitsKalenderEintragCreateDataModel GetCreateData(bool isMitFehlzeitArten = true, bool isMitTagesmodellen = true)
        {
            return _Client.GetCreateData(isMitFehlzeitArten, isMitTagesmodellen);
        }

        /// <summary>
        /// Uses the same defaults as GetCreateData, and mitarbeiterId is forwarded without an
        /// empty-Guid check.
        /// </summary>
        public ArbeitsKalenderEintragCreateDataModel GetCreateDataForMitarbeiter(Guid mitarbeiterId, bool isMitFehlzeitArten = true, bool isMitTagesmodellen = true)
        {
            return _Client.GetCreateDataForMitarbeiter(mitarbeiterId, isMitFehlzeitArten, isMitTagesmodellen);
        }
    }
}
