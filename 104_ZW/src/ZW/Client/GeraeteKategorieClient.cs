using System;
using System.Linq;
using ZW.Service.NSwag;

namespace ZW.Client
{
    /// <summary>
    /// Wraps the generated GeraeteKategorie client, built only from a token.
    /// </summary>
    public class GeraetekategorieClient
    {
        private readonly GeraeteKategorieApiClient _Client;

        public GeraetekategorieClient(Uri connectionZWService, System.Net.Http.HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            if (connectionZWService == null) {
                throw new ArgumentNullException(nameof(connectionZWService));
            }

            if (string.IsNullOrWhiteSpace(authenticationToken)) {
                throw new ArgumentNullException(nameof(authenticationToken));
            }

            _Client = new GeraeteKategorieApiClient(httpClient) {
                BaseUrl = connectionZWService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }

        /// <summary>
        /// Gibt die zur angegeben <see cref="GeraeteKategorieModel.Id"/> existierende Gerätekategorie zurück.
        /// </summary>
        /// <param name="id">Die ID der Gerätekategorie, welche geholt wird.</param>
        /// <returns>Die zur ID gehörende Gerätekategorie/></returns> 
        /// <exception cref="ArgumentNullException">Im Falle einer fehlgeschlagenen ID-Prüfung.</exception>
        public GeraeteKategorieModel Get(Guid id) {
            // An empty Guid is treated as a missing id.
            if (Guid.Empty == id) {
                throw new ArgumentNullException(nameof(id));
            }

            return _Client.Get(id);
        }

        /// <summary>
        /// Legt eine neue Gerätekategorie mit den im übergebenen <see cref="GeraeteKategorieModel" /> definierten Überlieferungsdaten an.
        /// </summary>
        /// <param name="geraetekategorieModel">Enthält die wichtigsten Daten zur GerätekategorieModel.</param>
        /// <returns>Das angelegte <see cref="GeraeteKategorieModel" />.</returns>
        /// <exception cref="ArgumentNullException">Im Falle einer fehlgeschlagenen ID-Prüfung.</exception>
        public GeraeteKategorieModel Add(GeraeteKategorieModel geraetekategorieModel) {
            if (geraetekategorieModel == null) {
                throw new ArgumentNullException(nameof(geraetekategorieModel));
            }

            return _Client.Add(geraetekategorieModel);
        }

        /// <summary>
        /// Prüft ob eine Gerätekategorie mit gegebenem Namen existiert (optional unter Ausschluss einer Gerätekategorie mit gegebener Id).
        /// </summary>
        /// <param name="geraetekategorieName"></param>
        /// <param name="excludedGuid"></param>
        public bool ExistsName(string geraetekategorieName, Guid? excludedGuid=null) {
            // Whitespace-only names throw, so the existence check never runs for a blank name.
            if (string.IsNullOrWhiteSpace(geraetekategorieName)) {
                throw new ArgumentNullException(nameof(geraetekategorieName));
            }

            // A null excludedGuid excludes nothing; a given id leaves that category out, so an
            // edit does not clash with its own name.
            return _Client.ExistsName(geraetekategorieName, excludedGuid);
        }

        /// <summary>
        /// Prüft ob eine Gerätekategorie mit gegebenem Kürzel existiert (optional unter Ausschluss einer Gerätekategorie mit gegebener Id).
        /// </summary>
        /// <param name="geraetekategorieKuerzel"></param>
        /// <param name="excludedGuid"></param>
        public bool ExistsKuerzel(string geraetekategorieKuerzel, Guid? excludedGuid=null) {
            // Same rule as ExistsName, applied to the Kuerzel.
            if (String.IsNullOrWhiteSpace(geraetekategorieKuerzel)) {
                throw new ArgumentNullException(nameof(geraetekategorieKuerzel));
            }

            return _Client.ExistsKuerzel(geraetekategorieKuerzel, excludedGuid);
        }

        /// <summary>
        /// Liefert alle existierenden Gerätekategorien.
        /// </summary>
        public GeraeteKategorieModel[] GetAll() {
            // Copied into an array for the caller.
            return _Client.GetAll().ToArray();
        }

        /// <summary>
        /// Aktualisiert die Überlieferungsdaten einer Gerätekategorie anhand der im <see cref="GeraeteKategorieModel" />-Model angegebenen ID.<seealso cref=" GeraeteKategorieModel " />
        /// </summary>
        /// <param name="geraetekategorieModel">Die Daten, anhand derem die Aktualisierung der Gerätekategorie vorgenommen werden.</param> 
        /// <exception cref="ArgumentNullException">Im Falle einer fehlgeschlagenen ID-Prüfung.</exception>
        public GeraeteKategorieModel Edit(GeraeteKategorieModel geraetekategorieModel) {
            if (geraetekategorieModel == null) {
                throw new ArgumentNullException(nameof(geraetekategorieModel));
            }

            return _Client.Edit(geraetekategorieModel);
        }

        /// <summary>
        /// Löscht die Gerätekategorie mit gegebener Id.
        /// </summary>
        /// <param name="geraetekategorieId"></param>
        /// <exception cref="ArgumentNullException"></exception>
        public void Delete(Guid geraetekategorieId) {
            // An empty Guid is rejected before any delete request is sent.
            if (geraetekategorieId == Guid.Empty) {
                throw new ArgumentNullException(nameof(geraetekategorieId));
            }

            _Client.Delete(geraetekategorieId);
        }
    }
}
