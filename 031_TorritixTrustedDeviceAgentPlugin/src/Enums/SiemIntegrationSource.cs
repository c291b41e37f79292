namespace Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Enums
{
    /// <summary>
    /// Enumerated list to supported SIEM Integration sources.
    /// </summary>
    public enum SiemIntegrationSource
    {
        //Placeholder value indicating an unknown SIEM integration source value.
        Unknown = -1,
        /// <summary>
        /// The values are sent as sourceIndex and combined with the digest flag, so they must stay
        /// below 0x100000 and must not change.
        /// </summary>
        BiosVerification = 0,
        ImageCapture = 1,
        //Placeholder value for a future BIOS event Plugin integration.
        BiosEvents = 2,
        IndicatorsOfAttack = 3,
        SecurityScore = 4,
    }
}
