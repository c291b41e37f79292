using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels
{
    /// <summary>
    /// zugriff auf tabelle TAB_IDENTMEDIUM
    /// </summary>
    [Table("TAB_IDENTMEDIUM")]
    public class DBIdentmediumModel : DBDefaultModel
    {
        /// <summary>
        /// Das eigentliche Identmediem
        /// </summary>
        [Required]
        public string Data { get; set; }
        /// <summary>
        /// Typ des Identmedium - Werte aus Kreismodellkonstanten VERGLEICHIDENTMEDIUM...
        /// </summary>
        [Required]
        public int Type { get; set; }
        /// <summary>
        /// Fremdschlüssel auf Mitarbeiter
        /// </summary>
        [Required]
        public Guid RefIdMitarbeiter { get; set; }
        /// <summary>
        /// Eine beliebige Beschreibung. Hier könnte ein Grund aufgeführt werden, warum das Identmedium gesperrt ist.
        /// </summary>
        public string? Beschreibung { get; set; }
    }
}
