// The generated service clients of the ZK (access control) service, written by hand to the route convention of
// RENBETIX.Extensions.ClientCore.ApiClients.BaseApiClient: POST {BaseUrl}/api/{Client}/{Operation}, JSON body
// (scalar parameters as an object of named values).

using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using RENBETIX.Extensions.ClientCore.ApiClients;

namespace ZK.Service.NSwag
{
    public partial class ApiException : ApiClientException
    {
        /// <summary>
        /// Passes every argument to ApiClientException unchanged.
        /// </summary>
        public ApiException(string message, int statusCode, string response, Exception innerException)
            : base(message, statusCode, response, innerException)
        {
        }
    }

    /// <summary>
    /// Common base of every client here. Its only change to BaseApiClient is the exception factory,
    /// so failures created through CreateApiException come out as this namespace's ApiException.
    /// </summary>
    public abstract class ApiClientBase : BaseApiClient
    {
        protected ApiClientBase(HttpClient httpClient) : base(httpClient)
        {
        }

        protected override ApiClientException CreateApiException(string message, int statusCode, string response, Exception innerException)
            => new ApiException(message, statusCode, response, innerException);
    }

    /// <summary>The door controllers of the mandant, their MAT / external token and the key that signs their profiles.</summary>
    public partial class ZKApiClient : ApiClientBase
    {
        /// <summary>
        /// BaseUrl is not set here. ZKClient sets it in an object initializer right after
        /// construction, and every route is built from it.
        /// </summary>
        public ZKApiClient(HttpClient httpClient) : base(httpClient)
        {
        }

        /// <summary>
        /// The operation name is nameof the method, so renaming the method renames the route. Null
        /// is sent as the body where an operation has no parameters, and the List result is
        /// returned as ICollection.
        /// </summary>
        public ICollection<ZkmTuercontrollerModel> GetAllTuercontrollerV2() => Post<List<ZkmTuercontrollerModel>>(nameof(GetAllTuercontrollerV2), null);

        /// <summary>
        /// A scalar parameter travels as a property of an anonymous object. The service sees the
        /// property name, not the C# parameter name, so TuercontrollerToken must keep its spelling.
        /// </summary>
        public ZkmTuercontrollerModel GetTuercontrollerV2(string tuercontrollerToken) => Post<ZkmTuercontrollerModel>(nameof(GetTuercontrollerV2), new { TuercontrollerToken = tuercontrollerToken });

        /// <summary>
        /// All three tokens are sent, null ones included, since nothing here filters them.
        /// </summary>
        public string AddMATForTuercontrollerV2(string tuercontrollerToken, string mandantAccessToken, string externalToken)
            => Post<string>(nameof(AddMATForTuercontrollerV2), new { TuercontrollerToken = tuercontrollerToken, MandantAccessToken = mandantAccessToken, ExternalToken = externalToken });

        public string AddExternalTokenForTuercontroller(string tuercontrollerToken, string externalToken)
            => Post<string>(nameof(AddExternalTokenForTuercontroller), new { TuercontrollerToken = tuercontrollerToken, ExternalToken = externalToken });

        /// <summary>
        /// The untyped Post overload serves operations that return no value.
        /// </summary>
        public void DeleteMATForTuercontrollerV2(string tuercontrollerToken) => Post(nameof(DeleteMATForTuercontrollerV2), new { TuercontrollerToken = tuercontrollerToken });

        public void DeleteExternalTokenForTuercontroller(string tuercontrollerToken) => Post(nameof(DeleteExternalTokenForTuercontroller), new { TuercontrollerToken = tuercontrollerToken });

        /// <summary>The public RSA key (PEM) the permission profiles are verified with.</summary>
        public string GetRsaPublicKey() => Post<string>(nameof(GetRsaPublicKey), null);
    }

    public partial class AnlageneinstellungApiClient : ApiClientBase
    {
        public AnlageneinstellungApiClient(HttpClient httpClient) : base(httpClient) { }

        public AnlageneinstellungModel Get() => Post<AnlageneinstellungModel>(nameof(Get), null);

        /// <summary>
        /// The route is the literal "Get" because nameof(GetAsync) would yield "GetAsync". Get and
        /// GetAsync therefore reach the same operation.
        /// </summary>
        public Task<AnlageneinstellungModel> GetAsync(CancellationToken cancellationToken) => PostAsync<AnlageneinstellungModel>("Get", null, cancellationToken);
    }

