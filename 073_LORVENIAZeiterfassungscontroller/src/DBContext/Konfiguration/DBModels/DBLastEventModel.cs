using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels
{
    /// <summary>
    /// zugriff auf tabelle TAB_LASTEVENTS
    /// </summary>
    [Table("TAB_LASTEVENTS")]
    public class DBLastEventModel : DBDefaultModel
    {
        /// <summary>
        /// Zeitstempel der Buchung
        /// </summary>
        [Required]
        public DateTimeOffset Zeitstempel { get; set; }
        /// <summary>
        /// BuchungTyp (Beginn/Ende)
        /// </summary>
        [Required]
        public int BuchungTyp { get; set; }
        /// <summary>
        /// Name der Buchungsaktion (z.B. Dienstgangende)
        /// </summary>
        public string? BuchungaktionName { get; set; }
        /// <summary>
        /// Identitytoken welches gebucht wurde
        /// </summary>
        [Required]
        public string IdentityToken { get; set; }
        /// <summary>
        /// Typ des übergebenen Identitytokens (z.B. Barcode, etc.)
        /// </summary>
        [Required]
        public int IdentityTokenType { get; set; }
    }
}
