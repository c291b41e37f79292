/*
 * Wraps the generated BereitschaftsmodellIntervallApiClient for intervals that belong to a
 * Bereitschaftsmodell. The constructor makes the same checks as BereitschaftsmodellClient,
 * including a non-null HttpClient. Intervals are listed per parent through
 * refIdBereitschaftsmodell, and Exists queries by parent and giltVon date. Every non-nullable Guid
 * argument is checked against Guid.Empty, and every model against null, before the inner client is
 * called.
 */
using System;
using System.Linq;
using System.Net.Http;
using ZW.Service.NSwag;

namespace ZW.Client
{
    public class BereitschaftsmodellIntervallClient
    {
        private readonly BereitschaftsmodellIntervallApiClient _Client;

        public BereitschaftsmodellIntervallClient(Uri connectionZWService, HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            if (connectionZWService == null)
                throw new ArgumentNullException(nameof(connectionZWService));

            if (httpClient == null)
                throw new ArgumentNullException(nameof(httpClient));

            if (string.IsNullOrWhiteSpace(authenticationToken))
                throw new ArgumentNullException(nameof(authenticationToken));

            _Client = new BereitschaftsmodellIntervallApiClient(httpClient)
            {
                BaseUrl = connectionZWService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }

        public BereitschaftsmodellIntervallModel Get(Guid id)
        {
            if (id == Guid.Empty)
                throw new ArgumentNullException(nameof(id));

            return _Client.Get(id);
        }

        /// <summary>
        /// The parent id must not be empty, and the inner result is copied into a new array.
        /// </summary>
        public BereitschaftsmodellIntervallModel[] GetAll(Guid refIdBereitschaftsmodell)
        {
            if (refIdBereitschaftsmodell == Guid.Empty)
                throw new ArgumentNullException(nameof(refIdBereitschaftsmodell));

            return _Client.GetAll(refIdBereitschaftsmodell).ToArray();
        }

        public BereitschaftsmodellIntervallModel Add(BereitschaftsmodellIntervallModel model)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            return _Client.Add(model);
        }

        public BereitschaftsmodellIntervallModel Edit(BereitschaftsmodellIntervallModel model)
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
        /// Only the parent id is validated. giltVon has no range check and is passed as given, and
        /// excludedGuid stays null unless supplied.
        /// </summary>
        public bool Exists(Guid refIdBereitschaftsmodell, DateTime giltVon, Guid? excludedGuid = null)
        {
            if (refIdBereitschaftsmodell == Guid.Empty)
                throw new ArgumentNullException(nameof(refIdBereitschaftsmodell));

            return _Client.Exists(refIdBereitschaftsmodell, giltVon, excludedGuid);
        }
    }
}
