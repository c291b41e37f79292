using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels
{
    /// <summary>
    /// zugriff auf tabelle TAB_MITARBEITER
    /// </summary>
    [Table("TAB_MITARBEITER")]
    public class DBMitarbeiterModel : DBDefaultModel
    {
        /// <summary>
        /// token refering to a person from the backend
        /// </summary>
        public string? PersonToken { get; set; }

        /// <summary>
        /// mitarbeiter is active  (=alowed to booking)
        /// </summary>
        [Required]
        public bool IsActive { get; set; }

        /// <summary>
        /// surname
        /// </summary>
        public string? Nachname { get; set; }
        /// <summary>
        /// first name
        /// </summary>
        public string? Vorname { get; set; }
        /// <summary>
        /// offical personnel number
        /// </summary>
        public string? Personalnummer { get; set; }
        /// <summary>
        /// to display
        /// </summary>
        public string? Anzeigename { get; set; }
        /// <summary>
        /// titel
        /// </summary>
        public string? Titel { get; set; }
        /// <summary>
        /// salutation
        /// </summary>
        public string? Anrede { get; set; }
        /// <summary>
        /// category for internal filtering.
        /// tags for buchung aktion lookup logic (seperator with ';')
        /// </summary>
        public string? Kategorie { get; set; }
    }
}
