// The generated models of the ZW service that the wrappers in ZW.Client use (written by hand). Models whose
// members no wrapper reads or sets are kept empty.

using System;
using System.Collections.Generic;

namespace ZW.Service.NSwag
{
    public partial class AddWorkflowKontobuchungResultModel { }

    public partial class ArbeitsKalenderEintragCreateDataModel { }

    public partial class ArbeitsKalenderEintragModel { }

    public partial class BaseApiModel { }

    public partial class BuchungTasteModel { }

    public partial class BuchungaktionMitarbeiterkategorieModel { }

    public partial class BuchungaktionModel { }

    public partial class ComputeKorrekturbedarfRequestModel
    {
        /// <summary>
        /// A plain string that is null until it is set; nothing in this model checks it.
        /// </summary>
        public string PersonToken { get; set; }

        /// <summary>
        /// Von and Bis are non-nullable DateTime values, so an unset one holds DateTime.MinValue
        /// rather than null, with Kind Unspecified.
        /// </summary>
        public DateTime Von { get; set; }

        /// <summary>
        /// Nothing in the model makes sure that Bis falls on or after Von.
        /// </summary>
        public DateTime Bis { get; set; }
    }

    public partial class DatenhaltungModel { }

    public partial class DefaultModel { }

    public partial class DienstAddWorkflowRequestApiModel
    {
        public DienstEinteilungWorkflowApiModel Dienst { get; set; }
    }

    public partial class DienstEinteilungAddWorkflowResultModel { }

    public partial class DienstEinteilungPlanzeitIntervalApiModel { }

    public partial class DienstSetWorkflowStatusByTokenRequestApiModel { }

    public partial class DienstplanungDienstMitarbeiterModel { }

    public partial class DienstplanungDienstModel { }

    public partial class DienstplanungDienstPersoenlichModel { }

    public partial class DienstplanungSendErinnerungFreierDienstRequestApiModel { }

    public partial class EingabefeldModel { }

    public partial class EingabefolgeModel { }

    public partial class EingabeschrittModel { }

    public partial class EreignisGetAllEreignisStandortApiResponseModel { }

    public partial class EreignisValueModel { }

    public partial class FehlzeitArtMitarbeiterkategorieModel { }

    public partial class FehlzeitArtModel { }

    public partial class GridSettingsAddRequestApiModel
    {
        /// <summary>
        /// GridSettingsModel is also the type of the add response and the edit request, so settings
        /// returned by an add can be sent back in an edit without any conversion.
        /// </summary>
        public GridSettingsModel Settings { get; set; }
    }

    public partial class GridSettingsAddResponseApiModel
    {
        public GridSettingsModel Settings { get; set; }
    }

    public partial class GridSettingsDeleteRequestApiModel
    {
        /// <summary>
        /// Guid is a value type, so this identifier can never be null.
        /// </summary>
        public Guid Id { get; set; }
    }

    public partial class GridSettingsEditRequestApiModel
    {
        public GridSettingsModel Settings { get; set; }
    }

    public partial class GridSettingsModel { }

    public partial class KalenderEintragAddBereitschaftRequestApiModel { }

    public partial class KalenderEintragAddBereitschaftResponseApiModel { }

    public partial class KalenderEintragEditBereitschaftRequestApiModel { }

    public partial class KalenderEintragEditBereitschaftResponseApiModel { }

    public partial class KalenderEintragEditRequestApiModel { }

    public partial class KalenderEintragFehlzeitWorkflowApiModel { }

    public partial class KalenderEintragFehlzeitWorkflowModel { }

    public partial class KalenderEintragGetRequestApiModel { }

    public partial class KalenderEintragGetResponseApiModel { }

    public partial class KalenderEintragTagesmodellWorkflowApiModel { }

    public partial class KalenderEintragTagesmodellWorkflowModel { }

    public partial class KalenderExistingEintraegeResultModel { }

    public partial class KalenderExportCreateModel { }

    public partial class KalenderExportModel { }

    public partial class KalenderExportformatEintragCreateModel { }

    public partial class KalenderExportformatEintragModel { }

