/*
 * Forwards the Mitarbeiterkategorie entries of a Buchungaktion to the generated
 * BuchungaktionMitarbeiterkategorieApiClient. It reads single records by id, lists them per
 * Buchungaktion, and adds and deletes them in batches. Both Guid arguments are checked against
 * Guid.Empty and both array arguments against null before any request. Calls that return lists
 * copy the inner result into an array.
 */
using System;
using System.Linq;
using System.Net.Http;
using ZW.Service.NSwag;

namespace ZW.Client
{
    public class BuchungaktionMitarbeiterkategorieClient
    {
        private readonly BuchungaktionMitarbeiterkategorieApiClient _Client;

        public BuchungaktionMitarbeiterkategorieClient(Uri connectionZWService, HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            if (connectionZWService == null)
                throw new ArgumentNullException(nameof(connectionZWService));

            if (string.IsNullOrWhiteSpace(authenticationToken))
                throw new ArgumentNullException(nameof(authenticationToken));

            _Client = new BuchungaktionMitarbeiterkategorieApiClient(httpClient)
            {
                BaseUrl = connectionZWService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }

        public BuchungaktionMitarbeiterkategorieModel Get(Guid buchungaktionMitarbeiterkategorieId)
        {
            if (buchungaktionMitarbeiterkategorieId == Guid.Empty)
                throw new ArgumentNullException(nameof(buchungaktionMitarbeiterkategorieId));

            return _Client.Get(buchungaktionMitarbeiterkategorieId);
        }

        public BuchungaktionMitarbeiterkategorieModel[] GetAllForBuchungaktion(Guid refIdBuchungaktion)
        {
            if (refIdBuchungaktion == Guid.Empty)
                throw new ArgumentNullException(nameof(refIdBuchungaktion));

            return _Client.GetAllForBuchungaktion(refIdBuchungaktion).ToArray();
        }

        /// <summary>
        /// Only the array itself is checked, so an empty array or null elements are passed through.
        /// The returned collection is copied into a new array.
        /// </summary>
        public BuchungaktionMitarbeiterkategorieModel[] AddRange(BuchungaktionMitarbeiterkategorieModel[] buchungaktionMitarbeiterkategorieModels)
        {
            if (buchungaktionMitarbeiterkategorieModels == null)
                throw new ArgumentNullException(nameof(buchungaktionMitarbeiterkategorieModels));

            return _Client.AddRange(buchungaktionMitarbeiterkategorieModels).ToArray();
        }

        /// <summary>
        /// The array must not be null, but its ids are not checked here for Guid.Empty or
        /// duplicates before the call.
        /// </summary>
        public void DeleteRange(Guid[] buchungaktionMitarbeiterkategorieIds)
        {
            if (buchungaktionMitarbeiterkategorieIds == null)
                throw new ArgumentNullException(nameof(buchungaktionMitarbeiterkategorieIds));

            _Client.DeleteRange(buchungaktionMitarbeiterkategorieIds);
        }
    }
}
