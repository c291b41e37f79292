/*
 * Manages the Mitarbeiter entries of a planned Dienst through the generated
 * DienstplanungDienstMitarbeiterApiClient. Add, Edit and Delete each take a notInPast flag that
 * defaults to false and return the inner ZWResultModel, and Add and Edit reject a null model
 * first. Get and GetAllAvailableMitarbeiterForDienst forward their Guid without an empty check.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using ZW.Service.NSwag;

namespace ZW.Client
{
    public class DienstplanungDienstMitarbeiterClient
    {
        private readonly DienstplanungDienstMitarbeiterApiClient _Client;

        public DienstplanungDienstMitarbeiterClient(Uri connectionZWService, HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            if (connectionZWService == null)
                throw new ArgumentNullException(nameof(connectionZWService));

            if (string.IsNullOrWhiteSpace(authenticationToken))
                throw new ArgumentNullException(nameof(authenticationToken));

            _Client = new DienstplanungDienstMitarbeiterApiClient(httpClient)
            {
                BaseUrl = connectionZWService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }

        /// <summary>
        /// Add(model) sends notInPast as false; set it to true explicitly to send true.
        /// </summary>
        public ZWResultModel Add(DienstplanungDienstMitarbeiterModel model, bool notInPast = false)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            return _Client.Add(model, notInPast);
        }

        public DienstplanungDienstMitarbeiterModel Get(Guid id)
        {
            return _Client.Get(id);
        }

        public ZWResultModel Edit(DienstplanungDienstMitarbeiterModel model, bool notInPast = false)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            return _Client.Edit(model, notInPast);
        }

        public ZWResultModel Delete(Guid id, bool notInPast = false)
        {
            return _Client.Delete(id, notInPast);
        }

        public ICollection<MitarbeiterModel> GetAllAvailableMitarbeiterForDienst(Guid refIdDienst)
        {
            return _Client.GetAllAvailableMitarbeiterForDienst(refIdDienst);
        }
    }
}