    public partial class AnwesenheitApiClient : ApiClientBase
    {
        public AnwesenheitApiClient(HttpClient httpClient) : base(httpClient) { }

        public ICollection<AnwesenheitModel> GetAll() => Post<List<AnwesenheitModel>>(nameof(GetAll), null);

        public AnwesenheitModel Get(Guid refIdPersonAnwesenheit) => Post<AnwesenheitModel>(nameof(Get), new { RefIdPersonAnwesenheit = refIdPersonAnwesenheit });

        /// <summary>
        /// A model parameter is sent as the body itself, not wrapped in a named value.
        /// </summary>
        public bool AddEreignisZutrittFreigeben(PersonAnwesenheitModel body) => Post<bool>(nameof(AddEreignisZutrittFreigeben), body);
    }

    public partial class AnwesenheitsbereichApiClient : ApiClientBase
    {
        public AnwesenheitsbereichApiClient(HttpClient httpClient) : base(httpClient) { }

        public AnwesenheitsbereichModel Get(Guid anwesenheitsbereichId) => Post<AnwesenheitsbereichModel>(nameof(Get), new { AnwesenheitsbereichId = anwesenheitsbereichId });

        public ICollection<AnwesenheitsbereichModel> GetAll() => Post<List<AnwesenheitsbereichModel>>(nameof(GetAll), null);

        /// <summary>
        /// Add and Edit send the whole model and return the model the service answers with.
        /// </summary>
        public AnwesenheitsbereichModel Add(AnwesenheitsbereichModel body) => Post<AnwesenheitsbereichModel>(nameof(Add), body);

        public AnwesenheitsbereichModel Edit(AnwesenheitsbereichModel body) => Post<AnwesenheitsbereichModel>(nameof(Edit), body);

        /// <summary>
        /// Delete returns nothing, so it uses the untyped Post with the id as a named value.
        /// </summary>
        public void Delete(Guid anwesenheitsbereichId) => Post(nameof(Delete), new { AnwesenheitsbereichId = anwesenheitsbereichId });
    }

    public partial class BesuchApiClient : ApiClientBase
    {
        public BesuchApiClient(HttpClient httpClient) : base(httpClient) { }

        public BesuchModel Get(Guid besuchId) => Post<BesuchModel>(nameof(Get), new { BesuchId = besuchId });

        public ICollection<BesuchModel> GetAll() => Post<List<BesuchModel>>(nameof(GetAll), null);

        public BesuchModel Add(BesuchModel body) => Post<BesuchModel>(nameof(Add), body);

        public BesuchModel Checkout(Guid besuchId) => Post<BesuchModel>(nameof(Checkout), new { BesuchId = besuchId });

        /// <summary>
        /// Named by literal like GetAsync, so the route ends in DeleteAll; the only result is the
        /// completed Task.
        /// </summary>
        public Task DeleteAllAsync(BesuchDeleteAllRequestApiModel body, CancellationToken cancellationToken) => PostAsync("DeleteAll", body, cancellationToken);
    }

    public partial class BetriebsmodusApiClient : ApiClientBase
    {
        public BetriebsmodusApiClient(HttpClient httpClient) : base(httpClient) { }

        public BetriebsmodusModel Get(Guid betriebsmodusId) => Post<BetriebsmodusModel>(nameof(Get), new { BetriebsmodusId = betriebsmodusId });

        public ICollection<BetriebsmodusModel> GetAll() => Post<List<BetriebsmodusModel>>(nameof(GetAll), null);

        public BetriebsmodusModel Add(BetriebsmodusModel body) => Post<BetriebsmodusModel>(nameof(Add), body);

        public BetriebsmodusModel Edit(BetriebsmodusModel body) => Post<BetriebsmodusModel>(nameof(Edit), body);

        public void Delete(Guid betriebsmodusId) => Post(nameof(Delete), new { BetriebsmodusId = betriebsmodusId });
    }

    public partial class EingangEinganggruppeApiClient : ApiClientBase
    {
        public EingangEinganggruppeApiClient(HttpClient httpClient) : base(httpClient) { }

