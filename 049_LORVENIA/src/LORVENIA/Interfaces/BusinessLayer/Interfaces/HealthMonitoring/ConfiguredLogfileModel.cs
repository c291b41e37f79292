/*
 * Describes one configured log file: a key, a display name, a logger name, the file name, a log
 * level and the user roles, all auto-properties with no validation.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.HealthMonitoring
{
    public class ConfiguredLogfileModel
    {
        /// <summary>
        /// ctor
        /// </summary>
        public ConfiguredLogfileModel() 
        {
        }

        /// <summary>
        /// OnDestruction
        /// </summary>
        ~ConfiguredLogfileModel() { }
    
        public string LogFileKey { get; set; }
        public string DisplayName { get; set; }
        public string LoggerName { get; set; }

        public string LogfileName { get; set; }

        public Enums.EnumLogLevel LogLevel { get; set; }

        /// <summary>
        /// Null until assigned, because the constructor does not create an empty array.
        /// </summary>
        public Enums.EnumRole[] UserRoles { get; set; }
    }
}
