/*
 * Builds the hex-encoded authorization segment that is written to a user's Mifare DESFire card
 * when it is initialised, updated, replaced or locked. Each public Create method checks its
 * arguments and calls a private Internal variant. That variant asks AuthorizationSegmentService
 * for an AuthorizationSegmentUuZModelV2 and hands it to InternalCreate. InternalCreate serialises
 * the model into one hex string, putting a header with project code, key id and key generation in
 * front only when isInit is true, as in the init and lock paths. It then wraps the string with
 * card serial, AES key and start offset into a MifareDesfireCardModel. The public methods let
 * ComponentException through, and log and wrap every other exception as
 * UnexpectedComponentException; no state is kept besides the logger, so calls need no particular
 * order.
 */
using RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil;
using RENBETIX.Extensions.DORDALIX.Abstracts.Models;
using RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Enums;
using RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Globales;
using RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Handlers;
using RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Models;
using RENBETIX.Extensions.DORDALIX.UuZ.Helper;
using RENBETIX.Extensions.DORDALIX.UuZ.Services;
using RENBETIX.Extensions.Logging.Extensions;
using Microsoft.Extensions.Logging;
using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace RENBETIX.Extensions.DORDALIX.UuZ.Handlers
{
    /// <summary>
    /// Holds nothing between calls except the logger: every call builds its own StringBuilder and
    /// result model, so results of one call never leak into the next.
    /// </summary>
    public class MifareDesfireUuZUserCardCreateHandler : IMifareDesfireUuZUserCardCreateHandler
    {
        /// <summary>
        /// Used for enter/leave tracing in the public methods and InternalCreate, for error logging
        /// before an exception is wrapped, and for the debug dump of each built card model.
        /// </summary>
        private readonly ILogger<MifareDesfireUuZUserCardCreateHandler> _Logger;

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="logger"></param>
        public MifareDesfireUuZUserCardCreateHandler(ILogger<MifareDesfireUuZUserCardCreateHandler> logger)
        {
            // A missing logger fails construction at once, so no method below needs to check
            // _Logger for null.
            _Logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        #region Init

        /// <summary>
        /// Cards initialisieren mit Berechtigungen für den angegebenen Person
        /// Dies ist sind zwei Schritte!
        /// Zuerst muss der KeyGeneration ermittelt werden um das SegmentInit zu erstellen
        /// Anschließend muss der KeyGeneration + 1 ermittelt werden um dann das Segment mit dem Profil zu erstellen
        /// </summary>
        public MifareDesfireCardModel CreateForInitAccess(string csnHex, string keyIdHexString, int keyGeneration, int projectCode, string aesKeyHex, RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil.Person person, EingangGruppe[] einganggruppen, Eingang[] eingaenge)
        {
            #region Log-Eingang
            // The enter trace is written before the argument checks, so a rejected call still
            // leaves an enter entry; aesKeyHex and person are not among the traced values.
            _Logger.LogTraceEnter(nameof(CreateForInitAccess), csnHex, keyIdHexString, keyGeneration, projectCode, einganggruppen, eingaenge);
            #endregion

            // These checks sit outside the try, so their ArgumentNullException reaches the caller
            // unwrapped and no leave trace is written for it; whitespace-only strings count as
            // missing, while eingaenge is not checked and is passed on as given.
            if (string.IsNullOrWhiteSpace(csnHex))
            {
                throw new ArgumentNullException(nameof(csnHex));
            }
            if (string.IsNullOrWhiteSpace(keyIdHexString))
            {
                throw new ArgumentNullException(nameof(keyIdHexString));
            }
            if (string.IsNullOrWhiteSpace(aesKeyHex))
            {
                throw new ArgumentNullException(nameof(aesKeyHex));
            }
            if (person is null)
            {
                throw new ArgumentNullException(nameof(person));
            }
            if (einganggruppen is null)
            {
                throw new ArgumentNullException(nameof(einganggruppen));
            }

            #region Try
            try
            {
                // keyGeneration goes through unchanged; the header later carries whatever
                // KeyGeneration the returned model holds.
                return InternalCreateForInitAccess(csnHex, keyIdHexString, keyGeneration, projectCode, aesKeyHex, person, einganggruppen, eingaenge);
            }
            #region DORDALIX-component error
            catch (RENBETIX.Extensions.DomainCore.Abstracts.Exceptions.ComponentException)
            {
                // ComponentException and its subtypes pass through untouched, without being logged
                // here.
                throw;
            }
            #endregion DORDALIX-component error

            #region Unexpected error
            catch (Exception ex)
            {
                // Any other failure lands here, e.g. a FormatException from parsing a non-hex
                // KeyID or an ArgumentOutOfRangeException from the init range checks; it is logged
                // with the inputs and rethrown wrapped together with the original exception.
                string errorMsg = $"Error while {nameof(MifareDesfireUuZUserCardCreateHandler)}.{nameof(CreateForInitAccess)}  (UserCard initalisieren)";
                _Logger.LogRENBETIXError(ex, typeof(MifareDesfireUuZUserCardCreateHandler).Namespace, errorMsg, null, csnHex, keyIdHexString, keyGeneration, projectCode, einganggruppen, eingaenge);
                throw new RENBETIX.Extensions.DomainCore.Abstracts.Exceptions.UnexpectedComponentException(ex, errorMsg);
            }
            #endregion Unexpected error

            #region Finally
            finally
            {
                #region Log-Leave
                // Runs on success and on every exception raised inside the try, pairing with the
                // enter trace for all calls that got past the argument checks.
                _Logger.LogTraceLeave(nameof(CreateForInitAccess), csnHex, keyIdHexString, keyGeneration, projectCode, einganggruppen, eingaenge);
                #endregion
            }
            #endregion Finally

            #endregion Try
        }

        /// <summary>
        /// Cards initialisieren mit Berechtigungen für den angegebenen Person
        /// Dies ist sind zwei Schritte!
        /// Zuerst muss der KeyGeneration ermittelt werden um das SegmentInit zu erstellen
        /// Anschließend muss der KeyGeneration + 1 ermittelt werden um dann das Segment ohne Berechtigung zu erstellen
        /// </summary>
        public MifareDesfireCardModel CreateForInitNoAccess(string csnHex, string keyIdHexString, int keyGeneration, int projectCode, string aesKeyHex)
        {
            #region Log-Eingang
            // Same shape as CreateForInitAccess, but the service gets only project code, key id
            // and generation, so no person or entrance data is needed.
            _Logger.LogTraceEnter(nameof(CreateForInitNoAccess), csnHex, keyIdHexString, keyGeneration, projectCode);
            #endregion

            // Checked outside the try like the other wrappers; the order differs from
            // CreateForInitAccess, so with several blank arguments the exception names aesKeyHex
            // before keyIdHexString.
            if (string.IsNullOrWhiteSpace(csnHex))
            {
                throw new ArgumentNullException(nameof(csnHex));
            }
            if (string.IsNullOrWhiteSpace(aesKeyHex))
            {
                throw new ArgumentNullException(nameof(aesKeyHex));
            }
            if (string.IsNullOrWhiteSpace(keyIdHexString))
            {
                throw new ArgumentNullException(nameof(keyIdHexString));
            }

            #region Try
            try
            {
                // Init path: InternalCreate runs with isInit true, so KeyID, ProjectCode and
                // KeyGeneration are range-checked and the header is written.
                return InternalCreateForInitNoAccess(csnHex, keyIdHexString, keyGeneration, projectCode, aesKeyHex);
            }
            #region DORDALIX-component error
            catch (RENBETIX.Extensions.DomainCore.Abstracts.Exceptions.ComponentException)
            {
                // Component errors are passed on unchanged, as in every public method here.
                throw;
            }
            #endregion DORDALIX-component error

            #region Unexpected error
            catch (Exception ex)
            {
                // The message names this method so log entries from the different public wrappers
                // can be told apart.
                string errorMsg = $"Error while {nameof(MifareDesfireUuZUserCardCreateHandler)}.{nameof(CreateForInitNoAccess)} (UserCard initalisieren)";
                _Logger.LogRENBETIXError(ex, typeof(MifareDesfireUuZUserCardCreateHandler).Namespace, errorMsg, null, csnHex, keyIdHexString, keyGeneration, projectCode);
                throw new RENBETIX.Extensions.DomainCore.Abstracts.Exceptions.UnexpectedComponentException(ex, errorMsg);
            }
            #endregion Unexpected error

            #region Finally
            finally
            {
                #region Log-Leave
                _Logger.LogTraceLeave(nameof(CreateForInitNoAccess), csnHex, keyIdHexString, keyGeneration, projectCode);
                #endregion
            }
            #endregion Finally

            #endregion Try
        }
        #endregion Init

        #region Update
        /// <summary>
        /// Das Update von berechtigungsCards mit Berechtigung passiert in zwei Schritten
        /// Dabei wird einmal das Update Schritt 1, welches ausschließlich dafür da ist, das Selektieren der UserCard pro Projekt im Header der Card aussieht.
        /// Danach wird das Update Schritt 2 ausgeführt durch diesen Hanlder. Dabei wird die Berechtigung des Users inkl. entsprechenden Einganggruppen gesetzt.
        /// </summary>
        public MifareDesfireCardModel CreateForUpdateAccess(string csnHex, int projectCode, string aesKeyHex, RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil.Person person, RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil.EingangGruppe[] einganggruppen, RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil.Eingang[] eingaenge)
        {
            #region Log-Eingang
            // Only csnHex and the two entrance arrays are traced; projectCode, person and
            // aesKeyHex are left out.
            _Logger.LogTraceEnter(nameof(CreateForUpdateAccess), csnHex, einganggruppen, eingaenge);
            #endregion

            // No key id or key generation is asked for: the update path writes no header, so these
            // values never reach the card.
            if (string.IsNullOrWhiteSpace(csnHex))
            {
                throw new ArgumentNullException(nameof(csnHex));
            }
            if (string.IsNullOrWhiteSpace(aesKeyHex))
            {
                throw new ArgumentNullException(nameof(aesKeyHex));
            }
            if (einganggruppen is null)
            {
                throw new ArgumentNullException(nameof(einganggruppen));
            }
            if (person is null)
            {
                throw new ArgumentNullException(nameof(person));
            }

            #region Try
            try
            {
                // Builds exactly the same segment as CreateForReplacementAccess; only the trace
                // name and the error message differ.
                return InternalCreateForUpdateAccess(csnHex, projectCode, aesKeyHex, person, einganggruppen, eingaenge);
            }
            #region DORDALIX-component error
            catch (RENBETIX.Extensions.DomainCore.Abstracts.Exceptions.ComponentException)
            {
                throw;
            }
            #endregion DORDALIX-component error

            #region Unexpected error
            catch (Exception ex)
            {
                // The message has no German suffix, unlike the other wrappers, which matters only
                // when searching logs by text.
                string errorMsg = $"Error while {nameof(MifareDesfireUuZUserCardCreateHandler)}.{nameof(CreateForUpdateAccess)}";
                _Logger.LogRENBETIXError(ex, typeof(MifareDesfireUuZUserCardCreateHandler).Namespace, errorMsg, null, csnHex, einganggruppen, eingaenge);
                throw new RENBETIX.Extensions.DomainCore.Abstracts.Exceptions.UnexpectedComponentException(ex, errorMsg);
            }
            #endregion Unexpected error

            #region Finally
            finally
            {
                #region Log-Leave
                _Logger.LogTraceLeave(nameof(CreateForUpdateAccess), csnHex, einganggruppen, eingaenge);
                #endregion
            }
            #endregion Finally

            #endregion Try
        }

        /// <summary>
        /// Das Update von berechtigungsCards ohne Berechtigung passiert in zwei Schritten
        /// Dabei wird einmal das Update Schritt 1, welches ausschließlich dafür da ist, das Selektieren der UserCard pro Projekt im Header der Card aussieht.
        /// Danach wird das Update Schritt 2 ausgeführt durch diesen Hanlder. Dabei wird die Berechtigung des Users entzogen.
        /// Betrifft die Card Deactivate-New
        /// </summary>
        public MifareDesfireCardModel CreateForUpdateNoAccess(string csnHex, int projectCode, string aesKeyHex)
        {
            #region Log-Eingang
            // Only card serial and AES key are required; without a person nothing is granted.
            _Logger.LogTraceEnter(nameof(CreateForUpdateNoAccess), csnHex, projectCode);
            #endregion

            if (string.IsNullOrWhiteSpace(csnHex))
            {
                throw new ArgumentNullException(nameof(csnHex));
            }
            if (string.IsNullOrWhiteSpace(aesKeyHex))
            {
                throw new ArgumentNullException(nameof(aesKeyHex));
            }

            #region Try
            try
            {
                // Update without access: isInit is false, so only the body is produced and it is
                // written from offset 7.
                return InternalCreateForUpdateNoAccess(csnHex, projectCode, aesKeyHex);
            }
            #region DORDALIX-component error
            catch (RENBETIX.Extensions.DomainCore.Abstracts.Exceptions.ComponentException)
            {
                throw;
            }
            #endregion DORDALIX-component error

            #region Unexpected error
            catch (Exception ex)
            {
                string errorMsg = $"Error while {nameof(MifareDesfireUuZUserCardCreateHandler)}.{nameof(CreateForUpdateNoAccess)} (UserCard ohne Berechtigung)";
                _Logger.LogRENBETIXError(ex, typeof(MifareDesfireUuZUserCardCreateHandler).Namespace, errorMsg, null, csnHex, projectCode);
                throw new RENBETIX.Extensions.DomainCore.Abstracts.Exceptions.UnexpectedComponentException(ex, errorMsg);
            }
            #endregion Unexpected error

            #region Finally
            finally
            {
                #region Log-Leave
                _Logger.LogTraceLeave(nameof(CreateForUpdateNoAccess), csnHex, projectCode);
                #endregion
            }
            #endregion Finally

            #endregion Try
        }
        #endregion Update

        /// <summary>
        /// Erzeugt eine Karte zum sperren 
        /// </summary>
        public MifareDesfireCardModel CreateForLock(string csnHex, string keyIdHexString, int keyGeneration, int projectCode, string aesKeyHex)
        {
            #region Log-Eingang
            // Lock needs key id and generation because, like init, it writes the header with them.
            _Logger.LogTraceEnter(nameof(CreateForLock), csnHex, keyIdHexString, keyGeneration, projectCode);
            #endregion

            // Same unwrapped ArgumentNullException rule as the other wrappers for blank strings.
            if (string.IsNullOrWhiteSpace(csnHex))
            {
                throw new ArgumentNullException(nameof(csnHex));
            }
            if (string.IsNullOrWhiteSpace(keyIdHexString))
            {
                throw new ArgumentNullException(nameof(keyIdHexString));
            }
            if (string.IsNullOrWhiteSpace(aesKeyHex))
            {
                throw new ArgumentNullException(nameof(aesKeyHex));
            }

            #region Try
            try
            {
                // InternalCreateForLock raises the generation by one before asking for the lock
                // segment, e.g. 4 becomes 5 for the service.
                return InternalCreateForLock(csnHex, keyIdHexString, keyGeneration, projectCode, aesKeyHex);
            }
            #region DORDALIX-component error
            catch (RENBETIX.Extensions.DomainCore.Abstracts.Exceptions.ComponentException)
            {
                throw;
            }
            #endregion DORDALIX-component error

            #region Unexpected error
            catch (Exception ex)
            {
                string errorMsg = $"Error while {nameof(MifareDesfireUuZUserCardCreateHandler)}.{nameof(CreateForLock)} (UserCard sperren)";
                _Logger.LogRENBETIXError(ex, typeof(MifareDesfireUuZUserCardCreateHandler).Namespace, errorMsg, null, csnHex, keyIdHexString, keyGeneration, projectCode);
                throw new RENBETIX.Extensions.DomainCore.Abstracts.Exceptions.UnexpectedComponentException(ex, errorMsg);
            }
            #endregion Unexpected error

            #region Finally
            finally
            {
                #region Log-Leave
                _Logger.LogTraceLeave(nameof(CreateForLock), csnHex, keyIdHexString, keyGeneration, projectCode);
                #endregion
            }
            #endregion Finally

            #endregion Try
        }

        /// <summary>
        /// Das Ersetzen einer Card mit Berechtigung erfolgt in 2 Schritten.
        /// Der erste Schritt ist das Ersetzen mit dem Standard- Deaktivierungsmechanismus.
        /// Nach erfolgreichem Ersetzen wird im Schritt 2 ein UserCardUpdateSelectMifareDesfireUuZRequest aufgerufen.
        /// </summary>
        public MifareDesfireCardModel CreateForReplacementAccess(string csnHex, int projectCode, string aesKeyHex, Person person, EingangGruppe[] einganggruppen, Eingang[] eingaenge)
        {
            #region Log-Eingang
            // Traced like CreateForUpdateAccess, with serial and entrance arrays only.
            _Logger.LogTraceEnter(nameof(CreateForReplacementAccess), csnHex, einganggruppen, eingaenge);
            #endregion

            if (string.IsNullOrWhiteSpace(csnHex))
            {
                throw new ArgumentNullException(nameof(csnHex));
            }
            if (string.IsNullOrWhiteSpace(aesKeyHex))
            {
                throw new ArgumentNullException(nameof(aesKeyHex));
            }
            if (einganggruppen is null)
            {
                throw new ArgumentNullException(nameof(einganggruppen));
            }
            if (person is null)
            {
                throw new ArgumentNullException(nameof(person));
            }

            #region Try
            try
            {
                // Shares InternalCreateForUpdateAccess with the update case, so the written body
                // is identical to an access update.
                return InternalCreateForUpdateAccess(csnHex, projectCode, aesKeyHex, person, einganggruppen, eingaenge);
            }
            #region DORDALIX-component error
            catch (RENBETIX.Extensions.DomainCore.Abstracts.Exceptions.ComponentException)
            {
                throw;
            }
            #endregion DORDALIX-component error

            #region Unexpected error
            catch (Exception ex)
            {
                // The distinct message marks failures as replacement, even though the body builder
                // is the update one.
                string errorMsg = $"Error while {nameof(MifareDesfireUuZUserCardCreateHandler)}.{nameof(CreateForReplacementAccess)} (UserCard ersetzen)";
                _Logger.LogRENBETIXError(ex, typeof(MifareDesfireUuZUserCardCreateHandler).Namespace, errorMsg, null, csnHex, einganggruppen, eingaenge);
                throw new RENBETIX.Extensions.DomainCore.Abstracts.Exceptions.UnexpectedComponentException(ex, errorMsg);
            }
            #endregion Unexpected error

            #region Finally
            finally
            {
                #region Log-Leave
                _Logger.LogTraceLeave(nameof(CreateForReplacementAccess), csnHex, einganggruppen, eingaenge);
                #endregion
            }
            #endregion Finally

            #endregion Try
        }

        /// <summary>
        /// Das Ersetzen einer Card mit Berechtigung erfolgt in 2 Schritten.
        /// Der erste Schritt ist das Ersetzen mit dem Standard- Deaktivierungsmechanismus.
        /// Nach erfolgreichem Ersetzen wird im Schritt 2 ein UserCardUpdateSelectMifareDesfireUuZRequest aufgerufen.
        /// Es wird somit keine Berechtigung in Schritt 1 gesetzt.
        /// </summary>
        public MifareDesfireCardModel CreateForReplacementNoAccess(string csnHex, int projectCode, string aesKeyHex)
        {
            #region Log-Eingang
            _Logger.LogTraceEnter(nameof(CreateForReplacementNoAccess), csnHex);
            #endregion

            if (string.IsNullOrWhiteSpace(csnHex))
            {
                throw new ArgumentNullException(nameof(csnHex));
            }
            if (string.IsNullOrWhiteSpace(aesKeyHex))
            {
                throw new ArgumentNullException(nameof(aesKeyHex));
            }

            #region Try
            try
            {
                // Reuses the update-without-access builder, so the replacement card gets a
                // header-less body without access.
                return InternalCreateForUpdateNoAccess(csnHex, projectCode, aesKeyHex);
            }
            #region DORDALIX-component error
            catch (RENBETIX.Extensions.DomainCore.Abstracts.Exceptions.ComponentException)
            {
                throw;
            }
            #endregion DORDALIX-component error

            #region Unexpected error
            catch (Exception ex)
            {
                string errorMsg = $"Error while {nameof(MifareDesfireUuZUserCardCreateHandler)}.{nameof(CreateForReplacementNoAccess)} (UserCard ersetzen)";
                // Only csnHex is logged here, fewer inputs than the other wrappers.
                _Logger.LogRENBETIXError(ex, typeof(MifareDesfireUuZUserCardCreateHandler).Namespace, errorMsg, null, csnHex);
                throw new RENBETIX.Extensions.DomainCore.Abstracts.Exceptions.UnexpectedComponentException(ex, errorMsg);
            }
            #endregion Unexpected error

            #region Finally
            finally
            {
                #region Log-Leave
                _Logger.LogTraceLeave(nameof(CreateForReplacementNoAccess), csnHex);
                #endregion
            }
            #endregion Finally

            #endregion Try
        }

        #region Init
        /// <summary>
        /// Cards initialisieren mit Berechtigungen für den angegebenen Person
        /// </summary>
        private MifareDesfireCardModel InternalCreateForInitAccess(string csnHex, string keyIdHexString, int keyGenerationInit, int projectCode, string aesKeyHex, RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil.Person person, EingangGruppe[] einganggruppen, Eingang[] eingaenge)
        {
            #region Das Empfangsmodel erstellen aus den Personenberechtigungen

            // The service builds the model from person, entrance groups and entrances; its fields
            // are exactly what InternalCreate serialises, and UserKey sets the user-card
            // functionality.
            AuthorizationSegmentUuZModelV2 authorizationSegmentUuZModel = AuthorizationSegmentService.GetAuthorizationSegmentModel(projectCode, keyIdHexString, keyGenerationInit, person, einganggruppen, eingaenge, EnumUserCardFunctionality.UserKey);
            #endregion

            // isInit true makes InternalCreate parse and range-check KeyID and put the header in
            // front of the body.
            return InternalCreate(csnHex, aesKeyHex, authorizationSegmentUuZModel, true);
        }

        /// <summary>
        /// Cards initialisieren ohne Berechtigungen für den angegebenen Person
        /// </summary>
        private MifareDesfireCardModel InternalCreateForInitNoAccess(string csnHex, string keyIdHexString, int keyGeneration, int projectCode, string aesKeyHex)
        {
            #region Das Empfangsmodel erstellen alswerten für die Berechtigung der Card ist KEYID, kein Zugriff.
            //Hinweis: Die beiden Werten Valid aber nicht die Werte KeyId und KeyGeneration!!!!

            AuthorizationSegmentUuZModelV2 authorizationSegmentUuZModel = AuthorizationSegmentService.GetNoAccsessAuthorizationSegmentModelV3(projectCode, keyIdHexString, keyGeneration);
            #endregion

            // Same header handling as the access variant; only the body content differs because
            // the model grants no access.
            return InternalCreate(csnHex, aesKeyHex, authorizationSegmentUuZModel, true);
        }
        #endregion Init

        #region Update

        /// <summary>
        /// Cards Updaten für den Zugang in dem angegebenen Projekt mit Berechtigungen für den angegebenen Person
        /// </summary>
        private MifareDesfireCardModel InternalCreateForUpdateAccess(string csnHex, int projectCode, string aesKeyHex, RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil.Person person, EingangGruppe[] einganggruppen, Eingang[] eingaenge)
        {
            int keyGeneration = 0; //Hinweis: Dieser Wert hat keinen Einfluss, da die Card in der Datenbank durch die CardSerialNumber vorhanden sein muss und somit diese Info auch zur Verfügung steht.
            string keyId = "0001"; //Das ist der erste Schritt beim Update (Der zweite Schritt in der Übersetzung), bei welchem die Card aufs Projekt selektiert wird.

            #region Erstellung des Empfangsmodels aus den Personenberechtigungen
            // With isInit false below, KeyID and KeyGeneration of this model are never written to
            // the card; they appear only in the debug log.
            AuthorizationSegmentUuZModelV2 authorizationSegmentUuZModel = AuthorizationSegmentService.GetAuthorizationSegmentModel(1, keyId, keyGeneration, person, einganggruppen, eingaenge, EnumUserCardFunctionality.UserKey);
            #endregion

            // false keeps StartOffset at 7 and skips the header, so only the body is returned.
            return InternalCreate(csnHex, aesKeyHex, authorizationSegmentUuZModel, false);
        }

        /// <summary>
        /// Cards Updaten ohne Berechtigungen für den angegebenen Person
        /// </summary>
        private MifareDesfireCardModel InternalCreateForUpdateNoAccess(string csnHex, int projectCode, string aesKeyHex)
        {
            #region Das Empfangsmodel erstellen alswerten für die Berechtigung der Card ist keine Berechtigung.
            //Hinweis: Die beiden Werten KeyId und KeyGeneration werden hierbei nicht geändert!

            AuthorizationSegmentUuZModelV2 authorizationSegmentUuZModel = AuthorizationSegmentService.GetNoAccsessAuthorizationSegmentModelV3(projectCode, null, null);
            #endregion

            // Null key id and generation work here because isInit false means InternalCreate never
            // parses KeyID.
            return InternalCreate(csnHex, aesKeyHex, authorizationSegmentUuZModel, false);
        }
        #endregion Update

        /// <summary>
        /// Cards mit dem KeyId = "00" werden an den Türen nicht akzeptiert
        /// Daher wird hier im Keygeneration die aktuelle Encrption "0" erhoeht.
        /// Es entsteht dadurch ein Zwischenstep zum Locken des Mifare.
        /// Dieser muss in DORDALIX_UUZ Deactivate durchgeführt werden.
        /// </summary>
        private MifareDesfireCardModel InternalCreateForLock(string csnHex, string keyIdHexString, int keyGeneration, int projectCode, string aesKeyHex)
        {
            #region Die Keygeneration wird bewusst auf 1 erhoeht, da wir sonst KeyId = "00000001" erhalten, welche wiederum keine gültige KeyGeneration ist.
            // Changes only the local copy, since the int is passed by value; e.g. a caller value
            // of 4 becomes 5 here while the caller still holds 4.
            keyGeneration += 1;

            #region Das Empfangsmodel erstellen als Werte für die Berechtigung der Card ist KEYID, kein Zugriff.
            //Hinweis: Die beiden Werten Valid aber nicht die Werte KeyId und KeyGeneration!!!!  

            AuthorizationSegmentUuZModelV2 authorizationSegmentUuZModel = AuthorizationSegmentService.GetLockCardAuthorizationSegmentModelV3(projectCode, keyIdHexString, keyGeneration);
            #endregion

            // Lock goes through the init path, so the model's KeyGeneration is range-checked and
            // written into the header.
            return InternalCreate(csnHex, aesKeyHex, authorizationSegmentUuZModel, true);
        }
        #endregion

        #region Internal
        /// <summary>
        /// Cards erzeugen für Mifare Desfire-Cards
        /// </summary>
        internal MifareDesfireCardModel InternalCreate(string csnHex, string aesKeyHex, AuthorizationSegmentUuZModelV2 authorizationSegmentUuZModel, bool isInit)
        {
            #region Log-Eingang
            // Being internal, it is reachable from elsewhere in the assembly; it has no catch
            // block, so its exceptions reach its caller unwrapped and only the public wrappers
            // convert them.
            _Logger.LogTraceEnter(nameof(InternalCreate), csnHex, authorizationSegmentUuZModel);
            #endregion

            // Checked before the try because the model is read on nearly every line below.
            if (authorizationSegmentUuZModel is null)
            {
                throw new NullReferenceException(nameof(authorizationSegmentUuZModel));
            }

            #region Try
            try
            {

                #region Objekte für die Erstellung
                // Collects the segment as one contiguous hex string, two characters per byte; the
                // append order below is the card layout.
                StringBuilder hexCardAuthorizationData = new StringBuilder();

                // Default for update writes that carry no header; init resets it to 0 because the
                // header is then written from the start.
                int startOffset = 7; //Der offset (StartOffset)
                #endregion

                #region Init-Check und Header bei Init setzen
                if (isInit)
                {
                    #region KeyId konvertieren, normalisieren  
                    // KeyID is a hex string in the model; e.g. "a1" parses to 161 and is written
                    // back by X4 as "00A1", so case and length are normalised. Non-hex text throws
                    // FormatException, and values above FFFF throw OverflowException.
                    ushort keyId = ushort.Parse(authorizationSegmentUuZModel.KeyID, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                    #endregion

                    #region Init-Parameter gültigen Werten prüfen
                    // Validation runs before anything is appended, so an out-of-range value never
                    // produces a partial header.
                    ValidateInitCardValuesOrThrow(keyId, authorizationSegmentUuZModel);
                    #endregion

                    #region HEADER 
                    // Header layout is the fixed marker, then project code as 4 hex digits, key id
                    // as 4 and key generation as 2; e.g. project 300, key id 1 and generation 5
                    // add "012C" "0001" "05" after the marker.
                    hexCardAuthorizationData.Append(GlobalUuZConsts.AuthSegmentHeader);
                    hexCardAuthorizationData.Append(authorizationSegmentUuZModel.ProjectCode.ToString("X4"));
                    hexCardAuthorizationData.Append(keyId.ToString("X4"));
                    hexCardAuthorizationData.Append(authorizationSegmentUuZModel.KeyGeneration.ToString("X2"));
                    #endregion

                    startOffset = 0; //Der offset (StartOffset)
                }
                #endregion

                #region BODY
                // Constant true, so the validity helper below always gets the valid flag in every
                // path.
                bool isBerechtigungGueltig = true;

                #region AlwaysValid + Functionality
                // AlwaysValid and Functionality are merged into one hex field, which becomes the
                // first body element.
                string alwaysValidFunctionality = UuZConvertHelper.ConvertAlwaysValidAndUserCardFunctIntoSpecialFuncToHexString(authorizationSegmentUuZModel.Functionality, authorizationSegmentUuZModel.AlwaysValid);
                #endregion

                #region Zeitbereiche
                // Two independent time windows, each encoded by the same helper from its own day
                // mask and from/to time.
                string hexZeitbereich1 = UuZConvertHelper.ConvertTimeZoneInfoToTimeZoneToHexString(authorizationSegmentUuZModel.DayMask_1, authorizationSegmentUuZModel.ZeitVon_1, authorizationSegmentUuZModel.ZeitBis_1);
                string hexZeitbereich2 = UuZConvertHelper.ConvertTimeZoneInfoToTimeZoneToHexString(authorizationSegmentUuZModel.DayMask_2, authorizationSegmentUuZModel.ZeitVon_2, authorizationSegmentUuZModel.ZeitBis_2);
                #endregion

                #region Validity
                // ValidyEnd goes through Unix seconds into hex, using the constant flag set above.
                string hexValidity = UuZConvertHelper.ToUnixTimeSecondsToHexString(authorizationSegmentUuZModel.ValidyEnd, isBerechtigungGueltig);
                #endregion

                #region Doorgroups
                // Any group equal to GroupIdMinValue aborts the whole build, and LINQ Any throws
                // ArgumentNullException if DoorGroups is null; the public methods wrap both as
                // UnexpectedComponentException.
                if (authorizationSegmentUuZModel.DoorGroups.Any(g => g == GlobalUuZConsts.GroupIdMinValue))
                {
                    throw new ArgumentOutOfRangeException(nameof(authorizationSegmentUuZModel.DoorGroups), "Value 'GroupIdMinValue' not allowed for Doorgroup-Id for UserCard");
                }
                // Converted only after the check, so the helper never sees the rejected value.
                string hexDoorGroupIds = UuZConvertHelper.ConvertDoorGroupIdsToHexString(authorizationSegmentUuZModel.DoorGroups);
                #endregion

                #region Dooirds
                // DoorIds gets no pre-check like DoorGroups and goes to the helper as is.
                string hexDoorIds = UuZConvertHelper.ConvertDoorIdsToHexString(authorizationSegmentUuZModel.DoorIds);
                #endregion

                #region Counter
                // X2 of 0 yields "00", one byte.
                string additionalCounter = 0.ToString("X2"); //Wird nicht verwendet, deswegen wird hier nur 0 zurückgegeben.
                #endregion

                #region Validity + RFU + CustomerId
                // X24 of 0 yields 24 zeros, a 12-byte block.
                string restValidityAndRFUAndCustomerId = 0.ToString("X24"); //Wird nicht verwendet, deswegen wird hier nur 0 zurückgegeben.
                #endregion

                #region Daten zusammenfügen 
                // The append order differs from the order in which the values were computed; this
                // order defines the layout, so moving a line shifts every later field.
                hexCardAuthorizationData.Append(alwaysValidFunctionality);
                hexCardAuthorizationData.Append(hexZeitbereich1);
                hexCardAuthorizationData.Append(hexZeitbereich2);
                // DoorElements is formatted inline as two hex digits, e.g. 3 becomes "03".
                hexCardAuthorizationData.Append(authorizationSegmentUuZModel.DoorElements.ToString("X2"));
                hexCardAuthorizationData.Append(additionalCounter); //Wird nicht verwendet, deswegen wird hier nur 0 zurückgegeben.
                hexCardAuthorizationData.Append(hexValidity);
                hexCardAuthorizationData.Append(restValidityAndRFUAndCustomerId); //Wird nicht verwendet, deswegen wird hier nur 0 zurückgegeben.
                // Door groups and door ids are variable content and come last, after all
                // fixed-width fields.
                hexCardAuthorizationData.Append(hexDoorGroupIds);
                hexCardAuthorizationData.Append(hexDoorIds);
                #endregion

                #endregion

                #region Datenbereitstellung
                // Packages the hex data with card serial, application id, file 0, access 1, the
                // AES key as given, and the offset chosen above.
                MifareDesfireCardModel mifareDesfireCardDataModel = new MifareDesfireCardModel()
                {
                    CardSerialNumber = csnHex,
                    AppId = GlobalUuZConsts.ApplicationId,
                    FileId = 0,
                    Access = 1,
                    AesKey = aesKeyHex,
                    StartOffset = startOffset,
                    CardData = hexCardAuthorizationData.ToString()
                };
                #endregion

                #region Debug-Logging
                // Runs only after the model is complete; the AES key is not among the logged
                // values.
                WriteMifareDesfireCardDataModelDebugLog(mifareDesfireCardDataModel, authorizationSegmentUuZModel);
                #endregion

                return mifareDesfireCardDataModel;
            }
            #endregion
            #region Finally
            finally
            {
                #region Log-Leave
                // Pairs with the enter trace on both success and exception, except for the
                // null-model check, which runs before the try.
                _Logger.LogTraceLeave(nameof(InternalCreate), csnHex, authorizationSegmentUuZModel);
                #endregion
            }
            #endregion
        }
        #endregion
        
        #region Helper

        /// <summary>
        /// Logging für Debug-Modus
        /// </summary>
        private void WriteMifareDesfireCardDataModelDebugLog(MifareDesfireCardModel mifareDesfireCardDataModel, AuthorizationSegmentUuZModelV2 authorizationSegmentUuZModel)
        {
            // Returning early avoids building twenty interpolated strings when Debug is off.
            if (!_Logger.IsEnabled(LogLevel.Debug))
            {
                return;
            }
            // DoorIds and DoorGroups are null-guarded and printed comma-separated, e.g. "3,7";
            // other null fields end in the empty catch.
            try
            {
                _Logger.LogDebug($"AuthorizationSegment KeyId: {authorizationSegmentUuZModel.KeyID}");
                _Logger.LogDebug($"AuthorizationSegment KeyGeneration: {authorizationSegmentUuZModel.KeyGeneration.ToString()}");
                _Logger.LogDebug($"AuthorizationSegment AlwaysValid: {authorizationSegmentUuZModel.AlwaysValid.ToString()}");
                _Logger.LogDebug($"AuthorizationSegment ValidyEnd: {authorizationSegmentUuZModel.ValidyEnd.ToString()}");
                _Logger.LogDebug($"AuthorizationSegment Functionality: {authorizationSegmentUuZModel.Functionality.ToString()}");
                _Logger.LogDebug($"AuthorizationSegment DoorIds: {(authorizationSegmentUuZModel.DoorIds != null ? string.Join(",", authorizationSegmentUuZModel.DoorIds) : string.Empty)}");
                _Logger.LogDebug($"AuthorizationSegment DoorGroups: {(authorizationSegmentUuZModel.DoorGroups != null ? string.Join(",", authorizationSegmentUuZModel.DoorGroups) : string.Empty)}");
                _Logger.LogDebug($"AuthorizationSegment DoorElements: {authorizationSegmentUuZModel.DoorElements.ToString()}");
                _Logger.LogDebug($"AuthorizationSegment DayMask_1: {authorizationSegmentUuZModel.DayMask_1.ToString()}");
                _Logger.LogDebug($"AuthorizationSegment DayMask_2: {authorizationSegmentUuZModel.DayMask_2.ToString()}");
                _Logger.LogDebug($"AuthorizationSegment ZeitVon_1: {authorizationSegmentUuZModel.ZeitVon_1}");
                _Logger.LogDebug($"AuthorizationSegment ZeitBis_1: {authorizationSegmentUuZModel.ZeitBis_1}");
                _Logger.LogDebug($"AuthorizationSegment ZeitVon_2: {authorizationSegmentUuZModel.ZeitVon_2}");
                _Logger.LogDebug($"AuthorizationSegment ZeitBis_2: {authorizationSegmentUuZModel.ZeitBis_2}");
                _Logger.LogDebug($"CardData CardSerialNumber: {mifareDesfireCardDataModel.CardSerialNumber}");
                _Logger.LogDebug($"CardData AppId: {mifareDesfireCardDataModel.AppId}");
                _Logger.LogDebug($"CardData FileId: {mifareDesfireCardDataModel.FileId}");
                _Logger.LogDebug($"CardData Access: {mifareDesfireCardDataModel.Access}");
                _Logger.LogDebug($"CardData StartOffset: {mifareDesfireCardDataModel.StartOffset}");
                _Logger.LogDebug($"CardData CardData: {mifareDesfireCardDataModel.CardData}");
            }
            catch
            {
                //Der Grund dafür liegt darin, dass dieses Logging für den Debug-Aktiv eingebaut wurde und keine Execption gewünscht wird, falls die Methode einen NullReferenceException wirft.
            }
        }

        /// <summary>
        /// Prüft die Initwerte auf gültige Werte, bei Initialisierung kommen viele Paramter von außen (keyeId...)
        /// </summary>
        private void ValidateInitCardValuesOrThrow(ushort keyId, AuthorizationSegmentUuZModelV2 authorizationSegmentUuZModel)
        {
            #region prüfung der Grenzen (KeyId)
            // Bounds are inclusive, so values equal to KeyIdMinValue or KeyIdMaxValue pass; keyId
            // is the already parsed ushort, so text above FFFF fails in parsing and never reaches
            // this check.
            if (keyId > GlobalUuZConsts.KeyIdMaxValue || keyId < GlobalUuZConsts.KeyIdMinValue)
            {
                throw new ArgumentOutOfRangeException("keyId", $"range for {nameof(keyId)} is {GlobalUuZConsts.KeyIdMinValue} to {GlobalUuZConsts.KeyIdMaxValue}");
            }
            #endregion

            #region prüfung der Grenzen (ProjeckCode)
            // Checked second, so when key id and project code are both out of range only the key
            // id error is reported.
            if (authorizationSegmentUuZModel.ProjectCode > GlobalUuZConsts.ProjectCodeMaxValue || authorizationSegmentUuZModel.ProjectCode < GlobalUuZConsts.ProjectCodeMinValue)
            {
                throw new ArgumentOutOfRangeException(nameof(authorizationSegmentUuZModel.ProjectCode), $"range for {nameof(authorizationSegmentUuZModel.ProjectCode)} is {GlobalUuZConsts.ProjectCodeMinValue} to {GlobalUuZConsts.ProjectCodeMaxValue}");
            }
            #endregion

            #region prüfung der Grenzen (KeyIdGeneration)
            // Same inclusive pattern as above; the first failing check decides which
            // ArgumentOutOfRangeException is thrown.
            if (authorizationSegmentUuZModel.KeyGeneration > GlobalUuZConsts.KeyGenerationMaxValue || authorizationSegmentUuZModel.KeyGeneration < GlobalUuZConsts.KeyGenerationMinValue)
            {
                throw new ArgumentOutOfRangeException(nameof(authorizationSegmentUuZModel.KeyGeneration), $"range for {nameof(authorizationSegmentUuZModel.KeyGeneration)} is {GlobalUuZConsts.KeyGenerationMinValue} to {GlobalUuZConsts.KeyGenerationMaxValue}");
            }
            #endregion
        }
        #endregion
    }
}
