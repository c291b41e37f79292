/*
 * Declares the permission checks for an entrance: given a global entrance id, an ident medium key
 * (or a transponder key plus a PIN), a port event type and the current time, it returns a
 * BerechtigungsPruefungResult. It also loads a permission profile from XML bytes with optional
 * signature and schema checks, and reads entrances, persons, profile info and the raw XML back
 * out. InitBerechtigungsprofil and DeInitBerechtigungsprofile form a pair; RestoreFactoryDefault
 * and DownloadSignierung stand apart from them.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen.Models;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen
{
    public interface IBerechtigungService
    {
        BerechtigungsPruefungResult PruefeBerechtigung(string idGlobalEingang, string keyIdentmedium, EnumPortEreignisTyp ereignisType, DateTimeOffset actualDateTime);

        /// <summary>
        /// UpdateV2 keeps these four parameters and their defaults and adds throwException, which
        /// defaults to false, so an existing call moves over unchanged.
        /// </summary>
        [Obsolete("Use UpdateV2")]
        bool Update(byte[] xmlContent, DateTimeOffset profilSended, bool isSigned = true, bool isEnabledSchemaValidation = false);

        bool UpdateV2(byte[] xmlContent, DateTimeOffset profilSended, bool isSigned = true, bool isEnabledSchemaValidation = false, bool throwException = false);

        GlobalEingangModel[] GetAllGlobalEingaenge();

        BerechtigungsProfilInfoModel GetBerechtigungsProfilInfo();
        byte[]? GetBerechtigungsXmlFileContent();
        int GetAktBetriebsmodusForEingang(string idGlobalEingang, DateTimeOffset actualDateTime);

        bool RestoreFactoryDefault();

        bool InitBerechtigungsprofil();
        void DeInitBerechtigungsprofile();

        /// <summary>
        /// Returns the same result type as PruefeBerechtigung, but it takes two keys, a transponder
        /// key and a PIN key, where that method takes one.
        /// </summary>
        BerechtigungsPruefungResult PruefeBerechtigungPinPlusTransponder(string idGlobalEingang, string keyTransponder, string keyPin, EnumPortEreignisTyp ereignisType, DateTimeOffset actualDateTime);

        bool IsIdentMediumKeyIgnoreZutrittsWhverz(string identMediumKey);

        /// <summary>
        /// These three members use types from the RENBETIX profile library, written with full
        /// namespaces. GetPersonDordalix is a method that takes a key, while the other two are
        /// properties.
        /// </summary>
        RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil.Eingang[] GetAllEingaengeDordalix { get; }
        RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil.EingangGruppe[] GetAllEingangGruppenDordalix { get; }
        RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil.Person GetPersonDordalix(string keyIdentmedium);

        void DownloadSignierung();
    }
}
