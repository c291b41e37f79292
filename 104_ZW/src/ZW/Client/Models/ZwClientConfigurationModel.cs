using System;

namespace ZW.Client.Models
{
    /// <summary>
    /// Konfigurationsdaten für diese Client-Bibliothek
    /// </summary>
    public class ZwClientConfigurationModel
    {
        /// <summary>
        /// Service-Url zum ZW-Service
        /// </summary>
        public Uri ZwServiceUrl { get; set; }
    }
}
