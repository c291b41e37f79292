namespace Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Enums
{
    /// <summary>
    /// Enumerated list to supported SIEM Integration severity levels.
    /// </summary>
    public enum SiemIntegrationSeverity
    {
        //Placeholder value indicating an unknown SIEM integration severity value.
        Unknown = -1,
        /// <summary>
        /// A lower value means higher severity, and SetSeverity sends the value as is.
        /// </summary>
        Fatal = 0,
        Error = 1,
        Warning = 2,
        Info = 3,
    }
}