        /// <summary>
        /// The method name, including its For part, is the operation name; the group id goes as
        /// EinganggruppeId.
        /// </summary>
        public ICollection<EingangEinganggruppeModel> GetAllForEinganggruppe(Guid einganggruppeId) => Post<List<EingangEinganggruppeModel>>(nameof(GetAllForEinganggruppe), new { EinganggruppeId = einganggruppeId });

        /// <summary>
        /// A collection body is serialized as a JSON array rather than as an object of named
        /// values.
        /// </summary>
        public void AssignEingaenge(IEnumerable<EingangEinganggruppeModel> body) => Post(nameof(AssignEingaenge), body);

        public void RemoveEingaenge(IEnumerable<Guid> body) => Post(nameof(RemoveEingaenge), body);
    }

    public partial class EingangApiClient : ApiClientBase
    {
        public EingangApiClient(HttpClient httpClient) : base(httpClient) { }

        public EingangModel Get(Guid eingangId) => Post<EingangModel>(nameof(Get), new { EingangId = eingangId });

        public ICollection<EingangModel> GetAll() => Post<List<EingangModel>>(nameof(GetAll), null);

        public EingangModel Add(EingangModel body) => Post<EingangModel>(nameof(Add), body);

        /// <summary>
        /// AddV2 takes a request model but answers with the same EingangModel as Add.
        /// </summary>
        public EingangModel AddV2(EingangAddRequestApiModel body) => Post<EingangModel>(nameof(AddV2), body);

        public EingangModel Edit(EingangModel body) => Post<EingangModel>(nameof(Edit), body);

        public void Delete(Guid eingangId) => Post(nameof(Delete), new { EingangId = eingangId });
    }

    public partial class ZutrittsprofilApiClient : ApiClientBase
    {
        public ZutrittsprofilApiClient(HttpClient httpClient) : base(httpClient) { }

        public ZutrittsprofilModel Get(Guid zutrittsprofilId) => Post<ZutrittsprofilModel>(nameof(Get), new { ZutrittsprofilId = zutrittsprofilId });

        public ICollection<ZutrittsprofilModel> GetAll() => Post<List<ZutrittsprofilModel>>(nameof(GetAll), null);

        public ZutrittsprofilModel Add(ZutrittsprofilModel body) => Post<ZutrittsprofilModel>(nameof(Add), body);

        public ZutrittsprofilModel Edit(ZutrittsprofilModel body) => Post<ZutrittsprofilModel>(nameof(Edit), body);

        public void Delete(Guid zutrittsprofilId) => Post(nameof(Delete), new { ZutrittsprofilId = zutrittsprofilId });

        public ICollection<ZutrittsprofilAnzahlUsedModel> GetAllAnzahlUsed() => Post<List<ZutrittsprofilAnzahlUsedModel>>(nameof(GetAllAnzahlUsed), null);

        /// <summary>
        /// This operation has no parameters, so its body is null, as with GetAll.
        /// </summary>
        public ICollection<ZutrittsprofilModel> GetAllForBerechtigeVerwaltungsbereiche() => Post<List<ZutrittsprofilModel>>(nameof(GetAllForBerechtigeVerwaltungsbereiche), null);
    }

    public partial class ZutrittsprofilEingangZeitzoneApiClient : ApiClientBase
    {
        public ZutrittsprofilEingangZeitzoneApiClient(HttpClient httpClient) : base(httpClient) { }

        /// <summary>
        /// Unlike the parameterless GetAll of the other clients, this GetAll takes an id, so its
        /// body is the named value ZutrittsprofilId instead of null.
        /// </summary>
        public ICollection<ZutrittsprofilEingangZeitzoneModel> GetAll(Guid zutrittsprofilId) => Post<List<ZutrittsprofilEingangZeitzoneModel>>(nameof(GetAll), new { ZutrittsprofilId = zutrittsprofilId });

        public ZutrittsprofilEingangZeitzoneModel Get(Guid zutrittsprofilEingangZeitzoneId) => Post<ZutrittsprofilEingangZeitzoneModel>(nameof(Get), new { ZutrittsprofilEingangZeitzoneId = zutrittsprofilEingangZeitzoneId });

