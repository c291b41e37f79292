namespace RENBETIX.Extensions.ServiceCore.Abstracts.Configuration
{
    /// <summary>
    /// Konfiguration Servicetoken
    /// </summary>
    public class AuthenticationSection
    {
        /// <summary>
        /// Servicetoken
        /// </summary>
        public string AppKey { get; set; }

        /// <summary>
        /// Anwendungsname
        /// </summary>
        public string AppName { get; set; }
    }
}
