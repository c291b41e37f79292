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
    /// Wraps the generated Eingabefeld client; a DI container picks the HttpClient constructor
    /// because of its activator attribute.
    /// </summary>
    public class EingabefeldClient
    {
        private readonly EingabefeldApiClient _Client;

        /// <inheritdoc />
        [ActivatorUtilitiesConstructor]
        public EingabefeldClient(HttpClient httpClient, IServiceProvider serviceProvider) {
            if (httpClient is null) {
                throw new ArgumentNullException(nameof(httpClient));
            }
            if (serviceProvider is null) {
                throw new ArgumentNullException(nameof(serviceProvider));
            }

            // Customisation has to run before the base address is read below, since the address is
            // taken from the HttpClient as it stands afterwards.
            serviceProvider.CustomizeHttpClient<EingabefeldClient, IZWClientCoreHttpClientBuilder>(httpClient);

            // BaseAddress must be set by this point, otherwise ToString is called on null and the
            // constructor throws a NullReferenceException.
            _Client = new EingabefeldApiClient(httpClient) {
                BaseUrl = httpClient.BaseAddress.ToString()
            };
        }

        /// <inheritdoc />
        [Obsolete("Use Constructor with HttpClient instead")]
        public EingabefeldClient(Uri connectionZWService, HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            // This older constructor checks the token before the address, the reverse of the other
            // clients, which changes which name the exception carries when both are missing.
            if (string.IsNullOrWhiteSpace(authenticationToken)) {
                throw new ArgumentNullException(nameof(authenticationToken));
            }
            else if (connectionZWService is null) {
                throw new ArgumentNullException(nameof(connectionZWService));
            }

            _Client = new EingabefeldApiClient(httpClient) {
                BaseUrl = connectionZWService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }

        /// <summary>
        /// Liefert alle Eingabefelder.
        /// </summary>
        public List<EingabefeldModel> GetAll() {
            // ToList copies the result into a fresh list, so callers may change it without
            // touching the generated client's collection.
            return _Client.GetAll().ToList();
        }

        /// <summary>
        /// Liefert alle Eingabefelder, die noch auf die gegebene Eingabefolge gelegt werden können.
        /// </summary>
        /// <param name="refIdEingabefolge"></param>
        /// <param name="excludeId">Eine Id wird nicht mit berücksichtigt.</param>
        public List<EingabefeldModel> GetAllAvailableForEingabefolge(Guid refIdEingabefolge, Guid? excludeId=default) {
            // Omitting excludeId passes null, so no field is left out.
            return _Client.GetAllAvailableForEingabefolge(refIdEingabefolge, excludeId).ToList();
        }

        /// <summary>
        /// Liefert alle Eingabefelder, die noch auf das gegebene Zeiterfassungsgerät gelegt werden können.
        /// </summary>
        /// <param name="refIdZeiterfassungsgeraet"></param>
        public ICollection<EingabefeldModel> GetAllAvailableForZeiterfassungsgeraet(Guid refIdZeiterfassungsgeraet)
        {
            // Unlike the other getters, the service collection is returned as it is, without
            // copying.
            return this._Client.GetAllAvailableZeiterfassungsgeraet(refIdZeiterfassungsgeraet);
        }

        /// <summary>
        /// Liefert alle Eingabefelder, die für eine LookupWertZuordnung mit gegebener Lookup Id zugelassen sind
        /// </summary>
        /// <param name="refIdLookup"></param>
        /// <returns></returns>
        public List<EingabefeldModel> GetAllForLookupWertZuordnung(Guid refIdLookup) {
            return _Client.GetAllForLookupWertZuordnung(refIdLookup).ToList();
        }

        /// <summary>
        /// Legt das gegebene Eingabefeld an.
        /// </summary>
        /// <param name="eingabefeldModel"></param>
        public EingabefeldModel Add(EingabefeldModel eingabefeldModel) {
            // No null checks are made in this class; null models and empty ids go straight to the
            // service.
            return _Client.Add(eingabefeldModel);
        }

        /// <summary>
        /// Liefert das Eingabefeld mit gegebener Id.
        /// </summary>
        /// <param name="id"></param>
        public EingabefeldModel Get(Guid id) {
            return _Client.Get(id);
        }

        /// <summary>
        /// Editiert das gegebene Eingabefeld.
        /// </summary>
        /// <param name="eingabefeldModel"></param>
        public EingabefeldModel Edit(EingabefeldModel eingabefeldModel) {
            return _Client.Edit(eingabefeldModel);
        }

        /// <summary>
        /// Löscht das Eingabefeld mit gegebener Id.
        /// </summary>
        /// <param name="id"></param>
        public void Delete(Guid id) {
            _Client.Delete(id);
        }
    }
}
