// The generated service clients of the ZW (time management) service, written by hand to the route convention of
// RENBETIX.Extensions.ClientCore.ApiClients.BaseApiClient: POST {BaseUrl}/api/{Client}/{Operation}, JSON body
// (scalar parameters as an object of named values). Only the operations the wrappers in ZW.Client call.

using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using RENBETIX.Extensions.ClientCore.ApiClients;

namespace ZW.Service.NSwag
{
    public partial class ApiException : ApiClientException
    {
        /// <summary>
        /// Forwards every argument to ApiClientException unchanged and adds no members, so it
        /// differs from the base only by type, which lets callers catch ZW failures apart from the
        /// ZK clients' ApiException.
        /// </summary>
        public ApiException(string message, int statusCode, string response, Exception innerException)
            : base(message, statusCode, response, innerException)
        {
        }
    }

    /// <summary>
    /// Shared base for every client in this file: it fixes the exception type once, so each client
    /// below only adds a constructor and its operations.
    /// </summary>
    public abstract class ApiClientBase : BaseApiClient
    {
        /// <summary>
        /// Protected, so only subclasses create instances; the HttpClient goes straight to
        /// BaseApiClient and is not stored in this class.
        /// </summary>
        protected ApiClientBase(HttpClient httpClient) : base(httpClient)
        {
        }

        /// <summary>
        /// Hook by which the base client builds its exception; returns
        /// ZW.Service.NSwag.ApiException carrying the same message, status code, response text and
        /// inner exception.
        /// </summary>
        protected override ApiClientException CreateApiException(string message, int statusCode, string response, Exception innerException)
            => new ApiException(message, statusCode, response, innerException);
    }

    public partial class ArbeitsKalenderAntragApiClient : ApiClientBase
    {
        /// <summary>
        /// Like every client below, it passes the HttpClient on and keeps no state of its own, so
        /// instances differ only in the operations their methods name.
        /// </summary>
        public ArbeitsKalenderAntragApiClient(HttpClient httpClient) : base(httpClient) { }

        /// <summary>
        /// Async operations pass the name as a literal, because nameof would yield
        /// AddWorkflowEintragAsync and the Async suffix is not part of the operation; the
        /// cancellation token defaults to none.
        /// </summary>
        public Task<AddWorkflowEintragResultModel> AddWorkflowEintragAsync(WorkflowEintragRequestModel addFehlzeitWorkflowEintragModel, CancellationToken cancellationToken = default) => PostAsync<AddWorkflowEintragResultModel>("AddWorkflowEintrag", addFehlzeitWorkflowEintragModel, cancellationToken);

        /// <summary>
        /// The anonymous object's property names, EintragToken and EintragType, not the parameter
        /// names, name the values in the body; for example, eintragToken "x1" is sent as
        /// EintragToken "x1" next to the chosen EintragType.
        /// </summary>
        public Task<ZWResultModel> DeleteByTokenAsync(string eintragToken, KalenderEintragTypeEnum eintragType, CancellationToken cancellationToken = default) => PostAsync<ZWResultModel>("DeleteByToken", new { EintragToken = eintragToken, EintragType = eintragType }, cancellationToken);

        /// <summary>
        /// The request model itself is the body, with no wrapping object.
        /// </summary>
        public Task<ZWResultModel> SetWorkflowStatusByTokenAsync(SetArbeitskalenderWorkflowStatusRequestModel request, CancellationToken cancellationToken = default) => PostAsync<ZWResultModel>("SetWorkflowStatusByToken", request, cancellationToken);

        /// <summary>
        /// Synchronous, unlike the workflow calls above; the Guid is wrapped as KalenderEintragId
        /// and the validation result is read from the response.
        /// </summary>
        public AntragValidationResultModel ValidateDeleteFehlzeitAntrag(Guid kalenderEintragId) => Post<AntragValidationResultModel>(nameof(ValidateDeleteFehlzeitAntrag), new { KalenderEintragId = kalenderEintragId });

        /// <summary>
        /// Same body shape as ValidateDeleteFehlzeitAntrag; only the operation name differs, so
        /// calling the wrong one of the two sends the id to the other check.
        /// </summary>
        public AntragValidationResultModel ValidateDeleteTagesmodellAntrag(Guid kalenderEintragId) => Post<AntragValidationResultModel>(nameof(ValidateDeleteTagesmodellAntrag), new { KalenderEintragId = kalenderEintragId });

        /// <summary>
        /// The antrag model itself is the body; the validation result comes back as a model.
        /// </summary>
        public AntragValidationResultModel ValidateFehlzeitantrag(FehlzeitAntragModel fehlzeitAntragModel) => Post<AntragValidationResultModel>(nameof(ValidateFehlzeitantrag), fehlzeitAntragModel);

        public AntragValidationResultModel ValidateTagesmodellantrag(ArbeitskalenderAntragModel tagesmodellAntragModel) => Post<AntragValidationResultModel>(nameof(ValidateTagesmodellantrag), tagesmodellAntragModel);
    }

    public partial class ArbeitsKalenderEintragApiClient : ApiClientBase
    {
        public ArbeitsKalenderEintragApiClient(HttpClient httpClient) : base(httpClient) { }

        /// <summary>
        /// Reads the whole response as an int rather than as a model.
        /// </summary>
        public int ComputeDauerTage(ArbeitsKalenderEintragModel arbeitsKalenderEintragModel) => Post<int>(nameof(ComputeDauerTage), arbeitsKalenderEintragModel);

        /// <summary>
        /// Both flags go in one object as IsMitFehlzeitArten and IsMitTagesmodellen; with false and
        /// true the body carries exactly those two values.
        /// </summary>
        public ArbeitsKalenderEintragCreateDataModel GetCreateData(bool isMitFehlzeitArten, bool isMitTagesmodellen) => Post<ArbeitsKalenderEintragCreateDataModel>(nameof(GetCreateData), new { IsMitFehlzeitArten = isMitFehlzeitArten, IsMitTagesmodellen = isMitTagesmodellen });

        /// <summary>
        /// Same flags as GetCreateData with MitarbeiterId added, but sent to a separate operation
        /// rather than as an extra field of GetCreateData.
        /// </summary>
        public ArbeitsKalenderEintragCreateDataModel GetCreateDataForMitarbeiter(Guid mitarbeiterId, bool isMitFehlzeitArten, bool isMitTagesmodellen) => Post<ArbeitsKalenderEintragCreateDataModel>(nameof(GetCreateDataForMitarbeiter), new { MitarbeiterId = mitarbeiterId, IsMitFehlzeitArten = isMitFehlzeitArten, IsMitTagesmodellen = isMitTagesmodellen });
    }

    public partial class BereitschaftsmodellApiClient : ApiClientBase
    {
        public BereitschaftsmodellApiClient(HttpClient httpClient) : base(httpClient) { }

        /// <summary>
        /// The returned model is read from the response and is a separate object from the one
        /// passed in, so anything the service sets shows only on the result.
        /// </summary>
        public BereitschaftsmodellModel Add(BereitschaftsmodellModel model) => Post<BereitschaftsmodellModel>(nameof(Add), model);

        /// <summary>
        /// Uses the Post overload without a result type, so the method returns nothing; the id is
        /// wrapped as Id.
        /// </summary>
        public void Delete(Guid id) => Post(nameof(Delete), new { Id = id });

        public BereitschaftsmodellModel Edit(BereitschaftsmodellModel model) => Post<BereitschaftsmodellModel>(nameof(Edit), model);

        /// <summary>
        /// excludedGuid is nullable and is set on the body object as ExcludedGuid whether or not it
        /// is null; the result is a bare bool.
        /// </summary>
        public bool ExistsName(string name, Guid? excludedGuid) => Post<bool>(nameof(ExistsName), new { Name = name, ExcludedGuid = excludedGuid });

        public BereitschaftsmodellModel Get(Guid id) => Post<BereitschaftsmodellModel>(nameof(Get), new { Id = id });

        /// <summary>
        /// Passes null as the body; the list response is read as a List and returned as
        /// ICollection.
        /// </summary>
        public ICollection<BereitschaftsmodellModel> GetAll() => Post<List<BereitschaftsmodellModel>>(nameof(GetAll), null);
    }

    public partial class BereitschaftsmodellIntervallApiClient : ApiClientBase
    {
        public BereitschaftsmodellIntervallApiClient(HttpClient httpClient) : base(httpClient) { }

        public BereitschaftsmodellIntervallModel Add(BereitschaftsmodellIntervallModel model) => Post<BereitschaftsmodellIntervallModel>(nameof(Add), model);

        public void Delete(Guid id) => Post(nameof(Delete), new { Id = id });

        public BereitschaftsmodellIntervallModel Edit(BereitschaftsmodellIntervallModel model) => Post<BereitschaftsmodellIntervallModel>(nameof(Edit), model);

        /// <summary>
        /// Three values in one object, RefIdBereitschaftsmodell, GiltVon and the nullable
        /// ExcludedGuid; the bool result is read straight from the response.
        /// </summary>
        public bool Exists(Guid refIdBereitschaftsmodell, DateTime giltVon, Guid? excludedGuid) => Post<bool>(nameof(Exists), new { RefIdBereitschaftsmodell = refIdBereitschaftsmodell, GiltVon = giltVon, ExcludedGuid = excludedGuid });

        public BereitschaftsmodellIntervallModel Get(Guid id) => Post<BereitschaftsmodellIntervallModel>(nameof(Get), new { Id = id });

        /// <summary>
        /// Unlike BereitschaftsmodellApiClient.GetAll, this one sends a parent id, wrapped as
        /// RefIdBereitschaftsmodell.
        /// </summary>
        public ICollection<BereitschaftsmodellIntervallModel> GetAll(Guid refIdBereitschaftsmodell) => Post<List<BereitschaftsmodellIntervallModel>>(nameof(GetAll), new { RefIdBereitschaftsmodell = refIdBereitschaftsmodell });
    }

    public partial class BuchungaktionApiClient : ApiClientBase
    {
        public BuchungaktionApiClient(HttpClient httpClient) : base(httpClient) { }

        public BuchungaktionModel Add(BuchungaktionModel addModel) => Post<BuchungaktionModel>(nameof(Add), addModel);

        public void Delete(Guid id) => Post(nameof(Delete), new { Id = id });

        public BuchungaktionModel Edit(BuchungaktionModel editModel) => Post<BuchungaktionModel>(nameof(Edit), editModel);

        /// <summary>
        /// Sends the name together with RefIdAktionset and the nullable ExcludedGuid in one object,
        /// under the name BuchungaktionName rather than Name.
        /// </summary>
        public bool ExistsName(string buchungaktionName, Guid refIdAktionset, Guid? excludedGuid) => Post<bool>(nameof(ExistsName), new { BuchungaktionName = buchungaktionName, RefIdAktionset = refIdAktionset, ExcludedGuid = excludedGuid });

        public BuchungaktionModel Get(Guid id) => Post<BuchungaktionModel>(nameof(Get), new { Id = id });

        /// <summary>
        /// The Aktionset id is wrapped as RefIdAktionset; the result list is returned as
        /// ICollection.
        /// </summary>
        public ICollection<BuchungaktionModel> GetAllForAktionset(Guid refIdAktionset) => Post<List<BuchungaktionModel>>(nameof(GetAllForAktionset), new { RefIdAktionset = refIdAktionset });
    }

    public partial class BuchungaktionMitarbeiterkategorieApiClient : ApiClientBase
    {
        public BuchungaktionMitarbeiterkategorieApiClient(HttpClient httpClient) : base(httpClient) { }

        /// <summary>
        /// The array itself is the body, sent as a sequence rather than wrapped in a named object;
        /// the response list is returned as ICollection.
        /// </summary>
        public ICollection<BuchungaktionMitarbeiterkategorieModel> AddRange(BuchungaktionMitarbeiterkategorieModel[] buchungaktionMitarbeiterkategorieModels) => Post<List<BuchungaktionMitarbeiterkategorieModel>>(nameof(AddRange), buchungaktionMitarbeiterkategorieModels);

        /// <summary>
        /// As with AddRange, the id array itself is the body; nothing is returned.
        /// </summary>
        public void DeleteRange(Guid[] buchungaktionMitarbeiterkategorieIds) => Post(nameof(DeleteRange), buchungaktionMitarbeiterkategorieIds);

        /// <summary>
        /// The id is wrapped under the long name BuchungaktionMitarbeiterkategorieId rather than
        /// Id.
        /// </summary>
        public BuchungaktionMitarbeiterkategorieModel Get(Guid buchungaktionMitarbeiterkategorieId) => Post<BuchungaktionMitarbeiterkategorieModel>(nameof(Get), new { BuchungaktionMitarbeiterkategorieId = buchungaktionMitarbeiterkategorieId });

