/*
 * Wraps the generated DienstplanungDienstApiClient for planned Dienste. It covers listing by date
 * range, add, read, edit and delete that return ZWResultModel, overlap and lookup queries, a
 * personal view per Mitarbeiter, and sending a reminder. Only Add and Edit check an argument,
 * rejecting a null model, and every other method forwards its arguments unchecked. Collections are
 * returned as the inner client's ICollection without being copied into arrays.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using ZW.Service.NSwag;

namespace ZW.Client
{
    public class DienstplanungDienstClient
    {
        private readonly DienstplanungDienstApiClient _Client;

        public DienstplanungDienstClient(Uri connectionZWService, HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            if (connectionZWService == null)
                throw new ArgumentNullException(nameof(connectionZWService));

            if (string.IsNullOrWhiteSpace(authenticationToken))
                throw new ArgumentNullException(nameof(authenticationToken));

            _Client = new DienstplanungDienstApiClient(httpClient)
            {
                BaseUrl = connectionZWService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }

        /// <summary>
        /// von and bis are not compared here, so a range with bis before von is forwarded
        /// unchanged.
        /// </summary>
        public ICollection<DienstplanungDienstModel> GetAll(DateTime von, DateTime bis, bool uncompleteOnly)
        {
            return _Client.GetAll(von, bis, uncompleteOnly);
        }

        public ZWResultModel Add(DienstplanungDienstModel model)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            return _Client.Add(model);
        }

        public DienstplanungDienstModel Get(Guid refIdDienst)
        {
            return _Client.Get(refIdDienst);
        }

        public ZWResultModel Edit(DienstplanungDienstModel model)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            return _Client.Edit(model);
        }

        /// <summary>
        /// Unlike the void Delete methods of several other clients here, this one returns the
        /// ZWResultModel from the inner call.
        /// </summary>
        public ZWResultModel Delete(Guid refIdDienst)
        {
            return _Client.Delete(refIdDienst);
        }

        public ICollection<DienstplanungDienstModel> GetOverlappingDienste(Guid refIdMitarbeiter, Guid refIdDienst)
        {
            return _Client.GetOverlappingDienste(refIdMitarbeiter, refIdDienst);
        }

        public ICollection<LookupWertModel> GetAllLookupWerteForEinsatzart()
        {
            return _Client.GetAllLookupWerteForEinsatzart();
        }

        /// <summary>
        /// All four arguments, including the DienstplanungDienstePersoenlichFilterEnum filter, are
        /// passed through as given.
        /// </summary>
        public ICollection<DienstplanungDienstPersoenlichModel> GetAllPersoenlich(Guid refIdMitarbeiter, DateTime von, DateTime bis, DienstplanungDienstePersoenlichFilterEnum filter)
        {
            return _Client.GetAllPersoenlich(refIdMitarbeiter, von, bis, filter);
        }

        /// <summary>
        /// apiModel is forwarded without a null check, and nothing is returned.
        /// </summary>
        public void SendErinnerungFreierDienst(DienstplanungSendErinnerungFreierDienstRequestApiModel apiModel)
        {
            _Client.SendErinnerungFreierDienst(apiModel);
        }
    }
}
