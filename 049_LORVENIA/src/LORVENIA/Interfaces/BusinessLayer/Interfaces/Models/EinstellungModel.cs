using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.Settings;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    /// <summary>
    /// das Modell mit einer LORVENIA-Einstellung 
    /// </summary>
    public class EinstellungModel : StandardModel
    {
        /// <summary>
        /// der technische Name der Einstellung
        /// </summary>
        public string? Name { get; set; }

        /// <summary>
        /// Enabled-Status der Einstellung
        /// </summary>
        public bool IsEnabled { get; set; }

        /// <summary>
        /// wenn true ist die Einstellung erforderlich und kann nicht deaktiviert werden
        /// </summary>
        public bool IsRequired { get; set; }

        /// <summary>
        /// der Wert der Einstellung
        /// </summary>
        public string? Wert { get; set; }

        /// <summary>
        /// der voreingestellte Enabled Wert
        /// </summary>
        public bool DefaultIsEnabled { get; set; }

        /// <summary>
        /// der voreingestellte Wert
        /// </summary>
        public string? DefaultWert { get; set; }

        /// <summary>
        /// der Anzeigename
        /// </summary>
        public string? DisplayName { get; set; }

        /// <summary>
        /// der Bereich der Einstellung
        /// </summary>
        public EnumEinstellungScope Scope { get; set; }
    }
}
