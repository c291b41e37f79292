using System;
using System.Net.Http;
using ZW.Service.NSwag;

namespace ZW.Client
{
    /// <summary>
    /// Wraps the generated Eingabefolge client; only the token-based constructor is offered here.
    /// </summary>
    public class EingabefolgeClient
    {
        private readonly EingabefolgeApiClient _Client;

        public EingabefolgeClient(Uri connectionZWService, HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            if (connectionZWService is null) {
                throw new ArgumentNullException(nameof(connectionZWService));
            }
            else if (string.IsNullOrWhiteSpace(authenticationToken)) {
                throw new ArgumentNullException(nameof(authenticationToken));
            }

            _Client = new EingabefolgeApiClient(httpClient) {
                BaseUrl = connectionZWService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }

        /// <summary>
        /// Liefert die Eingabefolge zur gegebenen Id.
        /// </summary>
        /// <param name="id">Id der <see cref="EingabefolgeModel"/>.</param>
        /// <exception cref="ArgumentNullException"></exception>
        public EingabefolgeModel Get(Guid id) {
            // An empty Guid is rejected as if it were null, so callers get an
            // ArgumentNullException rather than a request for an id that cannot exist.
            if (Guid.Empty == id) {
                throw new ArgumentNullException(nameof(id));
            }
            return _Client.Get(id);
        }

        /// <summary>
        /// Legt die gegebene Eingabefolge an.
        /// </summary>
        /// <param name="addModel"></param>
        public EingabefolgeModel Add(EingabefolgeModel addModel) {
            if (addModel is null) {
                throw new ArgumentNullException(nameof(addModel));
            }

            return _Client.Add(addModel);
        }

        /// <summary>
        /// Legt die gegebene Eingabefolge an und verbindet sie mit der Buchungaktion.
        /// </summary>
        /// <param name="addModel">Das zu speichernde Model.</param>
        /// <param name="refIdBuchungaktion">Die Id der zu verknüpfenden Buchungsaktion.</param>
        /// <exception cref="ArgumentNullException"/>
        public EingabefolgeModel AddForBuchungaktion(EingabefolgeModel addModel, Guid refIdBuchungaktion) {
            if (addModel is null) {
                throw new ArgumentNullException(nameof(addModel));
            }
            // Both the model and the Buchungaktion id are checked before any request is sent, so a
            // partly valid call never reaches the service.
            if (refIdBuchungaktion == Guid.Empty) {
                throw new ArgumentNullException(nameof(refIdBuchungaktion));
            }

            return _Client.AddForBuchungaktion(addModel, refIdBuchungaktion);
        }

        /// <summary>
        /// Editiert die gegebene Eingabefolge.
        /// </summary>
        /// <param name="editModel"></param>
        /// <exception cref="ArgumentNullException"></exception>
        public EingabefolgeModel Edit(EingabefolgeModel editModel) {
            if (editModel is null) {
                throw new ArgumentNullException(nameof(editModel));
            }

            return _Client.Edit(editModel);
        }

        /// <summary>
        /// Löscht die Eingabefolge mit gegebener Id.
        /// </summary>
        /// <param name="id"></param>
        /// <exception cref="ArgumentNullException"></exception>
        public void Delete(Guid id) {
            // The same empty-id rule as Get, so a delete is never sent without a real id.
            if (Guid.Empty == id) {
                throw new ArgumentNullException(nameof(id));
            }

            _Client.Delete(id);
        }
    }
}