        /// <summary>
        /// Wrapped as RefIdBuchungaktion; the list is returned as ICollection.
        /// </summary>
        public ICollection<BuchungaktionMitarbeiterkategorieModel> GetAllForBuchungaktion(Guid refIdBuchungaktion) => Post<List<BuchungaktionMitarbeiterkategorieModel>>(nameof(GetAllForBuchungaktion), new { RefIdBuchungaktion = refIdBuchungaktion });
    }

    public partial class BusinessLogApiClient : ApiClientBase
    {
        public BusinessLogApiClient(HttpClient httpClient) : base(httpClient) { }

        /// <summary>
        /// Returns nothing; the request model is the body.
        /// </summary>
        public void Add(BusinessLogAddRequestApiModel requestApiModel) => Post(nameof(Add), requestApiModel);

        /// <summary>
        /// Despite the name GetAll, the response is read as one BusinessLogUebersichtModel, not as
        /// a list.
        /// </summary>
        public BusinessLogUebersichtModel GetAll(BusinessLogGetAllRequestApiModel request) => Post<BusinessLogUebersichtModel>(nameof(GetAll), request);
    }

    public partial class DatenbereinigungApiClient : ApiClientBase
    {
        public DatenbereinigungApiClient(HttpClient httpClient) : base(httpClient) { }

        /// <summary>
        /// Takes no arguments, sends null as the body and returns nothing.
        /// </summary>
        public void Delete() => Post(nameof(Delete), null);

        /// <summary>
        /// Reads a bare bool from the response; like Delete, it sends null as the body.
        /// </summary>
        public bool IsRunning() => Post<bool>(nameof(IsRunning), null);
    }

    public partial class DatenhaltungApiClient : ApiClientBase
    {
        public DatenhaltungApiClient(HttpClient httpClient) : base(httpClient) { }

        public DatenhaltungModel Edit(DatenhaltungModel editModel) => Post<DatenhaltungModel>(nameof(Edit), editModel);

        /// <summary>
        /// Two values wrapped as EditedDate and NichtRuecksetzen; the updated Datenhaltung model is
        /// read from the response.
        /// </summary>
        public DatenhaltungModel EditCurrentAbgeschlossenBisDate(DateTime editedDate, bool nichtRuecksetzen) => Post<DatenhaltungModel>(nameof(EditCurrentAbgeschlossenBisDate), new { EditedDate = editedDate, NichtRuecksetzen = nichtRuecksetzen });

        /// <summary>
        /// Uses the same EditedDate name as EditCurrentAbgeschlossenBisDate but a different
        /// operation and no second flag.
        /// </summary>
        public DatenhaltungModel EditCurrentStartDate(DateTime editedDate) => Post<DatenhaltungModel>(nameof(EditCurrentStartDate), new { EditedDate = editedDate });

        /// <summary>
        /// Null body; a single model is read from the response.
        /// </summary>
        public DatenhaltungModel GetCurrent() => Post<DatenhaltungModel>(nameof(GetCurrent), null);
    }

    public partial class DienstApiClient : ApiClientBase
    {
        public DienstApiClient(HttpClient httpClient) : base(httpClient) { }

        /// <summary>
        /// Returns nothing, unlike BereitschaftsmodellApiClient.Add, so the caller gets no stored
        /// model back from this call.
        /// </summary>
        public void Add(DienstEinteilungModel model) => Post(nameof(Add), model);

        /// <summary>
        /// The Zeitraum model itself is the body, and the response is read as a TimeSpan rather
        /// than as a model.
        /// </summary>
        public TimeSpan ComputeDauerDienst(SelectedMitarbeiterZeitraumModel selectedMitarbeiterZeitraum) => Post<TimeSpan>(nameof(ComputeDauerDienst), selectedMitarbeiterZeitraum);

        public void Delete(Guid id) => Post(nameof(Delete), new { Id = id });

        /// <summary>
        /// Like Add, returns nothing; the whole Einteilung model is the body.
        /// </summary>
        public void Edit(DienstEinteilungModel model) => Post(nameof(Edit), model);

        /// <summary>
        /// Four values in one object; RefIdInterval and RefIdDienstEinteilung are nullable and are
        /// set on the body object even when null.
        /// </summary>
        public DienstEinteilungBereitschaftModel GetDienstBereitschaft(Guid refIdMitarbeiter, DateTime date, Guid? refIdInterval, Guid? refIdDienstEinteilung) => Post<DienstEinteilungBereitschaftModel>(nameof(GetDienstBereitschaft), new { RefIdMitarbeiter = refIdMitarbeiter, Date = date, RefIdInterval = refIdInterval, RefIdDienstEinteilung = refIdDienstEinteilung });

        /// <summary>
        /// Same shape as GetDienstBereitschaft without RefIdInterval.
        /// </summary>
        public DienstEinteilungPlanzeitModel GetDienstPlanzeit(Guid refIdMitarbeiter, DateTime date, Guid? refIdDienstEinteilung) => Post<DienstEinteilungPlanzeitModel>(nameof(GetDienstPlanzeit), new { RefIdMitarbeiter = refIdMitarbeiter, Date = date, RefIdDienstEinteilung = refIdDienstEinteilung });

        /// <summary>
        /// The request model is the body; the reset Dienst comes back as a DienstEinteilungModel.
        /// </summary>
        public DienstEinteilungModel ResetBereitschaftDienst(ResetBereitschaftDienstRequestModel request) => Post<DienstEinteilungModel>(nameof(ResetBereitschaftDienst), request);

        public DienstEinteilungModel ResetPlanzeitDienst(ResetPlanzeitDienstRequestModel request) => Post<DienstEinteilungModel>(nameof(ResetPlanzeitDienst), request);
    }

    public partial class DienstV2ApiClient : ApiClientBase
    {
        public DienstV2ApiClient(HttpClient httpClient) : base(httpClient) { }

        /// <summary>
        /// The literal AddWorkflow leaves out the method's Async suffix.
        /// </summary>
        public Task<DienstEinteilungAddWorkflowResultModel> AddWorkflowAsync(DienstAddWorkflowRequestApiModel request, CancellationToken cancellationToken = default) => PostAsync<DienstEinteilungAddWorkflowResultModel>("AddWorkflow", request, cancellationToken);

        /// <summary>
        /// Shares the operation name SetWorkflowStatusByToken with three other clients in this
        /// file; only the client part of the route separates them.
        /// </summary>
        public Task<ZWResultModel> SetWorkflowStatusByTokenAsync(DienstSetWorkflowStatusByTokenRequestApiModel request, CancellationToken cancellationToken = default) => PostAsync<ZWResultModel>("SetWorkflowStatusByToken", request, cancellationToken);
    }

    public partial class DienstplanungDienstApiClient : ApiClientBase
    {
        public DienstplanungDienstApiClient(HttpClient httpClient) : base(httpClient) { }

        /// <summary>
        /// Returns a ZWResultModel rather than the stored Dienst, so the caller gets a result
        /// object even for Add.
        /// </summary>
        public ZWResultModel Add(DienstplanungDienstModel model) => Post<ZWResultModel>(nameof(Add), model);

        /// <summary>
        /// The id is wrapped as RefIdDienst, not Id.
        /// </summary>
        public ZWResultModel Delete(Guid refIdDienst) => Post<ZWResultModel>(nameof(Delete), new { RefIdDienst = refIdDienst });

        public ZWResultModel Edit(DienstplanungDienstModel model) => Post<ZWResultModel>(nameof(Edit), model);

        /// <summary>
        /// Same RefIdDienst wrapping as Delete; the Dienst model is read from the response.
        /// </summary>
        public DienstplanungDienstModel Get(Guid refIdDienst) => Post<DienstplanungDienstModel>(nameof(Get), new { RefIdDienst = refIdDienst });

        /// <summary>
        /// Von, Bis and UncompleteOnly go in one object; the list is returned as ICollection.
        /// </summary>
        public ICollection<DienstplanungDienstModel> GetAll(DateTime von, DateTime bis, bool uncompleteOnly) => Post<List<DienstplanungDienstModel>>(nameof(GetAll), new { Von = von, Bis = bis, UncompleteOnly = uncompleteOnly });

        /// <summary>
        /// Null body; lookup values come back as a List returned through ICollection.
        /// </summary>
        public ICollection<LookupWertModel> GetAllLookupWerteForEinsatzart() => Post<List<LookupWertModel>>(nameof(GetAllLookupWerteForEinsatzart), null);

        /// <summary>
        /// The filter enum is sent as Filter beside the employee id and the two range values.
        /// </summary>
        public ICollection<DienstplanungDienstPersoenlichModel> GetAllPersoenlich(Guid refIdMitarbeiter, DateTime von, DateTime bis, DienstplanungDienstePersoenlichFilterEnum filter) => Post<List<DienstplanungDienstPersoenlichModel>>(nameof(GetAllPersoenlich), new { RefIdMitarbeiter = refIdMitarbeiter, Von = von, Bis = bis, Filter = filter });

        /// <summary>
        /// Two ids wrapped as RefIdMitarbeiter and RefIdDienst; the result is a list of Dienst
        /// models.
        /// </summary>
        public ICollection<DienstplanungDienstModel> GetOverlappingDienste(Guid refIdMitarbeiter, Guid refIdDienst) => Post<List<DienstplanungDienstModel>>(nameof(GetOverlappingDienste), new { RefIdMitarbeiter = refIdMitarbeiter, RefIdDienst = refIdDienst });

        /// <summary>
        /// Returns nothing; the request model is the body.
        /// </summary>
        public void SendErinnerungFreierDienst(DienstplanungSendErinnerungFreierDienstRequestApiModel apiModel) => Post(nameof(SendErinnerungFreierDienst), apiModel);
    }

    public partial class DienstplanungDienstMitarbeiterApiClient : ApiClientBase
    {
        public DienstplanungDienstMitarbeiterApiClient(HttpClient httpClient) : base(httpClient) { }

        /// <summary>
        /// The model is nested under Model beside the NotInPast flag, so the body is not the model
        /// itself as in DienstplanungDienstApiClient.Add.
        /// </summary>
        public ZWResultModel Add(DienstplanungDienstMitarbeiterModel model, bool notInPast) => Post<ZWResultModel>(nameof(Add), new { Model = model, NotInPast = notInPast });

        /// <summary>
        /// Wraps Id with the same NotInPast flag that Add and Edit send.
        /// </summary>
        public ZWResultModel Delete(Guid id, bool notInPast) => Post<ZWResultModel>(nameof(Delete), new { Id = id, NotInPast = notInPast });

        /// <summary>
        /// Same Model and NotInPast wrapping as Add.
        /// </summary>
        public ZWResultModel Edit(DienstplanungDienstMitarbeiterModel model, bool notInPast) => Post<ZWResultModel>(nameof(Edit), new { Model = model, NotInPast = notInPast });

        public DienstplanungDienstMitarbeiterModel Get(Guid id) => Post<DienstplanungDienstMitarbeiterModel>(nameof(Get), new { Id = id });

        /// <summary>
        /// The response is read as a list of MitarbeiterModel, not of
        /// DienstplanungDienstMitarbeiterModel.
        /// </summary>
        public ICollection<MitarbeiterModel> GetAllAvailableMitarbeiterForDienst(Guid refIdDienst) => Post<List<MitarbeiterModel>>(nameof(GetAllAvailableMitarbeiterForDienst), new { RefIdDienst = refIdDienst });
    }

    public partial class EingabefeldApiClient : ApiClientBase
    {
        public EingabefeldApiClient(HttpClient httpClient) : base(httpClient) { }

        public EingabefeldModel Add(EingabefeldModel eingabefeldModel) => Post<EingabefeldModel>(nameof(Add), eingabefeldModel);

        public void Delete(Guid id) => Post(nameof(Delete), new { Id = id });

        public EingabefeldModel Edit(EingabefeldModel eingabefeldModel) => Post<EingabefeldModel>(nameof(Edit), eingabefeldModel);

        public EingabefeldModel Get(Guid id) => Post<EingabefeldModel>(nameof(Get), new { Id = id });

        /// <summary>
        /// Null body; the list is returned as ICollection.
        /// </summary>
        public ICollection<EingabefeldModel> GetAll() => Post<List<EingabefeldModel>>(nameof(GetAll), null);

