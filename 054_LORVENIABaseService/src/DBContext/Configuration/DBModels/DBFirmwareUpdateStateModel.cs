
namespace LORVENIA.Base.Service.DBContext.Configuration.DBModels
{
    /// <summary>
    /// FinalMessagePending and FinalMessageSent are separate flags, so both can be set or cleared
    /// independently.
    /// </summary>
    public class DBFirmwareUpdateStateModel : DBDefaultModel
    {
        /// <summary>
        /// Auswertung über den letzten Update-Prozess.
        /// </summary>
        public System.DateTimeOffset LastExecute { get; set; }
        /// <summary>
        /// Auswertung über den letzten Update-Prozess.
        /// </summary>
        public bool Success { get; set; }
        /// <summary>
        /// Finale Meldung noch nicht gesendet.
        /// </summary>
        public bool FinalMessagePending { get; set; }
        /// <summary>
        /// Finale Meldung erfolgreich gesendet.
        /// </summary>
        public bool FinalMessageSent { get; set; }
        /// <summary>
        /// Erwartete Firmware Version.
        /// </summary>
        public string ExpectedVersion { get; set; }
    }
}
