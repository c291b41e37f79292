namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    /// <summary>
    /// das Modell für das Ergebnis einer Speicher-Sicherung (wird als Zip gepackt)
    /// </summary>
    public class MemoryDumpResultModel
    {
        /// <summary>
        /// ob der Vorgang bereits abgeschlossen ist
        /// </summary>
        public bool IsCompleted { get; set; }

        /// <summary>
        /// die Fehlermeldung
        /// </summary>
        public string? ErrorMessage { get; set; }

        /// <summary>
        /// die Zip-Datei base64-Kodiert
        /// </summary>
        public string? FilePathBase64 { get; set; }
    }
}