        /// <summary>
        /// excludeId is nullable and is set on the body object as ExcludeId next to
        /// RefIdEingabefolge.
        /// </summary>
        public ICollection<EingabefeldModel> GetAllAvailableForEingabefolge(Guid refIdEingabefolge, Guid? excludeId) => Post<List<EingabefeldModel>>(nameof(GetAllAvailableForEingabefolge), new { RefIdEingabefolge = refIdEingabefolge, ExcludeId = excludeId });

        /// <summary>
        /// nameof sends the method name exactly as written, so the operation is
        /// GetAllAvailableZeiterfassungsgeraet; the id is wrapped as RefIdZeiterfassungsgeraet.
        /// </summary>
        public ICollection<EingabefeldModel> GetAllAvailableZeiterfassungsgeraet(Guid refIdZeiterfassungsgeraet) => Post<List<EingabefeldModel>>(nameof(GetAllAvailableZeiterfassungsgeraet), new { RefIdZeiterfassungsgeraet = refIdZeiterfassungsgeraet });

        /// <summary>
        /// Wrapped as RefIdLookup; the list is returned as ICollection.
        /// </summary>
        public ICollection<EingabefeldModel> GetAllForLookupWertZuordnung(Guid refIdLookup) => Post<List<EingabefeldModel>>(nameof(GetAllForLookupWertZuordnung), new { RefIdLookup = refIdLookup });
    }

    public partial class EingabefolgeApiClient : ApiClientBase
    {
        public EingabefolgeApiClient(HttpClient httpClient) : base(httpClient) { }

        public EingabefolgeModel Add(EingabefolgeModel addModel) => Post<EingabefolgeModel>(nameof(Add), addModel);

        /// <summary>
        /// The model is nested under AddModel with RefIdBuchungaktion beside it, while plain Add
        /// sends the model as the body itself.
        /// </summary>
        public EingabefolgeModel AddForBuchungaktion(EingabefolgeModel addModel, Guid refIdBuchungaktion) => Post<EingabefolgeModel>(nameof(AddForBuchungaktion), new { AddModel = addModel, RefIdBuchungaktion = refIdBuchungaktion });

        public void Delete(Guid id) => Post(nameof(Delete), new { Id = id });

        public EingabefolgeModel Edit(EingabefolgeModel editModel) => Post<EingabefolgeModel>(nameof(Edit), editModel);

        public EingabefolgeModel Get(Guid id) => Post<EingabefolgeModel>(nameof(Get), new { Id = id });
    }

    public partial class EingabeschrittApiClient : ApiClientBase
    {
        public EingabeschrittApiClient(HttpClient httpClient) : base(httpClient) { }

        public EingabeschrittModel Add(EingabeschrittModel addModel) => Post<EingabeschrittModel>(nameof(Add), addModel);

        public void Delete(Guid id) => Post(nameof(Delete), new { Id = id });

        public EingabeschrittModel Edit(EingabeschrittModel editModel) => Post<EingabeschrittModel>(nameof(Edit), editModel);

        public EingabeschrittModel Get(Guid id) => Post<EingabeschrittModel>(nameof(Get), new { Id = id });

        /// <summary>
        /// Wrapped as RefIdBuchungaktion; the list is returned as ICollection.
        /// </summary>
        public ICollection<EingabeschrittModel> GetAllForBuchungaktion(Guid refIdBuchungaktion) => Post<List<EingabeschrittModel>>(nameof(GetAllForBuchungaktion), new { RefIdBuchungaktion = refIdBuchungaktion });

        /// <summary>
        /// Three values, two ids and SelectedDate, wrapped under those names.
        /// </summary>
        public ICollection<EingabeschrittModel> GetAllForEingabefolgeForMitarbeiter(Guid refIdEingabefolge, Guid refIdMitarbeiter, DateTime selectedDate) => Post<List<EingabeschrittModel>>(nameof(GetAllForEingabefolgeForMitarbeiter), new { RefIdEingabefolge = refIdEingabefolge, RefIdMitarbeiter = refIdMitarbeiter, SelectedDate = selectedDate });
    }

    public partial class EreignisApiClient : ApiClientBase
    {
        public EreignisApiClient(HttpClient httpClient) : base(httpClient) { }

        /// <summary>
        /// Returns nothing; the Ereignis model is the body.
        /// </summary>
        public void Add(EreignisModel ereignis) => Post(nameof(Add), ereignis);

        /// <summary>
        /// Literal AddWorkflowEreignis, since nameof would carry the Async suffix.
        /// </summary>
        public Task<AddWorkflowEreignisResultModel> AddWorkflowEreignisAsync(WorkflowEreignisModel workflowEreignis, CancellationToken cancellationToken = default) => PostAsync<AddWorkflowEreignisResultModel>("AddWorkflowEreignis", workflowEreignis, cancellationToken);

        /// <summary>
        /// A separate operation for Zeitpaar models; nothing is returned.
        /// </summary>
        public void AddZeitpaar(ZeitpaarModel zeitpaar) => Post(nameof(AddZeitpaar), zeitpaar);

        /// <summary>
        /// Deletes by Guid through the synchronous Delete operation, while DeleteByTokenAsync below
        /// takes a string token and calls a different operation.
        /// </summary>
        public void Delete(Guid id) => Post(nameof(Delete), new { Id = id });

        /// <summary>
        /// Wrapped as EreignisToken, while the ArbeitsKalenderAntrag and ZeitkontoBuchung variants
        /// wrap their token as EintragToken.
        /// </summary>
        public Task<ZWResultModel> DeleteByTokenAsync(string ereignisToken, CancellationToken cancellationToken = default) => PostAsync<ZWResultModel>("DeleteByToken", new { EreignisToken = ereignisToken }, cancellationToken);

        /// <summary>
        /// Returns nothing; the whole Ereignis model is the body.
        /// </summary>
        public void Edit(EreignisModel ereignis) => Post(nameof(Edit), ereignis);

        public EreignisModel Get(Guid id) => Post<EreignisModel>(nameof(Get), new { Id = id });

        /// <summary>
        /// Null body; one response model is read rather than a list, despite the GetAll name.
        /// </summary>
        public EreignisGetAllEreignisStandortApiResponseModel GetAllEreignisStandort() => Post<EreignisGetAllEreignisStandortApiResponseModel>(nameof(GetAllEreignisStandort), null);

        /// <summary>
        /// The service token is wrapped as ServiceToken; one status model is read from the
        /// response.
        /// </summary>
        public EreignisRawStatusModel GetEreignisRawStatus(string serviceToken) => Post<EreignisRawStatusModel>(nameof(GetEreignisRawStatus), new { ServiceToken = serviceToken });

        /// <summary>
        /// Null body; returns one EreignisModel.
        /// </summary>
        public EreignisModel GetFirstEreignisForActualMandant() => Post<EreignisModel>(nameof(GetFirstEreignisForActualMandant), null);

        /// <summary>
        /// The array goes in the body under Data beside ServiceToken, and the int result is read as
        /// a bare number.
        /// </summary>
        public int ImportEventFromDataHub(string serviceToken, DataModel[] data) => Post<int>(nameof(ImportEventFromDataHub), new { ServiceToken = serviceToken, Data = data });

        /// <summary>
        /// Takes SetWorkflowStatusRequestModel, the same request type as
        /// ZeitkontoBuchungApiClient.SetWorkflowStatusByTokenAsync, but reaches this client's
        /// operation.
        /// </summary>
        public Task<ZWResultModel> SetWorkflowStatusByTokenAsync(SetWorkflowStatusRequestModel request, CancellationToken cancellationToken = default) => PostAsync<ZWResultModel>("SetWorkflowStatusByToken", request, cancellationToken);

        public AntragValidationResultModel ValidateBuchungAntrag(BuchungAntragModel model) => Post<AntragValidationResultModel>(nameof(ValidateBuchungAntrag), model);

        /// <summary>
        /// The id is wrapped as EreignisId.
        /// </summary>
        public AntragValidationResultModel ValidateDeleteBuchungAntrag(Guid ereignisId) => Post<AntragValidationResultModel>(nameof(ValidateDeleteBuchungAntrag), new { EreignisId = ereignisId });

        /// <summary>
        /// Takes the same ZeitpaarModel type as AddZeitpaar, but calls a separate operation that
        /// returns a validation result.
        /// </summary>
        public AntragValidationResultModel ValidateZeitpaarAntrag(ZeitpaarModel zeitpaarModel) => Post<AntragValidationResultModel>(nameof(ValidateZeitpaarAntrag), zeitpaarModel);
    }

    public partial class EreignisIntervallApiClient : ApiClientBase
    {
        public EreignisIntervallApiClient(HttpClient httpClient) : base(httpClient) { }

        /// <summary>
        /// Add and Edit take the Mandant model, while GetAll and GetDefault return
        /// DefaultEreignisintervallModel.
        /// </summary>
        public void Add(MandantEreignisintervallModel model) => Post(nameof(Add), model);

        public void Delete(Guid id) => Post(nameof(Delete), new { Id = id });

        public void Edit(MandantEreignisintervallModel model) => Post(nameof(Edit), model);

        /// <summary>
        /// Null body; the list is read as DefaultEreignisintervallModel entries.
        /// </summary>
        public ICollection<DefaultEreignisintervallModel> GetAll() => Post<List<DefaultEreignisintervallModel>>(nameof(GetAll), null);

        /// <summary>
        /// MitarbeiterId, Von and Bis wrapped in one object.
        /// </summary>
        public ICollection<EreignisintervallModel> GetAllEreignisIntervalleFuerExport(Guid mitarbeiterId, DateTime von, DateTime bis) => Post<List<EreignisintervallModel>>(nameof(GetAllEreignisIntervalleFuerExport), new { MitarbeiterId = mitarbeiterId, Von = von, Bis = bis });

        /// <summary>
        /// The V2 variant names the person by a string PersonToken instead of a Guid; Von and Bis
        /// are sent as in the first version.
        /// </summary>
        public ICollection<EreignisintervallModel> GetAllEreignisIntervalleFuerExportV2(string personToken, DateTime von, DateTime bis) => Post<List<EreignisintervallModel>>(nameof(GetAllEreignisIntervalleFuerExportV2), new { PersonToken = personToken, Von = von, Bis = bis });

        /// <summary>
        /// GetCustom and GetDefault both wrap the id as Id but call different operations and read
        /// different model types.
        /// </summary>
        public MandantEreignisintervallModel GetCustom(Guid id) => Post<MandantEreignisintervallModel>(nameof(GetCustom), new { Id = id });

        public DefaultEreignisintervallModel GetDefault(Guid id) => Post<DefaultEreignisintervallModel>(nameof(GetDefault), new { Id = id });

        /// <summary>
        /// The response is read straight into an IDictionary keyed by the fehler enum, unlike the
        /// list calls, which read into a List.
        /// </summary>
        public IDictionary<EreignisIntervallFehlerTypeEnum, string> GetFehlerTexte() => Post<IDictionary<EreignisIntervallFehlerTypeEnum, string>>(nameof(GetFehlerTexte), null);
    }

    public partial class ErfassungApiClient : ApiClientBase
    {
        public ErfassungApiClient(HttpClient httpClient) : base(httpClient) { }

        /// <summary>
        /// The group name is wrapped as Mitarbeitergruppe; the result list is returned as
        /// ICollection.
        /// </summary>
        public ICollection<MitarbeiterIdentityModel> GetActualMitarbeiterIdentitiesByUserV2(string mitarbeitergruppe) => Post<List<MitarbeiterIdentityModel>>(nameof(GetActualMitarbeiterIdentitiesByUserV2), new { Mitarbeitergruppe = mitarbeitergruppe });

        /// <summary>
        /// Sends no input in the body; one identity model is read from the response.
        /// </summary>
        public MitarbeiterIdentityModel GetActualMitarbeiterIdentityForIdentmediumUser() => Post<MitarbeiterIdentityModel>(nameof(GetActualMitarbeiterIdentityForIdentmediumUser), null);

        /// <summary>
        /// Null body; the list is returned as ICollection.
        /// </summary>
        public ICollection<MitarbeitergruppeModel> GetAllMitarbeitergruppeByActualUser() => Post<List<MitarbeitergruppeModel>>(nameof(GetAllMitarbeitergruppeByActualUser), null);
    }

    public partial class FehlzeitArtApiClient : ApiClientBase
    {
        public FehlzeitArtApiClient(HttpClient httpClient) : base(httpClient) { }

        public FehlzeitArtModel Add(FehlzeitArtModel addFehlzeitArtModel) => Post<FehlzeitArtModel>(nameof(Add), addFehlzeitArtModel);

