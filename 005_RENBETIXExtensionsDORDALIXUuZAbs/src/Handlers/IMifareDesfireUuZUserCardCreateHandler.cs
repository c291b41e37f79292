/*
 * Declares how user-card models are built for four card operations: initial issue, update,
 * replacement and locking. Issue, update and replacement each come in an access variant, which
 * also takes the person, entrance groups and entrances, and a no-access variant without them.
 */
using RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil;
using RENBETIX.Extensions.DORDALIX.Abstracts.Models;

namespace RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Handlers
{
    public interface IMifareDesfireUuZUserCardCreateHandler
    {
        MifareDesfireCardModel CreateForInitAccess(string csnHex, string keyIdHexString, int keyGeneration, int projectCode, string aesKeyHex, Person person, EingangGruppe[] einganggruppen, Eingang[] eingaenge);

        MifareDesfireCardModel CreateForInitNoAccess(string csnHex, string keyIdHexString, int keyGeneration, int projectCode, string aesKeyHex);


        /// <summary>
        /// Update and replacement take no key id or key generation, unlike initial issue and
        /// locking.
        /// </summary>
        MifareDesfireCardModel CreateForUpdateAccess(string csnHex, int projectCode, string aesKeyHex, Person person, EingangGruppe[] einganggruppen, Eingang[] eingaenge);

        MifareDesfireCardModel CreateForUpdateNoAccess(string csnHex, int projectCode, string aesKeyHex);


        MifareDesfireCardModel CreateForReplacementAccess(string csnHex, int projectCode, string aesKeyHex, Person person, EingangGruppe[] einganggruppen, Eingang[] eingaenge);

        MifareDesfireCardModel CreateForReplacementNoAccess(string csnHex, int projectCode, string aesKeyHex);


        MifareDesfireCardModel CreateForLock(string csnHex, string keyIdHexString, int keyGeneration, int projectCode, string aesKeyHex);
    }
}
