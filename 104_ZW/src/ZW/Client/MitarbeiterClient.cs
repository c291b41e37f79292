/*
 * Wraps the Mitarbeiter API client: each method checks its arguments, forwards one call and, for
 * collections, copies the result into a new array. An instance is built one of two ways. The
 * constructor marked for dependency injection lets the service provider adjust the HttpClient
 * first and then takes the base URL from it. The obsolete constructor sets URL, token and JWT flag
 * directly. Every later method uses only the one API client fixed at construction, so the
 * constructor decides base address and credentials for all calls. Most methods are synchronous;
 * the Async ones return or await the API client's tasks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using RENBETIX.Extensions.ClientCore.Extensions;
using Microsoft.Extensions.DependencyInjection;
using ZW.Client.Interfaces;
using ZW.Service.NSwag;
namespace ZW.Client
{
    public class MitarbeiterClient
    {
        /// <summary>
        /// Set once by whichever constructor ran and read by every method; it carries the base URL
        /// and, on the obsolete path, the token and JWT flag.
        /// </summary>
        private readonly MitarbeiterApiClient _Client;

        /// <summary>
        /// The attribute makes ActivatorUtilities choose this constructor when an instance is
        /// created through the service provider, so DI-built instances take this path.
        /// </summary>
        [ActivatorUtilitiesConstructor]
        public MitarbeiterClient
        (
            HttpClient httpClient,
            IServiceProvider serviceProvider
        )
        {
            if (httpClient == null) throw new ArgumentNullException(nameof(httpClient));
            if (serviceProvider == null) throw new ArgumentNullException(nameof(serviceProvider));

            // CustomizeHttpClient runs before BaseAddress is read, so the base URL used is the one
            // the HttpClient carries after that call; a BaseAddress still null at that point makes
            // the ToString call throw NullReferenceException.
            serviceProvider.CustomizeHttpClient<MitarbeiterClient, IZWClientCoreHttpClientBuilder>(httpClient);
            _Client = new MitarbeiterApiClient(httpClient)
            {
                BaseUrl = httpClient.BaseAddress.ToString()
            };
        }

        /// <summary>
        /// Older path that fixes base URL, token and JWT flag on the API client itself instead of
        /// taking them from a prepared HttpClient.
        /// </summary>
        [Obsolete("Use Constructor with HttpClient instead")]
        public MitarbeiterClient
            (
                Uri connectionZWService, 
                HttpClient httpClient,
                string authenticationToken, 
                bool isJWT
            )
        {
            if (connectionZWService == null) throw new ArgumentNullException(nameof(connectionZWService));
            // A token that is only whitespace is rejected like null, and the exception type is
            // ArgumentNullException in both cases.
            if (string.IsNullOrWhiteSpace(authenticationToken)) throw new ArgumentNullException(nameof(authenticationToken));

            _Client = new MitarbeiterApiClient(httpClient) {
                BaseUrl = connectionZWService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }


        public void ActivateMitarbeiter(string personToken, bool isActiveInZW)
        {
            _Client.ActivateMitarbeiter(personToken, isActiveInZW);
        }

        public MitarbeiterModel Get(Guid mitarbeiterId)
        {
            // Guid.Empty counts as a missing id and throws ArgumentNullException before any
            // request is made; GetWithZWAssignments applies the same check.
            if (Guid.Empty == mitarbeiterId) throw new ArgumentNullException(nameof(mitarbeiterId));

            return _Client.Get(mitarbeiterId);
        }

        public MitarbeiterModel GetByToken(string personenToken)
        {
            // Null, empty and whitespace tokens are all rejected before the request.
            if (string.IsNullOrWhiteSpace(personenToken)) throw new ArgumentNullException(nameof(personenToken));

            return _Client.GetByToken(personenToken);
        }

        public MitarbeiterModel[] GetAll()
        {
            // ToArray copies the API client's collection into a new array, the same step every
            // array-returning method here takes.
            return _Client.GetAll().ToArray();
        }

        public MitarbeiterModel Edit(MitarbeiterModel editMitarbeiterModel)
        {
            if (editMitarbeiterModel == null) throw new ArgumentNullException(nameof(editMitarbeiterModel));

            return _Client.Edit(editMitarbeiterModel);
        }

        public MitarbeiterModel GetMitarbeiterByIdentmediumActualUser()
        {
            return _Client.GetMitarbeiterByIdentmediumActualUser();
        }

        /// <summary>
        /// securityRoleToken defaults to null and is passed on as is; mitarbeiterGruppe and the two
        /// flags are not checked, so any value reaches the service unchanged.
        /// </summary>
        public MitarbeiterModel[] GetActualMitarbeiterByUserAndBySecurityRolesForMitarbeitergruppe(bool IsMitWaehlbarenMitarbeitern, bool IsPersoenlich, string mitarbeiterGruppe, string securityRoleToken = null)
        {
            return _Client.GetActualMitarbeiterByUserAndBySecurityRolesForMitarbeitergruppe(IsMitWaehlbarenMitarbeitern, IsPersoenlich, mitarbeiterGruppe, securityRoleToken).ToArray();
        }

        public MitarbeiterModel[] GetActualMitarbeiterByUserAndBySecurityRoles(bool IsMitWaehlbarenMitarbeitern, bool IsPersoenlich, string securityRoleToken = null)
        {
            return _Client.GetActualMitarbeiterByUserAndBySecurityRoles(IsMitWaehlbarenMitarbeitern, IsPersoenlich, securityRoleToken).ToArray();
        }

        public MitarbeiterModel[] GetAllByUserAndBySecurityRoles(bool IsMitWaehlbarenMitarbeitern, bool IsPersoenlich)
        {
            return _Client.GetAllByUserAndBySecurityRoles(IsMitWaehlbarenMitarbeitern, IsPersoenlich).ToArray();
        }

        /// <summary>
        /// A blank token is rejected first; the strings the service returns are copied into a new
        /// array.
        /// </summary>
        public string[] Delete(string personenToken)
        {
            if (string.IsNullOrWhiteSpace(personenToken)) throw new ArgumentNullException(nameof(personenToken));

            return _Client.Delete(personenToken).ToArray();
        }

        public MitarbeiterRueckrechnungsdedarfModel[] GetAllActiveWithRueckrechnungsbedarf()
        {
            return _Client.GetAllActiveWithRueckrechnungsbedarf().ToArray();
        }

        public MitarbeiterUrlaubabrechnungsbedarfModel[] GetAllActiveWithUrlaubabrechnungsbedarf()
        {
            return _Client.GetAllActiveWithUrlaubabrechnungsbedarf().ToArray();
        }

        /// <summary>
        /// Unlike Get, this method does not check mitarbeiterId against Guid.Empty, so an empty id
        /// is sent to the service.
        /// </summary>
        public bool IsUserAuthorizedForMitarbeiter(Guid mitarbeiterId, bool IsMitWaehlbarenMitarbeitern, bool isPersoenlich)
        {
            return _Client.IsUserAuthorizedForMitarbeiter(mitarbeiterId, IsMitWaehlbarenMitarbeitern, isPersoenlich);
        }

        public MitarbeiterAssignmentModel GetWithZWAssignments(Guid mitarbeiterId)
        {
            if (Guid.Empty == mitarbeiterId) throw new ArgumentNullException(nameof(mitarbeiterId));

            return _Client.GetWithZWAssignments(mitarbeiterId);
        }

        public MitarbeiterAssignmentModel[] GetAllWithZWAssignments(bool IsMitWaehlbarenMitarbeitern, bool IsPersoenlich)
        {
            return _Client.GetAllWithZWAssignments(IsMitWaehlbarenMitarbeitern, IsPersoenlich).ToArray();
        }

        public string Export(List<Guid> selectedMitarbeiter, DateTime datum)
        {
            // Only the list reference is checked; an empty list and any datum are passed on, and
            // the service's string is returned unchanged.
            if (selectedMitarbeiter == null) throw new ArgumentNullException(nameof(selectedMitarbeiter));

            return _Client.Export(selectedMitarbeiter, datum);
        }

        /// <summary>
        /// csvString is not checked, and the API client's collection is returned directly without
        /// the ToArray copy the other list methods make.
        /// </summary>
        public ICollection<MitarbeiterImportExportModel> ParseImport(string csvString)
        {
            return _Client.ParseImport(csvString);
        }

        public void AssignAbrechnungskreis(MitarbeiterAbrechnungskreisSetzenModel model)
        {
            // The model is forwarded without a null check, unlike Edit and the Set…Async methods.
            _Client.AssignAbrechnungskreis(model);
        }

        /// <summary>
        /// Synchonisiert die Liste der Mitarbeiter des Onlineterminals mit den Mitarbeitern in ZeitWeb
        /// </summary>
        public string[] Sync(MitarbeiterModel[] mitarbeiterModels)
        {
            // A null array throws; an empty array is still sent, and the returned strings are
            // copied into a new array.
            if (mitarbeiterModels == null) throw new ArgumentNullException(nameof(mitarbeiterModels));

            return _Client.Sync(mitarbeiterModels).ToArray();
        }

        public System.Threading.Tasks.Task<MitarbeiterGetAllActiveWithMitarbeiterkalenderAbrechnungsbedarfResponseApiModel> GetAllActiveWithMitarbeiterkalenderAbrechnungsbedarfAsync(
           System.Threading.CancellationToken cancellationToken = default)
        {
            // The API client's task is returned without awaiting, and the cancellation token is
            // handed through unchanged.
            return _Client.GetAllActiveWithMitarbeiterkalenderAbrechnungsbedarfAsync(cancellationToken);
        }

        public System.Threading.Tasks.Task SetEnabledGPSTrackingAsync(MitarbeiterEnabledGPSTrackingSetzenModel model)
        {
            // This method is not async, so a null model throws ArgumentNullException directly from
            // the call rather than through the returned Task; SetEnabledMessageAsync behaves the
            // same way.
            if (model == null) throw new ArgumentNullException(nameof(model));

            return _Client.SetEnabledGPSTrackingAsync(model);
        }

        public System.Threading.Tasks.Task SetEnabledMessageAsync(MitarbeiterEnabledMessageSetzenModel model)
        {
            if (model == null) throw new ArgumentNullException(nameof(model));

            return _Client.SetEnabledMessageAsync(model);
        }

        public async System.Threading.Tasks.Task BulkSetManualBookingAsync(Guid[] refIdMitarbeiters, bool enableManualBooking, System.Threading.CancellationToken cancellationToken = default)
        {
            // Because the method is async, the ArgumentNullException for a null or empty array is
            // stored in the returned Task and surfaces only when that Task is awaited.
            if (refIdMitarbeiters == null || refIdMitarbeiters.Length == 0) throw new ArgumentNullException(nameof(refIdMitarbeiters));
            // All ids and the single flag go into one request model, so the whole set is sent in
            // one call; the cancellation token is passed through.
            await _Client.BulkSetManualBookingAsync(new MitarbeiterBulkSetManualBookingRequestApiModel { RefIdMitarbeits = refIdMitarbeiters, EnabledManualBooking = enableManualBooking }, cancellationToken);
        }
    }
}
