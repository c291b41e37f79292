/*
 * Forwards MitarbeiterMitarbeiterkategorie requests to its API client. Id-based methods reject
 * Guid.Empty, and Add and Edit reject null, before sending anything. GetAllForDate,
 * AssignMitarbeiterkategorie and RemoveMitarbeiterkategorie pass their input unchecked. Array
 * results are copied with ToArray.
 */
using System;
using System.Linq;
using System.Net.Http;
using ZW.Service.NSwag;

namespace ZW.Client
{
    public class MitarbeiterMitarbeiterkategorieClient
    {
        private readonly MitarbeiterMitarbeiterkategorieApiClient _Client;

        public MitarbeiterMitarbeiterkategorieClient
           (
               Uri connectionZWService, 
               HttpClient httpClient,
               string authenticationToken, 
               bool isJWT
           )
        {
            if (connectionZWService == null) throw new ArgumentNullException(nameof(connectionZWService));
            // Null, empty and whitespace tokens all throw ArgumentNullException, as in the other
            // clients.
            if (string.IsNullOrWhiteSpace(authenticationToken)) throw new ArgumentNullException(nameof(authenticationToken));

            _Client = new MitarbeiterMitarbeiterkategorieApiClient(httpClient)
            {
                BaseUrl = connectionZWService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }

        public MitarbeiterMitarbeiterkategorieModel Get(Guid mitarbeiterMitarbeiterkategorieId)
        {
            // Guid.Empty is treated as a missing id and reported as ArgumentNullException rather
            // than ArgumentException.
            if (mitarbeiterMitarbeiterkategorieId == Guid.Empty) throw new ArgumentNullException(nameof(mitarbeiterMitarbeiterkategorieId));

            return _Client.Get(mitarbeiterMitarbeiterkategorieId);
        }

        public MitarbeiterMitarbeiterkategorieModel[] GetAllForMitarbeiter(Guid refIdMitarbeiter)
        {
            // An empty Mitarbeiter id is rejected before the request; the returned collection is
            // copied into a new array.
            if (refIdMitarbeiter == Guid.Empty) throw new ArgumentNullException(nameof(refIdMitarbeiter));

            return _Client.GetAllForMitarbeiter(refIdMitarbeiter).ToArray();
        }

        public MitarbeiterMitarbeiterkategorieModel Add(MitarbeiterMitarbeiterkategorieModel mitarbeiterMitarbeiterkategorieModel)
        {
            if (mitarbeiterMitarbeiterkategorieModel == null) throw new ArgumentNullException(nameof(mitarbeiterMitarbeiterkategorieModel));

            // The model returned by the service is handed back, not the one passed in.
            return _Client.Add(mitarbeiterMitarbeiterkategorieModel);
        }

        public MitarbeiterMitarbeiterkategorieModel Edit(MitarbeiterMitarbeiterkategorieModel mitarbeiterMitarbeiterkategorieModel)
        {
            if (mitarbeiterMitarbeiterkategorieModel == null) throw new ArgumentNullException(nameof(mitarbeiterMitarbeiterkategorieModel));

            return _Client.Edit(mitarbeiterMitarbeiterkategorieModel);
        }

        public void Delete(Guid mitarbeiterMitarbeiterkategorieId)
        {
            // Same Guid.Empty guard as Get; the call returns nothing.
            if (mitarbeiterMitarbeiterkategorieId == Guid.Empty) throw new ArgumentNullException(nameof(mitarbeiterMitarbeiterkategorieId));

            _Client.Delete(mitarbeiterMitarbeiterkategorieId);
        }

        public MitarbeiterMitarbeiterkategorieModel[] GetAllForDate(DateTime date)
        {
            // The date is not checked, so default(DateTime) is sent as is.
            return _Client.GetAllForDate(date).ToArray();
        }

        public void AssignMitarbeiterkategorie(MitarbeiterMitarbeiterkategorieAssignmentModel model)
        {
            // Assign and Remove take the same assignment model type and differ only in the API
            // call they forward to; neither checks for null.
            _Client.AssignMitarbeiterkategorie(model);
        }

        public void RemoveMitarbeiterkategorie(MitarbeiterMitarbeiterkategorieAssignmentModel model)
        {
            _Client.RemoveMitarbeiterkategorie(model);
        }
    }
}
