using System.Collections.Generic;

namespace RENBETIX.Extensions.ServiceCore.Abstracts.Configuration
{
    /// <summary>
    /// Konfiguration der Cors-Policy
    /// </summary>
    public class CorsSection
    {
        /// <summary>
        /// Erlaubte Urls, die auf diesen Service zugreifen, z.B. https://localhost:4200
        /// </summary>
        public IEnumerable<string> AllowedOrigins { get; set; }
    }
}
