using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels
{
    /// <summary>
    /// zugriff auf tabelle TAB_BUCHUNGLOOKUPVALUES
    /// </summary>
    [Table("TAB_BUCHUNGLOOKUPVALUES")]
    public class DBBuchungLookupValueModel : DBDefaultModel
    {
        /// <summary>
        /// Eine BuchungValue ReferenceId definiert das Suchfeld für diesen LookupValue
        /// </summary>
        [Required]
        public Guid RefIdBuchungValue { get; set; }
        /// <summary>
        /// Schlüssel des LookupValues
        /// </summary>
        [Required]
        public string Key { get; set; }
        /// <summary>
        /// Tags für die Verarbeitung aktueller BuchungAktionenLookups
        /// Separator ';'
        /// </summary>
        [Required]
        public string Kategorien { get; set; }
        /// <summary>
        /// Wenn ein LookUp eine Anzeige in eine SelectBox ist, hier die Anzeige
        /// </summary>
        public string? DisplayValue { get; set; }
        /// <summary>
        /// Nullable, so a lookup without a value has no defined sort position. Callers that order
        /// by it must decide where null values go.
        /// </summary>
        public int? Sortierung { get; set; }
        /// <summary>
        /// Das Werte dieses LookupValues gilt ab..
        /// </summary>
        public DateTimeOffset? GiltVonDate { get; set; }
        /// <summary>
        /// Das Werte dieses LookupValues gilt bis..
        /// </summary>
        public DateTimeOffset? GiltBisDate { get; set; }
        /// <summary>
        /// Name des Lookups
        /// </summary>
        public string LookupName { get; set; }
        /// <summary>
        /// Name des übergeordneten Lookups
        /// </summary>
        public string ParentLookupName { get; set; }
        /// <summary>
        /// Keys des übergeordneten Lookups
        /// </summary>
        public string ParentLookupKeys { get; set; }
    }
}
