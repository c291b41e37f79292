/*
 * Builds the card data for a user card in two steps. First, AuthorizationSegmentService turns the
 * person, entrance groups and entrances into an authorization segment, using either an explicit
 * validity and duration or the person's own validity. Then a shared create handler turns that
 * segment, the card serial number and the AES key into a card model of hex strings. ToDataModel
 * converts those strings into the byte arrays and single bytes of MifareDesfireCardDataModel. When
 * no segment can be built, null is returned instead of card data.
 */
using System;
using Microsoft.Extensions.Logging.Abstractions;
using RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil;
using RENBETIX.Extensions.DORDALIX.Abstracts.Models;
using RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Enums;
using RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Interfaces;
using RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Models;
using RENBETIX.Extensions.DORDALIX.UuZ.Handlers;

namespace RENBETIX.Extensions.DORDALIX.UuZ.Services
{
    /// <summary>
    /// The older card-writing contract: a user card's whole segment (header and permissions of the
    /// person), built as the create handler builds an initialisation, with the given functionality
    /// and validity, and handed out as bytes.
    /// </summary>
#pragma warning disable CS0618 // the contract is obsolete, its callers still use it
    public class MifareDesfireCardService : IMifareDesfireCardService
    {
        /// <summary>
        /// One handler per service instance, reused by every call. Its NullLogger means nothing the
        /// handler logs is written anywhere.
        /// </summary>
        private readonly MifareDesfireUuZUserCardCreateHandler _Handler = new(NullLogger<MifareDesfireUuZUserCardCreateHandler>.Instance);

        /// <summary>
        /// Passes the explicit card validity and the optional duration on to the segment builder.
        /// </summary>
        public MifareDesfireCardDataModel CreateCardDataModel(string identMedium, string csnHex, string keyIdHexString, int keyGeneration, int projectCode, string aesKeyHex,
            Person person, EingangGruppe[] einganggruppen, Eingang[] eingaenge, EnumUserCardFunctionality enumUserCardFunctionality, EnumCardValidity enumCardValidity, TimeSpan? validityDuration)
        {
            // Returns null instead of throwing when the inputs cannot form a segment, and that
            // null is handled in ToDataModel.
            var segment = AuthorizationSegmentService.GetAuthorizationSegmentModel(projectCode, keyIdHexString, keyGeneration, person, einganggruppen, eingaenge,
                enumUserCardFunctionality, enumCardValidity, validityDuration);
            // identMedium is not used for the segment; it is only copied into the result.
            return ToDataModel(identMedium, csnHex, aesKeyHex, segment);
        }

        /// <summary>
        /// The validity is taken from the person.
        /// </summary>
        public MifareDesfireCardDataModel CreateCardDataModel(string identMedium, string csnHex, string keyIdHexString, int keyGeneration, int projectCode, string aesKeyHex,
            Person person, EingangGruppe[] einganggruppen, Eingang[] eingaenge, EnumUserCardFunctionality enumUserCardFunctionality)
        {
            // The same call without validity arguments, leaving the validity to the segment
            // builder.
            var segment = AuthorizationSegmentService.GetAuthorizationSegmentModel(projectCode, keyIdHexString, keyGeneration, person, einganggruppen, eingaenge,
                enumUserCardFunctionality);
            return ToDataModel(identMedium, csnHex, aesKeyHex, segment);
        }

        /// <summary>
        /// Shared by both overloads, so the conversion to bytes is the same whichever validity was
        /// used.
        /// </summary>
        private MifareDesfireCardDataModel ToDataModel(string identMedium, string csnHex, string aesKeyHex, AuthorizationSegmentUuZModelV2 segment)
        {
            if (segment == null)
            {
                // Project code or key generation out of range.
                return null;
            }

            // The handler returns every card field as text, with the numeric fields separate from
            // the hex strings.
            MifareDesfireCardModel card = _Handler.InternalCreate(csnHex, aesKeyHex, segment, true);
            // Convert.FromHexString throws FormatException for odd-length or non-hex text, so
            // malformed handler output fails here. FileId, Access and StartOffset are cast to
            // single bytes.
            return new MifareDesfireCardDataModel
            {
                IdentMedium = identMedium,
                CardSerialNumber = Convert.FromHexString(card.CardSerialNumber),
                AppId = Convert.FromHexString(card.AppId),
                FileId = (byte)card.FileId,
                Access = (byte)card.Access,
                StartOffset = (byte)card.StartOffset,
                AesKey = Convert.FromHexString(card.AesKey),
                CardData = Convert.FromHexString(card.CardData)
            };
        }
    }
#pragma warning restore CS0618
}
