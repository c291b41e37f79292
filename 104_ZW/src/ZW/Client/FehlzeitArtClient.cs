/*
 * Manages Fehlzeitarten through one FehlzeitArtApiClient: listing all of them or those for the
 * Zuschlagprofil, reading one by id, adding, editing, updating the external token and deleting.
 * Either constructor builds the inner client, the DI one from a customized HttpClient and the
 * older one from an explicit URL and token, and every method then delegates to it. Ids are checked
 * against Guid.Empty and models against null before any request. The list methods take no
 * arguments and only turn the result into an array.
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
    public class FehlzeitArtClient
    {
        /// <summary>
        /// Assigned in exactly one of the two constructors and readonly afterwards, so all calls
        /// share its base URL and authentication settings.
        /// </summary>
        private readonly FehlzeitArtApiClient _Client;

        /// <inheritdoc />
        [ActivatorUtilitiesConstructor]
        public FehlzeitArtClient(HttpClient httpClient, IServiceProvider serviceProvider) {
            if (httpClient is null) {
                throw new ArgumentNullException(nameof(httpClient));
            }
            if (serviceProvider is null) {
                throw new ArgumentNullException(nameof(serviceProvider));
            }

            // Applied before the API client is created, so the BaseAddress read next comes from
            // the HttpClient after customization. A null BaseAddress there makes ToString throw
            // NullReferenceException.
            serviceProvider.CustomizeHttpClient<FehlzeitArtClient, IZWClientCoreHttpClientBuilder>(httpClient);

            _Client = new FehlzeitArtApiClient(httpClient) {
                BaseUrl = httpClient.BaseAddress.ToString()
            };
        }

        /// <inheritdoc />
        [Obsolete("Use Constructor with HttpClient instead")]
        public FehlzeitArtClient(Uri connectionZWService, HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            // With both arguments missing, the URL check runs first and its exception names
            // connectionZWService.
            if (connectionZWService == null) {
                throw new ArgumentNullException(nameof(connectionZWService));
            }

            if (string.IsNullOrWhiteSpace(authenticationToken)) {
                throw new ArgumentNullException(nameof(authenticationToken));
            }

            _Client = new FehlzeitArtApiClient(httpClient) {
                BaseUrl = connectionZWService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }

        /// <summary>
        /// Liefert alle Fehlzeitarten, die für Messwerke sichtbar sein sollen.
        /// </summary>
        public FehlzeitArtModel[] GetAll() {
            return _Client.GetAll().ToArray();
        }

        /// <summary>
        /// Liefert die Fehlzeit mit gegebener Id.
        /// </summary>
        /// <param name="id"></param>
        public FehlzeitArtModel Get(Guid id) {
            // An empty Guid counts as a missing id and is reported as ArgumentNullException;
            // Delete uses the same rule.
            if (Guid.Empty == id) {
                throw new ArgumentNullException(nameof(id));
            }
            return _Client.Get(id);
        }

        /// <summary>
        /// Editiert die gegebene Fehlzeitart.
        /// </summary>
        /// <param name="editFehlzeitArtModel"></param>
        /// <exception cref="ArgumentNullException"></exception> 
        public FehlzeitArtModel Edit(FehlzeitArtModel editFehlzeitArtModel) {
            if (editFehlzeitArtModel == null) {
                throw new ArgumentNullException(nameof(editFehlzeitArtModel));
            }

            // Returns the model the inner client sends back, unlike EditExternalToken, which
            // returns nothing.
            return _Client.Edit(editFehlzeitArtModel);
        }

        /// <summary>
        /// Editiert die gegebene Fehlzeitart.
        /// </summary>
        /// <param name="editFehlzeitArtModel"></param>
        /// <exception cref="ArgumentNullException"></exception>
        public void EditExternalToken(FehlzeitArtModel editFehlzeitArtModel)
        {
            if (editFehlzeitArtModel == null)
            {
                throw new ArgumentNullException(nameof(editFehlzeitArtModel));
            }

            // Sends the whole model through the separate inner EditExternalToken call. The caller
            // gets no model back, so an updated copy has to be fetched with Get.
            _Client.EditExternalToken(editFehlzeitArtModel);
        }       

        /// <summary>
        /// Legt die gegebene Fehlzeit an.
        /// </summary>
        /// <param name="addFehlzeitArtModel"></param>
        /// <exception cref="ArgumentNullException"></exception> 
        public FehlzeitArtModel Add(FehlzeitArtModel addFehlzeitArtModel) {
            if (addFehlzeitArtModel == null) {
                throw new ArgumentNullException(nameof(addFehlzeitArtModel));
            }

            return _Client.Add(addFehlzeitArtModel);
        }

        /// <summary>
        /// Löscht die Fehlzeitart mit gegebener Id.
        /// </summary>
        /// <param name="id"></param>
        /// <exception cref="ArgumentNullException"></exception>
        public void Delete(Guid id) {
            if (Guid.Empty == id) {
                throw new ArgumentNullException(nameof(id));
            }

            _Client.Delete(id);
        }

        /// <summary>
        /// Liefert alle Fehlzeiten, die für "<see cref="ZW.Service.NSwag.FehlzeitArtApplicationTypeEnum.ZuschlagprofilauswertungApplizierMitAuskuenfte" />" sichtbar sein sollen.
        /// </summary>
        public FehlzeitArtModel[] GetAllForZuschlagprofil() {
            // Uses the same array conversion as GetAll, but on the result of the inner client's
            // separate GetAllForZuschlagprofil call.
            return _Client.GetAllForZuschlagprofil().ToArray();
        }
    }
}
