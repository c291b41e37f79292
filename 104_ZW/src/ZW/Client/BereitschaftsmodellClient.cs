/*
 * Provides add, read, edit, delete and a name-existence check for Bereitschaftsmodell records by
 * delegating to the generated BereitschaftsmodellApiClient built in the constructor. Every Guid id
 * is checked against Guid.Empty and every model against null before any request is made, and both
 * cases throw ArgumentNullException. GetAll copies the inner result into an array.
 */
using System;
using System.Linq;
using System.Net.Http;
using ZW.Service.NSwag;

namespace ZW.Client
{
    public class BereitschaftsmodellClient
    {
        private readonly BereitschaftsmodellApiClient _Client;

        public BereitschaftsmodellClient(Uri connectionZWService, HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            if (connectionZWService == null)
                throw new ArgumentNullException(nameof(connectionZWService));

            // This constructor also rejects a null HttpClient, before the token check.
            if (httpClient == null)
                throw new ArgumentNullException(nameof(httpClient));

            if (string.IsNullOrWhiteSpace(authenticationToken))
                throw new ArgumentNullException(nameof(authenticationToken));

            _Client = new BereitschaftsmodellApiClient(httpClient)
            {
                BaseUrl = connectionZWService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }

        public BereitschaftsmodellModel Get(Guid id)
        {
            if (id == Guid.Empty)
                throw new ArgumentNullException(nameof(id));

            return _Client.Get(id);
        }

        /// <summary>
        /// ToArray materialises the inner sequence into a new array, so an empty result gives a
        /// zero-length array.
        /// </summary>
        public BereitschaftsmodellModel[] GetAll()
        {
            return _Client.GetAll().ToArray();
        }

        public BereitschaftsmodellModel Add(BereitschaftsmodellModel model)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            return _Client.Add(model);
        }

        public BereitschaftsmodellModel Edit(BereitschaftsmodellModel model)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            return _Client.Edit(model);
        }

        public void Delete(Guid id)
        {
            if (id == Guid.Empty)
                throw new ArgumentNullException(nameof(id));

            _Client.Delete(id);
        }

        /// <summary>
        /// A null, empty or whitespace name throws before the call. excludedGuid defaults to null
        /// and is forwarded unchanged.
        /// </summary>
        public bool ExistsName(string name, Guid? excludedGuid = null)
        {
            if (string.IsNullOrWhiteSpace(name))
                throw new ArgumentNullException(nameof(name));

            return _Client.ExistsName(name, excludedGuid);
        }
    }
}
