/*
 * Forwards Eingabefeldwert calls to its API client and wraps the write inputs into request models.
 * Add and Edit place the given model in the MitarbeiterEingabefeldwert property of two different
 * request types, Delete sends only the id, and both reads pass their id straight through. Apart
 * from the constructor, no method checks its arguments, so null models and Guid.Empty reach the
 * service.
 */
using System;
using System.Net.Http;
using ZW.Service.NSwag;
namespace ZW.Client
{
    public class MitarbeiterEingabefeldwertClient
    {
        private readonly MitarbeiterEingabefeldwertApiClient _Client;

        public MitarbeiterEingabefeldwertClient
            (
                Uri connectionZWService, 
                HttpClient httpClient,
                string authenticationToken, 
                bool isJWT
            )
        {
            if (connectionZWService == null) throw new ArgumentNullException(nameof(connectionZWService));
            if (string.IsNullOrWhiteSpace(authenticationToken)) throw new ArgumentNullException(nameof(authenticationToken));

            _Client = new MitarbeiterEingabefeldwertApiClient(httpClient)
            {
                BaseUrl = connectionZWService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }

        public MitarbeiterEingabefeldwertGetResponseApiModel Get(Guid id)
        {
            return _Client.Get(id);
        }

        public MitarbeiterEingabefeldwertGetAllForMitarbeiterResponseApiModel GetAllForMitarbeiter(Guid refIdMitarbeiter)
        {
            return _Client.GetAllForMitarbeiter(refIdMitarbeiter);
        }

        public ZWResultModel Add(MitarbeiterEingabefeldwertApiModel model)
        {
            // The wrapper is built even for a null model; the ZWResultModel from the service is
            // returned unchanged.
            var apiRequest = new MitarbeiterEingabefeldAddRequestApiModel
            {
                MitarbeiterEingabefeldwert = model
            };
            return _Client.Add(apiRequest);
        }

        public void Delete(Guid id)
        {
            // Only the id goes into the request, and nothing is returned to the caller.
            var apiRequest = new MitarbeiterEingabefeldwertDeleteRequestApiModel
            {
                Id = id
            };
            _Client.Delete(apiRequest);
        }

        public ZWResultModel Edit(MitarbeiterEingabefeldwertApiModel model)
        {
            // Edit uses its own request type, although it holds the same model property as the Add
            // request.
            var apiRequest = new MitarbeiterEingabefeldwertEditRequestApiModel
            {
                MitarbeiterEingabefeldwert = model
            };
            return _Client.Edit(apiRequest);
        }
    }
}