        public void Delete(Guid id) => Post(nameof(Delete), new { Id = id });

        public FehlzeitArtModel Edit(FehlzeitArtModel editFehlzeitArtModel) => Post<FehlzeitArtModel>(nameof(Edit), editFehlzeitArtModel);

        /// <summary>
        /// Returns nothing, unlike Edit, which returns the edited model; both send the whole
        /// FehlzeitArt model.
        /// </summary>
        public void EditExternalToken(FehlzeitArtModel editFehlzeitArtModel) => Post(nameof(EditExternalToken), editFehlzeitArtModel);

        public FehlzeitArtModel Get(Guid id) => Post<FehlzeitArtModel>(nameof(Get), new { Id = id });

        public ICollection<FehlzeitArtModel> GetAll() => Post<List<FehlzeitArtModel>>(nameof(GetAll), null);

        /// <summary>
        /// Null body, like GetAll; only the operation name differs.
        /// </summary>
        public ICollection<FehlzeitArtModel> GetAllForZuschlagprofil() => Post<List<FehlzeitArtModel>>(nameof(GetAllForZuschlagprofil), null);
    }

    public partial class FehlzeitArtMitarbeiterkategorieApiClient : ApiClientBase
    {
        public FehlzeitArtMitarbeiterkategorieApiClient(HttpClient httpClient) : base(httpClient) { }

        /// <summary>
        /// The sequence itself is the body, unwrapped; nothing is returned, unlike the array-based
        /// AddRange of BuchungaktionMitarbeiterkategorieApiClient.
        /// </summary>
        public void AddRange(IEnumerable<FehlzeitArtMitarbeiterkategorieModel> addModels) => Post(nameof(AddRange), addModels);

        /// <summary>
        /// The ids are sent as a bare sequence.
        /// </summary>
        public void DeleteRange(IEnumerable<Guid> ids) => Post(nameof(DeleteRange), ids);

        /// <summary>
        /// The Assign and plain Uebersicht calls both wrap RefIdFehlzeitArt but call different
        /// operations and read different model types.
        /// </summary>
        public FehlzeitArtMitarbeiterkategorieAssignUebersichtModel GetAssignUebersichtModel(Guid refIdFehlzeitArt) => Post<FehlzeitArtMitarbeiterkategorieAssignUebersichtModel>(nameof(GetAssignUebersichtModel), new { RefIdFehlzeitArt = refIdFehlzeitArt });

        public FehlzeitArtMitarbeiterkategorieUebersichtModel GetUebersichtModel(Guid refIdFehlzeitArt) => Post<FehlzeitArtMitarbeiterkategorieUebersichtModel>(nameof(GetUebersichtModel), new { RefIdFehlzeitArt = refIdFehlzeitArt });
    }

    public partial class GeraeteKategorieApiClient : ApiClientBase
    {
        public GeraeteKategorieApiClient(HttpClient httpClient) : base(httpClient) { }

        public GeraeteKategorieModel Add(GeraeteKategorieModel geraetekategorieModel) => Post<GeraeteKategorieModel>(nameof(Add), geraetekategorieModel);

        /// <summary>
        /// The id is wrapped as GeraetekategorieId, not Id, while Get below uses Id.
        /// </summary>
        public void Delete(Guid geraetekategorieId) => Post(nameof(Delete), new { GeraetekategorieId = geraetekategorieId });

        public GeraeteKategorieModel Edit(GeraeteKategorieModel geraetekategorieModel) => Post<GeraeteKategorieModel>(nameof(Edit), geraetekategorieModel);

        /// <summary>
        /// The Kuerzel and name checks are separate operations, each with a nullable ExcludedGuid
        /// beside the value.
        /// </summary>
        public bool ExistsKuerzel(string geraetekategorieKuerzel, Guid? excludedGuid) => Post<bool>(nameof(ExistsKuerzel), new { GeraetekategorieKuerzel = geraetekategorieKuerzel, ExcludedGuid = excludedGuid });

        public bool ExistsName(string geraetekategorieName, Guid? excludedGuid) => Post<bool>(nameof(ExistsName), new { GeraetekategorieName = geraetekategorieName, ExcludedGuid = excludedGuid });

        public GeraeteKategorieModel Get(Guid id) => Post<GeraeteKategorieModel>(nameof(Get), new { Id = id });

        public ICollection<GeraeteKategorieModel> GetAll() => Post<List<GeraeteKategorieModel>>(nameof(GetAll), null);
    }

    public partial class GridSettingsApiClient : ApiClientBase
    {
        public GridSettingsApiClient(HttpClient httpClient) : base(httpClient) { }

        /// <summary>
        /// Add is the only GridSettings call that reads a response; Delete and Edit return nothing.
        /// </summary>
        public GridSettingsAddResponseApiModel Add(GridSettingsAddRequestApiModel request) => Post<GridSettingsAddResponseApiModel>(nameof(Add), request);

        /// <summary>
        /// Delete takes a request model, not a bare id.
        /// </summary>
        public void Delete(GridSettingsDeleteRequestApiModel request) => Post(nameof(Delete), request);

        public void Edit(GridSettingsEditRequestApiModel request) => Post(nameof(Edit), request);
    }

    public partial class JournalApiClient : ApiClientBase
    {
        public JournalApiClient(HttpClient httpClient) : base(httpClient) { }

        /// <summary>
        /// Sends the cut-off and BatchSize together; the string list from the response is returned
        /// as ICollection.
        /// </summary>
        public ICollection<string> DeleteJournalDeletedEntries(DateTime olderThanDateTime, int batchSize) => Post<List<string>>(nameof(DeleteJournalDeletedEntries), new { OlderThanDateTime = olderThanDateTime, BatchSize = batchSize });

        /// <summary>
        /// Same OlderThanDateTime name, but with no batch size and no result.
        /// </summary>
        public void DeleteJournalLog(DateTime olderThanDateTime) => Post(nameof(DeleteJournalLog), new { OlderThanDateTime = olderThanDateTime });

        /// <summary>
        /// date is nullable and is set on the body object as Date even when null; the response is a
        /// bare int.
        /// </summary>
        public int GetActualSaldoForMitarbeiter(Guid mitarbeiterId, DateTime? date) => Post<int>(nameof(GetActualSaldoForMitarbeiter), new { MitarbeiterId = mitarbeiterId, Date = date });

        /// <summary>
        /// The three summary calls send the same Zeitraum model as the body and differ only in
        /// operation name.
        /// </summary>
        public ICollection<SummaryEntryModel> GetFehlzeitSummaryEntryModels(SelectedMitarbeiterZeitraumModel personZeitraum) => Post<List<SummaryEntryModel>>(nameof(GetFehlzeitSummaryEntryModels), personZeitraum);

        public ICollection<SummaryEntryModel> GetSummaryEntryModels(SelectedMitarbeiterZeitraumModel personZeitraum) => Post<List<SummaryEntryModel>>(nameof(GetSummaryEntryModels), personZeitraum);

        public ICollection<SummaryEntryModel> GetZeitkontoSummaryEntryModels(SelectedMitarbeiterZeitraumModel personZeitraum) => Post<List<SummaryEntryModel>>(nameof(GetZeitkontoSummaryEntryModels), personZeitraum);

        /// <summary>
        /// Four values; VonZeit and BisZeit are nullable.
        /// </summary>
        public void UpdateJournal(Guid mitarbeiterId, string source, DateTime? vonZeit, DateTime? bisZeit) => Post(nameof(UpdateJournal), new { MitarbeiterId = mitarbeiterId, Source = source, VonZeit = vonZeit, BisZeit = bisZeit });

        /// <summary>
        /// Same shape as UpdateJournal, with a string PersonToken in place of MitarbeiterId.
        /// </summary>
        public void UpdateJournalByPersonToken(string personToken, string source, DateTime? vonZeit, DateTime? bisZeit) => Post(nameof(UpdateJournalByPersonToken), new { PersonToken = personToken, Source = source, VonZeit = vonZeit, BisZeit = bisZeit });
    }

    public partial class KalenderApiClient : ApiClientBase
    {
        public KalenderApiClient(HttpClient httpClient) : base(httpClient) { }

        public KalenderModel Add(KalenderModel kalenderModel) => Post<KalenderModel>(nameof(Add), kalenderModel);

        public KalendertagModel AddKalenderTag(KalendertagModel kalenderTagModel) => Post<KalendertagModel>(nameof(AddKalenderTag), kalenderTagModel);

        /// <summary>
        /// Returns a bool read from the response, not the copied Kalender.
        /// </summary>
        public bool CopyKalender(Guid kalenderId) => Post<bool>(nameof(CopyKalender), new { KalenderId = kalenderId });

        /// <summary>
        /// Wrapped as KalenderId, while DeleteKalenderTag wraps KalendertagId.
        /// </summary>
        public void Delete(Guid kalenderId) => Post(nameof(Delete), new { KalenderId = kalenderId });

        public void DeleteKalenderTag(Guid kalendertagId) => Post(nameof(DeleteKalenderTag), new { KalendertagId = kalendertagId });

        public KalenderModel Edit(KalenderModel kalenderModel) => Post<KalenderModel>(nameof(Edit), kalenderModel);

        public KalendertagModel EditKalenderTag(KalendertagModel kalenderTagModel) => Post<KalendertagModel>(nameof(EditKalenderTag), kalenderTagModel);

        /// <summary>
        /// The whole Kalendertag model is the body, not only its date.
        /// </summary>
        public bool ExistsDate(KalendertagModel kalenderTagModel) => Post<bool>(nameof(ExistsDate), kalenderTagModel);

        /// <summary>
        /// This ExistsName wraps ExcludedId rather than the ExcludedGuid that other clients use.
        /// </summary>
        public bool ExistsName(string name, Guid? excludedId) => Post<bool>(nameof(ExistsName), new { Name = name, ExcludedId = excludedId });

        /// <summary>
        /// year is an int wrapped as Year beside RefIdKalender; nothing is returned.
        /// </summary>
        public void GenerateHolidays(Guid refIdKalender, int year) => Post(nameof(GenerateHolidays), new { RefIdKalender = refIdKalender, Year = year });

        public KalenderModel Get(Guid kalenderId) => Post<KalenderModel>(nameof(Get), new { KalenderId = kalenderId });

        public ICollection<KalenderModel> GetAll() => Post<List<KalenderModel>>(nameof(GetAll), null);

        public ICollection<KalendertagModel> GetAllKalenderTage(Guid refIdKalender) => Post<List<KalendertagModel>>(nameof(GetAllKalenderTage), new { RefIdKalender = refIdKalender });

        /// <summary>
        /// Adds Von and Bis to the RefIdKalender that GetAllKalenderTage sends alone.
        /// </summary>
        public ICollection<KalendertagModel> GetAllKalenderTageVonBis(Guid refIdKalender, DateTime von, DateTime bis) => Post<List<KalendertagModel>>(nameof(GetAllKalenderTageVonBis), new { RefIdKalender = refIdKalender, Von = von, Bis = bis });

        /// <summary>
        /// Wrapped as KalenderTagId with a capital T, while DeleteKalenderTag uses KalendertagId;
        /// the spelling written here is what the body carries.
        /// </summary>
        public KalendertagModel GetKalenderTag(Guid kalenderTagId) => Post<KalendertagModel>(nameof(GetKalenderTag), new { KalenderTagId = kalenderTagId });

        public KalenderModel GetStandard() => Post<KalenderModel>(nameof(GetStandard), null);
    }

    public partial class KalenderEintragApiClient : ApiClientBase
    {
        public KalenderEintragApiClient(HttpClient httpClient) : base(httpClient) { }

        /// <summary>
        /// The model is nested under KalenderEintragModel with the two flags beside it; the V2
        /// methods below send a request model instead.
        /// </summary>
        public KalenderEintragModel Add(KalenderEintragModel kalenderEintragModel, bool persoenlichOnly, bool skipUpdateJournal) => Post<KalenderEintragModel>(nameof(Add), new { KalenderEintragModel = kalenderEintragModel, PersoenlichOnly = persoenlichOnly, SkipUpdateJournal = skipUpdateJournal });

        /// <summary>
        /// Unlike Add, the model itself is the body, with no flags.
        /// </summary>
        public KalenderEintragModel AddBereitschaftEintrag(KalenderEintragModel model) => Post<KalenderEintragModel>(nameof(AddBereitschaftEintrag), model);

        /// <summary>
        /// The V2 variant takes and returns dedicated request and response models.
        /// </summary>
        public KalenderEintragAddBereitschaftResponseApiModel AddBereitschaftEintragV2(KalenderEintragAddBereitschaftRequestApiModel requestModel) => Post<KalenderEintragAddBereitschaftResponseApiModel>(nameof(AddBereitschaftEintragV2), requestModel);

