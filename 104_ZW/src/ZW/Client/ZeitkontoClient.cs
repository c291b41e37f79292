/*
 * Gives read access to Zeitkonto data through ZeitkontoApiClient. The inner client is set up by
 * one of two constructors: from a dependency-injection HttpClient and its BaseAddress, or from an
 * explicit URI and authentication token. The read methods forward directly to the service. They
 * differ only in whether they copy the result into a List or an array, or return it as received.
 */
using RENBETIX.Extensions.ClientCore.Extensions;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using ZW.Client.Interfaces;
using ZW.Service.NSwag;

namespace ZW.Client
{
    public class ZeitkontoClient
    {
        private readonly ZeitkontoApiClient _Client;

        /// <summary>
        /// Marks this constructor as the one ActivatorUtilities picks when it builds the client.
        /// </summary>
        [ActivatorUtilitiesConstructor]
        public ZeitkontoClient(HttpClient httpClient, IServiceProvider serviceProvider)
        {
            if (httpClient == null)
            {
                throw new ArgumentNullException(nameof(httpClient));
            }

            if (serviceProvider == null)
            {
                throw new ArgumentNullException(nameof(serviceProvider));
            }

            // Runs before BaseAddress is read, so any change the customization makes to httpClient
            // is in place when BaseUrl is taken. If BaseAddress is still null, ToString on the
            // next line throws NullReferenceException.
            serviceProvider.CustomizeHttpClient<ZeitkontoClient, IZWClientCoreHttpClientBuilder>(httpClient);

            _Client = new ZeitkontoApiClient(httpClient) { BaseUrl = httpClient.BaseAddress.ToString() };
        }

        /// <summary>
        /// Erstellt einen neuen Client für den ZeitkontoApi.
        /// </summary>
        [Obsolete("Use Constructor with HttpClient instead")]
        public ZeitkontoClient(System.Uri connectionZWService, System.Net.Http.HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            if (connectionZWService == null)
            {
                throw new ArgumentNullException(nameof(connectionZWService));
            }

            if (string.IsNullOrWhiteSpace(authenticationToken))
            {
                throw new ArgumentNullException(nameof(authenticationToken));
            }

            _Client = new ZeitkontoApiClient(httpClient) { BaseUrl = connectionZWService.ToString(), AuthenticationToken = authenticationToken, IsJwt = isJWT };
        }

        #region read

        /// <summary>
        /// Ermittelt ale Zeitkonten im ZW.Management
        /// </summary>
        public List<ZeitkontoModel> GetAll()
        {
            // ToList copies the service collection into a new List.
            return _Client.GetAll().ToList();

        }

        public ZeitkontoModel[] GetAllForFehlzeitArt()
        {
            return _Client.GetAllForFehlzeitArt().ToArray();
        }

        public ICollection<ZeitkontoModel> GetAllWithRueckrechnen()
        {
            // Returned as received, without a copy.
            return _Client.GetAllWithRueckrechnen();
        }

        public ICollection<ZeitkontoModel> GetAllForZeitkontoAmpel()
        {
            return _Client.GetAllForZeitkontoAmpel();
        }

        public ZeitkontoModel Get(Guid id)
        {
            return _Client.Get(id);
        }
        #endregion read
    }
}
