/*
 * Reads Summen data for Mitarbeiter through its API client. GetUebersicht takes only the security
 * role token. GetSummen adds a date range, two flags and a group, and copies the result into a new
 * List. Neither method checks its arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using ZW.Service.NSwag;

namespace ZW.Client
{
    public class MitarbeiterSummenClient
    {
        private readonly MitarbeiterSummenApiClient _Client;

        public MitarbeiterSummenClient
           (
               Uri connectionZWService, 
               HttpClient httpClient,
               string authenticationToken, 
               bool isJWT
           )
        {
            if (connectionZWService == null) throw new ArgumentNullException(nameof(connectionZWService));
            if (string.IsNullOrWhiteSpace(authenticationToken)) throw new ArgumentNullException(nameof(authenticationToken));

            _Client = new MitarbeiterSummenApiClient(httpClient)
            {
                BaseUrl = connectionZWService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }

        public MitarbeiterSummenUebersichtModel GetUebersicht(string securityRoleTokenForGruppen)
        {
            // securityRoleTokenForGruppen is sent as given, including null.
            return _Client.GetUebersicht(securityRoleTokenForGruppen);
        }

        public List<MitarbeiterSummenModel> GetSummen(
            DateTime datumVon, 
            DateTime datumBis, 
            bool isMitWaehlbaren, 
            bool isPersoenlich,
            string mitarbeiterGruppe,
            string securityRoleTokenForGruppen)
        {
            // datumVon and datumBis are not compared here, so an inverted range is passed on to
            // the service.
            return _Client.GetSummen(datumVon, datumBis, isMitWaehlbaren, isPersoenlich, mitarbeiterGruppe, securityRoleTokenForGruppen).ToList();
        }
    }
}
