using System;

using RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil;
using RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Enums;
using RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Models;

namespace RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Interfaces
{
    /// <summary>
    /// liefert das Authorization-Segment-Models für verschiedene Objekte wie 
    /// zB.: für Kartenausgabe aus VRB / Einlesen  aus VRB /Einlesen bei Fremdsystem / Programmierung  fon Türbauteilen
    /// </summary>
    public interface IAuthorizationSegmentService
    {
        /// <summary>
        /// liefert AuthorizationSegment gemäß angaben für die Ausgabe Kodierung aus VRB oder bei Einlesen aus VRB
        /// </summary>
        [Obsolete]
        AuthorizationSegmentUuZModel GetAuthorizationSegmentModel(
    int projectCode,
    string uId,
    string keyIdHexString,
    int keyGeneration,
    Person person,
    EingangGruppe[] einganggruppen,
    Eingang[] eingaenge,
    bool? isTimeRestrictionActive = false /*wenn true ist kodierung nur für hoursOfTimeRestriction Stunden gültig*/,
    int? hoursOfTimeRestriction = default);

        /// <summary>
        /// liefert AuthorizationSegment gemäß angaben für die Ausgabe Kodierung aus VRB oder bei Einlesen aus VRB
        /// </summary>
        AuthorizationSegmentUuZModelV2 GetAuthorizationSegmentModelV2(
            int projectCode,
            string csnHex,
            string identmediumHex,
            int identmediumGeneration,
            Person person,
            EingangGruppe[] einganggruppen,
            Eingang[] eingaenge,
            EnumUserCardFunctionality userCardFunctionality,

            EnumCardValidity enumCardValidity,
            TimeSpan? validityDuration);

        /// <summary>
        /// This overload has no validity arguments, so the implementation decides the card's
        /// validity.
        /// </summary>
        AuthorizationSegmentUuZModelV2 GetAuthorizationSegmentModelV2(
            int projectCode,
            string csnHex,
            string identmediumHex,
            int identmediumGeneration,
            Person person,
            EingangGruppe[] einganggruppen,
            Eingang[] eingaenge,
            EnumUserCardFunctionality userCardFunctionality);


        /// <summary>
        /// Für Ermittlung eines nicht berehctigten AuthorizationSegments - für Card-Replacement einer User-Karte
        /// </summary>
        [Obsolete]
        AuthorizationSegmentUuZModel GetNoAccsessAuthorizationSegmentModel(int projectCode);

        /// <summary>
        /// Für Ermittlung eines nicht berehctigten AuthorizationSegments - für Card-Replacement einer User-Karte
        /// </summary>
        [Obsolete("Use static Method GetNoAccsessAuthorizationSegmentModelV3")]
        AuthorizationSegmentUuZModelV2 GetNoAccsessAuthorizationSegmentModelV2(int projectCode);


        /// <summary>
        /// liefert Projectsegementmodel gemäß angaben aus VRB
        /// </summary>
        [Obsolete]
        ProjectSegmentUuZModel GetProjectSegmentModel(int projectCode, Eingang eingang, EingangGruppe[] eingangGruppen, Sondertag[] sondertage, DateTime? dateTimeOfLockingUnit);

        /// <summary>
        /// The entrance groups are what fills DoorGroups, and the special days from Sondertag fill
        /// Holidays. Holidays is limited to 16 entries.
        /// </summary>
        ProjectSegmentUuZModelV2 GetProjectSegmentModelV2(int projectCode, Eingang eingang, EingangGruppe[] eingangGruppen, Sondertag[] sondertage, DateTimeOffset? dateTimeOfLockingUnit);


        /// <summary>
        /// liefert Authorizationsektionmodel zum sperren einer Karte
        /// </summary>
        [Obsolete]
        AuthorizationSegmentUuZModel GetLockCardAuthorizationSegmentModel(int projectCode, string keyIdHexString, int keyGeneration);

        /// <summary>
        /// liefert Authorizationsektionmodel zum sperren einer Karte
        /// </summary>
        [Obsolete("Use static Method GetLockCardAuthorizationSegmentModelV3")]
        AuthorizationSegmentUuZModelV2 GetLockCardAuthorizationSegmentModelV2(int projectCode, string identmediumHex, int identmediumGeneration);
    }
}