    public partial class KalenderExportformatModel { }

    public partial class KontoinformationMitarbeiterModel { }

    public partial class KontoinformationMitarbeiterkategorieAssignUebersichtModel { }

    public partial class KontoinformationMitarbeiterkategorieModel { }

    public partial class KontoinformationMitarbeiterkategorieUebersichtModel { }

    public partial class KontoinformationModel { }

    public partial class KorrekturbedarfModel { }

    public partial class KorrekturbedarfUebersichtModel { }

    public partial class KorrekturbedarfsmeldungMitarbeiterkategorieAssignUebersichtModel { }

    public partial class KorrekturbedarfsmeldungMitarbeiterkategorieModel { }

    public partial class KorrekturbedarfsmeldungMitarbeiterkategorieUebersichtModel { }

    public partial class KorrekturbedarfsmeldungModel { }

    public partial class KorrekturbedarfsmeldungQuittierungModel { }

    public partial class LookupModel { }

    public partial class LookupWertModel { }

    public partial class MandantModel { }

    public partial class MitarbeiterAbrechnungskreisSetzenModel { }

    public partial class MitarbeiterAssignmentModel { }

    public partial class MitarbeiterBetriebszugehoerigkeitDatenhaltungModel { }

    public partial class MitarbeiterBulkSetManualBookingRequestApiModel
    {
        /// <summary>
        /// A null array and an empty array are different values here.
        /// </summary>
        public Guid[] RefIdMitarbeits { get; set; }

        /// <summary>
        /// One flag covers every id in RefIdMitarbeits, so turning manual booking on for some ids
        /// and off for others takes two requests.
        /// </summary>
        public bool EnabledManualBooking { get; set; }
    }

    public partial class MitarbeiterDatenhaltungModel { }

    public partial class MitarbeiterDatenhaltungSetAbgeschlossenBisResultModel { }

    public partial class MitarbeiterEingabefeldAddRequestApiModel
    {
        /// <summary>
        /// The add request and the edit request wrap the same MitarbeiterEingabefeldwertApiModel
        /// type.
        /// </summary>
        public MitarbeiterEingabefeldwertApiModel MitarbeiterEingabefeldwert { get; set; }
    }

    public partial class MitarbeiterEingabefeldwertApiModel { }

    public partial class MitarbeiterEingabefeldwertDeleteRequestApiModel
    {
        public Guid Id { get; set; }
    }

    public partial class MitarbeiterEingabefeldwertEditRequestApiModel
    {
        public MitarbeiterEingabefeldwertApiModel MitarbeiterEingabefeldwert { get; set; }
    }

    public partial class MitarbeiterEingabefeldwertGetAllForMitarbeiterResponseApiModel { }

    public partial class MitarbeiterEingabefeldwertGetResponseApiModel { }

    public partial class MitarbeiterEnabledGPSTrackingSetzenModel { }

    public partial class MitarbeiterEnabledMessageSetzenModel { }

    public partial class MitarbeiterGetAllActiveWithMitarbeiterkalenderAbrechnungsbedarfResponseApiModel { }

    public partial class MitarbeiterImportExportModel { }

    public partial class MitarbeiterMitarbeiterkategorieAssignmentModel { }

    public partial class MitarbeiterMitarbeiterkategorieModel { }

    public partial class MitarbeiterModel
    {
        /// <summary>
        /// Among the MitarbeiterModel members, only Id, LastChange and the two flags are value
        /// types; every string member is null until it is set.
        /// </summary>
        public Guid Id { get; set; }

        public string MandantToken { get; set; }

        /// <summary>
        /// Being non-nullable, this cannot express "never changed"; an unset value reads as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime LastChange { get; set; }

        public string LastModifier { get; set; }

        public string Comment { get; set; }

        public string PersonToken { get; set; }

        public string Personalnummer { get; set; }

        public string Vorname { get; set; }

        public string Nachname { get; set; }

        public string DisplayName { get; set; }

        public string Title { get; set; }

        public string Salutation { get; set; }