        public void AssignEingangZeitzone(ZutrittsprofilEingangZeitzoneModel body) => Post(nameof(AssignEingangZeitzone), body);

        public void RemoveEingangZeitzone(Guid zutrittsprofilEingangZeitzoneId) => Post(nameof(RemoveEingangZeitzone), new { ZutrittsprofilEingangZeitzoneId = zutrittsprofilEingangZeitzoneId });

        public ZutrittsprofilEingangZeitzoneModel Edit(ZutrittsprofilEingangZeitzoneModel body) => Post<ZutrittsprofilEingangZeitzoneModel>(nameof(Edit), body);

        /// <summary>
        /// Posts the whole model and reads back only a bool.
        /// </summary>
        public bool CheckForDuplicate(ZutrittsprofilEingangZeitzoneModel body) => Post<bool>(nameof(CheckForDuplicate), body);
    }

    public partial class EreignisApiClient : ApiClientBase
    {
        public EreignisApiClient(HttpClient httpClient) : base(httpClient) { }

        public EreignisModel Get(Guid ereignisId) => Post<EreignisModel>(nameof(Get), new { EreignisId = ereignisId });

        public EreignisGetAllResponseModel GetAllV2(EreignisGetAllRequestApiModel body) => Post<EreignisGetAllResponseModel>(nameof(GetAllV2), body);

        /// <summary>
        /// The service token is the only value sent, wrapped as ServiceToken.
        /// </summary>
        public EreignisRawStatusModel GetEreignisRawStatus(string serviceToken) => Post<EreignisRawStatusModel>(nameof(GetEreignisRawStatus), new { ServiceToken = serviceToken });

        /// <summary>
        /// The token and the data collection go inside one anonymous object, so the collection
        /// travels as its Data member, not as the body itself.
        /// </summary>
        public int ImportEventFromDataHub(string serviceToken, IEnumerable<DataModel> data) => Post<int>(nameof(ImportEventFromDataHub), new { ServiceToken = serviceToken, Data = data });

        public EreignisGetAllExistingDatastoreTokenApiResponseModel GetAllExistingDatastoreToken(EreignisGetAllExistingDatastoreTokenApiRequestModel body) => Post<EreignisGetAllExistingDatastoreTokenApiResponseModel>(nameof(GetAllExistingDatastoreToken), body);

        /// <summary>
        /// Passes CancellationToken.None, so a caller cannot cancel this request; the literal route
        /// again drops the Async suffix.
        /// </summary>
        public Task<EreignisGetAllExistingDatastoreTokenApiResponseModel> GetAllExistingDatastoreTokenAsync(EreignisGetAllExistingDatastoreTokenApiRequestModel body) => PostAsync<EreignisGetAllExistingDatastoreTokenApiResponseModel>("GetAllExistingDatastoreToken", body, CancellationToken.None);

        /// <summary>
        /// The cutoff DateTime is sent as the named value EreignisseAelterAls, in whatever form the
        /// serializer of BaseApiClient writes it.
        /// </summary>
        public void Delete(DateTime ereignisseAelterAls) => Post(nameof(Delete), new { EreignisseAelterAls = ereignisseAelterAls });
    }

    public partial class ApplicationApiClient : ApiClientBase
    {
        public ApplicationApiClient(HttpClient httpClient) : base(httpClient) { }

        /// <summary>
        /// This client has only async methods, each naming its route by literal: GetAllForGrid,
        /// GetAll and GetById.
        /// </summary>
        public Task<ApplicationGetAllForGridResponseApiModel> GetAllForGridAsync(CancellationToken cancellationToken) => PostAsync<ApplicationGetAllForGridResponseApiModel>("GetAllForGrid", null, cancellationToken);

        public Task<ApplicationGetAllResponseApiModel> GetAllAsync(CancellationToken cancellationToken) => PostAsync<ApplicationGetAllResponseApiModel>("GetAll", null, cancellationToken);

        /// <summary>
        /// The route is GetById, with the request model as the whole body, so no id is wrapped
        /// here.
        /// </summary>
        public Task<ApplicationGetResponseApiModel> GetByIdAsync(ApplicationGetByIdRequestApiModel body, CancellationToken cancellationToken) => PostAsync<ApplicationGetResponseApiModel>("GetById", body, cancellationToken);
    }
}
