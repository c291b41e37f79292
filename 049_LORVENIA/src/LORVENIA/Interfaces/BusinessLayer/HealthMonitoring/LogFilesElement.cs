using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;

namespace LORVENIA.Interfaces.BusinessLayer.HealthMonitoring
{
    /// <summary>
    /// Plain settings holder for one downloadable log file. Nothing here is validated, so the key,
    /// directory and file name may all be null and consumers must check them.
    /// </summary>
    public class LogFilesElement
    {
        #region Public Properties

        /// <summary>
        /// der Name des Logs
        /// </summary>
        public string? LogFileKey { get; set; }

        /// <summary>
        /// der Anzeigename
        /// </summary>
        public string? DisplayName { get; set; }

        /// <summary>
        /// das Verzeichnis, in dem die Log-Datei liegt
        /// </summary>
        public string? RollingFileAppenderLogDirectory { get; set; }

        /// <summary>
        /// das Logger Name (zur Eingrenzung der Logs)
        /// </summary>
        public string? LoggerName { get; set; }

        /// <summary>
        /// der Dateinamen (ohne Pfad) der Log Datei
        /// </summary>
        public string? LogFileName { get; set; }

        /// <summary>
        /// die Rollen, wo die Log-Datei heruntergeladen werden darf (optional)
        /// </summary>
        public EnumRole[]? UserRoles { get; set; }

        /// <summary>
        /// wenn true darf die Datei nicht gelöscht werden
        /// </summary>
        public bool NoDelete { get; set; }

        #endregion
    }
}