        /// <summary>
        /// Declared as an interface, so a List, a HashSet or any other collection of strings can be
        /// assigned; it stays null until something sets it.
        /// </summary>
        public ICollection<string> Categories { get; set; }

        /// <summary>
        /// Each of the two flags defaults to false, so a model that is built but not filled in
        /// reports an inactive user who is also not active in ZW.
        /// </summary>
        public bool IsUserActive { get; set; }

        public bool IsActiveInZW { get; set; }
    }

    public partial class MitarbeiterNeustartModel { }

    public partial class MitarbeiterRueckrechnungsdedarfModel { }

    public partial class MitarbeiterSummenModel { }

    public partial class MitarbeiterSummenUebersichtModel { }

    public partial class MitarbeiterUrlaubabrechnungsbedarfModel { }

    public partial class MitarbeitergruppeModel { }

    public partial class MitarbeiterkalenderAbrechnungsbedarfGetManyRequestApiModel { }

    public partial class MitarbeiterkalenderAbrechnungsbedarfGetManyResponseApiModel { }

    public partial class MitarbeiterkategorieModel { }

    public partial class RueckrechnungsdedarfModel { }

    public partial class SelectedZeitraumModel { }

    public partial class StandardKorrekturbedarfsmeldungModel { }

    public partial class SummaryEntryModel { }

    public partial class WorkflowZeitkontobuchungModel { }

    public partial class ZWRequestCopyMandant
    {
        /// <summary>
        /// MandantToken and NewMandantToken are two independent strings; nothing here checks that
        /// they differ.
        /// </summary>
        public string MandantToken { get; set; }

        public string NewMandantToken { get; set; }

        /// <summary>
        /// Declared as a string, not a number, so the model does not check or interpret it.
        /// </summary>
        public string TokenOffset { get; set; }

        public string MandantName { get; set; }

        public string MandantKurzname { get; set; }

        /// <summary>
        /// Defaults to false, so a copy request that never sets this field carries false.
        /// </summary>
        public bool IsActive { get; set; }

        public string PersonDisplayPattern { get; set; }
    }

    public partial class ZWResponseDeleteMandant
    {
        /// <summary>
        /// Success defaults to false, and Messages stays null unless it is assigned, so callers
        /// reading it must allow for null.
        /// </summary>
        public bool Success { get; set; }

        public ICollection<string> Messages { get; set; }
    }

    public partial class ZWResultModel { }

    public partial class ZeiterfassungsgeraetAssignmentModel { }

    public partial class ZeitkontoBuchungAntragModel { }

    public partial class ZeitkontoBuchungGridModel { }

    public partial class ZeitkontoBuchungModel { }

    public partial class ZeitkontoBuchungUebersichtModel { }

    public partial class ZeitkontoModel { }

    public partial class ZuschlagprofilIntervallEditModel { }

    public partial class ZuschlagprofilIntervallModel { }

    public partial class ZuschlagprofilIntervallUebersichtModel { }

    public partial class ZuschlagprofilModel { }

    public partial class ZwAddEreignisModel { }

    public partial class ZwAddExternalTokenForZeiterfassungsgeraetRequestApiModel
    {
        /// <summary>
        /// The request model carries three strings; the matching response model returns only
        /// ExternalToken.
        /// </summary>
        public string ZeiterfassungsgeraetToken { get; set; }

        public string ExternalToken { get; set; }

        public string Variant { get; set; }
    }

    public partial class ZwAddExternalTokenForZeiterfassungsgeraetResponseApiModel
    {
        public string ExternalToken { get; set; }
    }

    public partial class ZwRequestAddEreignisse
    {
        /// <summary>
        /// A null collection and an empty collection are different values for the caller.
        /// </summary>
        public ICollection<ZwAddEreignisModel> Ereignisse { get; set; }
    }

    public partial class ZwRequestAddExternalTokenForZeiterfassungsgeraet
    {
        public string ZeiterfassungsgeraetToken { get; set; }

        public string ExternalToken { get; set; }
    }

    public partial class ZwRequestAddMATForZeiterfassungsgeraet
    {
        public string ZeiterfassungsgeraetToken { get; set; }

