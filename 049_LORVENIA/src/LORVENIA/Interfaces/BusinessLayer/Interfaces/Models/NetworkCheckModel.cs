namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    /// <summary>
    /// das Modell für Ergebnis der Funktionstest der Netzwerk-Konfiguration
    /// </summary>
    public class NetworkCheckModel
    {
        public bool IsPingOk { get; set; }
        public bool IsDnsResolveOk { get; set; }
        /// <summary>
        /// The ping and DNS results are reported separately, so one can pass while the other fails.
        /// </summary>
        public string? Message { get; set; }
    }
}
