namespace RENBETIX.Extensions.ServiceCore.Abstracts.Configuration
{
    /// <summary>
    /// Konfiguration Application Insights
    /// </summary>
    public class ApplicationInsightsSection
    {
        /// <summary>
        /// ConnectionString für Telemetrie-Übertragung
        /// </summary>
        public string ConnectionString { get; set; }

        /// <summary>
        /// Name der Rolle im Cloud-Environment zum Aufteilen der Telemetry-Data
        /// </summary>
        public string CloudRoleName { get; set; }

        /// <summary>
        /// Name der Instanz im Cloud-Environment zum Aufteilen der Telemetry-Data
        /// </summary>
        public string CloudRoleInstance { get; set; }

        /// <summary>
        /// Get or set a value indicating whether Event Counters Telemetry Collection is enabled or not.
        /// </summary>
        public bool? EnableEventCounterCollectionModule { get; set; }

        /// <summary>
        /// Get or set a value indicating whether Performance Counters Telemetry Collection is enabled or not.
        /// </summary>
        public bool? EnablePerformanceCounterCollectionModule { get; set; }

        /// <summary>
        /// Get or Set a value indicating wether QuickPulse Telemetry Collection is enabled or not.
        /// </summary>
        public bool? EnableQuickPulseMetricStream { get; set; }

        /// <summary>
        /// Get or Set a value indicating wether console or App Service logs will be send to Application Insights as Traces.
        /// </summary>
        public bool? EnableDiagnosticsTelemetryModule { get; set; }

        /// <summary>
        /// Get or Set a value indicating wether Heartbeat Feature is enabled or not.
        /// </summary>
        public bool? EnableHeartbeat { get; set; }

        /// <summary>
        /// Get or Set a value indicating wether Azure Instance MetaData Feature is enabled or not.
        /// </summary>
        public bool? EnableAzureInstanceMetadataTelemetryModule { get; set; }

        /// <summary>
        /// Get or Set a value indicating wether App Service MetaData Feature is enabled or not.
        /// </summary>
        public bool? EnableAppServicesHeartbeatTelemetryModule { get; set; }

        /// <summary>
        /// Get or Set a value indicating whether Dependency Tracking is enabled or not.
        /// </summary>
        public bool? EnableDependencyTrackingTelemetryModule { get; set; }

        /// <summary>
        /// Get or Set a value indicating wether Sql Tracking is enabled or not.
        /// </summary>
        public bool? EnableSqlDependencies { get; set; }
    }
}