        public string MandantAccessToken { get; set; }

        public string ExternalToken { get; set; }
    }

    public partial class ZwRequestAddMitarbeiterMitarbeiterkategorien
    {
        public ICollection<MitarbeiterMitarbeiterkategorieModel> MitarbeiterMitarbeiterkategorien { get; set; }
    }

    public partial class ZwRequestDeleteEreignisse
    {
        /// <summary>
        /// The ids are Guids, so no single entry can be null, although the collection itself can
        /// be.
        /// </summary>
        public ICollection<Guid> Ids { get; set; }
    }

    public partial class ZwRequestDeleteExternalTokenForZeiterfassungsgeraet
    {
        public string ZeiterfassungsgeraetToken { get; set; }
    }

    public partial class ZwRequestDeleteMATForZeiterfassungsgeraet
    {
        public string ZeiterfassungsgeraetToken { get; set; }
    }

    public partial class ZwRequestExistsZeiterfassungsgeraetForUser
    {
        /// <summary>
        /// ZeiterfassungsgeraetTypKategorieEnum declares no members, so a value can only be made by
        /// casting an integer; the default is 0.
        /// </summary>
        public ZeiterfassungsgeraetTypKategorieEnum GeraeteTyp { get; set; }

        public string UserToken { get; set; }
    }

    public partial class ZwRequestGetAllZeitkontoBuchungen
    {
        public SelectedMitarbeiterZeitraumModel PersonTimespan { get; set; }

        public string BuchungType { get; set; }
    }

    public partial class ZwRequestGetEreignisse
    {
        /// <summary>
        /// Both time filters are nullable, so null here can mean that no filter is set.
        /// </summary>
        public DateTime? InsertedSince { get; set; }

        public string IdentityToken { get; set; }

        public DateTime? ZeitstempelFrom { get; set; }
    }

    public partial class ZwRequestGetZeitpaare
    {
        /// <summary>
        /// In contrast to ZwRequestGetEreignisse, this InsertedSince is non-nullable, so it always
        /// carries a value, which is DateTime.MinValue when unset.
        /// </summary>
        public DateTime InsertedSince { get; set; }
    }

    public partial class ZwRequestImportMitarbeiterkategorien { }

    public partial class ZwZeiterfassungsgeraetModel
    {
        /// <summary>
        /// RefTokenMAT is a string like the other two members; this model does no lookup or check
        /// on it.
        /// </summary>
        public string ZeiterfassungsgeraetToken { get; set; }

        public string Name { get; set; }

        public string RefTokenMAT { get; set; }
    }

    public partial class ZwZeitpaarModel { }

    /// <summary>
    /// Each of these enums declares no named members: default(T) is 0, which has no name, so
    /// ToString gives "0", and any other value has to come from a cast.
    /// </summary>
    public enum BuchungsTypeEnum { }

    public enum BusinessLogKategorieEnum { }

    public enum BusinessLogKategorieEnum2 { }

    public enum DarstellungModeApiEnum { }

    public enum DienstDauerTypeApiEnum { }

    public enum DienstDauerTypeEnum { }

    public enum DienstEinteilungIntervalTypeApiEnum { }

    public enum DienstEinteilungIntervalTypeEnum { }

    public enum DienstplanungDienstePersoenlichFilterEnum { }

    public enum EreignisIntervallFehlerTypeEnum { }

    public enum EreignisIntervallStatusTypeEnum { }

    public enum EreignisKorrekturTypeEnum { }

    public enum EreignisQuellTypeEnum { }

    public enum IntervalTypeApiEnum { }

    public enum KalenderEintragTypeApiEnum { }

    public enum KalenderEintragTypeEnum { }

    public enum PlanIntervallTypeEnum { }

    public enum WorkflowStatusApiEnum { }

    public enum WorkflowStatusEnum { }

    /// <summary>
    /// The only enum that a property in this file uses, as the type of
    /// ZwRequestExistsZeiterfassungsgeraetForUser.GeraeteTyp.
    /// </summary>
    public enum ZeiterfassungsgeraetTypKategorieEnum { }
}
