/*
 * Forwards Datenhaltung requests to its API client, whose base URL, token and JWT flag are fixed
 * by the only constructor. Methods taking refIdMitarbeiter reject Guid.Empty before any request,
 * and GetAll copies the result into a new List.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using ZW.Service.NSwag;
namespace ZW.Client
{
    public class MitarbeiterDatenhaltungClient
    {
        private readonly MitarbeiterDatenhaltungApiClient _Client;

        public MitarbeiterDatenhaltungClient
            (
                Uri connectionZWService,
                HttpClient httpClient,
                string authenticationToken, 
                bool isJWT
            )
        {
            if (connectionZWService == null) throw new ArgumentNullException(nameof(connectionZWService));
            // Null, empty and whitespace tokens all throw ArgumentNullException.
            if (string.IsNullOrWhiteSpace(authenticationToken)) throw new ArgumentNullException(nameof(authenticationToken));

            _Client = new MitarbeiterDatenhaltungApiClient(httpClient)
            {
                BaseUrl = connectionZWService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }

        /// <summary>
        /// abgeschlossenBisDate may be null and is sent unchanged; abschlussErzwingen defaults to
        /// false, so callers that omit it send false.
        /// </summary>
        public MitarbeiterDatenhaltungSetAbgeschlossenBisResultModel SetAbgeschlossenBisDate(Guid refIdMitarbeiter, DateTime? abgeschlossenBisDate, bool isRuecksetzenAllowed, bool abschlussErzwingen = false)
        {
            if (refIdMitarbeiter == Guid.Empty) throw new ArgumentNullException(nameof(refIdMitarbeiter));

            return _Client.SetAbgeschlossenBisDate(refIdMitarbeiter, abgeschlossenBisDate, isRuecksetzenAllowed, abschlussErzwingen);
        }

        public List<MitarbeiterDatenhaltungModel> GetAll()
        {
            // ToList builds a new List from the API client's collection.
            return _Client.GetAll().ToList();
        }

        public MitarbeiterBetriebszugehoerigkeitDatenhaltungModel GetCurrent(Guid refIdMitarbeiter, DateTime selectedDateTime)
        {
            if (refIdMitarbeiter == Guid.Empty) throw new ArgumentNullException(nameof(refIdMitarbeiter));

            return _Client.GetCurrent(refIdMitarbeiter, selectedDateTime);
        }

        public RueckrechnungsdedarfModel GetMitarbeiterRueckrechnungsbedarf(Guid mitarbeiterId)
        {
            // Unlike GetCurrent and SetAbgeschlossenBisDate, mitarbeiterId is not checked against
            // Guid.Empty here.
            return _Client.GetMitarbeiterRueckrechnungsbedarf(mitarbeiterId);
        }
    }
}
