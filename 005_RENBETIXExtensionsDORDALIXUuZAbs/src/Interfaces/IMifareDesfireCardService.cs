/*
 * Obsolete service that turns an identity medium, card serial, key data, project code, AES key,
 * person and entrance data into a card data model. The two overloads differ only in whether the
 * card validity and its duration are passed.
 */
using System;

using RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil;
using RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Enums;
using RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Models;

namespace RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Interfaces
{
    public interface IMifareDesfireCardService
    {
        /// <summary>
        /// validityDuration is nullable, so a validity kind can be passed without a duration.
        /// </summary>
        [Obsolete("Use IMifareDesfireUuZUserCardCreateHandler")]
        MifareDesfireCardDataModel CreateCardDataModel(
    string identMedium,
    string csnHex,
    string keyIdHexString,
    int keyGeneration,
    int projectCode,
    string aesKeyHex,
    Person person,
    EingangGruppe[] einganggruppen,
    Eingang[] eingaenge,
    EnumUserCardFunctionality enumUserCardFunctionality,
    EnumCardValidity enumCardValidity,
    TimeSpan? validityDuration);

        [Obsolete("Use IMifareDesfireUuZUserCardCreateHandler")]
        MifareDesfireCardDataModel CreateCardDataModel(
            string identMedium,
            string csnHex,
            string keyIdHexString,
            int keyGeneration,
            int projectCode,
            string aesKeyHex,
            Person person,
            EingangGruppe[] einganggruppen,
            Eingang[] eingaenge,
            EnumUserCardFunctionality enumUserCardFunctionality);
    }
}
