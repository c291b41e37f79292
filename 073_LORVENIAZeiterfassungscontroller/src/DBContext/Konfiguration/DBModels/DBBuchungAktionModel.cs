using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels
{
    /// <summary>
    /// zugriff auf tabelle TAB_BUCHUNGAKTIONEN
    /// </summary>
    [Table("TAB_BUCHUNGAKTIONEN")]
    public class DBBuchungAktionModel : DBDefaultModel
    {
        /// <summary>
        /// Internal name of the BuchungAktion
        /// </summary>
        [Required]
        public string Name { get; set; }
        /// <summary>
        /// Name to display on an AktionButton ( "Kommen").
        /// </summary>
        [Required]
        public string AnzeigeName { get; set; }
        /// <summary>
        /// Type of the BuchungAktion (Kommen, Gehen) per BuchungAktions entry.
        /// </summary>
        [Required]
        public string Type { get; set; }
        /// <summary>
        /// the Category of the BuchungAktion.
        /// logical category or category for grouping (with seperator ';')
        /// </summary>
        [Required]
        public string Kategorie { get; set; }
        /// <summary>
        /// int for sorting
        /// </summary>
        public int Sortierung { get; set; }
        /// <summary>
        /// Zeilenposition
        /// </summary>
        public int SortierungZeile { get; set; }
        /// <summary>
        /// Spaltenposition
        /// </summary>
        public int SortierungSpalte { get; set; }
        /// <summary>
        /// icon Id
        /// </summary>
        public string IconId { get; set; }
        /// <summary>
        /// Only the seeded Kommen action sets this value ("1"). The other seeded actions leave it
        /// null.
        /// </summary>
        public string BuchungslogikStandardaktionType { get; set; }
    }
}