        public KalenderEintragAddResponseApiModel AddV2(KalenderEintragAddRequestApiModel requestModel) => Post<KalenderEintragAddResponseApiModel>(nameof(AddV2), requestModel);

        /// <summary>
        /// Id plus the same two flags that Add and Edit send.
        /// </summary>
        public void Delete(Guid id, bool persoenlichOnly, bool skipUpdateJournal) => Post(nameof(Delete), new { Id = id, PersoenlichOnly = persoenlichOnly, SkipUpdateJournal = skipUpdateJournal });

        public KalenderEintragModel Edit(KalenderEintragModel kalenderEintragModel, bool persoenlichOnly, bool skipUpdateJournal) => Post<KalenderEintragModel>(nameof(Edit), new { KalenderEintragModel = kalenderEintragModel, PersoenlichOnly = persoenlichOnly, SkipUpdateJournal = skipUpdateJournal });

        /// <summary>
        /// Only PersoenlichOnly is sent here, nested beside Model; there is no SkipUpdateJournal
        /// flag.
        /// </summary>
        public KalenderEintragModel EditBereitschaftEintrag(KalenderEintragModel model, bool persoenlichOnly) => Post<KalenderEintragModel>(nameof(EditBereitschaftEintrag), new { Model = model, PersoenlichOnly = persoenlichOnly });

        public KalenderEintragEditBereitschaftResponseApiModel EditBereitschaftEintragV2(KalenderEintragEditBereitschaftRequestApiModel requestModel) => Post<KalenderEintragEditBereitschaftResponseApiModel>(nameof(EditBereitschaftEintragV2), requestModel);

        /// <summary>
        /// Returns nothing; the Guid and the token string go in one object.
        /// </summary>
        public void EditExternalToken(Guid kalenderEintragId, string externalToken) => Post(nameof(EditExternalToken), new { KalenderEintragId = kalenderEintragId, ExternalToken = externalToken });

        public KalenderEintragEditResponseApiModel EditV2(KalenderEintragEditRequestApiModel requestModel) => Post<KalenderEintragEditResponseApiModel>(nameof(EditV2), requestModel);

        /// <summary>
        /// Get sends PersoenlichOnly but not SkipUpdateJournal.
        /// </summary>
        public KalenderEintragModel Get(Guid id, bool persoenlichOnly) => Post<KalenderEintragModel>(nameof(Get), new { Id = id, PersoenlichOnly = persoenlichOnly });

        /// <summary>
        /// eintragType is an int here, not KalenderEintragTypeEnum as in GetAllExistingEintraege;
        /// the three nullable dates and ExcludeDeleted share the object.
        /// </summary>
        public ICollection<KalenderEintragModel> GetAll(int eintragType, DateTime? editDateFrom, DateTime? eintragVon, DateTime? eintragBis, bool excludeDeleted) => Post<List<KalenderEintragModel>>(nameof(GetAll), new { EintragType = eintragType, EditDateFrom = editDateFrom, EintragVon = eintragVon, EintragBis = eintragBis, ExcludeDeleted = excludeDeleted });

        /// <summary>
        /// The Zeitraum model is nested rather than being the body, beside NewEintragType and the
        /// nullable ExcludeId.
        /// </summary>
        public KalenderExistingEintraegeResultModel GetAllExistingEintraege(SelectedMitarbeiterZeitraumModel selectedMitarbeiterZeitraumModel, KalenderEintragTypeEnum newEintragType, Guid? excludeId) => Post<KalenderExistingEintraegeResultModel>(nameof(GetAllExistingEintraege), new { SelectedMitarbeiterZeitraumModel = selectedMitarbeiterZeitraumModel, NewEintragType = newEintragType, ExcludeId = excludeId });

        /// <summary>
        /// Wrapped as Token beside PersoenlichOnly.
        /// </summary>
        public KalenderEintragModel GetByToken(string token, bool persoenlichOnly) => Post<KalenderEintragModel>(nameof(GetByToken), new { Token = token, PersoenlichOnly = persoenlichOnly });

        public KalenderEintragGetResponseApiModel GetV2(KalenderEintragGetRequestApiModel requestModel) => Post<KalenderEintragGetResponseApiModel>(nameof(GetV2), requestModel);

        /// <summary>
        /// Sends the duration as Dauer and reads a bool.
        /// </summary>
        public bool ValidateEintragDauer(int dauer) => Post<bool>(nameof(ValidateEintragDauer), new { Dauer = dauer });
    }

    public partial class KalenderExportApiClient : ApiClientBase
    {
        public KalenderExportApiClient(HttpClient httpClient) : base(httpClient) { }

        /// <summary>
        /// Four values; the mitarbeitergruppe string sits beside the date range and the format id.
        /// </summary>
        public KalenderExportModel Export(DateTime dateVon, DateTime dateBis, Guid refIdExportformat, string mitarbeitergruppe) => Post<KalenderExportModel>(nameof(Export), new { DateVon = dateVon, DateBis = dateBis, RefIdExportformat = refIdExportformat, Mitarbeitergruppe = mitarbeitergruppe });

        /// <summary>
        /// Null body; one create model is read.
        /// </summary>
        public KalenderExportCreateModel GetCreateModel() => Post<KalenderExportCreateModel>(nameof(GetCreateModel), null);
    }

    public partial class KalenderExportformatApiClient : ApiClientBase
    {
        public KalenderExportformatApiClient(HttpClient httpClient) : base(httpClient) { }

        /// <summary>
        /// Add, Edit and Delete in this client return nothing.
        /// </summary>
        public void Add(KalenderExportformatModel model) => Post(nameof(Add), model);

        public void Delete(Guid id) => Post(nameof(Delete), new { Id = id });

        public void Edit(KalenderExportformatModel model) => Post(nameof(Edit), model);

        public KalenderExportformatModel Get(Guid id) => Post<KalenderExportformatModel>(nameof(Get), new { Id = id });

        public ICollection<KalenderExportformatModel> GetAll() => Post<List<KalenderExportformatModel>>(nameof(GetAll), null);
    }

    public partial class KalenderExportformatEintragApiClient : ApiClientBase
    {
        public KalenderExportformatEintragApiClient(HttpClient httpClient) : base(httpClient) { }

        public void Add(KalenderExportformatEintragModel model) => Post(nameof(Add), model);

        public void Delete(Guid id) => Post(nameof(Delete), new { Id = id });

        public void Edit(KalenderExportformatEintragModel model) => Post(nameof(Edit), model);

        public KalenderExportformatEintragModel Get(Guid id) => Post<KalenderExportformatEintragModel>(nameof(Get), new { Id = id });

        public ICollection<KalenderExportformatEintragModel> GetAll() => Post<List<KalenderExportformatEintragModel>>(nameof(GetAll), null);

        /// <summary>
        /// Null body; returns a single create model.
        /// </summary>
        public KalenderExportformatEintragCreateModel GetCreateModel() => Post<KalenderExportformatEintragCreateModel>(nameof(GetCreateModel), null);
    }

    public partial class KontoinformationApiClient : ApiClientBase
    {
        public KontoinformationApiClient(HttpClient httpClient) : base(httpClient) { }

        /// <summary>
        /// Add and Edit return nothing, so the caller gets no stored model back.
        /// </summary>
        public void Add(KontoinformationModel addModel) => Post(nameof(Add), addModel);

        public void Delete(Guid id) => Post(nameof(Delete), new { Id = id });

        public void Edit(KontoinformationModel editModel) => Post(nameof(Edit), editModel);

        public KontoinformationModel Get(Guid id) => Post<KontoinformationModel>(nameof(Get), new { Id = id });

        public ICollection<KontoinformationModel> GetAll() => Post<List<KontoinformationModel>>(nameof(GetAll), null);

        /// <summary>
        /// Returns KontoinformationMitarbeiterModel entries, a different type from GetAll.
        /// </summary>
        public ICollection<KontoinformationMitarbeiterModel> GetKontoinformationenForMitarbeiter(Guid mitarbeiterId) => Post<List<KontoinformationMitarbeiterModel>>(nameof(GetKontoinformationenForMitarbeiter), new { MitarbeiterId = mitarbeiterId });

        /// <summary>
        /// The response is read as a string.
        /// </summary>
        public string GetMessageStringForMitarbeiter(Guid refIdMitarbeiter) => Post<string>(nameof(GetMessageStringForMitarbeiter), new { RefIdMitarbeiter = refIdMitarbeiter });
    }

    public partial class KontoinformationMitarbeiterkategorieApiClient : ApiClientBase
    {
        public KontoinformationMitarbeiterkategorieApiClient(HttpClient httpClient) : base(httpClient) { }

        /// <summary>
        /// Bare sequences as the body, as in FehlzeitArtMitarbeiterkategorieApiClient.
        /// </summary>
        public void AddRange(IEnumerable<KontoinformationMitarbeiterkategorieModel> addModels) => Post(nameof(AddRange), addModels);

        public void DeleteRange(IEnumerable<Guid> ids) => Post(nameof(DeleteRange), ids);

        public KontoinformationMitarbeiterkategorieAssignUebersichtModel GetAssignUebersichtModel(Guid refIdKontoinformation) => Post<KontoinformationMitarbeiterkategorieAssignUebersichtModel>(nameof(GetAssignUebersichtModel), new { RefIdKontoinformation = refIdKontoinformation });

        public KontoinformationMitarbeiterkategorieUebersichtModel GetUebersichtModel(Guid refIdKontoinformation) => Post<KontoinformationMitarbeiterkategorieUebersichtModel>(nameof(GetUebersichtModel), new { RefIdKontoinformation = refIdKontoinformation });
    }

    public partial class KorrekturbedarfApiClient : ApiClientBase
    {
        public KorrekturbedarfApiClient(HttpClient httpClient) : base(httpClient) { }

        /// <summary>
        /// Returns nothing; the Zeitraum model is the body.
        /// </summary>
        public void ComputeKorrekturbedarf(SelectedMitarbeiterZeitraumModel personZeitraum) => Post(nameof(ComputeKorrekturbedarf), personZeitraum);

        /// <summary>
        /// The PersonToken variant takes a request model rather than the Zeitraum model.
        /// </summary>
        public void ComputeKorrekturbedarfByPersonToken(ComputeKorrekturbedarfRequestModel requestModel) => Post(nameof(ComputeKorrekturbedarfByPersonToken), requestModel);

        /// <summary>
        /// Seven values in one object; RefIdMitarbeiter is nullable and the rest are always set.
        /// </summary>
        public ICollection<KorrekturbedarfModel> GetKorrekturbedarf(Guid? refIdMitarbeiter, string gruppe, DateTime von, DateTime bis, bool isMitWaehlbarenMitarbeitern, bool isPersoenlich, string securityRoleToken) => Post<List<KorrekturbedarfModel>>(nameof(GetKorrekturbedarf), new { RefIdMitarbeiter = refIdMitarbeiter, Gruppe = gruppe, Von = von, Bis = bis, IsMitWaehlbarenMitarbeitern = isMitWaehlbarenMitarbeitern, IsPersoenlich = isPersoenlich, SecurityRoleToken = securityRoleToken });

        /// <summary>
        /// The same three flags and token as GetKorrekturbedarf, without the employee, group or
        /// range.
        /// </summary>
        public KorrekturbedarfUebersichtModel GetUebersicht(bool isMitWaehlbarenMitarbeitern, bool isPersoenlich, string securityRoleToken) => Post<KorrekturbedarfUebersichtModel>(nameof(GetUebersicht), new { IsMitWaehlbarenMitarbeitern = isMitWaehlbarenMitarbeitern, IsPersoenlich = isPersoenlich, SecurityRoleToken = securityRoleToken });
    }

    public partial class KorrekturbedarfsmeldungApiClient : ApiClientBase
    {
        public KorrekturbedarfsmeldungApiClient(HttpClient httpClient) : base(httpClient) { }

        public KorrekturbedarfsmeldungModel Add(KorrekturbedarfsmeldungModel addModel) => Post<KorrekturbedarfsmeldungModel>(nameof(Add), addModel);

        public void Delete(Guid id) => Post(nameof(Delete), new { Id = id });

        public KorrekturbedarfsmeldungModel Edit(KorrekturbedarfsmeldungModel editModel) => Post<KorrekturbedarfsmeldungModel>(nameof(Edit), editModel);

