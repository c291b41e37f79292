using System;
using ZW.Service.NSwag;

namespace ZW.Client
{
    /// <summary>
    /// Wraps the generated GridSettings client; each model is sent inside a request wrapper.
    /// </summary>
    public class GridSettingsClient
    {
        private readonly GridSettingsApiClient _Client;

        public GridSettingsClient(Uri connectionZWService, System.Net.Http.HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            if (connectionZWService == null)
            {
                throw new ArgumentNullException(nameof(connectionZWService));
            }
            if (string.IsNullOrWhiteSpace(authenticationToken))
            {
                throw new ArgumentNullException(nameof(authenticationToken));
            }

            _Client = new GridSettingsApiClient(httpClient)
            {
                BaseUrl = connectionZWService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }

        /// <summary>
        /// Legt die gegebene GridSettings an.
        /// </summary>
        /// <param name="model">the model to add</param>
        /// <returns>the added model</returns>
        /// <exception cref="ArgumentNullException"></exception>
        public GridSettingsModel Add(GridSettingsModel model) {
            if (model == null) {
                throw new ArgumentNullException(nameof(model));
            }

            // The service expects the settings wrapped in an add request.
            var request = new GridSettingsAddRequestApiModel() {
                Settings = model
            };
            // Only the settings from the response are returned; a null response would throw
            // NullReferenceException here.
            return _Client.Add(request).Settings;
        }

        /// <summary>
        /// Editiert die gegebene GridSettings.
        /// </summary>
        /// <param name="model">the model to edit</param>
        /// <exception cref="ArgumentNullException"></exception>
        public void Edit(GridSettingsModel model) {
            if (model == null) {
                throw new ArgumentNullException(nameof(model));
            }

            // The edit is wrapped in a request the same way, and any response is discarded.
            var request = new GridSettingsEditRequestApiModel() {
                Settings = model
            };
            _Client.Edit(request);
        }

        /// <summary>
        /// Löscht GridSettings mit der gegebenen Id.
        /// </summary>
        /// <param name="id">Id of the view to delete</param>
        public void Delete(Guid id) { 

            // The id is not checked, so an empty Guid is sent inside the delete request.
            var request = new GridSettingsDeleteRequestApiModel() {
                Id = id
            };
            _Client.Delete(request);
        }
    }
}
