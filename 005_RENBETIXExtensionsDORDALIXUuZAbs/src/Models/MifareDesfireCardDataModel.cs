using System;

namespace RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Models
{
    /// <summary>
    /// Klasse repesentiert eine einzelne User-Card (PKT2Config).
    /// </summary>
    [Obsolete("Use RENBETIX.Extensions.DORDALIX.Abstracts.Models.MifareDesfireCardModel")]
    public class MifareDesfireCardDataModel
    {
        /// <summary>
        /// Identmedium (aktuell nur UZK-Nummer).
        /// </summary>
        public string IdentMedium { get; set; }

        /// <summary>
        /// Die Seriennummer der Mifare-Desfire-Card.
        /// </summary>
        public byte[] CardSerialNumber { get; set; }



        /// <summary>
        /// Holds the same three bytes that MifareDesfireUuZConsts.ApplicationId defines.
        /// </summary>
        public byte[] AppId { get; set; }

        /// <summary>
        /// FileId, Access and StartOffset mirror the fields of MifareDesfireUuZConsts, where they
        /// are 0, 1 and 7.
        /// </summary>
        public byte FileId { get; set; }

        public byte Access { get; set; }

        public byte StartOffset { get; set; }



        /// <summary>
        /// AES128-Key (16Byte).
        /// </summary>
        public byte[] AesKey { get; set; }

        /// <summary>
        /// Segment-Daten.
        /// </summary>
        public byte[] CardData { get; set; }
    }
}
