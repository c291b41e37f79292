namespace RENBETIX.Extensions.ServiceCore.Configuration.Abstracts.Configuration
{
    /// <summary>
    /// Konfiguration für Drosselung (Requests pro Zeiteinheit)
    /// </summary>
    public class RateLimitSection
    {
        /// <summary>
        /// Erlaubte Anzahl von Requests pro Zeiteinheit
        /// </summary>
        public int ConcurrencyLimit { get; set; }
    }
}
