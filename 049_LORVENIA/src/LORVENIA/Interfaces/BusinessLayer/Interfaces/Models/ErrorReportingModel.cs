namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    /// <summary>
    /// das Modell für eine Fehlermeldung die per Mail versendet wird
    /// </summary>
    public class ErrorReportingModel
    {
        /// <summary>
        /// der Name des Absenders (kann vorbelegt sein oder eingegeben werden)
        /// </summary>
        public string? Name { get; set; }

        /// <summary>
        /// die E-Mailadresse des Absenders (kann vorbelegt sein oder eingegeben werden)
        /// </summary>
        public string? Email { get; set; }

        /// <summary>
        /// der Text was der Benutzer gemacht hat bis der Fehler angezeigt wurde
        /// </summary>
        public string? Bemerkung { get; set; }

        /// <summary>
        /// eine ID
        /// </summary>
        public string? ReportId { get; set; }
    }
}
