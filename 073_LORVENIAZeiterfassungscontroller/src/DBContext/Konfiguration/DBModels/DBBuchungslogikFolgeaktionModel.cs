using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels
{
    /// <summary>
    /// zugriff auf tabelle TAB_BUCHUNGSLOGIK_FOLGEAKTIONEN
    ///
    /// für jede Buchung wird hier die folgeaktion eingestellt, außerdem eine MaxAge für die letzte Buchung.
    /// </summary>
    [Table("TAB_BUCHUNGSLOGIK_FOLGEAKTIONEN")]
    public class DBBuchungslogikFolgeaktionModel : DBDefaultModel
    {
        /// <summary>
        /// Holds the Id of a DBBuchungAktionModel row. The seed data points it at the Kommen
        /// action.
        /// </summary>
        [Required]
        public Guid RefIdBuchungAktion { get; set; }
        /// <summary>
        /// Maximales Alter der letzten Buchung in Minuten
        /// </summary>
        [Required]
        public int LastBookingMaxAgeMinutes { get; set; }
        /// <summary>
        /// Folgeaktion (z.B. "Gehen")
        /// </summary>
        [Required]
        public string Folgeaktion { get; set; }
        /// <summary>
        /// Optional. It stays null when no unexpected follow-up actions are configured.
        /// </summary>
        public string? FolgeaktionenUnerwartet { get; set; }
    }
}
