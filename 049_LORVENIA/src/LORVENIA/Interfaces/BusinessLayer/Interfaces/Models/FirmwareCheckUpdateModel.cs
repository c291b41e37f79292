namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    /// <summary>
    /// das Modell für das Ergebnis des überprüfen nach einem Firmware-Update
    /// </summary>
    public class FirmwareCheckUpdateModel
    {
        /// <summary>
        /// die gefundene Version auf dem Server
        /// </summary>
        public string? VersionServer { get; set; }

        /// <summary>
        /// ob keine Fehler aufgetreten sind
        /// </summary>
        public bool IsSucceeded { get; set; }

        /// <summary>
        /// ob ein Update gefunden wurde
        /// </summary>
        public bool NewVersionFound { get; set; }

        /// <summary>
        /// die Fehlermeldung
        /// </summary>
        public string? Message { get; set; }
    }
}