        /// <summary>
        /// Returns nothing and takes the Standard model rather than KorrekturbedarfsmeldungModel.
        /// </summary>
        public void EditStandard(StandardKorrekturbedarfsmeldungModel editModel) => Post(nameof(EditStandard), editModel);

        public KorrekturbedarfsmeldungModel Get(Guid id) => Post<KorrekturbedarfsmeldungModel>(nameof(Get), new { Id = id });

        public ICollection<KorrekturbedarfsmeldungModel> GetAll() => Post<List<KorrekturbedarfsmeldungModel>>(nameof(GetAll), null);

        /// <summary>
        /// The enum is wrapped as FehlerType.
        /// </summary>
        public StandardKorrekturbedarfsmeldungModel GetStandard(EreignisIntervallFehlerTypeEnum fehlerType) => Post<StandardKorrekturbedarfsmeldungModel>(nameof(GetStandard), new { FehlerType = fehlerType });

        /// <summary>
        /// Kommentieren and SetQuittiert send the same model type to different operations.
        /// </summary>
        public void Kommentieren(KorrekturbedarfsmeldungQuittierungModel model) => Post(nameof(Kommentieren), model);

        public void SetQuittiert(KorrekturbedarfsmeldungQuittierungModel model) => Post(nameof(SetQuittiert), model);
    }

    public partial class KorrekturbedarfsmeldungMitarbeiterkategorieApiClient : ApiClientBase
    {
        public KorrekturbedarfsmeldungMitarbeiterkategorieApiClient(HttpClient httpClient) : base(httpClient) { }

        /// <summary>
        /// Array body and list result, as in BuchungaktionMitarbeiterkategorieApiClient.AddRange.
        /// </summary>
        public ICollection<KorrekturbedarfsmeldungMitarbeiterkategorieModel> AddRange(KorrekturbedarfsmeldungMitarbeiterkategorieModel[] addModels) => Post<List<KorrekturbedarfsmeldungMitarbeiterkategorieModel>>(nameof(AddRange), addModels);

        public void DeleteRange(Guid[] ids) => Post(nameof(DeleteRange), ids);

        public KorrekturbedarfsmeldungMitarbeiterkategorieAssignUebersichtModel GetAssignUebersichtModel(Guid refIdKorrekturbedarfsmeldung) => Post<KorrekturbedarfsmeldungMitarbeiterkategorieAssignUebersichtModel>(nameof(GetAssignUebersichtModel), new { RefIdKorrekturbedarfsmeldung = refIdKorrekturbedarfsmeldung });

        public KorrekturbedarfsmeldungMitarbeiterkategorieUebersichtModel GetUebersichtModel(Guid refIdKorrekturbedarfsmeldung) => Post<KorrekturbedarfsmeldungMitarbeiterkategorieUebersichtModel>(nameof(GetUebersichtModel), new { RefIdKorrekturbedarfsmeldung = refIdKorrekturbedarfsmeldung });
    }

    public partial class MandantApiClient : ApiClientBase
    {
        public MandantApiClient(HttpClient httpClient) : base(httpClient) { }

        /// <summary>
        /// The request is the body; the string list result is returned as ICollection.
        /// </summary>
        public ICollection<string> Copy(ZWRequestCopyMandant parameter) => Post<List<string>>(nameof(Copy), parameter);

        /// <summary>
        /// Wrapped as MandantToken; a dedicated response model is read.
        /// </summary>
        public ZWResponseDeleteMandant DeleteByToken(string mandantToken) => Post<ZWResponseDeleteMandant>(nameof(DeleteByToken), new { MandantToken = mandantToken });

        public MandantModel GetCurrent() => Post<MandantModel>(nameof(GetCurrent), null);

        /// <summary>
        /// The Guid is read straight from the response.
        /// </summary>
        public Guid GetIdByToken(string mandantToken) => Post<Guid>(nameof(GetIdByToken), new { MandantToken = mandantToken });

        /// <summary>
        /// The Mandant array itself is the body.
        /// </summary>
        public ICollection<string> Sync(MandantModel[] idmMandantModels) => Post<List<string>>(nameof(Sync), idmMandantModels);
    }

    public partial class MitarbeiterApiClient : ApiClientBase
    {
        public MitarbeiterApiClient(HttpClient httpClient) : base(httpClient) { }

        /// <summary>
        /// The flag is wrapped as IsActiveInZW beside PersonToken.
        /// </summary>
        public void ActivateMitarbeiter(string personToken, bool isActiveInZW) => Post(nameof(ActivateMitarbeiter), new { PersonToken = personToken, IsActiveInZW = isActiveInZW });

        public void AssignAbrechnungskreis(MitarbeiterAbrechnungskreisSetzenModel model) => Post(nameof(AssignAbrechnungskreis), model);

        /// <summary>
        /// Async with no result, so the returned Task only completes or fails; the operation name
        /// is a literal.
        /// </summary>
        public Task BulkSetManualBookingAsync(MitarbeiterBulkSetManualBookingRequestApiModel mitarbeiterBulkSetManualBookingRequestApiModel, CancellationToken cancellationToken = default) => PostAsync("BulkSetManualBooking", mitarbeiterBulkSetManualBookingRequestApiModel, cancellationToken);

        /// <summary>
        /// Wrapped as PersonenToken with an n, as in GetByToken, not PersonToken as in
        /// ActivateMitarbeiter.
        /// </summary>
        public ICollection<string> Delete(string personenToken) => Post<List<string>>(nameof(Delete), new { PersonenToken = personenToken });

        public MitarbeiterModel Edit(MitarbeiterModel editMitarbeiterModel) => Post<MitarbeiterModel>(nameof(Edit), editMitarbeiterModel);

        /// <summary>
        /// The Guid list goes as SelectedMitarbeiter beside Datum; the response is read as a
        /// string.
        /// </summary>
        public string Export(List<Guid> selectedMitarbeiter, DateTime datum) => Post<string>(nameof(Export), new { SelectedMitarbeiter = selectedMitarbeiter, Datum = datum });

        public MitarbeiterModel Get(Guid mitarbeiterId) => Post<MitarbeiterModel>(nameof(Get), new { MitarbeiterId = mitarbeiterId });

        /// <summary>
        /// Three values; the ForMitarbeitergruppe variant adds MitarbeiterGruppe between them.
        /// </summary>
        public ICollection<MitarbeiterModel> GetActualMitarbeiterByUserAndBySecurityRoles(bool isMitWaehlbarenMitarbeitern, bool isPersoenlich, string securityRoleToken) => Post<List<MitarbeiterModel>>(nameof(GetActualMitarbeiterByUserAndBySecurityRoles), new { IsMitWaehlbarenMitarbeitern = isMitWaehlbarenMitarbeitern, IsPersoenlich = isPersoenlich, SecurityRoleToken = securityRoleToken });

        public ICollection<MitarbeiterModel> GetActualMitarbeiterByUserAndBySecurityRolesForMitarbeitergruppe(bool isMitWaehlbarenMitarbeitern, bool isPersoenlich, string mitarbeiterGruppe, string securityRoleToken) => Post<List<MitarbeiterModel>>(nameof(GetActualMitarbeiterByUserAndBySecurityRolesForMitarbeitergruppe), new { IsMitWaehlbarenMitarbeitern = isMitWaehlbarenMitarbeitern, IsPersoenlich = isPersoenlich, MitarbeiterGruppe = mitarbeiterGruppe, SecurityRoleToken = securityRoleToken });

        public ICollection<MitarbeiterModel> GetAll() => Post<List<MitarbeiterModel>>(nameof(GetAll), null);

        /// <summary>
        /// Literal operation name and null body; the cancellation token is the only input.
        /// </summary>
        public Task<MitarbeiterGetAllActiveWithMitarbeiterkalenderAbrechnungsbedarfResponseApiModel> GetAllActiveWithMitarbeiterkalenderAbrechnungsbedarfAsync(CancellationToken cancellationToken = default) => PostAsync<MitarbeiterGetAllActiveWithMitarbeiterkalenderAbrechnungsbedarfResponseApiModel>("GetAllActiveWithMitarbeiterkalenderAbrechnungsbedarf", null, cancellationToken);

        /// <summary>
        /// Null body; reads a list of MitarbeiterRueckrechnungsdedarfModel.
        /// </summary>
        public ICollection<MitarbeiterRueckrechnungsdedarfModel> GetAllActiveWithRueckrechnungsbedarf() => Post<List<MitarbeiterRueckrechnungsdedarfModel>>(nameof(GetAllActiveWithRueckrechnungsbedarf), null);

        public ICollection<MitarbeiterUrlaubabrechnungsbedarfModel> GetAllActiveWithUrlaubabrechnungsbedarf() => Post<List<MitarbeiterUrlaubabrechnungsbedarfModel>>(nameof(GetAllActiveWithUrlaubabrechnungsbedarf), null);

        /// <summary>
        /// Only the two flags, without a security role token.
        /// </summary>
        public ICollection<MitarbeiterModel> GetAllByUserAndBySecurityRoles(bool isMitWaehlbarenMitarbeitern, bool isPersoenlich) => Post<List<MitarbeiterModel>>(nameof(GetAllByUserAndBySecurityRoles), new { IsMitWaehlbarenMitarbeitern = isMitWaehlbarenMitarbeitern, IsPersoenlich = isPersoenlich });

        public ICollection<MitarbeiterAssignmentModel> GetAllWithZWAssignments(bool isMitWaehlbarenMitarbeitern, bool isPersoenlich) => Post<List<MitarbeiterAssignmentModel>>(nameof(GetAllWithZWAssignments), new { IsMitWaehlbarenMitarbeitern = isMitWaehlbarenMitarbeitern, IsPersoenlich = isPersoenlich });

        public MitarbeiterModel GetByToken(string personenToken) => Post<MitarbeiterModel>(nameof(GetByToken), new { PersonenToken = personenToken });

        /// <summary>
        /// Null body; one employee is read.
        /// </summary>
        public MitarbeiterModel GetMitarbeiterByIdentmediumActualUser() => Post<MitarbeiterModel>(nameof(GetMitarbeiterByIdentmediumActualUser), null);

        public MitarbeiterAssignmentModel GetWithZWAssignments(Guid mitarbeiterId) => Post<MitarbeiterAssignmentModel>(nameof(GetWithZWAssignments), new { MitarbeiterId = mitarbeiterId });

        /// <summary>
        /// Three values in the body; reads a bool.
        /// </summary>
        public bool IsUserAuthorizedForMitarbeiter(Guid mitarbeiterId, bool isMitWaehlbarenMitarbeitern, bool isPersoenlich) => Post<bool>(nameof(IsUserAuthorizedForMitarbeiter), new { MitarbeiterId = mitarbeiterId, IsMitWaehlbarenMitarbeitern = isMitWaehlbarenMitarbeitern, IsPersoenlich = isPersoenlich });

        /// <summary>
        /// The CSV text is wrapped as CsvString and the parsed rows come back as a list.
        /// </summary>
        public ICollection<MitarbeiterImportExportModel> ParseImport(string csvString) => Post<List<MitarbeiterImportExportModel>>(nameof(ParseImport), new { CsvString = csvString });

        /// <summary>
        /// The Task has no result; the model is the body.
        /// </summary>
        public Task SetEnabledGPSTrackingAsync(MitarbeiterEnabledGPSTrackingSetzenModel model, CancellationToken cancellationToken = default) => PostAsync("SetEnabledGPSTracking", model, cancellationToken);

        public Task SetEnabledMessageAsync(MitarbeiterEnabledMessageSetzenModel model, CancellationToken cancellationToken = default) => PostAsync("SetEnabledMessage", model, cancellationToken);

        /// <summary>
        /// The array itself is the body; the string list result is returned as ICollection.
        /// </summary>
        public ICollection<string> Sync(MitarbeiterModel[] mitarbeiterModels) => Post<List<string>>(nameof(Sync), mitarbeiterModels);
    }

    public partial class MitarbeiterDatenhaltungApiClient : ApiClientBase
    {
        public MitarbeiterDatenhaltungApiClient(HttpClient httpClient) : base(httpClient) { }

        public ICollection<MitarbeiterDatenhaltungModel> GetAll() => Post<List<MitarbeiterDatenhaltungModel>>(nameof(GetAll), null);

        /// <summary>
        /// RefIdMitarbeiter and SelectedDateTime are wrapped together.
        /// </summary>
        public MitarbeiterBetriebszugehoerigkeitDatenhaltungModel GetCurrent(Guid refIdMitarbeiter, DateTime selectedDateTime) => Post<MitarbeiterBetriebszugehoerigkeitDatenhaltungModel>(nameof(GetCurrent), new { RefIdMitarbeiter = refIdMitarbeiter, SelectedDateTime = selectedDateTime });

