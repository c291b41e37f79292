namespace RENBETIX.Extensions.ServiceCore.Abstracts.Configuration
{
    /// <summary>
    /// Konfiguration Swagger
    /// </summary>
    public class SwaggerSection
    {
        /// <summary>
        /// Titel der Swagger Dokumentation
        /// </summary>
        public string Title { get; set; }
    }
}
