/*
 * Reads overview models for one Fehlzeitart and adds or deletes Fehlzeitart-Mitarbeiterkategorie
 * entries in bulk through one FehlzeitArtMitarbeiterkategorieApiClient. That client is built from
 * an explicit URL, token and JWT flag. The two read methods pass the Fehlzeitart id on unchecked,
 * while the range methods reject only a null collection.
 */
using System;
using System.Collections.Generic;
using ZW.Service.NSwag;

namespace ZW.Client
{
    public class FehlzeitArtMitarbeiterkategorieClient
    {
        private readonly FehlzeitArtMitarbeiterkategorieApiClient _Client;

        public FehlzeitArtMitarbeiterkategorieClient(Uri connectionZWService, System.Net.Http.HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            if (connectionZWService == null)
            {
                throw new ArgumentNullException(nameof(connectionZWService));
            }

            if (string.IsNullOrWhiteSpace(authenticationToken))
            {
                throw new ArgumentNullException(nameof(authenticationToken));
            }

            // Base URL, token and JWT flag are fixed here for the lifetime of this wrapper, and
            // every later call uses them.
            _Client = new FehlzeitArtMitarbeiterkategorieApiClient(httpClient)
            {
                BaseUrl = connectionZWService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }

        /// <summary>
        /// Liefert für die gegebene Fehlzeitart und deren zugeordnete MItarbeiterkategorien das FehlzeitartMitarbeiterkategorieUebersichtModel.
        /// </summary>
        /// <param name="refIdFehlzeitArt"></param>
        public FehlzeitArtMitarbeiterkategorieUebersichtModel GetUebersichtModel(Guid refIdFehlzeitArt)
        {
            // The id is forwarded unchanged, Guid.Empty included. GetAssignUebersichtModel below
            // takes the same id but calls a different inner method and returns the Assign overview
            // model.
            return _Client.GetUebersichtModel(refIdFehlzeitArt);
        }

        /// <summary>
        /// Liefert für die gegebene Fehlzeitart die FehlzeitArtMitarbeiterkategorieAssignUebersichtModel.
        /// </summary>
        /// <param name="refIdFehlzeitArt"></param>
        public FehlzeitArtMitarbeiterkategorieAssignUebersichtModel GetAssignUebersichtModel(Guid refIdFehlzeitArt)
        {
            return _Client.GetAssignUebersichtModel(refIdFehlzeitArt);
        }

        /// <summary>
        /// Legt die Fehlzeitartmitarbeiterkategorien mit den gegebenen Ids an.
        /// </summary>
        /// <param name="addModels"></param>
        public void AddRange(IEnumerable<FehlzeitArtMitarbeiterkategorieModel> addModels)
        {
            // Only null is rejected; an empty sequence is still forwarded. This wrapper neither
            // enumerates nor copies the sequence, so a lazy one reaches the inner client as is.
            if (addModels is null)
            {
                throw new ArgumentNullException(nameof(addModels));
            }

            _Client.AddRange(addModels);
        }

        /// <summary>
        /// Löscht die gegebenen Fehlzeitartmitarbeiterkategorien.
        /// </summary>
        /// <param name="ids"></param>
        public void DeleteRange(IEnumerable<Guid> ids)
        {
            if (ids is null)
            {
                throw new ArgumentNullException(nameof(ids));
            }

            // Follows the same rule as AddRange: ids must not be null, but an empty or duplicated
            // list goes through unchanged.
            _Client.DeleteRange(ids);
        }
    }
}
