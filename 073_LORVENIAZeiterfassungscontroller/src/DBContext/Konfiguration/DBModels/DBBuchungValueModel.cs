using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels
{
    /// <summary>
    /// zugriff auf tabelle TAB_BUCHUNGVALUES
    /// </summary>
    [Table("TAB_BUCHUNGVALUES")]
    public class DBBuchungValueModel : DBDefaultModel
    {
        /// <summary>
        /// Eine BuchungAktion definiert Templates zur Erfassung von BuchungValues.
        /// Die referenceId dieser Aktion definiert die BuchungValuesTemplate, deren Erfassungsmodi, sowie deren Verhaltensweise im Masken-/Buchungsfluss
        /// </summary>
        [Required]
        public Guid RefIdBuchungAktion { get; set; }
        /// <summary>
        /// the unchangeable identifier of a queried or input value in the context of BuchungAktion
        /// </summary>
        [Required]
        public string Name { get; set; }
        /// <summary>
        /// Name das im Anzeigename angezeigt. Jedes BuchungValue mit der selben referenceid ergeben eine Maske.
        /// </summary>
        [Required]
        public string AnzeigeName { get; set; }
        /// <summary>
        /// BuchungValue Enum
        /// </summary>
        [Required]
        public string Use { get; set; }
        /// <summary>
        /// Voreingestellter Wert
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string DefaultValue { get; set; }
        /// <summary>
        /// welches Control
        /// </summary>
        public string? InputControl { get; set; }
        /// <summary>
        /// Erfassungsreihenfolge auf Masken-Instanzebene
        /// </summary>
        public int? Sortierung { get; set; }

        /// <summary>
        /// Erfassungsmodus auf Data-Layer Ebene
        /// </summary>
        [Required]
        public string ScanOption { get; set; }
        /// <summary>
        /// Regulärer Ausdruck zur Prüfung der Eingabe
        /// </summary>
        public string? ValidationRegEx { get; set; }
        /// <summary>
        /// Zugehörige Meldung auf Masken-/Buchungsebene
        /// </summary>
        public string? ValidationErrorMsg { get; set; }
    }
}
