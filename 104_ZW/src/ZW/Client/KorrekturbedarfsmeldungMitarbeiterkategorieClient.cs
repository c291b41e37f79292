/*
 * Wraps the generated client that assigns employee categories to a Korrekturbedarfsmeldung,
 * checking arguments before forwarding each call. The constructor fixes the base URL, token and
 * JWT flag on the one wrapped client in _Client, and every method reuses it. Both overview reads
 * take the message's id and reject Guid.Empty. AddRange and DeleteRange send whole arrays in one
 * call each, and AddRange hands the service's result back as a new array.
 */
using System;
using System.Linq;
using System.Net.Http;
using ZW.Client.Interfaces;
using ZW.Service.NSwag;
// ReSharper disable once CheckNamespace
// ReSharper disable once RedundantUsingDirective
using RENBETIX.Extensions.ClientCore.Abstracts;
using RENBETIX.Extensions.ClientCore.Extensions;
using Newtonsoft.Json;

namespace ZW.Client
{
    /// <summary>
    /// Provides operations for KorrekturbedarfsmeldungMitarbeiterkategorie-resource.
    /// </summary>
    public class KorrekturbedarfsmeldungMitarbeiterkategorieClient
    {
        /// <summary>
        /// Created once in the constructor and readonly afterwards, so all calls share its
        /// settings.
        /// </summary>
        private readonly KorrekturbedarfsmeldungMitarbeiterkategorieApiClient _Client;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="connectionZWService">ZWService connection</param>
        /// <param name="httpClient">Client for HttpRequestResponse</param>
        /// <param name="authenticationToken">Token for auth</param>
        /// <param name="isJWT">indicates if token is a JSON WebToken</param>
        public KorrekturbedarfsmeldungMitarbeiterkategorieClient(Uri connectionZWService,
                                                                 HttpClient httpClient,
                                                                 string authenticationToken,
                                                                 bool isJWT)

        {
            // Only the URI and token are checked here; httpClient goes straight into the wrapped
            // client.
            if (connectionZWService == null)
                throw new ArgumentNullException(nameof(connectionZWService));

            // Whitespace-only tokens fail the same way as null or empty ones.
            if (string.IsNullOrWhiteSpace(authenticationToken))
                throw new ArgumentNullException(nameof(authenticationToken));

            this._Client = new KorrekturbedarfsmeldungMitarbeiterkategorieApiClient(httpClient)
            {
                BaseUrl = connectionZWService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }

        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.KorrekturbedarfsmeldungMitarbeiterkategorieApiClient.GetUebersichtModel(Guid refIdKorrekturbedarfsmeldung)"/>
        /// </summary>
        /// <param name="refIdKorrekturbedarfsmeldung">refIdKorrekturbedarfsmeldung</param>
        /// <returns>An <see cref="ZW.Service.NSwag.KorrekturbedarfsmeldungMitarbeiterkategorieUebersichtModel"/></returns>
        public KorrekturbedarfsmeldungMitarbeiterkategorieUebersichtModel GetUebersichtModel(Guid refIdKorrekturbedarfsmeldung)
        {
            // An empty Guid is treated like a missing reference and reported as
            // ArgumentNullException, so no request goes out for it.
            if(refIdKorrekturbedarfsmeldung == Guid.Empty)
                throw new ArgumentNullException(nameof(refIdKorrekturbedarfsmeldung));
            return this._Client.GetUebersichtModel(refIdKorrekturbedarfsmeldung);
        }

        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.KorrekturbedarfsmeldungMitarbeiterkategorieApiClient.GetAssignUebersichtModel(Guid refIdKorrekturbedarfsmeldung)"/>
        /// </summary>
        /// <param name="refIdKorrekturbedarfsmeldung">refIdKorrekturbedarfsmeldung</param>
        /// <returns>An <see cref="ZW.Service.NSwag.KorrekturbedarfsmeldungMitarbeiterkategorieAssignUebersichtModel"/></returns>
        public KorrekturbedarfsmeldungMitarbeiterkategorieAssignUebersichtModel GetAssignUebersichtModel(Guid refIdKorrekturbedarfsmeldung)
        {
            // Same empty-Guid guard as GetUebersichtModel, applied before the assign overview is
            // requested.
            if (refIdKorrekturbedarfsmeldung == Guid.Empty)
                throw new ArgumentNullException(nameof(refIdKorrekturbedarfsmeldung));
            return this._Client.GetAssignUebersichtModel(refIdKorrekturbedarfsmeldung);
        }


        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.KorrekturbedarfsmeldungMitarbeiterkategorieApiClient.AddRange(KorrekturbedarfsmeldungMitarbeiterkategorieModel[] addModels)"/>
        /// </summary>
        /// <param name="addModels">Modelcollection to be added.</param>
        public KorrekturbedarfsmeldungMitarbeiterkategorieModel[] AddRange(KorrekturbedarfsmeldungMitarbeiterkategorieModel[] addModels)
        {
            // Only a null array is refused; an empty array passes through to the service.
            if (addModels == null)
                throw new ArgumentNullException(nameof(addModels));

           // The models the service returns are copied into a new array for the caller.
           return this._Client.AddRange(addModels).ToArray();
        }

        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.KorrekturbedarfsmeldungMitarbeiterkategorieApiClient.DeleteRange(Guid[] ids)"/>
        /// </summary>
        /// <param name="ids">Collection of identifiers to be deleted.</param>
        public void DeleteRange(Guid[] ids)
        {
            // A null array is refused, while an empty array is still forwarded.
            if (ids == null)
                throw new ArgumentNullException(nameof(ids));

            // All ids go to the service together in a single call.
            this._Client.DeleteRange(ids);
        }
    }
}
