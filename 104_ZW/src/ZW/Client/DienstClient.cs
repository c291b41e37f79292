using System;
using System.Net.Http;
using ZW.Service.NSwag;

namespace ZW.Client
{
#pragma warning disable CS0618 // Type or member is obsolete
    [Obsolete]
    public class DienstClient
    {
        private readonly DienstApiClient _Client;

        /// <summary>
        /// Checks the address and token as the other clients do; the HttpClient is passed on
        /// without a null check.
        /// </summary>
        public DienstClient(Uri connectionZWService, HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            if (connectionZWService == null)
                throw new ArgumentNullException(nameof(connectionZWService));

            if (string.IsNullOrWhiteSpace(authenticationToken))
                throw new ArgumentNullException(nameof(authenticationToken));

            _Client = new DienstApiClient(httpClient)
            {
                BaseUrl = connectionZWService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }
        /// <summary>
        /// refIdMitarbeiter must not be empty. date and the nullable refIdDienstEinteilung are
        /// forwarded without checks, so null is a permitted value.
        /// </summary>
        public DienstEinteilungPlanzeitModel GetDienstPlanzeit(Guid refIdMitarbeiter, DateTime date, Guid? refIdDienstEinteilung)
        {
            if (refIdMitarbeiter == Guid.Empty)
                throw new ArgumentNullException(nameof(refIdMitarbeiter));

            return _Client.GetDienstPlanzeit(refIdMitarbeiter, date, refIdDienstEinteilung);
        }
        /// <summary>
        /// Only refIdMitarbeiter is checked; both nullable ids are passed through as given.
        /// </summary>
        public DienstEinteilungBereitschaftModel GetDienstBereitschaft(Guid refIdMitarbeiter, DateTime date, Guid? refIdInterval, Guid? refIdDienstEinteilung)
        {
            if (refIdMitarbeiter == Guid.Empty)
                throw new ArgumentNullException(nameof(refIdMitarbeiter));

            return _Client.GetDienstBereitschaft(refIdMitarbeiter, date, refIdInterval, refIdDienstEinteilung);
        }
        public void Add(DienstEinteilungModel model)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            _Client.Add(model);
        }
        public void Edit(DienstEinteilungModel model)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            _Client.Edit(model);
        }
        /// <summary>
        /// Builds a ResetPlanzeitDienstRequestModel by copying each of the three arguments into the
        /// property of the same name, so the inner call receives a single request object.
        /// </summary>
        public DienstEinteilungModel ResetPlanzeitDienst(Guid refIdMitarbeiter, DateTime date, Guid? refIdDienstEinteilung)
        {
            if (refIdMitarbeiter == Guid.Empty)
                throw new ArgumentNullException(nameof(refIdMitarbeiter));

            var request = new ResetPlanzeitDienstRequestModel()
            {
                RefIdMitarbeiter = refIdMitarbeiter,
                Date = date,
                RefIdDienstEinteilung = refIdDienstEinteilung
            };

            return _Client.ResetPlanzeitDienst(request);
        }
        /// <summary>
        /// Both Guids are checked with refIdBereitschaftInterval first, so if both are empty the
        /// exception names refIdBereitschaftInterval.
        /// </summary>
        public DienstEinteilungModel ResetBereitschaftDienst(Guid refIdBereitschaftInterval, Guid refIdMitarbeiter, DateTime date, Guid? refIdDienstEinteilung)
        {
            if (refIdBereitschaftInterval == Guid.Empty)
                throw new ArgumentNullException(nameof(refIdBereitschaftInterval));

            if (refIdMitarbeiter == Guid.Empty)
                throw new ArgumentNullException(nameof(refIdMitarbeiter));

            var request = new ResetBereitschaftDienstRequestModel()
            {
                RefIdBereitschaftInterval = refIdBereitschaftInterval,
                RefIdMitarbeiter = refIdMitarbeiter,
                Date = date,
                RefIdDienstEinteilung = refIdDienstEinteilung
            };

            return _Client.ResetBereitschaftDienst(request);
        }

        /// <summary>
        /// Returns the TimeSpan computed by the inner call, and only a null model is rejected
        /// locally.
        /// </summary>
        public TimeSpan ComputeDauerDienst(SelectedMitarbeiterZeitraumModel selectedMitarbeiterZeitraum)
        {
            if (selectedMitarbeiterZeitraum == null)
                throw new ArgumentNullException(nameof(selectedMitarbeiterZeitraum));

            return _Client.ComputeDauerDienst(selectedMitarbeiterZeitraum);
        }

        public void Delete(Guid id)
        {
            if (id == Guid.Empty)
                throw new ArgumentNullException(nameof(id));

            _Client.Delete(id);
        }
    }
#pragma warning restore CS0618 // Type or member is obsolete
}
