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
    /// Client to send requests to a <see cref="ZutrittsprofilApiClient" />.
    /// </summary>
    public class ZutrittsprofilClient
    {
        #region Fields

        /// <summary>
        /// The client for the communication with the Zutrittsprofil service.
        /// </summary>
        private readonly ZutrittsprofilApiClient _Client;

        #endregion Fields


        #region Constructors

        /// <summary>
        /// The constructor for Dependency Injection.
        /// </summary>
        /// <param name="httpClient">The client to be used.</param>
        /// <param name="serviceProvider">The service provider (used for customizing the used http client).</param>
        [ActivatorUtilitiesConstructor]
        public ZutrittsprofilClient(HttpClient httpClient, IServiceProvider serviceProvider)
        {
            // Both checks run before customization so a missing dependency fails with a named
            // argument instead of deep inside the extension call.
            if (httpClient == null)
            {
                throw new ArgumentNullException(nameof(httpClient));
            }
            if (serviceProvider == null)
            {
                throw new ArgumentNullException(nameof(serviceProvider));
            }

            // The builder registered for this client type may adjust headers or handlers on the
            // shared HttpClient, so this runs before the API client captures it.
            serviceProvider.CustomizeHttpClient<ZutrittsprofilClient, IZKClientCoreHttpClientBuilder>(httpClient);

            // BaseAddress must be set on the injected HttpClient; a null address throws
            // NullReferenceException here rather than an argument error.
            _Client = new ZutrittsprofilApiClient(httpClient) { BaseUrl = httpClient.BaseAddress.ToString() };
        }

        /// <summary>
        /// Plain constructor without IoC.
        /// </summary>
        /// <param name="connectionZKService">The base address of the host the service is running on.</param>
        /// <param name="httpClient">The client to be used.</param>
        /// <param name="authenticationToken">The token to be used for authentication.</param>
        /// <param name="isJWT">Sets the prefix for the authorization header to JWT. Use it if the supplied authentication token is a valid jwt token.</param>
        [Obsolete("Use Constructor with Http Client instead")]
        public ZutrittsprofilClient(Uri connectionZKService, HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            if (connectionZKService == null)
            {
                throw new ArgumentNullException(nameof(connectionZKService));
            }
            // A whitespace-only token counts as missing, so the header is never sent empty.
            if (string.IsNullOrWhiteSpace(authenticationToken))
            {
                throw new ArgumentNullException(nameof(authenticationToken));
            }

            // Unlike the injected constructor, authentication is set on the API client itself, and
            // httpClient is passed on without a null check.
            _Client = new ZutrittsprofilApiClient(httpClient) { BaseUrl = connectionZKService.ToString(), AuthenticationToken = authenticationToken, IsJwt = isJWT };
        }

        #endregion Constructors


        #region Methods

        /// <summary>
        /// Get a <see cref="ZutrittsprofilModel" /> by its id.
        /// </summary>
        public ZutrittsprofilModel Get(Guid zutrittsprofilId)
        {
            // Guid.Empty is treated as an absent id and rejected before any request; the exception
            // type is ArgumentNullException even though a Guid cannot be null.
            if (Guid.Empty == zutrittsprofilId)
            {
                throw new ArgumentNullException(nameof(zutrittsprofilId));
            }

            return _Client.Get(zutrittsprofilId);
        }

        /// <summary>
        /// Gets all <see cref="ZutrittsprofilModel"/>s of the database.
        /// </summary>
        public ZutrittsprofilModel[] GetAll()
        {
            // ToArray gives callers a fixed snapshot of the returned collection.
            return _Client.GetAll().ToArray();
        }

        /// <summary>
        /// Add a <see cref="ZutrittsprofilModel" /> to the database.
        /// </summary>
        public ZutrittsprofilModel Add(ZutrittsprofilModel zutrittsprofilModel)
        {
            if (zutrittsprofilModel == null)
            {
                throw new ArgumentNullException(nameof(zutrittsprofilModel));
            }

            return _Client.Add(zutrittsprofilModel);
        }

        /// <summary>
        /// Edit a <see cref="ZutrittsprofilModel" /> in the database.
        /// </summary>
        public ZutrittsprofilModel Edit(ZutrittsprofilModel zutrittsprofilModel)
        {
            if (zutrittsprofilModel == null)
            {
                throw new ArgumentNullException(nameof(zutrittsprofilModel));
            }

            return _Client.Edit(zutrittsprofilModel);
        }

        /// <summary>
        /// Delete a <see cref="ZutrittsprofilModel" /> from the database.
        /// </summary>
        public void Delete(Guid zutrittsprofilId)
        {
            // Same empty-id guard as Get, so no delete request is ever sent for Guid.Empty.
            if (Guid.Empty == zutrittsprofilId)
            {
                throw new ArgumentNullException(nameof(zutrittsprofilId));
            }

            _Client.Delete(zutrittsprofilId);
        }

        /// <summary>
        /// Gets all <see cref="ZutrittsprofilAnzahlUsedModel" />s.
        /// </summary>
        public ZutrittsprofilAnzahlUsedModel[] GetAllAnzahlUsed()
        {
            return _Client.GetAllAnzahlUsed().ToArray();
        }

        /// <summary>
        /// Gets all <see cref="ZutrittsprofilModel" /> for the authorized Verwaltungsbereiche.
        /// </summary>
        public ZutrittsprofilModel[] GetAllForBerechtigeVerwaltungsbereiche()
        {
            // Only the profiles the service considers authorized for the caller are returned;
            // filtering happens on the service side.
            return _Client.GetAllForBerechtigeVerwaltungsbereiche().ToArray();
        }

        #endregion Methods

    }
}
