/*
 * Wraps EingabeschrittApiClient so callers can list, read, add, edit and delete Eingabeschritte,
 * either per Buchungaktion or per Eingabefolge for one Mitarbeiter on one day. One of the two
 * constructors builds the single inner API client, and every method then forwards to it. Some
 * methods check their argument first, and the list methods turn the returned collection into an
 * array. ActivatorUtilities picks the dependency-injection constructor; the other one keeps the
 * explicit URL-and-token setup.
 */
using System;
using System.Linq;
using System.Net.Http;
using Microsoft.Extensions.DependencyInjection;
using ZW.Service.NSwag;
using RENBETIX.Extensions.ClientCore;
using RENBETIX.Extensions.ClientCore.Extensions;
using ZW.Client.Interfaces;

namespace ZW.Client
{
    public class EingabeschrittClient
    {
        /// <summary>
        /// Set once by whichever constructor runs and shared by every method; all requests go
        /// through this instance.
        /// </summary>
        private readonly EingabeschrittApiClient _Client;

        /// <inheritdoc />
        [ActivatorUtilitiesConstructor]
        public EingabeschrittClient(HttpClient httpClient, IServiceProvider serviceProvider) {
            if (httpClient is null) {
                throw new ArgumentNullException(nameof(httpClient));
            }
            if (serviceProvider is null) {
                throw new ArgumentNullException(nameof(serviceProvider));
            }

            // Runs before the API client is built, so BaseUrl below is read from the HttpClient
            // after this customization. BaseAddress must be non-null by then, or ToString throws
            // NullReferenceException.
            serviceProvider.CustomizeHttpClient<EingabeschrittClient, IZWClientCoreHttpClientBuilder>(httpClient);

            _Client = new EingabeschrittApiClient(httpClient) {
                BaseUrl = httpClient.BaseAddress.ToString()
            };
        }

        /// <inheritdoc />
        [Obsolete("Use Constructor with HttpClient instead")]
        public EingabeschrittClient(Uri connectionZWService, HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            // Here the URL and token are supplied directly instead of coming from the HttpClient.
            // The URL is checked first, so with both missing the exception names
            // connectionZWService.
            if (connectionZWService == null) {
                throw new ArgumentNullException(nameof(connectionZWService));
            }
            if (string.IsNullOrWhiteSpace(authenticationToken)) {
                throw new ArgumentNullException(nameof(authenticationToken));
            }

            _Client = new EingabeschrittApiClient(httpClient) {
                BaseUrl = connectionZWService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }

        /// <summary>
        /// Liefert alle Eingabeschritte für die gegebene Buchungaktion.
        /// </summary>
        public EingabeschrittModel[] GetAllForBuchungaktion(Guid refIdBuchungaktion) {
            // ToArray copies the returned collection into a new array, so callers get an
            // EingabeschrittModel[] whatever collection type the inner client returns.
            return _Client.GetAllForBuchungaktion(refIdBuchungaktion).ToArray();
        }

        public EingabeschrittModel Get(Guid id) {
            // Guid.Empty is rejected before any request and reported as ArgumentNullException
            // naming id; Delete below uses the same check.
            if (id == Guid.Empty) {
                throw new ArgumentNullException(nameof(id));
            }
            return _Client.Get(id);
        }

        public EingabeschrittModel Add(EingabeschrittModel addModel) {
            if (addModel == null) {
                throw new ArgumentNullException(nameof(addModel));
            }
            return _Client.Add(addModel);
        }

        /// <summary>
        /// Editiert den Eingabeschritt mit gegebener Id.
        /// </summary>
        /// <param name="editModel"></param>
        /// <exception cref="ArgumentNullException"></exception>
        public EingabeschrittModel Edit(EingabeschrittModel editModel) {
            if (editModel is null) {
                throw new ArgumentNullException(nameof(editModel));
            }
            return _Client.Edit(editModel);
        }

        public void Delete(Guid id) {
            if (id == Guid.Empty) {
                throw new ArgumentNullException(nameof(id));
            }
            _Client.Delete(id);
        }

        /// <summary>
        /// Liefert alle <see cref="EingabeschrittModel"/>s der Eingabefolgen mit der gegebene Eingabefolge Id für einen Mitarbeiter für einen Tag.
        /// </summary>
        /// <param name="refIdEingabefolge"></param>
        /// <param name="refIdMitarbeiter"></param>
        /// <param name="selectedDate"></param>
        public EingabeschrittModel[] GetAllForEingabefolge(Guid refIdEingabefolge, Guid refIdMitarbeiter, DateTime selectedDate)
        {
            // Forwards to the inner GetAllForEingabefolgeForMitarbeiter. All three arguments pass
            // through unchecked, and selectedDate goes as given, time part included.
            return _Client.GetAllForEingabefolgeForMitarbeiter(refIdEingabefolge, refIdMitarbeiter, selectedDate).ToArray();
        }
    }
}
