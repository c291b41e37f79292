namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    /// <summary>
    /// das Modell für das Ergebnis der Fehlermeldung die per Mail versendet wird
    /// </summary>
    public class ErrorReportingResultModel
    {
        /// <summary>
        /// ob der Vorgang bereits abgeschlossen ist
        /// </summary>
        public bool IsCompleted { get; set; }

        /// <summary>
        /// ob die Mail erfolgreich versendet wurde
        /// </summary>
        public bool IsSucceedSendMail { get; set; }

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
