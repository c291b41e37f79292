using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels
{
    /// <summary>
    /// zugriff auf tabelle TAB_AUTOMATIKMODUS
    /// </summary>
    [Table("TAB_AUTOMATIKMODUS")]
    public class DBAutomatikmodusModel : DBDefaultModel
    {
        /// <summary>
        /// Zeitpunkt von dem die Regel gültig ist
        /// </summary>
        [Required]
        public string ZeitVon { get; set; }
        /// <summary>
        /// Zeitpunkt (inklusive) bis der die Regel gültig ist (spätester Zeitpunkt)
        /// </summary>
        [Required]
        public string ZeitBis { get; set; }
        /// <summary>
        /// Typ ob es eine Kommen- / Gehen-Logik ist
        /// </summary>
        [Required]
        public string Type { get; set; }
        /// <summary>
        /// Wochentage an denen die Regel gültig ist. Per |-Operation aus Werten aus Enum Wochentag
        /// </summary>
        public int? Wochentage { get; set; }
        /// <summary>
        /// Aktion die durch die Automatik direkt durchgeführt werden soll. Null = keine Aktion
        /// </summary>
        public string VoreinstellungAktion { get; set; }
    }
}