        public RueckrechnungsdedarfModel GetMitarbeiterRueckrechnungsbedarf(Guid mitarbeiterId) => Post<RueckrechnungsdedarfModel>(nameof(GetMitarbeiterRueckrechnungsbedarf), new { MitarbeiterId = mitarbeiterId });

        /// <summary>
        /// Four values; AbgeschlossenBisDate is nullable, while both flags are always set.
        /// </summary>
        public MitarbeiterDatenhaltungSetAbgeschlossenBisResultModel SetAbgeschlossenBisDate(Guid refIdMitarbeiter, DateTime? abgeschlossenBisDate, bool isRuecksetzenAllowed, bool abschlussErzwingen) => Post<MitarbeiterDatenhaltungSetAbgeschlossenBisResultModel>(nameof(SetAbgeschlossenBisDate), new { RefIdMitarbeiter = refIdMitarbeiter, AbgeschlossenBisDate = abgeschlossenBisDate, IsRuecksetzenAllowed = isRuecksetzenAllowed, AbschlussErzwingen = abschlussErzwingen });
    }

    public partial class MitarbeiterEingabefeldwertApiClient : ApiClientBase
    {
        public MitarbeiterEingabefeldwertApiClient(HttpClient httpClient) : base(httpClient) { }

        /// <summary>
        /// Add and Edit return ZWResultModel, while Delete returns nothing.
        /// </summary>
        public ZWResultModel Add(MitarbeiterEingabefeldAddRequestApiModel apiRequest) => Post<ZWResultModel>(nameof(Add), apiRequest);

        public void Delete(MitarbeiterEingabefeldwertDeleteRequestApiModel apiRequest) => Post(nameof(Delete), apiRequest);

        public ZWResultModel Edit(MitarbeiterEingabefeldwertEditRequestApiModel apiRequest) => Post<ZWResultModel>(nameof(Edit), apiRequest);

        public MitarbeiterEingabefeldwertGetResponseApiModel Get(Guid id) => Post<MitarbeiterEingabefeldwertGetResponseApiModel>(nameof(Get), new { Id = id });

        public MitarbeiterEingabefeldwertGetAllForMitarbeiterResponseApiModel GetAllForMitarbeiter(Guid refIdMitarbeiter) => Post<MitarbeiterEingabefeldwertGetAllForMitarbeiterResponseApiModel>(nameof(GetAllForMitarbeiter), new { RefIdMitarbeiter = refIdMitarbeiter });
    }

    public partial class MitarbeiterMitarbeiterkategorieApiClient : ApiClientBase
    {
        public MitarbeiterMitarbeiterkategorieApiClient(HttpClient httpClient) : base(httpClient) { }

        public MitarbeiterMitarbeiterkategorieModel Add(MitarbeiterMitarbeiterkategorieModel mitarbeiterMitarbeiterkategorieModel) => Post<MitarbeiterMitarbeiterkategorieModel>(nameof(Add), mitarbeiterMitarbeiterkategorieModel);

        /// <summary>
        /// AssignMitarbeiterkategorie and RemoveMitarbeiterkategorie send the same assignment model
        /// to different operations.
        /// </summary>
        public void AssignMitarbeiterkategorie(MitarbeiterMitarbeiterkategorieAssignmentModel model) => Post(nameof(AssignMitarbeiterkategorie), model);

        /// <summary>
        /// Wrapped under the long name MitarbeiterMitarbeiterkategorieId.
        /// </summary>
        public void Delete(Guid mitarbeiterMitarbeiterkategorieId) => Post(nameof(Delete), new { MitarbeiterMitarbeiterkategorieId = mitarbeiterMitarbeiterkategorieId });

        public MitarbeiterMitarbeiterkategorieModel Edit(MitarbeiterMitarbeiterkategorieModel mitarbeiterMitarbeiterkategorieModel) => Post<MitarbeiterMitarbeiterkategorieModel>(nameof(Edit), mitarbeiterMitarbeiterkategorieModel);

        public MitarbeiterMitarbeiterkategorieModel Get(Guid mitarbeiterMitarbeiterkategorieId) => Post<MitarbeiterMitarbeiterkategorieModel>(nameof(Get), new { MitarbeiterMitarbeiterkategorieId = mitarbeiterMitarbeiterkategorieId });

        /// <summary>
        /// The date is wrapped as Date.
        /// </summary>
        public ICollection<MitarbeiterMitarbeiterkategorieModel> GetAllForDate(DateTime date) => Post<List<MitarbeiterMitarbeiterkategorieModel>>(nameof(GetAllForDate), new { Date = date });

        public ICollection<MitarbeiterMitarbeiterkategorieModel> GetAllForMitarbeiter(Guid refIdMitarbeiter) => Post<List<MitarbeiterMitarbeiterkategorieModel>>(nameof(GetAllForMitarbeiter), new { RefIdMitarbeiter = refIdMitarbeiter });

        public void RemoveMitarbeiterkategorie(MitarbeiterMitarbeiterkategorieAssignmentModel model) => Post(nameof(RemoveMitarbeiterkategorie), model);
    }

    public partial class MitarbeiterNeustartApiClient : ApiClientBase
    {
        public MitarbeiterNeustartApiClient(HttpClient httpClient) : base(httpClient) { }

        /// <summary>
        /// Returns nothing; the Neustart model is the body.
        /// </summary>
        public void Neustart(MitarbeiterNeustartModel neustartModel) => Post(nameof(Neustart), neustartModel);
    }

    public partial class MitarbeiterSummenApiClient : ApiClientBase
    {
        public MitarbeiterSummenApiClient(HttpClient httpClient) : base(httpClient) { }

        /// <summary>
        /// Six values in one object; the flag is named IsMitWaehlbaren here, not
        /// IsMitWaehlbarenMitarbeitern as in the Korrekturbedarf calls.
        /// </summary>
        public ICollection<MitarbeiterSummenModel> GetSummen(DateTime datumVon, DateTime datumBis, bool isMitWaehlbaren, bool isPersoenlich, string mitarbeiterGruppe, string securityRoleTokenForGruppen) => Post<List<MitarbeiterSummenModel>>(nameof(GetSummen), new { DatumVon = datumVon, DatumBis = datumBis, IsMitWaehlbaren = isMitWaehlbaren, IsPersoenlich = isPersoenlich, MitarbeiterGruppe = mitarbeiterGruppe, SecurityRoleTokenForGruppen = securityRoleTokenForGruppen });

        /// <summary>
        /// Only the token, wrapped as SecurityRoleTokenForGruppen.
        /// </summary>
        public MitarbeiterSummenUebersichtModel GetUebersicht(string securityRoleTokenForGruppen) => Post<MitarbeiterSummenUebersichtModel>(nameof(GetUebersicht), new { SecurityRoleTokenForGruppen = securityRoleTokenForGruppen });
    }

    public partial class MitarbeitergruppeApiClient : ApiClientBase
    {
        public MitarbeitergruppeApiClient(HttpClient httpClient) : base(httpClient) { }

        /// <summary>
        /// Wrapped as SecurityRoleToken.
        /// </summary>
        public ICollection<MitarbeitergruppeModel> GetAllByActualUser(string securityRoleToken) => Post<List<MitarbeitergruppeModel>>(nameof(GetAllByActualUser), new { SecurityRoleToken = securityRoleToken });
    }

    public partial class MitarbeiterkalenderAbrechnungsbedarfApiClient : ApiClientBase
    {
        public MitarbeiterkalenderAbrechnungsbedarfApiClient(HttpClient httpClient) : base(httpClient) { }

        /// <summary>
        /// GetMany and GetManyAsync call the same operation with the same request type; the async
        /// one passes the name as a literal so the Async suffix stays out.
        /// </summary>
        public MitarbeiterkalenderAbrechnungsbedarfGetManyResponseApiModel GetMany(MitarbeiterkalenderAbrechnungsbedarfGetManyRequestApiModel apiRequest) => Post<MitarbeiterkalenderAbrechnungsbedarfGetManyResponseApiModel>(nameof(GetMany), apiRequest);

        /// <summary>
        /// The token is optional, and the default token never signals cancellation.
        /// </summary>
        public Task<MitarbeiterkalenderAbrechnungsbedarfGetManyResponseApiModel> GetManyAsync(MitarbeiterkalenderAbrechnungsbedarfGetManyRequestApiModel apiRequest, CancellationToken cancellationToken = default) => PostAsync<MitarbeiterkalenderAbrechnungsbedarfGetManyResponseApiModel>("GetMany", apiRequest, cancellationToken);
    }

    public partial class MitarbeiterkalenderApiClient : ApiClientBase
    {
        public MitarbeiterkalenderApiClient(HttpClient httpClient) : base(httpClient) { }

        /// <summary>
        /// Update and UpdateAsync send the same request to the same Update operation.
        /// </summary>
        public void Update(MitarbeiterkalenderUpdateRequestApiModel apiRequest) => Post(nameof(Update), apiRequest);

        public Task UpdateAsync(MitarbeiterkalenderUpdateRequestApiModel apiRequest, CancellationToken cancellationToken = default) => PostAsync("Update", apiRequest, cancellationToken);
    }

    public partial class MitarbeiterkategorieApiClient : ApiClientBase
    {
        public MitarbeiterkategorieApiClient(HttpClient httpClient) : base(httpClient) { }

        public MitarbeiterkategorieModel Add(MitarbeiterkategorieModel mitarbeiterkategorieModel) => Post<MitarbeiterkategorieModel>(nameof(Add), mitarbeiterkategorieModel);

        public void Delete(Guid mitarbeiterkategorieId) => Post(nameof(Delete), new { MitarbeiterkategorieId = mitarbeiterkategorieId });

        public MitarbeiterkategorieModel Edit(MitarbeiterkategorieModel mitarbeiterkategorieModel) => Post<MitarbeiterkategorieModel>(nameof(Edit), mitarbeiterkategorieModel);

        public bool ExistsKuerzel(string mitarbeiterkategorieKuerzel, Guid? excludedGuid) => Post<bool>(nameof(ExistsKuerzel), new { MitarbeiterkategorieKuerzel = mitarbeiterkategorieKuerzel, ExcludedGuid = excludedGuid });

        public bool ExistsName(string mitarbeiterkategorieName, Guid? excludedGuid) => Post<bool>(nameof(ExistsName), new { MitarbeiterkategorieName = mitarbeiterkategorieName, ExcludedGuid = excludedGuid });

        public MitarbeiterkategorieModel Get(Guid id) => Post<MitarbeiterkategorieModel>(nameof(Get), new { Id = id });

        public ICollection<MitarbeiterkategorieModel> GetAll() => Post<List<MitarbeiterkategorieModel>>(nameof(GetAll), null);

        /// <summary>
        /// Null body, like GetAll; only the operation differs.
        /// </summary>
        public ICollection<MitarbeiterkategorieModel> GetAllWithAssignments() => Post<List<MitarbeiterkategorieModel>>(nameof(GetAllWithAssignments), null);
    }

    public partial class ZeitkontoApiClient : ApiClientBase
    {
        public ZeitkontoApiClient(HttpClient httpClient) : base(httpClient) { }

        public ZeitkontoModel Get(Guid id) => Post<ZeitkontoModel>(nameof(Get), new { Id = id });

        /// <summary>
        /// All four list calls send null and differ only in operation name.
        /// </summary>
        public ICollection<ZeitkontoModel> GetAll() => Post<List<ZeitkontoModel>>(nameof(GetAll), null);

        public ICollection<ZeitkontoModel> GetAllForFehlzeitArt() => Post<List<ZeitkontoModel>>(nameof(GetAllForFehlzeitArt), null);

        public ICollection<ZeitkontoModel> GetAllForZeitkontoAmpel() => Post<List<ZeitkontoModel>>(nameof(GetAllForZeitkontoAmpel), null);

        public ICollection<ZeitkontoModel> GetAllWithRueckrechnen() => Post<List<ZeitkontoModel>>(nameof(GetAllWithRueckrechnen), null);
    }

    public partial class ZeitkontoBuchungApiClient : ApiClientBase
    {
        public ZeitkontoBuchungApiClient(HttpClient httpClient) : base(httpClient) { }

        /// <summary>
        /// Returns nothing; AddWorkflowKontobuchungAsync returns a result model instead.
        /// </summary>
        public void Add(ZeitkontoBuchungModel zeitkontoBuchungModel) => Post(nameof(Add), zeitkontoBuchungModel);

