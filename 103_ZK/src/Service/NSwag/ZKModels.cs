// The generated models of the ZK service that the clients use (written by hand). Models whose members no
// client reads are kept empty.

using System;
using System.Collections.Generic;

namespace ZK.Service.NSwag
{
    /// <summary>The fields every stored ZK object carries.</summary>
    public partial class DefaultModel
    {
        /// <summary>
        /// Guid is a value type, so an object read without an id carries Guid.Empty here rather
        /// than null.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// DateTimeOffset keeps the offset of the last change along with the time, unlike the plain
        /// DateTime in BesuchDeleteAllRequestApiModel.
        /// </summary>
        public DateTimeOffset LastChange { get; set; }

        public string LastModifier { get; set; }

        public string Comment { get; set; }

        /// <summary>
        /// Like Id, a non-nullable Guid, so a missing value reads as Guid.Empty and never as null.
        /// </summary>
        public Guid RefIdMandant { get; set; }
    }

    /// <summary>A door controller as the ZK service keeps it.</summary>
    public partial class ZkmTuercontrollerModel
    {
        /// <summary>
        /// The controller is identified by this string token; the class does not derive from
        /// DefaultModel, so it has no Guid Id or change fields.
        /// </summary>
        public string TuercontrollerToken { get; set; }

        public string Name { get; set; }

        /// <summary>The MAT in the IDM the controller signs in with.</summary>
        public string RefTokenMAT { get; set; }
    }

    /// <summary>
    /// The members carry no explicit values, so Unknown is 0, TCK 1 and DORDALIX 2; a field of this
    /// type that is never set reads as Unknown.
    /// </summary>
    public enum TuercontrollerCategoryTypeEnum
    {
        Unknown,
        TCK,
        DORDALIX
    }

    /// <summary>
    /// Renbetix is 0 and UzClexPublic 1, so an ApplicationType that is never set reads as Renbetix.
    /// </summary>
    public enum ApplicationTypeApiEnum
    {
        Renbetix,
        UzClexPublic
    }

    public partial class ApplicationGetGridResponseApiModel : DefaultModel
    {
        public string ApplicationId { get; set; }

        /// <summary>
        /// A string here, while the TService request models hold ProjectCode as an int.
        /// </summary>
        public string ProjectCode { get; set; }

        public ApplicationTypeApiEnum ApplicationType { get; set; }
    }

    public partial class ApplicationGetResponseApiModel : ApplicationGetGridResponseApiModel
    {
        /// <summary>
        /// The only member this model adds over the grid model; ApplicationGetAllResponseApiModel
        /// lists it, while ApplicationGetAllForGridResponseApiModel lists entries without it.
        /// </summary>
        public string AESKey { get; set; }
    }

    public partial class ApplicationGetAllForGridResponseApiModel
    {
        /// <summary>
        /// Typed to the grid model, so these entries carry no AESKey.
        /// </summary>
        public ICollection<ApplicationGetGridResponseApiModel> Applications { get; set; }
    }

    public partial class ApplicationGetAllResponseApiModel
    {
        public ICollection<ApplicationGetResponseApiModel> Applications { get; set; }
    }

    public partial class ApplicationGetByIdRequestApiModel
    {
        /// <summary>
        /// A plain Guid, so an id left unset is sent as Guid.Empty.
        /// </summary>
        public Guid Id { get; set; }
    }

    public partial class BesuchDeleteAllRequestApiModel
    {
        /// <summary>
        /// A plain DateTime, so the cut-off carries no offset, unlike LastChange.
        /// </summary>
        public DateTime AelterAls { get; set; }
    }

    public partial class DataModel { }

    public partial class AnlageneinstellungModel : DefaultModel { }

    public partial class AnwesenheitModel : DefaultModel { }

    public partial class PersonAnwesenheitModel : DefaultModel { }

    public partial class AnwesenheitsbereichModel : DefaultModel { }

    public partial class BesuchModel : DefaultModel { }

    public partial class BetriebsmodusModel : DefaultModel { }

    public partial class EingangModel : DefaultModel { }

    public partial class EingangAddRequestApiModel { }

    public partial class EinganggruppeModel : DefaultModel { }

    public partial class EingangEinganggruppeModel : DefaultModel { }

    public partial class ZeitzoneModel : DefaultModel { }

    public partial class PersonZKModel : DefaultModel { }

    public partial class ZutrittsprofilAnzahlUsedModel { }

    public partial class EreignisModel : DefaultModel { }

    public partial class EreignisGetAllRequestApiModel { }

    public partial class EreignisGetAllResponseModel { }

    public partial class EreignisRawStatusModel { }

    public partial class EreignisGetAllExistingDatastoreTokenApiResponseModel { }
}
