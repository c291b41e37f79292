/*
 * Wraps the generated BuchungaktionApiClient for Buchungaktion records listed per Aktionset. There
 * are two ways to construct it. The dependency-injection constructor lets registered customisation
 * adjust the HttpClient and takes the base URL from that client. The Obsolete constructor sets the
 * address, token and JWT flag explicitly. After construction every method forwards to the inner
 * client, and all of them except GetAllForAktionset check the id, model or name first.
 */
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Linq;
using System.Net.Http;
using RENBETIX.Extensions.ClientCore.Extensions;
using ZW.Client.Interfaces;
using ZW.Service.NSwag;

namespace ZW.Client
{
    public class BuchungaktionClient
    {
        private readonly BuchungaktionApiClient _Client;

        /// <summary>
        /// ActivatorUtilitiesConstructor makes ActivatorUtilities choose this constructor when the
        /// type is created through dependency injection.
        /// </summary>
        [ActivatorUtilitiesConstructor]
        public BuchungaktionClient(HttpClient httpClient, IServiceProvider serviceProvider)
        {
            if (httpClient == null)
                throw new ArgumentNullException(nameof(httpClient));

            if (serviceProvider == null)
                throw new ArgumentNullException(nameof(serviceProvider));

            // Customisation runs before BaseAddress is read below, so BaseAddress must be non-null
            // once this call returns; otherwise ToString throws NullReferenceException.
            serviceProvider.CustomizeHttpClient<BuchungaktionClient, IZWClientCoreHttpClientBuilder>(httpClient);

            // Only BaseUrl is set on this path; AuthenticationToken and IsJwt are not assigned
            // here.
            _Client = new BuchungaktionApiClient(httpClient)
            {
                BaseUrl = httpClient.BaseAddress.ToString()
            };
        }

        [Obsolete("Use Constructor with HttpClient instead")]
        public BuchungaktionClient(Uri connectionZWService, HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            if (connectionZWService == null)
                throw new ArgumentNullException(nameof(connectionZWService));

            if (string.IsNullOrWhiteSpace(authenticationToken))
                throw new ArgumentNullException(nameof(authenticationToken));

            _Client = new BuchungaktionApiClient(httpClient)
            {
                BaseUrl = connectionZWService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }

        /// <summary>
        /// refIdAktionset is forwarded without an empty-Guid check, and the result is copied into
        /// an array.
        /// </summary>
        public BuchungaktionModel[] GetAllForAktionset(Guid refIdAktionset)
        {
            return _Client.GetAllForAktionset(refIdAktionset).ToArray();
        }

        public BuchungaktionModel Get(Guid id)
        {
            if (Guid.Empty == id)
                throw new ArgumentNullException(nameof(id));

            return _Client.Get(id);
        }

        public BuchungaktionModel Add(BuchungaktionModel addModel)
        {
            if (addModel == null)
                throw new ArgumentNullException(nameof(addModel));

            return _Client.Add(addModel);
        }

        public BuchungaktionModel Edit(BuchungaktionModel editModel)
        {
            if (editModel == null)
                throw new ArgumentNullException(nameof(editModel));

            return _Client.Edit(editModel);
        }

        public void Delete(Guid id)
        {
            if (Guid.Empty == id)
                throw new ArgumentNullException(nameof(id));

            _Client.Delete(id);
        }

        /// <summary>
        /// The name must not be blank, while refIdAktionset and the optional excludedGuid are
        /// forwarded without checks.
        /// </summary>
        public bool ExistsName(string buchungaktionName, Guid refIdAktionset, Guid? excludedGuid = null)
        {
            if (string.IsNullOrWhiteSpace(buchungaktionName))
                throw new ArgumentNullException(nameof(buchungaktionName));

            return _Client.ExistsName(buchungaktionName, refIdAktionset, excludedGuid);
        }
    }
}
