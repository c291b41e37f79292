using RENBETIX.Extensions.ClientCore.Extensions;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Linq;
using System.Net.Http;
using ZK.Client.Interfaces;
using ZK.Service.NSwag;

namespace ZK.Client
{
    /// <summary>
    /// Client to send requests to a <see cref="ZutrittsprofilEingangZeitzoneApiClient" />.
    /// </summary>
    public class ZutrittsprofilEingangZeitzoneClient
    {
        #region Fields

        /// <summary>
        /// The EingangZeitzonzeClient
        /// </summary>
        private readonly ZutrittsprofilEingangZeitzoneApiClient _Client;

        #endregion Fields


        #region Constructors

        /// <summary>
        /// The constructor for Dependency Injection.
        /// </summary>
        /// <param name="httpClient">The client to be used.</param>
        /// <param name="serviceProvider">The service provider (used for customizing the used http client).</param>
        [ActivatorUtilitiesConstructor]
        public ZutrittsprofilEingangZeitzoneClient(HttpClient httpClient, IServiceProvider serviceProvider)
        {
            if (httpClient == null)
            {
                throw new ArgumentNullException(nameof(httpClient));
            }
            if (serviceProvider == null)
            {
                throw new ArgumentNullException(nameof(serviceProvider));
            }

            // Customization is keyed on this client type, so its builder settings apply only to
            // this client's HttpClient, and must run before the API client is created.
            serviceProvider.CustomizeHttpClient<ZutrittsprofilEingangZeitzoneClient, IZKClientCoreHttpClientBuilder>(httpClient);

            // Requires BaseAddress on the injected HttpClient; a null address fails here with
            // NullReferenceException.
            _Client = new ZutrittsprofilEingangZeitzoneApiClient(httpClient) { BaseUrl = httpClient.BaseAddress.ToString() };
        }

        /// <summary>
        /// Plain constructor without IoC.
        /// </summary>
        /// <param name="connectionZKService">The base address of the host the service is running on.</param>
        /// <param name="httpClient">The client to be used.</param>
        /// <param name="authenticationToken">The token to be used for authentication.</param>
        /// <param name="isJWT">Sets the prefix for the authorization header to JWT. Use it if the supplied authentication token is a valid jwt token.</param>
        [Obsolete("Use Constructor with Http Client instead")]
        public ZutrittsprofilEingangZeitzoneClient(Uri connectionZKService, HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            if (connectionZKService == null)
            {
                throw new ArgumentNullException(nameof(connectionZKService));
            }
            if (string.IsNullOrWhiteSpace(authenticationToken))
            {
                throw new ArgumentNullException(nameof(authenticationToken));
            }

            // Token and JWT flag live on the API client in this path; httpClient is not checked
            // for null.
            _Client = new ZutrittsprofilEingangZeitzoneApiClient(httpClient) { BaseUrl = connectionZKService.ToString(), AuthenticationToken = authenticationToken, IsJwt = isJWT };
        }

        #endregion Constructors


        #region Methods

        /// <summary>
        /// Gets all <see cref="ZutrittsprofilEingangZeitzoneModel" /> for this <see cref="ZutrittsprofilModel"/>.
        /// </summary>
        public ZutrittsprofilEingangZeitzoneModel[] GetAll(Guid zutrittsprofilId)
        {
            // No guard on the profile id, so Guid.Empty is sent to the service as is, unlike the
            // profile client.
            return _Client.GetAll(zutrittsprofilId).ToArray();
        }


        /// <summary>
        /// Gets the wanted <see cref="ZutrittsprofilEingangZeitzoneModel" /> by its id.
        /// </summary>
        public ZutrittsprofilEingangZeitzoneModel Get(Guid zutrittsprofilEingangZeitzoneId)
        {
            // Unlike ZutrittsprofilClient.Get, an empty id is not rejected locally.
            return _Client.Get(zutrittsprofilEingangZeitzoneId);
        }

        /// <summary>
        /// Assigns the <see cref="ZutrittsprofilEingangZeitzoneModel" /> to its <see cref="ZutrittsprofilModel"/>.
        /// </summary>
        public void AssignEingangZeitzone(ZutrittsprofilEingangZeitzoneModel zutrittsprofilEingangZeitzoneModel)
        {
            // The model is forwarded without a null check; any validation is left to the service.
            _Client.AssignEingangZeitzone(zutrittsprofilEingangZeitzoneModel);
        }

        /// <summary>
        /// Deletes the wanted <see cref="ZutrittsprofilEingangZeitzoneModel" />.
        /// </summary>
        public void RemoveEingangZeitzone(Guid zutrittsprofilEingangZeitzoneId)
        {
            _Client.RemoveEingangZeitzone(zutrittsprofilEingangZeitzoneId);
        }

        /// <summary>
        /// Edit a <see cref="ZutrittsprofilEingangZeitzoneModel" /> in the Database.
        /// </summary>
        public ZutrittsprofilEingangZeitzoneModel Edit(ZutrittsprofilEingangZeitzoneModel zutrittsprofilEingangZeitzoneModel)
        {
            return _Client.Edit(zutrittsprofilEingangZeitzoneModel);
        }

        /// <summary>
        /// Check if the <see cref="ZutrittsprofilEingangZeitzoneModel"/> is a duplicate of another one.
        /// </summary>
        public bool CheckForDuplicate(ZutrittsprofilEingangZeitzoneModel zutrittsprofilEingangZeitzoneModel)
        {
            // Lets callers detect a duplicate entrance and time zone pair before assigning or
            // editing it.
            return _Client.CheckForDuplicate(zutrittsprofilEingangZeitzoneModel);
        }

        #endregion Methods

    }
}