        /// <summary>
        /// Literal AddWorkflowKontobuchung.
        /// </summary>
        public Task<AddWorkflowKontobuchungResultModel> AddWorkflowKontobuchungAsync(WorkflowZeitkontobuchungModel model, CancellationToken cancellationToken = default) => PostAsync<AddWorkflowKontobuchungResultModel>("AddWorkflowKontobuchung", model, cancellationToken);

        /// <summary>
        /// Wrapped as ZeitkontoBuchungId.
        /// </summary>
        public void Delete(Guid zeitkontoBuchungId) => Post(nameof(Delete), new { ZeitkontoBuchungId = zeitkontoBuchungId });

        /// <summary>
        /// Sends EintragToken only, without the EintragType that
        /// ArbeitsKalenderAntragApiClient.DeleteByTokenAsync adds.
        /// </summary>
        public Task<ZWResultModel> DeleteByTokenAsync(string eintragToken, CancellationToken cancellationToken = default) => PostAsync<ZWResultModel>("DeleteByToken", new { EintragToken = eintragToken }, cancellationToken);

        /// <summary>
        /// The request object is the body.
        /// </summary>
        public ICollection<ZeitkontoBuchungModel> GetAll(ZwRequestGetAllZeitkontoBuchungen request) => Post<List<ZeitkontoBuchungModel>>(nameof(GetAll), request);

        /// <summary>
        /// buchungType is non-nullable here but nullable in GetUebersichtModel; both wrap the
        /// Zeitraum as AuswahlZeitraum.
        /// </summary>
        public ZeitkontoBuchungGridModel GetGridModel(SelectedMitarbeiterZeitraumModel auswahlZeitraum, string buchungType) => Post<ZeitkontoBuchungGridModel>(nameof(GetGridModel), new { AuswahlZeitraum = auswahlZeitraum, BuchungType = buchungType });

        /// <summary>
        /// The string? annotation allows null, which is set on the body object as BuchungType.
        /// </summary>
        public ZeitkontoBuchungUebersichtModel GetUebersichtModel(SelectedMitarbeiterZeitraumModel auswahlZeitraum, string? buchungType) => Post<ZeitkontoBuchungUebersichtModel>(nameof(GetUebersichtModel), new { AuswahlZeitraum = auswahlZeitraum, BuchungType = buchungType });

        public Task<ZWResultModel> SetWorkflowStatusByTokenAsync(SetWorkflowStatusRequestModel model, CancellationToken cancellationToken = default) => PostAsync<ZWResultModel>("SetWorkflowStatusByToken", model, cancellationToken);

        /// <summary>
        /// Wrapped as RefIdZeitkontoBuchung.
        /// </summary>
        public AntragValidationResultModel ValidateDeleteZeitkontoBuchungAntrag(Guid refIdZeitkontoBuchung) => Post<AntragValidationResultModel>(nameof(ValidateDeleteZeitkontoBuchungAntrag), new { RefIdZeitkontoBuchung = refIdZeitkontoBuchung });

        public AntragValidationResultModel ValidateZeitkontoBuchungAntrag(ZeitkontoBuchungAntragModel model) => Post<AntragValidationResultModel>(nameof(ValidateZeitkontoBuchungAntrag), model);
    }

    public partial class ZuschlagprofilApiClient : ApiClientBase
    {
        public ZuschlagprofilApiClient(HttpClient httpClient) : base(httpClient) { }

        public ZuschlagprofilModel Add(ZuschlagprofilModel addModel) => Post<ZuschlagprofilModel>(nameof(Add), addModel);

        public void Delete(Guid id) => Post(nameof(Delete), new { Id = id });

        public ZuschlagprofilModel Edit(ZuschlagprofilModel editModel) => Post<ZuschlagprofilModel>(nameof(Edit), editModel);

        /// <summary>
        /// Name plus the nullable ExcludedGuid.
        /// </summary>
        public bool ExistsName(string name, Guid? excludedGuid) => Post<bool>(nameof(ExistsName), new { Name = name, ExcludedGuid = excludedGuid });

        public ZuschlagprofilModel Get(Guid id) => Post<ZuschlagprofilModel>(nameof(Get), new { Id = id });

        public ICollection<ZuschlagprofilModel> GetAll() => Post<List<ZuschlagprofilModel>>(nameof(GetAll), null);
    }

    public partial class ZuschlagprofilIntervallApiClient : ApiClientBase
    {
        public ZuschlagprofilIntervallApiClient(HttpClient httpClient) : base(httpClient) { }

        public ZuschlagprofilIntervallModel Add(ZuschlagprofilIntervallModel addModel) => Post<ZuschlagprofilIntervallModel>(nameof(Add), addModel);

        public void Delete(Guid id) => Post(nameof(Delete), new { Id = id });

        public ZuschlagprofilIntervallModel Edit(ZuschlagprofilIntervallModel editModel) => Post<ZuschlagprofilIntervallModel>(nameof(Edit), editModel);

        /// <summary>
        /// Same body shape as ZuschlagprofilApiClient.ExistsName, under a different client.
        /// </summary>
        public bool ExistsName(string name, Guid? excludedGuid) => Post<bool>(nameof(ExistsName), new { Name = name, ExcludedGuid = excludedGuid });

        public ZuschlagprofilIntervallModel Get(Guid id) => Post<ZuschlagprofilIntervallModel>(nameof(Get), new { Id = id });

        /// <summary>
        /// Null body.
        /// </summary>
        public ZuschlagprofilIntervallEditModel GetEditModel() => Post<ZuschlagprofilIntervallEditModel>(nameof(GetEditModel), null);

        /// <summary>
        /// Wrapped as RefIdZuschlagprofil.
        /// </summary>
        public ZuschlagprofilIntervallUebersichtModel GetUebersicht(Guid refIdZuschlagprofil) => Post<ZuschlagprofilIntervallUebersichtModel>(nameof(GetUebersicht), new { RefIdZuschlagprofil = refIdZuschlagprofil });
    }

    public partial class ZwPUBLICApiClient : ApiClientBase
    {
        /// <summary>
        /// Every call here sends its argument as the body, except GetZeiterfassungsgeraet,
        /// GetZeiterfassungsgeraetV2 and IsMandantActive, which wrap one string, and the two
        /// GetAllZeiterfassungsgeraet calls and GetAllZeiterfassungsgeraeteForTServiceSync, which
        /// send null.
        /// </summary>
        public ZwPUBLICApiClient(HttpClient httpClient) : base(httpClient) { }

        /// <summary>
        /// Returns nothing; the request is the body.
        /// </summary>
        public void AddEreignisse(ZwRequestAddEreignisse request) => Post(nameof(AddEreignisse), request);

        /// <summary>
        /// The response is read as a string.
        /// </summary>
        public string AddExternalTokenForZeiterfassungsgeraet(ZwRequestAddExternalTokenForZeiterfassungsgeraet request) => Post<string>(nameof(AddExternalTokenForZeiterfassungsgeraet), request);

        /// <summary>
        /// The V2 variant takes and returns dedicated API models, where the first version returns a
        /// bare string.
        /// </summary>
        public ZwAddExternalTokenForZeiterfassungsgeraetResponseApiModel AddExternalTokenForZeiterfassungsgeraetV2(ZwAddExternalTokenForZeiterfassungsgeraetRequestApiModel request) => Post<ZwAddExternalTokenForZeiterfassungsgeraetResponseApiModel>(nameof(AddExternalTokenForZeiterfassungsgeraetV2), request);

        public string AddMATForZeiterfassungsgeraet(ZwRequestAddMATForZeiterfassungsgeraet request) => Post<string>(nameof(AddMATForZeiterfassungsgeraet), request);

        /// <summary>
        /// Takes the same request type as AddMATForZeiterfassungsgeraet; only the V2 operation name
        /// differs.
        /// </summary>
        public string AddMATForZeiterfassungsgeraetV2(ZwRequestAddMATForZeiterfassungsgeraet request) => Post<string>(nameof(AddMATForZeiterfassungsgeraetV2), request);

        public void AddMitarbeiterMitarbeiterkategorien(ZwRequestAddMitarbeiterMitarbeiterkategorien request) => Post(nameof(AddMitarbeiterMitarbeiterkategorien), request);

        public void DeleteEreignisse(ZwRequestDeleteEreignisse request) => Post(nameof(DeleteEreignisse), request);

        public void DeleteExternalTokenForZeiterfassungsgeraet(ZwRequestDeleteExternalTokenForZeiterfassungsgeraet request) => Post(nameof(DeleteExternalTokenForZeiterfassungsgeraet), request);

        public void DeleteMATForZeiterfassungsgeraet(ZwRequestDeleteMATForZeiterfassungsgeraet request) => Post(nameof(DeleteMATForZeiterfassungsgeraet), request);

        /// <summary>
        /// Same request type as DeleteMATForZeiterfassungsgeraet, sent to the V2 operation.
        /// </summary>
        public void DeleteMATForZeiterfassungsgeraetV2(ZwRequestDeleteMATForZeiterfassungsgeraet request) => Post(nameof(DeleteMATForZeiterfassungsgeraetV2), request);

        public bool ExistsZeiterfassungsgeraetForUser(ZwRequestExistsZeiterfassungsgeraetForUser request) => Post<bool>(nameof(ExistsZeiterfassungsgeraetForUser), request);

        /// <summary>
        /// Async twin of ExistsZeiterfassungsgeraetForUser, with the same operation name and
        /// request; the name is a literal.
        /// </summary>
        public Task<bool> ExistsZeiterfassungsgeraetForUserAsync(ZwRequestExistsZeiterfassungsgeraetForUser request, CancellationToken cancellationToken = default) => PostAsync<bool>("ExistsZeiterfassungsgeraetForUser", request, cancellationToken);

        public ICollection<ZwZeiterfassungsgeraetModel> GetAllZeiterfassungsgeraet() => Post<List<ZwZeiterfassungsgeraetModel>>(nameof(GetAllZeiterfassungsgeraet), null);

        /// <summary>
        /// Null body, like the first version; both read lists of ZwZeiterfassungsgeraetModel.
        /// </summary>
        public ICollection<ZwZeiterfassungsgeraetModel> GetAllZeiterfassungsgeraetV2() => Post<List<ZwZeiterfassungsgeraetModel>>(nameof(GetAllZeiterfassungsgeraetV2), null);

        /// <summary>
        /// Null body; reads assignment models rather than device models.
        /// </summary>
        public ICollection<ZeiterfassungsgeraetAssignmentModel> GetAllZeiterfassungsgeraeteForTServiceSync() => Post<List<ZeiterfassungsgeraetAssignmentModel>>(nameof(GetAllZeiterfassungsgeraeteForTServiceSync), null);

        public ICollection<EreignisModel> GetEreignisse(ZwRequestGetEreignisse request) => Post<List<EreignisModel>>(nameof(GetEreignisse), request);

        public ZwZeiterfassungsgeraetModel GetZeiterfassungsgeraet(string zeiterfassungsgeraetToken) => Post<ZwZeiterfassungsgeraetModel>(nameof(GetZeiterfassungsgeraet), new { ZeiterfassungsgeraetToken = zeiterfassungsgeraetToken });

        /// <summary>
        /// Wraps the token as ZeiterfassungsgeraetToken, exactly like the first version.
        /// </summary>
        public ZwZeiterfassungsgeraetModel GetZeiterfassungsgeraetV2(string zeiterfassungsgeraetToken) => Post<ZwZeiterfassungsgeraetModel>(nameof(GetZeiterfassungsgeraetV2), new { ZeiterfassungsgeraetToken = zeiterfassungsgeraetToken });

        public ICollection<ZwZeitpaarModel> GetZeitpaare(ZwRequestGetZeitpaare request) => Post<List<ZwZeitpaarModel>>(nameof(GetZeitpaare), request);

        /// <summary>
        /// The list itself is the body.
        /// </summary>
        public void ImportFehlzeitArten(List<FehlzeitArtModel> fehlzeitArtModels) => Post(nameof(ImportFehlzeitArten), fehlzeitArtModels);

        public void ImportLookup(LookupModel lookupModel) => Post(nameof(ImportLookup), lookupModel);

        public void ImportMitarbeiterkategorien(ZwRequestImportMitarbeiterkategorien request) => Post(nameof(ImportMitarbeiterkategorien), request);

        /// <summary>
        /// Wrapped as MandantToken; the response is a bare bool.
        /// </summary>
        public bool IsMandantActive(string mandantToken) => Post<bool>(nameof(IsMandantActive), new { MandantToken = mandantToken });
    }
}
