/*
 * Reads and edits the current Datenhaltung record through the generated DatenhaltungApiClient. It
 * has the same pair of constructors as the other injected clients: one for dependency injection
 * and one marked Obsolete. None of the four methods validates its arguments, and each returns the
 * DatenhaltungModel produced by the inner call.
 */
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Net.Http;
using RENBETIX.Extensions.ClientCore.Extensions;
using ZW.Client.Interfaces;
using ZW.Service.NSwag;

namespace ZW.Client
{
    public class DatenhaltungClient
    {
        private readonly DatenhaltungApiClient _Client;

        [ActivatorUtilitiesConstructor]
        public DatenhaltungClient(HttpClient httpClient, IServiceProvider serviceProvider)
        {
            if (httpClient == null)
                throw new ArgumentNullException(nameof(httpClient));

            if (serviceProvider == null)
                throw new ArgumentNullException(nameof(serviceProvider));

            // Runs before BaseAddress is read below, so the client's BaseAddress must be set by
            // the time this returns.
            serviceProvider.CustomizeHttpClient<DatenhaltungClient, IZWClientCoreHttpClientBuilder>(httpClient);

            _Client = new DatenhaltungApiClient(httpClient)
            {
                BaseUrl = httpClient.BaseAddress.ToString()
            };
        }

        [Obsolete("Use Constructor with HttpClient instead")]
        public DatenhaltungClient(Uri connectionZWService, HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            if (connectionZWService == null)
                throw new ArgumentNullException(nameof(connectionZWService));

            if (string.IsNullOrWhiteSpace(authenticationToken))
                throw new ArgumentNullException(nameof(authenticationToken));

            _Client = new DatenhaltungApiClient(httpClient)
            {
                BaseUrl = connectionZWService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }

        public DatenhaltungModel GetCurrent()
        {
            return _Client.GetCurrent();
        }

        /// <summary>
        /// DateTime is a value type, so no null check applies, and no range check is done here
        /// either.
        /// </summary>
        public DatenhaltungModel EditCurrentStartDate(DateTime editedDate)
        {
            return _Client.EditCurrentStartDate(editedDate);
        }
        /// <summary>
        /// nichtRuecksetzen defaults to false and is forwarded together with the date unchanged.
        /// </summary>
        public DatenhaltungModel EditCurrentAbgeschlossenBisDate(DateTime editedDate, bool nichtRuecksetzen = false)
        {
            return _Client.EditCurrentAbgeschlossenBisDate(editedDate, nichtRuecksetzen);
        }
        /// <summary>
        /// editModel is forwarded as given, with no null check in this method.
        /// </summary>
        public DatenhaltungModel Edit(DatenhaltungModel editModel)
        {
            return _Client.Edit(editModel);
        }
    }
}
