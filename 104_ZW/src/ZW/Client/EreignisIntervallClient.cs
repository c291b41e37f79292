using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Microsoft.Extensions.DependencyInjection;
using ZW.Service.NSwag;
using RENBETIX.Extensions.ClientCore;
using RENBETIX.Extensions.ClientCore.Extensions;
using ZW.Client.Interfaces;

namespace ZW.Client
{
    /// <summary>
    /// Wraps the generated EreignisIntervall client, with a DI constructor and an obsolete token
    /// constructor.
    /// </summary>
    public class EreignisIntervallClient
    {
        private readonly EreignisIntervallApiClient _Client;

        /// <inheritdoc />
        [ActivatorUtilitiesConstructor]
        public EreignisIntervallClient(HttpClient httpClient, IServiceProvider serviceProvider) {
            if (httpClient is null) {
                throw new ArgumentNullException(nameof(httpClient));
            }
            if (serviceProvider is null) {
                throw new ArgumentNullException(nameof(serviceProvider));
            }

            // Customisation comes before BaseAddress is read, so a base address set by the
            // customisation is the one used.
            serviceProvider.CustomizeHttpClient<EreignisIntervallClient, IZWClientCoreHttpClientBuilder>(httpClient);

            // A null BaseAddress makes ToString throw NullReferenceException here.
            _Client = new EreignisIntervallApiClient(httpClient) {
                BaseUrl = httpClient.BaseAddress.ToString()
            };
        }

        /// <inheritdoc />
        [Obsolete("Use Constructor with HttpClient instead")]
        public EreignisIntervallClient(Uri connectionZWService, HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            if (connectionZWService == null) {
                throw new ArgumentNullException(nameof(connectionZWService));
            }
            if (string.IsNullOrWhiteSpace(authenticationToken)) {
                throw new ArgumentNullException(nameof(authenticationToken));
            }

            _Client = new EreignisIntervallApiClient(httpClient) {
                BaseUrl = connectionZWService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }

        /// <summary>
        /// Liefert Daten fuer den StundenzettelV2 Export
        /// </summary>
        /// <param name="mitarbeiterId"></param> 
        /// <param name="von"></param>
        /// <param name="bis"></param>
        public EreignisintervallModel[] GetAllEreignisIntervalleFuerExport(Guid mitarbeiterId, DateTime von, DateTime bis)
        {
            // Only the employee id is checked; von and bis go unchecked, so a von later than bis
            // is left to the service.
            if (mitarbeiterId == Guid.Empty)
            {
                throw new ArgumentNullException(nameof(mitarbeiterId));
            }
                        
            return this._Client.GetAllEreignisIntervalleFuerExport(mitarbeiterId, von, bis).ToArray();
        }

        /// <summary>
        /// Liefert Daten für den StundenzettelV2 Export.
        /// </summary>
        /// <param name="personToken">The <see cref="EreignisintervallModel.PersonToken"/>.</param> 
        /// <param name="von"></param>
        /// <param name="bis"></param>
        public EreignisintervallModel[] GetAllEreignisIntervalleFuerExportV2(string personToken, DateTime von, DateTime bis)
        {
            // Whitespace-only tokens are rejected as well as null and empty ones.
            if (string.IsNullOrWhiteSpace(personToken))
            {
                throw new ArgumentNullException(nameof(personToken));
            }

            return _Client.GetAllEreignisIntervalleFuerExportV2(personToken, von, bis).ToArray(); 
        }

        /// <summary>
        /// Liefert das <see cref="EreignisIntervallDefault"/> zur gegebenen Id.
        /// </summary>
        /// <param name="id"></param>
        public DefaultEreignisintervallModel GetDefault(Guid id) {
            // Default and custom intervals are fetched through separate calls and come back as
            // separate model types.
            return _Client.GetDefault(id);
        }

        /// <summary>
        /// Liefert das <see cref="EreignisIntervallMandant"/> zur gegebenen Id.
        /// </summary>
        /// <param name="id"></param>
        public MandantEreignisintervallModel GetCustom(Guid id)
        {
            return _Client.GetCustom(id);
        }

        /// <summary>
        /// Liefert alle Standard-Ereignisintervalle.
        /// </summary>
        public List<DefaultEreignisintervallModel> GetAll() {
            // GetAll returns only the default intervals, copied into a new list.
            return _Client.GetAll().ToList();
        }

        /// <summary>
        /// Legt das gegebene Ereignisintervall an.
        /// </summary>
        /// <param name="model"></param>
        /// <exception cref="ArgumentNullException"></exception>
        public void Add(MandantEreignisintervallModel model) {
            if (model is null)
            {
                throw new ArgumentNullException(nameof(model));
            }

            _Client.Add(model);

        }

        public void Edit(MandantEreignisintervallModel model)
        {
            if (model is null)
            {
                throw new ArgumentNullException(nameof(model));
            }

            this._Client.Edit(model);
        }

        /// <summary>
        /// Löscht das Ereignisintervall mit gegebener Id.
        /// <remarks>Ereignisintervallen mit fester Nummerierung sind fest kodiert und können nicht gelöscht werden.</remarks>
        /// </summary>
        /// <param name="id"></param>
        public void Delete(Guid id)
        {
            // The id is not checked here; an empty Guid is sent to the service as it is.
            _Client.Delete(id);
        }

        /// <summary>
        /// Liefert z.B. Fehlertexte für Fehlertypen des EreignisIntervallService.
        /// </summary>
        /// <returns>Ein Dictionary mit Fehlercode -> Alias for <see cref="ZW.Service.NSwag.EreignisIntervallServiceError"/>:. </returns>
        public IDictionary<EreignisIntervallFehlerTypeEnum, string> GetFehlerTexte()
        {
            // The dictionary from the service is returned without copying.
            return _Client.GetFehlerTexte();
        }
    }
}
